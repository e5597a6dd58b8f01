/*
 * Keeps a list of inactive copies for each template. Create reuses the most recently released copy
 * or instantiates a new one and records its template. Release deactivates a copy and puts it back
 * on its template's list. Either way, a copy that implements IPoolItem gets Init on every Create.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses released copies of a template instead of instantiating new ones.
/// </summary>
public static class SimplePool
{
    private static Dictionary<Object, List<Component>> _free = new Dictionary<Object, List<Component>>();
    private static Dictionary<Component, Object> _templates = new Dictionary<Component, Object>();

    public static T Create<T>(T template, Vector3 position, Quaternion rotation) where T : Component
    {
        List<Component> free;
        if (!_free.TryGetValue(template, out free))
        {
            free = new List<Component>();
            _free[template] = free;
        }

        // Copies destroyed with their scene are dropped.
        free.RemoveAll(item => item == null);

        T copy;
        if (free.Count > 0)
        {
            copy = (T)free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.gameObject.SetActive(true);
        }
        else
        {
            copy = Object.Instantiate(template, position, rotation);
            _templates[copy] = template;
        }

        IPoolItem item = copy as IPoolItem;
        if (item != null)
        {
            item.Init();
        }
        return copy;
    }

    /// <summary>
    /// Releasing a copy twice keeps it once.
    /// </summary>
    public static void Release<T>(T item) where T : Component
    {
        item.gameObject.SetActive(false);
        // Only copies made by Create can be released, because any other component has no entry in
        // _templates and the indexer throws KeyNotFoundException.
        List<Component> free = _free[_templates[item]];
        if (!free.Contains(item))
        {
            free.Add(item);
        }
    }
}
