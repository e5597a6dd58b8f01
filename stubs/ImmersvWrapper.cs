// Stand-in for the Immersv ad SDK's wrapper: no ad service here; showing an ad is printed.
using System;
using UnityEngine;

public class ImmersvWrapper : MonoBehaviour
{
    public void ShowAds() => Console.WriteLine("Ad: an ad would show now");
}
