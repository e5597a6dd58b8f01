// Stand-in for UnityEngine.Animator: keeps the parameters set; the host reads the trigger and plays
// the clip's event.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    public float speed = 1f;
    public string trigger;
    public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

    public void SetTrigger(string name) => trigger = name;
    public void SetFloat(string name, float value) => floats[name] = value;
}
