// Stand-in for Unity, written for these scripts. Rotations about z only, which is all the scripts make.
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float z;
        public float w;

        public static Quaternion Euler(float x, float y, float z)
        {
            var half = z * MathF.PI / 360f;
            return new Quaternion { z = MathF.Sin(half), w = MathF.Cos(half) };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var cos = q.w * q.w - q.z * q.z;
            var sin = 2 * q.w * q.z;
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }
}
