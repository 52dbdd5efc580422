using UnityEngine;
using VehicleDynamics;
using VehiclePhysics.Specialized;
using Xunit;
using static JobTests;
using static Program;

// The rules and error paths that JobTests rest on.
public class RuleTests
{
	[Fact]
	public void NothingPassesWithTheEngineOff()
	{
		var excavatorLoader = ExcavatorLoaderMachine(false, false);
		var controller = (VPHydraulicTrackedVehicleController)excavatorLoader.VehicleBase;
		excavatorLoader.GetInteriorComponent<ITracks>().SetLeftTrackInput(1);
		excavatorLoader.GetInteriorComponent<IExcavatorLoader>().SetBoomInput(1f);
		excavatorLoader.GetInteriorComponent<IHydraulicRPMControl>().SetMode(HydraulicRPMControl.Mode.ECO);
		Assert.Equal(0f, controller.leftTrackInput);
		Assert.Equal(0f, excavatorLoader.GetComponent<ExcavatorLoaderControl>().boomInput);
		Assert.Equal(0f, controller.fastIdleRpm);
		var backhoeLoader = BackhoeLoaderMachine();
		backhoeLoader.GetInteriorComponent<IBackhoeLoader>().SetSeatPosition(BackhoeLoader.SeatPositionType.back);
		backhoeLoader.GetInteriorComponent<IExcavator>().SetSwingInput(1f);
		Assert.Equal(0f, backhoeLoader.GetComponent<ExcavatorLoaderControl>().swingInput);
		var dumper = DumperMachine();
		dumper.GetInteriorComponent<IDumper>().SetDumpInput(1f);
		Assert.Equal(0f, dumper.GetComponent<DumperControl>().input);
	}

	[Fact]
	public void TwoBlockersOneLiftedStillBlock()
	{
		var vehicle = Running(ExcavatorLoaderMachine(false, false));
		var tracks = vehicle.GetInteriorComponent<ITracks>();
		var loader = vehicle.GetInteriorComponent<IExcavatorLoader>();
		object first = "first", second = "second";
		tracks.SetBlocked(first, true);
		tracks.SetBlocked(second, true);
		tracks.SetBlocked(first, false);
		loader.SetBlocked(first, true);
		loader.SetBlocked(second, true);
		loader.SetBlocked(first, false);
		tracks.SetLeftTrackInput(1);
		loader.SetArmInput(1f);
		Assert.Equal(0f, tracks.LeftTrack);
		Assert.Equal(0f, loader.GetArmInput());
		tracks.SetBlocked(second, false);
		loader.SetBlocked(second, false);
		tracks.SetLeftTrackInput(1);
		loader.SetArmInput(1f);
		Assert.Equal(1f, tracks.LeftTrack);
		Assert.Equal(1f, loader.GetArmInput());

		var dumper = DumperMachine();
		var ignition = dumper.GetInteriorComponent<IIgnitionController>();
		ignition.SetBlocked(first, true);
		ignition.SetBlocked(second, true);
		ignition.SetBlocked(first, false);
		Key(dumper, IgnitionState.Ignite);
		Frames(1f, dumper);
		Assert.False(Working(dumper));
	}

	[Fact]
	public void AguilonModeHoldsAJointMovingIntoACollisionAndLetsItMoveAway()
	{
		var vehicle = Running(BackhoeLoaderMachine());
		vehicle.GetInteriorComponent<IBackhoeLoader>().SetSeatPosition(BackhoeLoader.SeatPositionType.back);
		var excavator = vehicle.GetInteriorComponent<IExcavator>();
		Collide(vehicle, new Vector3(1f, 1f, 0f));
		Frames(FrameTime, vehicle);
		excavator.SetBoomInput(-1f);
		Assert.Equal(-1f, excavator.GetBoomInput());
		excavator.SetAguilonMode(true);
		excavator.SetBoomInput(-1f);
		excavator.SetSwingInput(-1f);
		Assert.Equal(0f, excavator.GetBoomInput());
		Assert.Equal(0f, excavator.GetSwingInput());
		Assert.True(excavator.IsBoomMoving());
		excavator.SetBoomInput(1f);
		excavator.SetSwingInput(1f);
		Assert.Equal(1f, excavator.GetBoomInput());
		Assert.Equal(1f, excavator.GetSwingInput());
		vehicle.GetComponent<ExcavatorLoaderControl>().rearBucketJoint.localRotation = new Quaternion(0f, 0f, 1f, 0f);
		excavator.SetBucketInput(-1f);
		Assert.Equal(0f, excavator.GetBucketInput());
		excavator.SetBucketInput(1f);
		Assert.Equal(1f, excavator.GetBucketInput());
		vehicle.GetComponentInChildren<CollisionChecker>().gameObject.SendMessage("OnCollisionExit", new Collision());
		Frames(FrameTime, vehicle);
		excavator.SetBoomInput(-1f);
		Assert.Equal(-1f, excavator.GetBoomInput());
		Assert.Equal(5f, vehicle.GetComponent<ExcavatorLoaderControl>().boomInputGravity);
	}

	[Fact]
	public void IdlesAfterThreeSecondsWithoutHydraulicEnergyAndComesBackWhenItFlows()
	{
		var vehicle = Running(ExcavatorLoaderMachine(false, false));
		var rpmControl = vehicle.GetInteriorComponent<IHydraulicRPMControl>();
		var controller = (VPHydraulicTrackedVehicleController)vehicle.VehicleBase;
		for (var frame = 0; frame < 145; frame++)
		{
			rpmControl.UpdateIdlingMode(true);
			Frames(FrameTime, vehicle);
		}
		Assert.False(rpmControl.IsIdling);
		for (var frame = 0; frame < 10; frame++)
			rpmControl.UpdateIdlingMode(true);
		Assert.True(rpmControl.IsIdling);
		Assert.Equal(1400f, controller.fastIdleRpm);
		rpmControl.UpdateHydraulicsRpmFeedback();
		Assert.Equal(1400f, controller.fastIdleRpm);
		controller.energyProvider.sensorDeliveredEnergy = 50f;
		rpmControl.UpdateIdlingMode(true);
		Assert.False(rpmControl.IsIdling);
		Assert.Equal(1900f, controller.fastIdleRpm);
		rpmControl.UpdateHydraulicsRpmFeedback();
		Assert.Equal(1800f, controller.fastIdleRpm);
	}

	[Fact]
	public void PrelubricationStartsOverWhenTheKeyGoesBack()
	{
		var vehicle = ExcavatorLoaderMachine(false, false);
		Key(vehicle, IgnitionState.Ignite);
		Frames(4f, vehicle);
		Key(vehicle, IgnitionState.On);
		Frames(FrameTime, vehicle);
		Assert.False(vehicle.GetInteriorComponent<IHydraulicsPrelubrication>().IsPrelubricating);
		Key(vehicle, IgnitionState.Ignite);
		Frames(4f, vehicle);
		Assert.False(Working(vehicle));
	}
}
