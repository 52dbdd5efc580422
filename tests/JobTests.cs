using UnityEngine;
using VehicleDynamics;
using VehiclePhysics;
using VehiclePhysics.Specialized;
using Xunit;
using static Program;

// One test for each thing the machines do, on machines built and started as the example does.
public class JobTests
{
	internal static void Key(Vehicle vehicle, IgnitionState state)
	{
		vehicle.GetInteriorComponent<IIgnitionController>().SetKeyStatus(state);
	}

	internal static Vehicle Running(Vehicle vehicle)
	{
		Key(vehicle, IgnitionState.Ignite);
		Frames(7f, vehicle);
		Key(vehicle, IgnitionState.On);
		return vehicle;
	}

	[Fact]
	public void StartCreatesEachMachinesParts()
	{
		var excavatorLoader = ExcavatorLoaderMachine(false, false);
		Assert.NotNull(excavatorLoader.GetInteriorComponent<ITracks>());
		Assert.NotNull(excavatorLoader.GetInteriorComponent<IHydraulicRPMControl>());
		Assert.NotNull(excavatorLoader.GetInteriorComponent<IExcavatorLoader>());
		Assert.NotNull(excavatorLoader.GetInteriorComponent<IHydraulicsPrelubrication>());
		Assert.Null(excavatorLoader.GetInteriorComponent<IBackhoeLoader>());
		var backhoeLoader = BackhoeLoaderMachine();
		Assert.NotNull(backhoeLoader.GetInteriorComponent<IExcavator>());
		Assert.Null(backhoeLoader.GetInteriorComponent<ITracks>());
		Assert.NotNull(DumperMachine().GetInteriorComponent<IDumper>());
	}

	[Fact]
	public void KeyIsHeldBackWhilePrelubricatingThenStartsTheEngine()
	{
		var vehicle = ExcavatorLoaderMachine(false, false);
		Key(vehicle, IgnitionState.Ignite);
		Frames(5.9f, vehicle);
		Assert.True(vehicle.GetInteriorComponent<IHydraulicsPrelubrication>().IsPrelubricating);
		Assert.Equal(InputData.KeyOn, vehicle.VehicleBase.data.Get(Channel.Input, InputData.Key));
		Assert.False(Working(vehicle));
		Frames(1f, vehicle);
		Assert.True(Working(vehicle));
	}

	[Fact]
	public void IgnitionBlockKeepsTheEngineOffUntilCleared()
	{
		var vehicle = DumperMachine();
		vehicle.GetInteriorComponent<IIgnitionBlock>().SetBlocked(true);
		Key(vehicle, IgnitionState.Ignite);
		Frames(1f, vehicle);
		Assert.False(Working(vehicle));
		vehicle.GetInteriorComponent<IIgnitionBlock>().SetBlocked(false);
		Frames(1f, vehicle);
		Assert.True(Working(vehicle));
	}

	[Fact]
	public void TrackInputsReachTheTrackedController()
	{
		var vehicle = Running(ExcavatorLoaderMachine(false, false));
		var tracks = vehicle.GetInteriorComponent<ITracks>();
		tracks.SetLeftTrackInput(1);
		tracks.SetRightTrackInput(-1);
		var controller = (VPHydraulicTrackedVehicleController)vehicle.VehicleBase;
		Assert.Equal(1f, controller.leftTrackInput);
		Assert.Equal(-1f, controller.rightTrackInput);
		Assert.True(tracks.AreTracksMoving());
	}

	[Fact]
	public void EngineModesSetFastIdleAndAcceleratorReachesThrottle()
	{
		var vehicle = Running(ExcavatorLoaderMachine(false, false));
		var rpmControl = vehicle.GetInteriorComponent<IHydraulicRPMControl>();
		var controller = (VPHydraulicTrackedVehicleController)vehicle.VehicleBase;
		rpmControl.SetMode(HydraulicRPMControl.Mode.ECO);
		rpmControl.UpdateHydraulicsRpmFeedback();
		Assert.Equal(1600f, controller.fastIdleRpm);
		rpmControl.SetMode(HydraulicRPMControl.Mode.HIGH_POWER);
		Assert.Equal(1950f, controller.fastIdleRpm);
		rpmControl.SetBreakdownBehaviour(true);
		Assert.Equal(1600f, controller.fastIdleRpm);
		rpmControl.SetAccelerator(0.5f);
		Assert.Equal(5000, controller.data.Get(Channel.Input, InputData.Throttle));
	}

