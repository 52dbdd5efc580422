// Stand-in for Vehicle Physics Pro's vehicle items (VPP is not served here).
namespace VehiclePhysics
{
	public static class VehicleData
	{
		public const int EngineWorking = 0;
		// rpm × 1000, set by whoever plays the physics
		public const int EngineRpm = 1;
	}
}
