// Stand-in for Unity's player loop, the engine's own part: loads a scene that the host builds in code,
// then runs frames (Start, Update, Invoke, coroutines) on game time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class PlayerLoop
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
    internal static readonly List<Coroutine> routines = new List<Coroutine>();
    internal static int frame;
    private static bool _loading;

    internal static bool Live(GameObject go) => !_loading && !go.asset && !go.destroyed;

    public static void Load(Action build)
    {
        foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
        {
            Object.Destroy(go);
        }
        var count = objects.Count;
        _loading = true;
        build?.Invoke();
        _loading = false;
        foreach (var go in objects.Skip(count).Where(o => o.transform.parent == null && o.activeSelf).ToList())
        {
            go.Notify(true);
        }
    }

    public static void Prefab(GameObject go)
    {
        foreach (var part in go.Tree())
        {
            part.asset = true;
            objects.Remove(part);
        }
    }

    public static void Frame(float deltaTime)
    {
        frame++;
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var behaviours = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Behaviours).ToList();
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            if (behaviour && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
        }
        foreach (var behaviour in behaviours)
        {
            if (behaviour && behaviour.started && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.Send("Update");
            }
        }
        foreach (var call in invokes.Where(i => i.time <= Time.time).ToList())
        {
            invokes.Remove(call);
            if (call.owner)
            {
                call.owner.Send(call.method);
            }
        }
        foreach (var routine in routines.ToList())
        {
            if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
            {
                routines.Remove(routine);
            }
            else if (routine.frame < frame && routine.wake <= Time.time)
            {
                routine.Step();
            }
        }
    }
}
