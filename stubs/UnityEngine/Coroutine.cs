// Stand-in for Unity's coroutines (engine not available here): Coroutine runs an IEnumerator one
// step a frame; it waits on null (a frame), WaitForSeconds (at least a frame), another Coroutine or
// a nested IEnumerator.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int lastFrame;
		private float resumeTime;
		private Coroutine waitingOn;
		private Coroutine waitingParent;

		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>Called once a frame: resumes the routine when what it waits on is over.</summary>
		internal void Tick()
		{
			bool waiting = lastFrame == Engine.frameCount
				|| (waitingOn != null && !waitingOn.done)
				|| Time.time + 0.0001f < resumeTime;
			if (!done && !waiting)
			{
				Advance();
			}
		}

		/// <summary>Runs the routine to its next yield.</summary>
		internal void Advance()
		{
			lastFrame = Engine.frameCount;
			waitingOn = null;
			resumeTime = 0f;
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				done = true;
			}
			if (done)
			{
				if (waitingParent != null && !waitingParent.done)
				{
					waitingParent.Advance();
				}
				return;
			}
			object current = routine.Current;
			if (current is WaitForSeconds wait)
			{
				resumeTime = Time.time + wait.seconds;
			}
			else if (current is Coroutine other)
			{
				WaitOn(other);
			}
			else if (current is IEnumerator nested)
			{
				WaitOn(owner.StartCoroutine(nested));
			}
		}

		/// <summary>Resumes when the other coroutine ends (in the same frame, as the engine does).</summary>
		private void WaitOn(Coroutine other)
		{
			waitingOn = other;
			if (other != null)
			{
				other.waitingParent = this;
			}
		}

		internal void Stop()
		{
			done = true;
		}
	}
}
