/*
 * Engine state as the interior lookups expose it; Engine implements it.
 */
namespace VehicleDynamics
{
	public interface IEngine
	{
		bool IsWorking();
		float Rpm();
		float IdleRpm { get; }
		float MaxRpm { get; }
	}
}
