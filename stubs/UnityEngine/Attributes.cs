/// Stand-in for the Unity engine, which cannot run here: only the attributes that the game code uses.

using System;

namespace UnityEngine
{
	/// <summary>
	/// Marks a private field that the inspector shows and the engine serializes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// The inspector's tooltip for a field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	/// <summary>
	/// A component that GameObject.AddComponent adds first, where it is missing.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type m_Type;

		public RequireComponent(Type requiredComponent)
		{
			m_Type = requiredComponent;
		}
	}
}
