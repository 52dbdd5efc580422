using UnityEngine;

namespace VehicleDynamics
{
	public class CargoManager: MonoBehaviour
	{
		// The anchor the cargo is on
		public CargoAnchorSwitcher anchor;
	}
}
