/*
 * Builds an excavator-loader, a backhoe loader and a dumper as GameObjects with components,
 * broadcasts Start to each, then drives them by setting Time's frame times and broadcasting
 * Update, and prints what the interior parts and VPP controllers report after each operator
 * action. Start has to be broadcast before any GetInteriorComponent call, because Vehicle.Start
 * fills the list those lookups read. Every Frames call advances all machines passed to it
 * together, so a step aimed at one machine still updates the others.
 */
using System;
using System.Reflection;
using UnityEngine;
using VehicleDynamics;
using VehiclePhysics;
using VehiclePhysics.Specialized;

// Plays Unity's part (builds the machines as their scenes hold them, starts them, runs frames) and the operator's.
public static class Program
{
	/// <summary>
	/// Length of one simulated frame in seconds; Frames(1f) runs 1 / 0.02 = 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;

	/// <summary>
	/// localPosition is set before parenting, and the stub SetParent leaves it unchanged, so z ends
	/// up as the offset from the parent.
	/// </summary>
	public static Transform Child(Component parent, float z = 0f)
	{
		var child = new GameObject().transform;
		child.localPosition = new Vector3(0f, 0f, z);
		child.SetParent(parent.transform);
		return child;
	}

	/// <summary>
	/// Adds the arm control with five fresh joints, plus a child CollisionChecker that Collide
	/// later finds through GetComponentInChildren.
	/// </summary>
	private static void AddArm(GameObject machine)
	{
		var control = machine.AddComponent<ExcavatorLoaderControl>();
		control.swingJoint = Child(control);
		control.boomJoint = Child(control);
		control.armJoint = Child(control);
		control.frontBucketJoint = Child(control);
		control.rearBucketJoint = Child(control);
		Child(control).gameObject.AddComponent<CollisionChecker>();
	}

