// Stand-in for UnityEngine.Transform: position and rotation in a parent's space, and the hierarchy.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();

    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    public Transform parent { get; private set; }
    public int childCount => children.Count;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform newParent, bool worldPositionStays = true)
    {
        var world = position;
        var turn = rotation;
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
        if (worldPositionStays)
        {
            position = world;
            rotation = turn;
        }
    }

    public void LookAt(Vector3 worldPosition)
    {
        rotation = Quaternion.LookRotation(worldPosition - position);
    }
}
