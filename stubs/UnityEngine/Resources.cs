// Stand-in for Unity's UnityEngine.Resources (engine not available here): Load<T>(name) reads the
// asset from <program folder>/Resources/<name>.json (see JsonAsset) and keeps it, so each name gives
// the same instance until Engine.Reset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		internal static Object Load(string path, Type type)
		{
			if (cache.TryGetValue(path, out Object cached))
			{
				return cached;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file))
			{
				return null;
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = Path.GetFileName(path);
			cache[path] = asset;
			JsonAsset.Fill(asset, File.ReadAllText(file));
			return asset;
		}

		internal static void ClearCache()
		{
			cache.Clear();
		}
	}
}
