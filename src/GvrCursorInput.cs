/*
 * Declares a five-value controller connection state enum and a gaze enter, exit and trigger
 * interface.
 */
using UnityEngine;

public enum GvrConnectionState {
  Disconnected, Scanning, Connecting, Connected, Error
};

public interface IGvrGazeResponder
{
  void OnGazeEnter();
  void OnGazeExit();
  void OnGazeTrigger();
}
