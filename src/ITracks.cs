/*
 * Track inputs as whole numbers, a movement query, and blocking keyed by a blocker object.
 */
namespace VehicleDynamics
{
	public interface ITracks
	{
		float LeftTrack { get; }
		float RightTrack { get; }
		bool IsBlocked { get; }
		void SetLeftTrackInput(int input);
		void SetRightTrackInput(int input);
		bool AreTracksMoving();
		void SetBlocked(object blocker, bool isBlocked);
	}
}
