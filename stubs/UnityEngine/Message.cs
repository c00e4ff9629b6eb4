// Stand-in for Unity's message dispatch (engine not available here): finds a script's message method
// (Awake, Update, OnTriggerEnter, ...) by name, private or public, and calls it; an exception is
// logged as the engine does, and the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Message
	{
		private const BindingFlags Declared =
			BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls the message method if the behaviour has one; returns what it returned.</summary>
		internal static object Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo method = Find(target.GetType(), message, args.Length);
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				return null;
			}
		}

		private static MethodInfo Find(Type type, string message, int argCount)
		{
			if (cache.TryGetValue((type, message), out MethodInfo cached))
			{
				return cached;
			}
			MethodInfo found = null;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(Declared))
				{
					if (method.Name == message && method.GetParameters().Length == argCount)
					{
						found = method;
						break;
					}
				}
			}
			cache[(type, message)] = found;
			return found;
		}
	}
}
