// Stand-in for Unity's Collections package, not Unity's code: a fixed string of at most 61 bytes of UTF-8.
namespace Unity.Collections;

public readonly struct FixedString64Bytes
{
    readonly string value;

    public FixedString64Bytes(string text)
    {
        if (System.Text.Encoding.UTF8.GetByteCount(text) > 61)
            throw new System.ArgumentException("Text is longer than 61 bytes of UTF-8.", nameof(text));
        value = text;
    }

    public static implicit operator FixedString64Bytes(string text) => new(text);
    public override string ToString() => value ?? "";
}
