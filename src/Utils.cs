/*
 * Collects component T from each direct child of a transform in child order; children without T
 * leave null entries.
 */
using UnityEngine;

public static class Utils {

    public static T[] GetAllChildren<T>(Transform root) where T : MonoBehaviour {
        var result = new T[root.childCount];

        for (var i = 0; i < root.childCount; i++) {
            result[i] = root.GetChild(i).GetComponent<T>();
        }

        return result;
    }

}
