/// Stand-in for the Unity engine, which cannot run here: only the members that the game code calls.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A game object: holds components and sends them the engine's messages.
	/// </summary>
	public class GameObject : Object
	{
		private readonly List<Component> m_Components = new List<Component>();

		/// <summary>
		/// Adds what [RequireComponent] names first, then the component, then calls its Awake.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_Components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on every component that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in m_Components.ToArray())
			{
				Send(component, methodName);
			}
		}

		private Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!m_Components.Exists(required.m_Type.IsInstanceOfType))
				{
					AddComponent(required.m_Type);
				}
			}

			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			m_Components.Add(component);
			Send(component, "Awake");

			return component;
		}

		private static void Send(Component component, string methodName)
		{
			// The most derived declaration wins, as the engine finds it.
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);

				if (method != null)
				{
					method.Invoke(component, null);
					return;
				}
			}
		}
	}
}
