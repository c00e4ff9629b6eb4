// Stand-in for Unity's Instantiate (engine not available here): copies a GameObject with its children
// and components; saved fields are copied, and references into the original hierarchy (also in
// arrays, lists, [Serializable] classes and UnityEvent listeners) are pointed into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			// Any Object that is neither a GameObject nor a Component fails this cast with an
			// InvalidCastException, whereas Unity's Instantiate also copies such objects, for
			// example a ScriptableObject.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			Engine.SuppressWake(true);
			try
			{
				copy = CopyHierarchy(source, map);
				foreach (KeyValuePair<object, object> pair in map)
				{
					if (pair.Key is Component)
					{
						CopyFields(pair.Key, pair.Value, map);
					}
				}
				copy.name = source.name + "(Clone)";
				copy.transform.SetParent(parent, false);
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			finally
			{
				Engine.SuppressWake(false);
			}
			Engine.RefreshHierarchy(copy);
			return (Object)map[original];
		}

		private static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map)
		{
			Type[] transformType = source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes;
			GameObject copy = new GameObject(source.name, transformType);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform) && !component.destroyed)
				{
					Component componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.AttachComponent(componentCopy);
					map[component] = componentCopy;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		private static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo field in SerializedFields.Of(from.GetType()))
			{
				field.SetValue(to, CopyValue(field.GetValue(from), map));
			}
		}

		private static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (value is Object)
			{
				return map.TryGetValue(value, out object mapped) ? mapped : value;
			}
			if (value is Array array)
			{
				Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return arrayCopy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList listCopy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					listCopy.Add(CopyValue(item, map));
				}
				return listCopy;
			}
			if (value is UnityEventBase unityEvent)
			{
				return unityEvent.CopyWith(target => CopyValue(target, map));
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = SerializedFields.NewInstance(value.GetType());
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
