// Stand-in for Vehicle Physics Pro's input items (VPP is not served here).
namespace VehiclePhysics
{
	public static class InputData
	{
		public const int Throttle = 0;
		public const int Key = 1;

		// Values of Key
		public const int KeyOff = 0;
		public const int KeyOn = 1;
		public const int KeyStart = 2;
	}
}
