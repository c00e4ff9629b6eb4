// Stand-in for Unity's serialization rules (engine not available here): which fields of a type are
// saved data, and how a saved object is made; used by Instantiate (to copy) and Resources.Load (to fill
// from JSON).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class SerializedFields
	{
		private const BindingFlags Declared =
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

		/// <summary>
		/// Instance fields, inherited ones too, that are public or [SerializeField] (or belong to an engine
		/// stand-in type), not [NonSerialized], not readonly and not delegates.
		/// </summary>
		internal static List<FieldInfo> Of(Type type)
		{
			if (cache.TryGetValue(type, out List<FieldInfo> cached))
			{
				return cached;
			}
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(Declared))
				{
					if (IsSerialized(field))
					{
						fields.Add(field);
					}
				}
			}
			cache[type] = fields;
			return fields;
		}

		/// <summary>A new instance as the serializer makes it: by the parameterless constructor if there is one.</summary>
		internal static object NewInstance(Type type)
		{
			bool hasDefault = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null;
			return hasDefault ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
		}

		private static bool IsSerialized(FieldInfo field)
		{
			bool marked = field.IsPublic
				|| field.IsDefined(typeof(SerializeField), false)
				|| field.DeclaringType.Assembly == typeof(Object).Assembly;
			return marked
				&& !field.IsDefined(typeof(NonSerializedAttribute), false)
				&& !field.IsInitOnly
				&& !typeof(Delegate).IsAssignableFrom(field.FieldType);
		}
	}
}
