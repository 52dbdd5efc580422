// Stand-in for Vehicle Physics Pro's data bus channels (VPP is not served here).
namespace VehiclePhysics
{
	public static class Channel
	{
		public const int Input = 0;
		public const int Vehicle = 1;
	}
}