	[Fact]
	public void ExcavatorArmInputsPassAndPositionsAndCollisionsReadBack()
	{
		var vehicle = Running(BackhoeLoaderMachine());
		vehicle.GetInteriorComponent<IBackhoeLoader>().SetSeatPosition(BackhoeLoader.SeatPositionType.back);
		var excavator = vehicle.GetInteriorComponent<IExcavator>();
		var control = vehicle.GetComponent<ExcavatorLoaderControl>();
		excavator.SetSwingInput(0.2f);
		excavator.SetBoomInput(0.4f);
		excavator.SetArmInput(0.6f);
		excavator.SetBucketInput(0.8f);
		Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f }, new[] { control.swingInput, control.boomInput, control.armInput, control.frontBucketInput });
		Assert.True(excavator.IsBucketMoving());
		control.armPosition = 0.3f;
		control.armJoint.localRotation = new Quaternion(0f, 0.6f, 0f, 0.8f);
		Assert.Equal(0.3f, excavator.ArmPosition);
		Assert.Equal(control.armJoint.localRotation, excavator.ArmLocalRotation);
		Collide(vehicle, new Vector3(0f, 1f, 0f));
		Frames(FrameTime, vehicle);
		Assert.Equal(100f, control.armInputGravity);
	}

	[Fact]
	public void ExcavatorLoaderDrivesBothBucketsAndHoldsABlockedShovel()
	{
		var vehicle = Running(ExcavatorLoaderMachine(false, false));
		var loader = vehicle.GetInteriorComponent<IExcavatorLoader>();
		var control = vehicle.GetComponent<ExcavatorLoaderControl>();
		loader.SetRearBucketInput(0.5f);
		loader.SetFrontBucketInput(-0.7f);
		Assert.Equal(0.5f, control.rearBucketInput);
		Assert.Equal(0.7f, loader.GetCloseBucketPedal());
		loader.SetBucketOpeningBlocked(true);
		loader.SetFrontBucketInput(1f);
		Assert.Equal(0f, control.frontBucketInput);
		Assert.False(loader.IsBucketOpening());
	}

	[Fact]
	public void ExcavatorLoaderSettingsForceAguilonModeAndBlockTheShovelWhileTracksMove()
	{
		var vehicle = Running(ExcavatorLoaderMachine(true, true));
		var loader = vehicle.GetInteriorComponent<IExcavatorLoader>();
		var tracks = vehicle.GetInteriorComponent<ITracks>();
		Collide(vehicle, new Vector3(0f, 1f, 0f));
		tracks.SetLeftTrackInput(1);
		Frames(FrameTime, vehicle);
		loader.SetBoomInput(-1f);
		loader.SetFrontBucketInput(1f);
		Assert.Equal(0f, loader.GetBoomInput());
		Assert.Equal(0f, loader.GetFrontBucketInput());
		tracks.SetLeftTrackInput(0);
		Frames(FrameTime, vehicle);
		loader.SetFrontBucketInput(1f);
		Assert.Equal(1f, loader.GetFrontBucketInput());
	}

	[Fact]
	public void BackhoeSeatSwitchesTheWorkingArmAndTheCargoAnchor()
	{
		var vehicle = BackhoeLoaderMachine();
		var backhoe = vehicle.GetInteriorComponent<IBackhoeLoader>();
		var cargoManager = vehicle.GetComponent<CargoManager>();
		backhoe.SetSeatPosition(BackhoeLoader.SeatPositionType.back);
		Assert.True(vehicle.GetInteriorComponent<IExcavator>().Enabled);
		Assert.False(vehicle.GetInteriorComponent<IWheelLoader>().ArmEnabled);
		Assert.True(cargoManager.anchor.transform.position.z < 0f);
		backhoe.SetSeatPosition(BackhoeLoader.SeatPositionType.front);
		Assert.False(vehicle.GetInteriorComponent<IExcavator>().Enabled);
		Assert.True(cargoManager.anchor.transform.position.z > 0f);
	}

	[Fact]
	public void DumpRateGrowsWithRpmAndPositionReadsBack()
	{
		var vehicle = Running(DumperMachine());
		var dumper = vehicle.GetInteriorComponent<IDumper>();
		var control = vehicle.GetComponent<DumperControl>();
		var idleRate = control.rate;
		vehicle.VehicleBase.data.Set(Channel.Vehicle, VehicleData.EngineRpm, Utils.Float2OBDII(vehicle.VehicleBase.maxRpm, 1000f));
		dumper.SetDumpInput(1f);
		Assert.Equal(1f, control.input);
		Assert.Equal(idleRate * 1.4f, control.rate, 4);
		control.position = 0.4f;
		Assert.Equal(0.4f, dumper.DumpPosition);
	}

	[Fact]
	public void GrillDryerTurnsOnAndOff()
	{
		var dryer = ExcavatorLoaderMachine(false, false).GetInteriorComponent<IGrillDryControl>();
		dryer.SetDryer(true);
		Assert.True(dryer.GrillsAreDrying());
		dryer.SetDryer(false);
		Assert.False(dryer.GrillsAreDrying());
	}
}
