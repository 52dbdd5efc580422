/*
 * Pairs a vehicle's wheel-loader front arm with its excavator back arm and lets only one of them
 * work at a time, chosen by the seat position. CreateIfBackhoeLoader builds it only when the
 * vehicle has both components. The constructor sorts the vehicle's cargo anchor switchers front to
 * back and switches the excavator off. SetSeatPosition then toggles the two arms and moves the
 * cargo onto the anchor at the active end.
 */
using UnityEngine;

namespace VehicleDynamics
{
	public class BackhoeLoader: IBackhoeLoader 
	{
		public enum SeatPositionType
		{
			front,
			back
		}
		
		private SeatPositionType seatPosition;

		// Components related to backhoe loaders
		private IWheelLoader frontArm;
		private IExcavator backArm;
		private CargoAnchorSwitcher frontCargoAnchor;
		private CargoAnchorSwitcher backCargoAnchor;
		private CargoManager cargoManager;

		private Vehicle vehicle;

		public static BackhoeLoader CreateIfBackhoeLoader(Vehicle v)
		{
			var wheelLoader = v.GetInteriorComponent<IWheelLoader>();
			var excavator = v.GetInteriorComponent<IExcavator>();
			if (wheelLoader != null && excavator != null)
			   return new BackhoeLoader(v, wheelLoader, excavator);
			
			return null;
		}

		private BackhoeLoader(Vehicle v, IWheelLoader frontArm, IExcavator backArm)
		{
			this.vehicle = v;
			this.frontArm = frontArm;
			this.backArm = backArm;
			this.cargoManager = v.GetComponentInChildren<CargoManager>();
			FindCargoAndAnchors(v);

			// In this type of vehicle we disable the excavator script because we only use the front bucket.
			backArm.Enabled = false;
		}

		/// <summary>
		/// Expects at least two CargoAnchorSwitcher children; after sorting, index 0 is the
		/// frontmost and index 1 the next one back.
		/// </summary>
		private void FindCargoAndAnchors(Vehicle v)
		{
			cargoManager = v.GetComponentInChildren<CargoManager>();
			var cargoSwitchers = v.GetComponentsInChildren<CargoAnchorSwitcher>();
			System.Array.Sort(cargoSwitchers, SortCargoAnchorSwitcher);

			frontCargoAnchor = cargoSwitchers[0];
			backCargoAnchor = cargoSwitchers[1];
		}

		/// <summary>
		/// Orders switchers by z in the vehicle's local space, larger z first, so a switcher at z 2
		/// sorts before one at z -1.
		/// </summary>
		private int SortCargoAnchorSwitcher(CargoAnchorSwitcher a, CargoAnchorSwitcher b)
		{
			float aRelativeZ = vehicle.transform.InverseTransformPoint(a.transform.position).z;
			float bRelativeZ = vehicle.transform.InverseTransformPoint(b.transform.position).z;
			if (aRelativeZ > bRelativeZ)
				return -1;
			return 1;
		}

		public SeatPositionType SeatPosition => seatPosition;

		/// <summary>
		/// seatPosition starts at front, the enum default, so a first call with front changes
		/// nothing and leaves the arms as the constructor set them.
		/// </summary>
		public void SetSeatPosition(SeatPositionType position)
		{
			if (seatPosition != position)
			{
				switch (position)
				{
					case SeatPositionType.front:
						frontArm.ArmEnabled = true;
						backArm.Enabled = false;
						SetFrontCargoAnchor();
						break;
					case SeatPositionType.back:
						frontArm.ArmEnabled = false;
						backArm.Enabled = true;
						SetBackCargoAnchor();
						break;
				}

				seatPosition = position;
			}
		}

		private void SetFrontCargoAnchor()
		{
			SwitchCargoAnchor(frontCargoAnchor, backCargoAnchor);
		}

		private void SetBackCargoAnchor()
		{
			SwitchCargoAnchor(backCargoAnchor, frontCargoAnchor);
		}

		/// <summary>
		/// The old anchor is released before the new one takes the cargo, so the same CargoManager
		/// is never held by both anchors at once.
		/// </summary>
		private void SwitchCargoAnchor(CargoAnchorSwitcher newAnchor, CargoAnchorSwitcher anchorToBeReleased)
		{
			anchorToBeReleased.Release(cargoManager);
			newAnchor.Anchor(cargoManager);
		}
	}
}
