using System.Collections.Generic;
using UnityEngine;

public static class Extensions {

    /// <summary>
    /// Copies the source's position and rotation: its local ones when local is true, else its world ones.
    /// </summary>
    public static void Set(this Transform transform, Transform source, bool local) {
        if (local) {
            transform.localPosition = source.localPosition;
            transform.localRotation = source.localRotation;
        }
        else {
            transform.position = source.position;
            transform.rotation = source.rotation;
        }
    }

    /// <summary>
    /// Keeps y and takes the given x and z.
    /// </summary>
    public static Vector3 Y(this Vector3 vector, float x, float z) {
        return new Vector3(x, vector.y, z);
    }

    public static T RandomItem<T>(this List<T> list) {
        return list[Random.Range(0, list.Count)];
    }
}
