namespace VehicleDynamics
{
	// Values as VPP's key input takes them
	public enum IgnitionState
	{
		Off,
		On,
		Ignite
	}
}
