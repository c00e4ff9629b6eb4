// Stand-in for Unity's UnityEngine.Animator (engine not available here): remembers the state played,
// the triggers set and the integer parameters; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		internal readonly HashSet<string> triggers = new HashSet<string>();
		internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		internal string state;

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		public void ResetTrigger(string name)
		{
			triggers.Remove(name);
		}

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}
	}
}
