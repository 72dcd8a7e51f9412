/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

namespace UnityEngine
{
	/// <summary>
	/// The base of every engine object: true while alive, and equal to null once destroyed.
	/// </summary>
	public class Object
	{
		internal bool m_bDestroyed;

		/// <summary>
		/// Destroys the object at once; a game object takes its components with it.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			obj.m_bDestroyed = true;

			if (obj is GameObject gameObject)
			{
				foreach (Component component in gameObject.GetComponents<Component>())
				{
					component.m_bDestroyed = true;
				}
			}
		}

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.m_bDestroyed;
		}

		/// <summary>
		/// A destroyed object equals null, so a singleton check sees it as gone.
		/// </summary>
		public static bool operator ==(Object lhs, Object rhs)
		{
			if (!lhs || !rhs)
			{
				return !lhs && !rhs;
			}

			return ReferenceEquals(lhs, rhs);
		}

		public static bool operator !=(Object lhs, Object rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
