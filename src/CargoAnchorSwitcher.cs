/*
 * Moves a CargoManager's anchor here; Release clears it only while this switcher still holds it.
 */
using UnityEngine;

namespace VehicleDynamics
{
	public class CargoAnchorSwitcher: MonoBehaviour
	{
		public void Anchor(CargoManager cargoManager)
		{
			cargoManager.anchor = this;
		}

		public void Release(CargoManager cargoManager)
		{
			if (cargoManager.anchor == this)
				cargoManager.anchor = null;
		}
	}
}
