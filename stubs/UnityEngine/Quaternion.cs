// Stand-in for UnityEngine.Quaternion: a rotation, handed on to System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Quaternion
{
    private const float Deg = MathF.PI / 180f;
    private readonly Numerics.Quaternion _q;

    private Quaternion(Numerics.Quaternion q)
    {
        _q = q;
    }

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    public static Quaternion Euler(float x, float y, float z) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));

    public static Quaternion LookRotation(Vector3 forward)
    {
        var f = forward.normalized;
        return Euler(-MathF.Asin(f.y) / Deg, MathF.Atan2(f.x, f.z) / Deg, 0f);
    }

    public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation._q));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a._q * b._q);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation._q);
        return new Vector3(v.X, v.Y, v.Z);
    }
}
