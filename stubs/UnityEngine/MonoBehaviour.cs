// Stand-in for Unity's MonoBehaviour (Unity is not served here).
namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
	}
}
