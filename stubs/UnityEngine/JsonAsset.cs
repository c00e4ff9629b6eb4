// Stand-in for Unity's asset deserialization (engine not available here): fills an object's saved
// fields from JSON. Keys are field names (or a [FormerlySerializedAs] name); enums by name; numbers,
// bools and strings as JSON; Color {"r","g","b","a"} (a defaults to 1); Vector2/3/Vector2Int
// {"x","y"(,"z")}; arrays and lists as JSON arrays; [Serializable] classes and structs as JSON objects;
// a ScriptableObject given as a string is Resources.Load of that name; any other asset (Sprite,
// AudioClip) given as a string is a blank placeholder with that name; a type with an implicit
// conversion from int/float/bool/string (the obscured types) takes the plain value. Missing keys keep
// the field initialisers; as with Unity's serializer, an array, list, string or [Serializable] class
// left null becomes empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Serialization;

namespace UnityEngine
{
	public static class JsonAsset
	{
		private static readonly JsonDocumentOptions Options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };

		/// <summary>Sets the object's saved fields from JSON, as an asset or a scene object is loaded.</summary>
		public static void Fill(object target, string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json, Options))
			{
				Fill(target, document.RootElement);
			}
		}

		/// <summary>A value of the type read from JSON, as a saved field's value is read.</summary>
		public static object Read(string json, Type type)
		{
			using (JsonDocument document = JsonDocument.Parse(json, Options))
			{
				return Convert(document.RootElement, type);
			}
		}

		private static void Fill(object target, JsonElement json)
		{
			foreach (FieldInfo field in SerializedFields.Of(target.GetType()))
			{
				if (!TryGetField(json, field, out JsonElement value))
				{
					FillEmpty(target, field);
				}
				else
				{
					try
					{
						field.SetValue(target, Convert(value, field.FieldType));
					}
					catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is ArgumentException)
					{
						throw new FormatException("JSON value for field '" + field.Name + "' of " + target.GetType().Name + " is not a " + field.FieldType.Name + ": " + value.GetRawText(), e);
					}
				}
			}
		}

		/// <summary>Gives a null array, list, string or [Serializable] class field an empty value.</summary>
		private static void FillEmpty(object target, FieldInfo field)
		{
			Type type = field.FieldType;
			if (field.GetValue(target) != null)
			{
				return;
			}
			if (type.IsArray)
			{
				field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
			}
			else if (type == typeof(string))
			{
				field.SetValue(target, "");
			}
			else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				field.SetValue(target, Activator.CreateInstance(type));
			}
			else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type))
			{
				object instance = SerializedFields.NewInstance(type);
				foreach (FieldInfo inner in SerializedFields.Of(type))
				{
					FillEmpty(instance, inner);
				}
				field.SetValue(target, instance);
			}
		}

		private static bool TryGetField(JsonElement json, FieldInfo field, out JsonElement value)
		{
			if (json.TryGetProperty(field.Name, out value))
			{
				return true;
			}
			foreach (FormerlySerializedAsAttribute old in field.GetCustomAttributes<FormerlySerializedAsAttribute>())
			{
				if (json.TryGetProperty(old.oldName, out value))
				{
					return true;
				}
			}
			return false;
		}

		private static object Convert(JsonElement json, Type type)
		{
			if (json.ValueKind == JsonValueKind.Null)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type == typeof(string))
			{
				return json.GetString();
			}
			if (type == typeof(bool))
			{
				return json.GetBoolean();
			}
			if (type == typeof(int))
			{
				return json.GetInt32();
			}
			if (type == typeof(float))
			{
				return json.GetSingle();
			}
			if (type == typeof(double))
			{
				return json.GetDouble();
			}
			if (type.IsEnum)
			{
				return json.ValueKind == JsonValueKind.String
					? Enum.Parse(type, json.GetString())
					: Enum.ToObject(type, json.GetInt32());
			}
			if (type.IsArray)
			{
				Type elementType = type.GetElementType();
				Array array = Array.CreateInstance(elementType, json.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in json.EnumerateArray())
				{
					array.SetValue(Convert(item, elementType), i++);
				}
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in json.EnumerateArray())
				{
					list.Add(Convert(item, type.GetGenericArguments()[0]));
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type) && json.ValueKind == JsonValueKind.String)
			{
				return AssetNamed(json.GetString(), type);
			}
			MethodInfo implicitConversion = ImplicitConversion(type, json);
			if (implicitConversion != null)
			{
				Type from = implicitConversion.GetParameters()[0].ParameterType;
				return implicitConversion.Invoke(null, new[] { Convert(json, from) });
			}
			object instance = type == typeof(Color) ? new Color(0f, 0f, 0f, 1f) : SerializedFields.NewInstance(type);
			Fill(instance, json);
			return instance;
		}

		private static Object AssetNamed(string name, Type type)
		{
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				return Resources.Load(name, type);
			}
			Object placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = name;
			return placeholder;
		}

		/// <summary>An implicit conversion to the type from the JSON value's own kind (string, bool, int or float).</summary>
		private static MethodInfo ImplicitConversion(Type type, JsonElement json)
		{
			Type[] candidates;
			switch (json.ValueKind)
			{
				case JsonValueKind.String:
					candidates = new[] { typeof(string) };
					break;
				case JsonValueKind.True:
				case JsonValueKind.False:
					candidates = new[] { typeof(bool) };
					break;
				case JsonValueKind.Number:
					candidates = json.TryGetInt32(out _) ? new[] { typeof(int), typeof(float) } : new[] { typeof(float) };
					break;
				default:
					return null;
			}
			foreach (Type from in candidates)
			{
				MethodInfo method = type.GetMethod("op_Implicit", BindingFlags.Public | BindingFlags.Static, null, new[] { from }, null);
				if (method != null && method.ReturnType == type)
				{
					return method;
				}
			}
			return null;
		}
	}
}
