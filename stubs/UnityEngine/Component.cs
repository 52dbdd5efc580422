// Stand-in for Unity's Component (Unity is not served here).
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// includeInactive is ignored here, unlike Unity, which skips inactive objects unless it is
	/// true.
	/// </summary>
	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.components.OfType<T>()
				.Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>(includeInactive)))
				.ToArray();
		}
	}
}
