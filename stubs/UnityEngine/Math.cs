// Stand-in for the Unity engine (not Unity itself): vectors, rotations, planes and rays; System.Numerics
// does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 back => new Vector3(0, 0, -1);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 down => new Vector3(0, -1, 0);

    public float magnitude => numerics.Length();

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    internal static float Dot(Vector3 a, Vector3 b) => Numerics.Vector3.Dot(a.numerics, b.numerics);

    internal Numerics.Vector3 numerics => new Numerics.Vector3(x, y, z);

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    Numerics.Quaternion value;

    Quaternion(Numerics.Quaternion value) => this.value = value;

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    /// <summary>
    /// Degrees about z, then x, then y, as Unity turns them.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z)
    {
        const float radians = MathF.PI / 180;
        return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * radians, x * radians, z * radians));
    }

    /// <summary>
    /// Turns +z toward forward with y kept up; a zero forward gives identity, as in Unity.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward)
    {
        if (forward.magnitude < 1e-5f)
        {
            return identity;
        }
        return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(Numerics.Matrix4x4.CreateWorld(default, -forward.numerics, Numerics.Vector3.UnitY)));
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Numerics.Vector3 r = Numerics.Vector3.Transform(v.numerics, q.value);
        return new Vector3(r.X, r.Y, r.Z);
    }
}

public struct Ray
{
    public Vector3 origin;
    public Vector3 direction;

    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction * (1 / direction.magnitude));

    public Vector3 GetPoint(float distance) => origin + direction * distance;
}

public struct Plane
{
    Vector3 normal;
    Vector3 point;

    public Plane(Vector3 inNormal, Vector3 inPoint) => (normal, point) = (inNormal, inPoint);

    /// <summary>
    /// True where the ray meets the plane ahead of its origin, enter being how far along it.
    /// </summary>
    public bool Raycast(Ray ray, out float enter)
    {
        float along = Vector3.Dot(ray.direction, normal);
        enter = along == 0 ? 0 : Vector3.Dot(point - ray.origin, normal) / along;
        return enter > 0;
    }
}
