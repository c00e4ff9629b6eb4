// Stand-in for Unity's UnityEngine.Object (engine not available here): a name, destroyed-means-null
// comparison, and the static Instantiate/Destroy/Find helpers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] private string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other is null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// This returns only the name; Unity's Object.ToString gives the name with the type in
		/// brackets, such as "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Instantiate(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation, parent);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float delay)
		{
			if (obj != null)
			{
				Engine.ScheduleDestroy(obj, delay);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			Array found = FindObjectsOfType(type);
			return found.Length > 0 ? (Object)found.GetValue(0) : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Engine.FindActive(type);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}
	}
}
