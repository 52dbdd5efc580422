// Stand-in for Unity's Mathf (Unity is not served here).
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
	}
}
