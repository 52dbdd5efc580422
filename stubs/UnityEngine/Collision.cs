// Stand-in for Unity's Collision (Unity is not served here): what the physics engine would report.
namespace UnityEngine
{
	public class Collision
	{
		public ContactPoint[] contacts;
	}
}
