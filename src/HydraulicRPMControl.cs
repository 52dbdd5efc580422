/*
 * Chooses the fast idle rpm of a hydraulic tracked vehicle controller from the power mode, a
 * breakdown flag and an automatic idling state, with OnModeChanged mapping them to an rpm.
 * SetVehiclePhysics must run first, because it casts the vehicle base and fetches the
 * EnergyProvider whose delivered energy shows whether the hydraulics are in use. UpdateIdlingMode
 * accumulates unscaled time across calls. UpdateHydraulicsRpmFeedback holds 1800 rpm while the
 * hydraulics draw energy.
 */
using UnityEngine;
using VehiclePhysics;
using VehiclePhysics.Specialized;

namespace VehicleDynamics
{
    public class HydraulicRPMControl : IHydraulicRPMControl, IVehiclePhysicsReliant, IInternalObjectReliant
    {
        public enum Mode
        {
            ECO,
            POWER,
            HIGH_POWER
        };

        private Mode currentMode = Mode.POWER;
        private bool breakdown;
        private VPHydraulicTrackedVehicleController VPvehicle;   // VehiclePhysics interface
        private EnergyProvider energyProvider;
        
        private float timeToIdling;
        public bool IsIdling { get; private set; }
        public bool IsIdleModeActive { get; private set; }

        /// <summary>
        /// Ignored unless Utils.IsEngineWorking reports the engine running; the rpm is rewritten
        /// only when the mode actually changes.
        /// </summary>
        public void SetMode(Mode newMode)
        {
            if (Utils.IsEngineWorking(VPvehicle))
            {
                var previousMode = currentMode;
                currentMode = newMode;
                if (previousMode != currentMode)
                    OnModeChanged();
            }
        }
	
        public void SetAccelerator(float value)
        {
            VPvehicle.data.Set(Channel.Input, InputData.Throttle,Utils.Float2OBDII(value, 10000.0f));
        }
        
        public void SetBreakdownBehaviour(bool enable)
        {
            breakdown = enable;
            OnModeChanged();
        }

        /// <summary>
        /// True when delivered energy exceeds 1% of maxEnergy; for example, 5 of 400 is 1.25%.
        /// </summary>
        private bool AreHydraulicsWorking()
        {
            return energyProvider.sensorDeliveredEnergy / energyProvider.maxEnergy > 0.01f;
        }

        /// <summary>
        /// Idle mode must stay requested, with the hydraulics unused, for more than 3 unscaled
        /// seconds before IsIdling turns on and the rpm drops to 1400. Any hydraulic use, or
        /// turning idle mode off, resets the timer and restores the mode rpm if the vehicle was
        /// idling.
        /// </summary>
        public void UpdateIdlingMode(bool IdleMode)
        {
            if (IsIdleModeActive != IdleMode)
            {
                IsIdleModeActive = IdleMode;
            }
            if (!AreHydraulicsWorking() & IdleMode)
            {
                timeToIdling +=  Time.unscaledDeltaTime;
            }
            else
            {
                timeToIdling = 0f;
                if (IsIdling)
                {
                    IsIdling = false;
                    OnModeChanged();
                }
            }

            if (timeToIdling > 3f && IsIdling == false)
            {
                IsIdling = true;
                OnModeChanged();
            }
        }

        /// <summary>
        /// While the hydraulics work, 1800 is written directly, bypassing OnModeChanged. Once they
        /// stop, the next call reapplies the mode rpm unless idling holds 1400.
        /// </summary>
        public void UpdateHydraulicsRpmFeedback()
        {
            if (AreHydraulicsWorking())
            {
                VPvehicle.fastIdleRpm = 1800;
            }
            else
            {
                if(!IsIdling)
                    OnModeChanged();
            }
        }
        
        /// <summary>
        /// Priority runs idling 1400, then breakdown 1600, then the mode: ECO 1600, POWER 1900,
        /// HIGH_POWER 1950. So breakdown in HIGH_POWER gives 1600.
        /// </summary>
        private void OnModeChanged()
        {
            if (IsIdling)
            {
                VPvehicle.fastIdleRpm = 1400;
            }
            else
            {
                if (breakdown)
                {
                    VPvehicle.fastIdleRpm = 1600;
                }
                else
                {
                    switch (currentMode)
                    {
                        case Mode.ECO:
                            VPvehicle.fastIdleRpm = 1600;
                            break;
                        case Mode.POWER:
                            VPvehicle.fastIdleRpm = 1900;
                            break;
                        case Mode.HIGH_POWER:
                            VPvehicle.fastIdleRpm = 1950;
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// The cast throws if the vehicle base isn't a VPHydraulicTrackedVehicleController.
        /// </summary>
        public void SetVehiclePhysics(VehicleBase vehiclebase)
        {
            VPvehicle = (VPHydraulicTrackedVehicleController) vehiclebase;
            GetInternalObject();
        }

        public void GetInternalObject()
        {
            // The as operator yields null when the returned object isn't an EnergyProvider.
            energyProvider = VPvehicle.GetInternalObject(typeof(EnergyProvider)) as EnergyProvider;
        }


    }
}
