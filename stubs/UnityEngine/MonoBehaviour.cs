// Stand-in for UnityEngine.MonoBehaviour: a script; its messages, Invoke and coroutines run in
// PlayerLoop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    private static readonly Dictionary<(System.Type, string, int), MethodInfo> _methods = new Dictionary<(System.Type, string, int), MethodInfo>();

    internal bool awoken;
    internal bool started;

    internal void Enable(bool on)
    {
        if (on && !awoken)
        {
            awoken = true;
            Send("Awake");
        }
        if (!destroyed)
        {
            Send(on ? "OnEnable" : "OnDisable");
        }
    }

    internal void Send(string method, params object[] args)
    {
        var key = (GetType(), method, args.Length);
        if (!_methods.TryGetValue(key, out var info))
        {
            for (var type = GetType(); info == null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            }
            _methods[key] = info;
        }
        // A script's exception propagates to the caller here, while Unity logs it and goes on with
        // the frame.
        info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public void Invoke(string methodName, float time)
    {
        PlayerLoop.invokes.Add((this, methodName, Time.time + time));
    }

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine(this, routine);
        PlayerLoop.routines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    public void StopCoroutine(Coroutine routine)
    {
        PlayerLoop.routines.Remove(routine);
    }
}
