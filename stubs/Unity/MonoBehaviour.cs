// Stand-in for Unity's MonoBehaviour: Invoke and coroutines by method name (private ones too),
// run on the simulated clock of Engine, with the yield instructions the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		/// <summary>
		/// Counted on Engine's clock, which moves only when the host runs a frame, so real time
		/// plays no part, unlike Unity, where the wait follows the game's scaled time.
		/// </summary>
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal Routine routine;
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public string method;
		public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		public object wait;
		public long due;
		public int frame;
		public bool done;
	}

	internal class Invocation
	{
		public MonoBehaviour owner;
		public string method;
		public long due;
		public float repeat = -1f;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName, 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name); return null; }
			var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Engine.StartRoutine(this, e, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopRoutines(this, r => r.method == methodName); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopRoutines(this, r => r.stack.Count > 0 && r.stack.ToArray()[r.stack.Count - 1] == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopRoutines(this, r => routine != null && r == routine.routine); }
		public void StopAllCoroutines() { Engine.StopRoutines(this, r => true); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == (object)this && i.method == methodName); }
		public bool IsInvoking() { return Engine.invokes.Exists(i => i.owner == (object)this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }

		public static void print(object message) { Debug.Log(message); }
	}
}
