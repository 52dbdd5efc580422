// Stand-in for Vehicle Physics Pro's VehicleBase (VPP is not served here): its data bus and starter, no physics.
using UnityEngine;

namespace VehiclePhysics
{
	public class VehicleBase : MonoBehaviour
	{
		private const float StarterTime = 0.5f;

		public DataBus data = new DataBus();

		public float idleRpm = 800f;

		public float maxRpm = 2200f;

		private float starterTime;

		public virtual object GetInternalObject(System.Type type)
		{
			return null;
		}

		// The engine starts once the key has said start for the starter's time, and stops when the key says off.
		private void Update()
		{
			var key = data.Get(Channel.Input, InputData.Key);
			starterTime = key == InputData.KeyStart ? starterTime + Time.deltaTime : 0f;
			if (starterTime >= StarterTime)
				data.Set(Channel.Vehicle, VehicleData.EngineWorking, 1);
			if (key == InputData.KeyOff)
				data.Set(Channel.Vehicle, VehicleData.EngineWorking, 0);
		}
	}
}
