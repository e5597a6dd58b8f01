/*
 * Handlers are kept per payload type in one static dictionary that the whole program shares.
 * Subscribe appends, so a handler added twice runs twice, and Raise calls the handlers of exactly
 * the compile-time T in the order they were added.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Static event bus keyed by payload type; a handler may unsubscribe while its event is raised.
/// </summary>
public static class Events
{
    private static Dictionary<Type, List<Delegate>> _handlers = new Dictionary<Type, List<Delegate>>();

    public static void Subscribe<T>(Action<T> handler)
    {
        List<Delegate> list;
        if (!_handlers.TryGetValue(typeof(T), out list))
        {
            list = new List<Delegate>();
            _handlers[typeof(T)] = list;
        }
        list.Add(handler);
    }

    public static void Unsubscribe<T>(Action<T> handler)
    {
        List<Delegate> list;
        if (_handlers.TryGetValue(typeof(T), out list))
        {
            // Only one occurrence is removed, so a handler subscribed twice needs two calls; an
            // unknown handler or type is ignored.
            list.Remove(handler);
        }
    }

    public static void Raise<T>(T data)
    {
        List<Delegate> list;
        if (_handlers.TryGetValue(typeof(T), out list))
        {
            foreach (Action<T> handler in list.ToArray())
            {
                handler(data);
            }
        }
    }
}
