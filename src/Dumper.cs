/*
 * Drives a DumperControl found on the vehicle base: it scales the dump rate by engine rpm and
 * zeroes the dump input whenever the engine isn't working.
 */
using UnityEngine;
using VehiclePhysics;
using VehiclePhysics.Specialized;

namespace VehicleDynamics
{
	public class Dumper: IDumper
	{
		private DumperControl dumperControl;
		
		private IEngine engine;

		private bool floatingDump;

		private float initialDumpRate;

		public static Dumper CreateIfDumper(Vehicle vehicle)
		{
			DumperControl dumperControl = vehicle.VehicleBase.GetComponent<DumperControl>();

			if (dumperControl != null)
			{
				var engine = vehicle.GetInteriorComponent<IEngine>();
				return new Dumper(dumperControl, engine);
			}

			return null;
		}

		private Dumper(DumperControl dumperControl, IEngine engine)
		{
			this.engine = engine;
			this.dumperControl = dumperControl;
			this.initialDumpRate = dumperControl.rate;
		}

		private const float MaxRpmPowerBoostModifier = 1.4f;

		/// <summary>
		/// The rate is rebuilt from initialDumpRate on every call, so the boost never compounds.
		/// The factor comes from MathUtils.Scale over the idle-to-max rpm range, with the bounds 1
		/// and MaxRpmPowerBoostModifier.
		/// </summary>
		public void SetDumpInput(float input)
		{
			var powerByRpmBoost = MathUtils.Scale(engine.Rpm(), engine.IdleRpm, engine.MaxRpm, 1, MaxRpmPowerBoostModifier);
			dumperControl.rate = initialDumpRate * powerByRpmBoost;
			dumperControl.input = engine.IsWorking() ? input : 0f;
		}

		public Quaternion DumpLocalRotation => dumperControl.dumpBodyJoint.transform.localRotation;

		public float DumpPosition => dumperControl.position;

		public bool FloatingDump
		{
			get => floatingDump;
			set => floatingDump = value;
		}

		public bool FixedDump { get; set; }
		public bool IsDumpGoingUp { get; set; }
		public bool IsDumpGoingDown { get; set; }

	}
}
