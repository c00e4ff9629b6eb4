// Stand-in for Unity's UnityEngine.Application and RuntimePlatform (engine not available here):
// a desktop player whose data folders are the current directory unless the host sets them;
// OpenURL prints the address and Quit asks the host's loop to stop.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer,
		Switch,
	}

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}

		public static string dataPath { get; set; } = Directory.GetCurrentDirectory();

		public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}
}
