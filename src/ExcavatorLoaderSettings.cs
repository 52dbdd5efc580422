/*
 * Applies two serialized loader options. SetVehicle passes the always-active aguilon flag once to
 * the vehicle's IExcavatorLoader. Each Update then blocks front bucket input while the tracks
 * move, if areTracksBlockingBucketOpening is set, and SetVehicle must have run before it.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace VehicleDynamics
{
	[Serializable]
	public class ExcavatorLoaderSettings: IVehicleReliant
	{
		// This field limit the bucket opening while moving the pedal when tracks are in movement
		[SerializeField]
		private bool areTracksBlockingBucketOpening;

		[SerializeField]
		private bool isAguilonModeAlwaysActive;
		
		private IExcavatorLoader excavatorLoader;
		private ITracks tracks;

		public void SetVehicle(Vehicle vehicle)
		{
			tracks = vehicle.GetInteriorComponent<ITracks>();
			excavatorLoader = vehicle.GetInteriorComponent<IExcavatorLoader>();
			excavatorLoader.SetAguilonModeAlwaysActive(isAguilonModeAlwaysActive);
		}
		public void Update()
		{
			excavatorLoader.SetBucketOpeningBlocked(tracks.AreTracksMoving() && areTracksBlockingBucketOpening);
		}
	}
}
