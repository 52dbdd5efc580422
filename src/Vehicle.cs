/*
 * Fills one list of a machine's interior parts when Start runs: the engine and ignition parts
 * always, track and RPM control for a tracked VehicleBase, an excavator-loader or else a wheel
 * loader plus excavator when an ExcavatorLoaderControl is present, and the child behaviours that
 * need the vehicle or its physics. GetInteriorComponent returns the first list entry of the
 * requested type, so before Start it yields default, and with two matches it yields the earlier
 * one. Update runs the settings update and collision checks each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VehiclePhysics;
using VehiclePhysics.Specialized;

namespace VehicleDynamics
{
	// Unity starts it beside the machine's VehicleBase; it creates the interior parts and hands them the vehicle.
	public class Vehicle: MonoBehaviour
	{
		public ExcavatorLoaderSettings excavatorLoaderSettings = new ExcavatorLoaderSettings();

		/// <summary>
		/// Typed as object because the entries, including the settings object, share no common base
		/// type.
		/// </summary>
		private readonly List<object> interiorComponents = new List<object>();

		public VehicleBase VehicleBase { get; private set; }

		public T GetInteriorComponent<T>()
		{
			return interiorComponents.OfType<T>().FirstOrDefault();
		}

		private void Start()
		{
			VehicleBase = GetComponent<VehicleBase>();
			interiorComponents.AddRange(new object[] { new Engine(), new IgnitionController(), new IgnitionBlock() });
			var isTracked = VehicleBase is VPHydraulicTrackedVehicleController;
			if (isTracked)
				interiorComponents.AddRange(new object[] { new HydraulicTracks(), new HydraulicRPMControl() });
			if (GetComponent<ExcavatorLoaderControl>() != null)
			{
				if (isTracked)
					interiorComponents.AddRange(new object[] { new ExcavatorLoader(), excavatorLoaderSettings });
				else
					interiorComponents.AddRange(new object[] { new WheelLoader(), new Excavator() });
			}
			// Inactive children are scanned as well, and the scan comes before the two wiring
			// loops, so those behaviours are handed the physics and the vehicle too.
			interiorComponents.AddRange(GetComponentsInChildren<MonoBehaviour>(true).Where(behaviour => behaviour is IVehicleReliant || behaviour is IVehiclePhysicsReliant));

			foreach (var component in interiorComponents.OfType<IVehiclePhysicsReliant>())
				component.SetVehiclePhysics(VehicleBase);
			foreach (var component in interiorComponents.OfType<IVehicleReliant>())
				component.SetVehicle(this);

			// Added after the wiring loops, so these entries get neither SetVehiclePhysics nor
			// SetVehicle here; a null result would stay in the list, but OfType skips it.
			interiorComponents.Add(Dumper.CreateIfDumper(this));
			interiorComponents.Add(BackhoeLoader.CreateIfBackhoeLoader(this));
		}

		// The calls that carry no operator input
		private void Update()
		{
			// Only tracked machines with an arm hold the settings, so on the others the
			// null-conditional skips the call.
			GetInteriorComponent<ExcavatorLoaderSettings>()?.Update();
			GetInteriorComponent<IExcavator>()?.CheckCollisions();
			GetInteriorComponent<IExcavatorLoader>()?.CheckCollisions();
		}
	}
}
