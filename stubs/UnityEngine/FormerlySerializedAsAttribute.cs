// Stand-in for Unity's namespace UnityEngine.Serialization (Unity is not served here).
namespace UnityEngine.Serialization
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : System.Attribute
	{
	}
}
