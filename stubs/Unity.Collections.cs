// Stand-in for Unity's Collections package, not Unity's code: at most 61 bytes of UTF-8.
namespace Unity.Collections;

public readonly struct FixedString64Bytes
{
    readonly string value;

    public FixedString64Bytes(string text) =>
        value = System.Text.Encoding.UTF8.GetByteCount(text) > 61 ? throw new System.ArgumentException(text) : text;

    public static implicit operator FixedString64Bytes(string text) => new(text);
    public override string ToString() => value ?? "";
}
