// Stand-in for UnityEngine.Coroutine: a running IEnumerator that waits for frames and game time.
using System.Collections;

namespace UnityEngine;

public class Coroutine
{
    internal readonly MonoBehaviour owner;
    private readonly IEnumerator _routine;
    internal float wake;
    internal int frame;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        _routine = routine;
    }

    internal void Step()
    {
        frame = PlayerLoop.frame;
        if (!_routine.MoveNext())
        {
            PlayerLoop.routines.Remove(this);
            return;
        }
        // Only WaitForSeconds delays waking here; Unity also waits on a yielded Coroutine or a
        // WaitUntil condition.
        wake = Time.time + (_routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
    }
}
