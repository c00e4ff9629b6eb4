// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager and Scene (engine not available
// here): the host registers a builder for each scene name; LoadScene takes effect at the end of the
// frame: every root object not kept by DontDestroyOnLoad is destroyed, the builder runs with waking
// held back, then the new scene's active objects wake in creation order.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static string pendingScene;
		private static string activeScene = "";

		/// <summary>Host API: the code that creates the named scene's objects.</summary>
		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		public static void LoadScene(string sceneName)
		{
			if (!builders.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
				return;
			}
			pendingScene = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = activeScene };
		}

		internal static void LoadPending()
		{
			if (pendingScene == null)
			{
				return;
			}
			string sceneName = pendingScene;
			pendingScene = null;
			foreach (GameObject root in Engine.Roots())
			{
				if (!root.keepOnLoad)
				{
					Engine.DestroyNow(root);
				}
			}
			activeScene = sceneName;
			Engine.SuppressWake(true);
			try
			{
				builders[sceneName]();
			}
			finally
			{
				Engine.SuppressWake(false);
			}
			Engine.WakeAll();
		}

		internal static void Reset()
		{
			pendingScene = null;
			activeScene = "";
		}
	}
}