	// As Unity's loader sets a serialized field
	private static void SetSerializedField(object target, string name, object value)
	{
		// Reaches an instance non-public field by its exact name; a misspelled name makes GetField
		// return null, and SetValue then throws a NullReferenceException.
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// The tracked controller serves as the VehicleBase, so Vehicle.Start takes the tracked branch
	/// and adds ExcavatorLoader and this settings object to its interior parts.
	/// </summary>
	public static Vehicle ExcavatorLoaderMachine(bool aguilonModeAlwaysActive, bool tracksBlockBucketOpening)
	{
		var machine = new GameObject();
		machine.AddComponent<VPHydraulicTrackedVehicleController>();
		AddArm(machine);
		var vehicle = machine.AddComponent<Vehicle>();
		// Written on the same settings object that Vehicle.Start later puts in its interior list
		// and whose Update Vehicle.Update calls each frame.
		SetSerializedField(vehicle.excavatorLoaderSettings, "isAguilonModeAlwaysActive", aguilonModeAlwaysActive);
		SetSerializedField(vehicle.excavatorLoaderSettings, "areTracksBlockingBucketOpening", tracksBlockBucketOpening);
		machine.AddComponent<HydraulicsPrelubrication>();
		machine.AddComponent<GrillDryControl>();
		return Start(vehicle);
	}

	/// <summary>
	/// A plain VehicleBase with an arm makes Vehicle.Start add WheelLoader and Excavator; the two
	/// anchor switchers sit 2 units behind and ahead of the vehicle.
	/// </summary>
	public static Vehicle BackhoeLoaderMachine()
	{
		var machine = new GameObject();
		machine.AddComponent<VehicleBase>();
		AddArm(machine);
		var vehicle = machine.AddComponent<Vehicle>();
		machine.AddComponent<CargoManager>();
		Child(vehicle, -2f).gameObject.AddComponent<CargoAnchorSwitcher>();
		Child(vehicle, 2f).gameObject.AddComponent<CargoAnchorSwitcher>();
		return Start(vehicle);
	}

	/// <summary>
	/// No arm is added, so Vehicle.Start adds only the engine and ignition parts plus whatever
	/// Dumper.CreateIfDumper returns.
	/// </summary>
	public static Vehicle DumperMachine()
	{
		var machine = new GameObject();
		machine.AddComponent<VehicleBase>();
		machine.AddComponent<DumperControl>().dumpBodyJoint = Child(machine.transform);
		return Start(machine.AddComponent<Vehicle>());
	}

	/// <summary>
	/// Vehicle.Start runs here; before it, GetInteriorComponent finds nothing and returns default.
	/// </summary>
	private static Vehicle Start(Vehicle vehicle)
	{
		vehicle.gameObject.BroadcastMessage("Start");
		return vehicle;
	}

	/// <summary>
	/// Rounding keeps float division from losing a frame: 5.6 / 0.02 gives 280 frames, and
	/// Frames(FrameTime) gives exactly one.
	/// </summary>
	public static void Frames(float seconds, params Vehicle[] vehicles)
	{
		for (var frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
		{
			// Set before each frame's Update, because the stub Time keeps whatever value was last
			// written.
			Time.deltaTime = Time.unscaledDeltaTime = FrameTime;
			foreach (var vehicle in vehicles)
				vehicle.gameObject.BroadcastMessage("Update");
		}
	}

	/// <summary>
	/// One contact makes the checker's mean normal equal to the given normal; nothing here sends
	/// OnCollisionExit, so that direction remains until another collision replaces it.
	/// </summary>
	public static void Collide(Vehicle vehicle, Vector3 normal)
	{
		var collision = new Collision { contacts = new[] { new ContactPoint { normal = normal } } };
		vehicle.GetComponentInChildren<CollisionChecker>().gameObject.SendMessage("OnCollisionStay", collision);
	}

	public static void Main()
	{
		var excavatorLoader = ExcavatorLoaderMachine(true, true);
		var backhoeLoader = BackhoeLoaderMachine();
		var dumper = DumperMachine();
		var machines = new[] { excavatorLoader, backhoeLoader, dumper };
		// The cast holds only because ExcavatorLoaderMachine used the tracked controller as its
		// VehicleBase.
		var tracked = (VPHydraulicTrackedVehicleController)excavatorLoader.VehicleBase;

		// Blocked before the keys reach Ignite and cleared only after the first second, so the
		// first printout shows the backhoe while it is blocked.
		backhoeLoader.GetInteriorComponent<IIgnitionBlock>().SetBlocked(true);
		foreach (var vehicle in machines)
			vehicle.GetInteriorComponent<IIgnitionController>().SetKeyStatus(IgnitionState.Ignite);
		Frames(1f, machines);
		Console.WriteLine($"key at Ignite 1 s: excavator-loader prelubricating {excavatorLoader.GetInteriorComponent<IHydraulicsPrelubrication>().IsPrelubricating}, key to VPP {tracked.data.Get(Channel.Input, InputData.Key)}, engine working {Working(excavatorLoader)}; backhoe (ignition blocked) {Working(backhoeLoader)}; dumper {Working(dumper)}");
		backhoeLoader.GetInteriorComponent<IIgnitionBlock>().SetBlocked(false);
		// 280 more frames, so the next printout is at 1 + 5.6 = 6.6 s with the key still at
		// Ignite.
		Frames(5.6f, machines);
		Console.WriteLine($"key at Ignite 6.6 s: excavator-loader prelubricating {excavatorLoader.GetInteriorComponent<IHydraulicsPrelubrication>().IsPrelubricating}, key to VPP {tracked.data.Get(Channel.Input, InputData.Key)}, engine working {Working(excavatorLoader)}; backhoe (block cleared) {Working(backhoeLoader)}");
		foreach (var vehicle in machines)
			vehicle.GetInteriorComponent<IIgnitionController>().SetKeyStatus(IgnitionState.On);

		var tracks = excavatorLoader.GetInteriorComponent<ITracks>();
		var loader = excavatorLoader.GetInteriorComponent<IExcavatorLoader>();
		tracks.SetLeftTrackInput(1);
		tracks.SetRightTrackInput(-1);
		Frames(FrameTime, machines);
		// Set after one frame with the tracks turning in opposite directions, so the printout
		// shows what the loader reports for the bucket while they move.
		loader.SetFrontBucketInput(1f);
		Console.WriteLine($"tracks: VPP left {tracked.leftTrackInput}, right {tracked.rightTrackInput}, moving {tracks.AreTracksMoving()}; front bucket while they move {loader.GetFrontBucketInput()}");
		tracks.SetLeftTrackInput(0);
		tracks.SetRightTrackInput(0);
		Frames(FrameTime, machines);
		loader.SetFrontBucketInput(1f);
		Console.WriteLine($"tracks stopped: front bucket {loader.GetFrontBucketInput()}, opening {loader.IsBucketOpening()}, open pedal {loader.GetOpenBucketPedal()}");

		// An upward normal, followed by one frame so that Vehicle.Update's CheckCollisions sees it
		// before the boom input is given.
		Collide(excavatorLoader, new Vector3(0f, 1f, 0f));
		Frames(FrameTime, machines);
		loader.SetBoomInput(-1f);
		var control = excavatorLoader.GetComponent<ExcavatorLoaderControl>();
		Console.WriteLine($"boom down into a collision (aguilon always on): VPP boom {control.boomInput}, moving {loader.IsBoomMoving()}, input gravity {control.boomInputGravity}");
		// No frame runs between this and the printout, so it shows the input straight after the
		// call.
		loader.SetBoomInput(1f);
		Console.WriteLine($"boom up, away from it: VPP boom {control.boomInput}");

		var rpmControl = excavatorLoader.GetInteriorComponent<IHydraulicRPMControl>();
		foreach (var mode in new[] { HydraulicRPMControl.Mode.ECO, HydraulicRPMControl.Mode.HIGH_POWER, HydraulicRPMControl.Mode.POWER })
		{
			rpmControl.SetMode(mode);
			Console.WriteLine($"mode {mode}: fast idle {tracked.fastIdleRpm}");
		}
		rpmControl.SetAccelerator(0.5f);
		Console.WriteLine($"accelerator 0.5: VPP throttle {tracked.data.Get(Channel.Input, InputData.Throttle)}");
		// 160 frames × 0.02 s = 3.2 s, the span the next printout names; the idling mode is
		// updated before every frame.
		for (var frame = 0; frame < 160; frame++)
		{
			rpmControl.UpdateIdlingMode(true);
			Frames(FrameTime, machines);
		}
		Console.WriteLine($"3.2 s without hydraulic energy: idling {rpmControl.IsIdling}, fast idle {tracked.fastIdleRpm}");
		// Written straight onto the controller's energy provider, and both RPM updates are called
		// without a frame in between.
		tracked.energyProvider.sensorDeliveredEnergy = 50f;
		rpmControl.UpdateIdlingMode(true);
		rpmControl.UpdateHydraulicsRpmFeedback();
		Console.WriteLine($"energy flows: idling {rpmControl.IsIdling}, fast idle with hydraulic feedback {tracked.fastIdleRpm}");

		var backhoe = backhoeLoader.GetInteriorComponent<IBackhoeLoader>();
		var excavator = backhoeLoader.GetInteriorComponent<IExcavator>();
		var backhoeControl = backhoeLoader.GetComponent<ExcavatorLoaderControl>();
		var cargoManager = backhoeLoader.GetComponent<CargoManager>();
		backhoe.SetSeatPosition(BackhoeLoader.SeatPositionType.back);
		excavator.SetSwingInput(0.5f);
		// Written directly on the control instead of being reached through frames.
		backhoeControl.swingPosition = 0.25f;
		Console.WriteLine($"backhoe seat back: cargo anchor z {cargoManager.anchor.transform.position.z}, wheel loader arm {backhoeLoader.GetInteriorComponent<IWheelLoader>().ArmEnabled}, VPP swing {backhoeControl.swingInput}, swing position {excavator.SwingPosition}");
		backhoe.SetSeatPosition(BackhoeLoader.SeatPositionType.front);
		excavator.SetSwingInput(0.5f);
		Console.WriteLine($"backhoe seat front: cargo anchor z {cargoManager.anchor.transform.position.z}, wheel loader arm {backhoeLoader.GetInteriorComponent<IWheelLoader>().ArmEnabled}, VPP swing {backhoeControl.swingInput}");

		var dumperControl = dumper.GetComponent<DumperControl>();
		// Stored as maxRpm × 1000, the same scale Engine.Rpm divides out: a maxRpm of 2000 goes
		// onto the bus as 2000000 and reads back as 2000.
		dumper.VehicleBase.data.Set(Channel.Vehicle, VehicleData.EngineRpm, Utils.Float2OBDII(dumper.VehicleBase.maxRpm, 1000f));
		dumper.GetInteriorComponent<IDumper>().SetDumpInput(1f);
		dumperControl.position = 0.4f;
		Console.WriteLine($"dump raised at max rpm: VPP input {dumperControl.input}, rate {dumperControl.rate}, position {dumper.GetInteriorComponent<IDumper>().DumpPosition}");

		excavatorLoader.GetInteriorComponent<IGrillDryControl>().SetDryer(true);
		Console.WriteLine($"grill dryer on: drying {excavatorLoader.GetInteriorComponent<IGrillDryControl>().GrillsAreDrying()}");

		foreach (var vehicle in machines)
			vehicle.GetInteriorComponent<IIgnitionController>().SetKeyStatus(IgnitionState.Off);
		// A single frame after key Off, then the engine state of each machine is printed.
		Frames(FrameTime, machines);
		Console.WriteLine($"key Off: engines working {Working(excavatorLoader)}, {Working(backhoeLoader)}, {Working(dumper)}");
	}

	/// <summary>
	/// True when the EngineWorking channel on the VehicleBase's data bus is non-zero.
	/// </summary>
	public static bool Working(Vehicle vehicle)
	{
		return vehicle.GetInteriorComponent<IEngine>().IsWorking();
	}
}
