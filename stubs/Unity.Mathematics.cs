// Stand-in for Unity's Mathematics package, not Unity's code.
namespace Unity.Mathematics;

public struct float2(float x, float y)
{
    public float x = x, y = y;
    public static float2 zero => default;
}

public struct float3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static float3 operator +(float3 a, float3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static float3 operator *(float3 a, float b) => new(a.x * b, a.y * b, a.z * b);
}

public static class math
{
    public static float lengthsq(float2 v) => v.x * v.x + v.y * v.y;

    public static float2 normalize(float2 v)
    {
        float length = System.MathF.Sqrt(lengthsq(v));
        return new float2(v.x / length, v.y / length);
    }
}
