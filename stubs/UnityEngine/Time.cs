// Stand-in for Unity's Time (Unity is not served here): whoever plays the engine sets each frame's times.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;

		public static float unscaledDeltaTime;
	}
}
