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
				return;
			}
			object current = routine.Current;
			if (current is WaitForSeconds wait)
			{
				resumeTime = Time.time + wait.seconds;
			}
			else if (current is Coroutine other)
			{
				waitingOn = other;
			}
			else if (current is IEnumerator nested)
			{
				waitingOn = owner.StartCoroutine(nested);
			}
		}

		internal void Stop()
		{
			done = true;
		}
	}
}
