// Stand-in for Unity's coroutines (Coroutine, YieldInstruction, WaitForSeconds): a routine resumes once a frame
// after Update; `yield return null` waits a frame, WaitForSeconds waits on Time.time, and a yielded Coroutine or
// IEnumerator waits until that one has finished.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour _owner;
		readonly IEnumerator _routine;
		float _resumeAt;
		Coroutine _waitFor;
		int _steppedInFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_routine = routine;
		}

		internal bool done { get; private set; }

		internal void Resume()
		{
			if (!done && _steppedInFrame != Time.frameCount && (_waitFor == null || _waitFor.done) && Time.time >= _resumeAt)
				Step();
		}

		internal void Step()
		{
			_steppedInFrame = Time.frameCount;
			_waitFor = null;
			bool more;
			try {
				more = _routine.MoveNext();
			} catch (System.Exception e) {
				PlayerLoop.LogException(e);
				more = false;
			}
			if (!more) {
				done = true;
				_owner.coroutines.Remove(this);
				return;
			}
			var wait = _routine.Current as WaitForSeconds;
			if (wait != null)
				_resumeAt = Time.time + wait.seconds;
			else if (_routine.Current is Coroutine)
				_waitFor = (Coroutine)_routine.Current;
			else if (_routine.Current is IEnumerator)
				_waitFor = _owner.StartCoroutine((IEnumerator)_routine.Current);
		}
	}
}
