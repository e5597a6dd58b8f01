// Stand-in for UnityEngine.GameObject: components, activation with its messages, and SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    internal bool asset;

    /// <summary>
    /// An unnamed object is called "GameObject" here, whereas Unity names it "New Game Object".
    /// </summary>
    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = Attach(new Transform());
        PlayerLoop.objects.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>().ToList();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = Attach(new T());
        if (component is MonoBehaviour behaviour && PlayerLoop.Live(this) && activeInHierarchy)
        {
            behaviour.Enable(true);
        }
        return component;
    }

    internal T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void SetActive(bool value)
    {
        if (destroyed || activeSelf == value)
        {
            return;
        }
        var was = activeInHierarchy;
        activeSelf = value;
        if (PlayerLoop.Live(this) && was != activeInHierarchy)
        {
            Notify(value);
        }
    }

    internal void Notify(bool on)
    {
        foreach (var behaviour in Behaviours)
        {
            behaviour.Enable(on);
        }
        foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
        {
            child.gameObject.Notify(on);
        }
    }

    internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

    /// <summary>
    /// A message that no script handles is skipped silently here, while Unity's SendMessage logs an
    /// error by default.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var behaviour in Behaviours)
        {
            behaviour.Send(methodName, value == null ? new object[0] : new[] { value });
        }
    }
}
