// Stand-in for Unity's UnityEngine.Animator (engine not available here): takes the calls the code
// makes; animates nothing.
namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		public void Play(string stateName)
		{
		}

		public void SetTrigger(string name)
		{
		}

		public void ResetTrigger(string name)
		{
		}

		public void SetInteger(string name, int value)
		{
		}
	}
}
