namespace VehicleDynamics
{
	public static class MathUtils
	{
		// Linear map of value from [fromMin, fromMax] to [toMin, toMax]
		public static float Scale(float value, float fromMin, float fromMax, float toMin, float toMax)
		{
			return toMin + (value - fromMin) / (fromMax - fromMin) * (toMax - toMin);
		}
	}
}
