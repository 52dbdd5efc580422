/*
 * Passes left and right track inputs to a hydraulic tracked vehicle controller. The inputs are
 * zeroed while the engine is off or any blocker is registered. It reports whether the tracks move
 * from the last accepted inputs, and SetVehicle must run before any other call.
 */
using System;
using System.Collections.Generic;
using VehiclePhysics;
using VehiclePhysics.Specialized;
using Math = System.Math;

namespace VehicleDynamics
{
	public class HydraulicTracks : IVehicleReliant, ITracks
	{
		private VPHydraulicTrackedVehicleController trackVehicleController;
		
		private IEngine engine;

		private List<object> blockersList;

		public float LeftTrack { get; private set; }

		public float RightTrack { get; private set; }

		public bool IsBlocked { get; private set; }
		
		public void SetLeftTrackInput(int input)
		{
			LeftTrack = IsOn() && !IsBlocked ? input : 0;
			trackVehicleController.leftTrackInput = LeftTrack;
		}

		public void SetRightTrackInput(int input)
		{
			RightTrack = IsOn() && !IsBlocked ? input : 0;
			trackVehicleController.rightTrackInput = RightTrack;
		}

		/// <summary>
		/// Inputs are integers, so the 0.5 threshold counts any non-zero accepted input, such as
		/// -1, as moving; a blocked or engine-off input was stored as 0.
		/// </summary>
		public bool AreTracksMoving()
		{
			if (Math.Abs(LeftTrack) > 0.5f || Math.Abs(RightTrack) > 0.5f)
				return true;
			return false;
		}
		
		public void SetVehicle(Vehicle vehicle)
		{
			blockersList = new List<object>();
			trackVehicleController = (VPHydraulicTrackedVehicleController) vehicle.VehicleBase;
			engine = vehicle.GetInteriorComponent<IEngine>();
		}

		private bool IsOn()
		{
			return engine.IsWorking();
		}

		/// <summary>
		/// A blocker is recorded once, and IsBlocked stays true until every recorded blocker has
		/// been released.
		/// </summary>
		public void SetBlocked(object blocker, bool isBlocked)
		{
			if (isBlocked)
			{
				if (!blockersList.Contains(blocker))
					blockersList.Add(blocker);
			}
			else
			{
				if (blockersList.Contains(blocker))
					blockersList.Remove(blocker);
			}

			if (IsBlocked != blockersList.Count > 0)
				IsBlocked = blockersList.Count > 0;
		}
	}
}
