// Stand-in for Unity's UnityEngine.GameObject (engine not available here): a named, tagged node that
// holds components, can be switched on and off, and is registered with the Engine in creation order.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		private bool active = true;

		/// <summary>
		/// Any string can be assigned here; Unity instead throws when a tag is not defined in the
		/// project, and CompareTag reports that case as well.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool isUI = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			AttachComponent(isUI ? new RectTransform() : new Transform());
			Engine.Register(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform))
				{
					AddComponent(type);
				}
			}
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return active && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			Engine.RefreshHierarchy(this);
		}

		public bool CompareTag(string otherTag)
		{
			return tag == otherTag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type requiredType in required.types)
				{
					if (requiredType != null && GetComponent(requiredType) == null)
					{
						AddComponent(requiredType);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			AttachComponent(component);
			Engine.RefreshComponent(component);
			return component;
		}

		internal void AttachComponent(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Engine.Register(component);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component) && !component.destroyed)
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match && !component.destroyed)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}
	}
}
