// Stand-in for the Google VR SDK's GvrAudioSource: playing prints that the object's sound plays.
using System;
using UnityEngine;

public class GvrAudioSource : MonoBehaviour
{
    public void Play() => Console.WriteLine("Sound plays: " + name);
}
