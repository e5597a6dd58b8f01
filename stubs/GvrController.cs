// Stand-in for the Google VR SDK's GvrController: the Daydream controller's state, set by the host.
using UnityEngine;

public static class GvrController
{
    public static GvrConnectionState State;
    public static Quaternion Orientation = Quaternion.identity;
    public static bool TouchDown;
}
