// Stand-in for Unity's Input System package, not Unity's code: a keyboard whose keys the caller,
// standing in for the device, presses and releases.
namespace UnityEngine.InputSystem;

public class KeyControl { public bool isPressed; }

public class Keyboard
{
    public static Keyboard current { get; } = new();
    public readonly KeyControl wKey = new(), aKey = new(), sKey = new(), dKey = new(), shiftKey = new();
}
