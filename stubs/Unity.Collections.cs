// Stand-in for Unity's Collections package, not Unity's code.
namespace Unity.Collections;

public readonly struct FixedString64Bytes(string value)
{
    public static implicit operator FixedString64Bytes(string text) => new(text);
    public override string ToString() => value ?? "";
}

public enum Allocator { Temp }
