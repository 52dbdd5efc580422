// Stand-in for Unity's ContactPoint (Unity is not served here).
namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 normal;
	}
}
