// Stand-in for UnityEngine.Object: names, copies, destruction and look-ups, with Unity's rule that a
// destroyed object counts as null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
    public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static T Instantiate<T>(T original) where T : Object => Copy(original, null);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        return Copy(original, t =>
        {
            t.position = position;
            t.rotation = rotation;
        });
    }

    private static T Copy<T>(T original, Action<Transform> place) where T : Object
    {
        var source = original as GameObject ?? ((Component)(Object)original).gameObject;
        var map = new Dictionary<Object, Object>();
        var root = Clone(source, map);
        root.name = source.name + "(Clone)";
        foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
        {
            // Only public fields are copied here; Unity also copies private fields marked
            // SerializeField.
            foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = field.GetValue(pair.Key);
                field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var own) ? own : value);
            }
        }
        place?.Invoke(root.transform);
        if (PlayerLoop.Live(root) && root.activeSelf)
        {
            root.Notify(true);
        }
        return (T)map[original];
    }

    private static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
        map[source] = copy;
        map[source.transform] = copy.transform;
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localRotation = source.transform.localRotation;
        foreach (var component in source.components.Skip(1))
        {
            map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
        }
        foreach (var child in source.transform.children)
        {
            Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
        }
        return copy;
    }

    /// <summary>
    /// Destruction takes effect at once here, while Unity destroys the object after the current
    /// frame's updates, so it stays usable until then.
    /// </summary>
    public static void Destroy(Object obj)
    {
        var go = (GameObject)obj;
        if (!go)
        {
            return;
        }
        if (PlayerLoop.Live(go) && go.activeInHierarchy)
        {
            go.Notify(false);
        }
        foreach (var part in go.Tree().ToList())
        {
            foreach (var behaviour in part.Behaviours.Where(b => b.awoken))
            {
                behaviour.Send("OnDestroy");
            }
            part.destroyed = true;
            part.components.ForEach(c => c.destroyed = true);
            PlayerLoop.objects.Remove(part);
        }
        go.transform.SetParent(null);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return PlayerLoop.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => (Object)c);
    }

    public static void DontDestroyOnLoad(Object target)
    {
        (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }
}
