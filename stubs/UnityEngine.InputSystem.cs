// Stand-in for Unity's Input System package, not Unity's code.
namespace UnityEngine.InputSystem;

public class KeyControl { public bool isPressed; }

public class Keyboard
{
    public static Keyboard current { get; set; } = new();
    public readonly KeyControl wKey = new(), aKey = new(), sKey = new(), dKey = new(), shiftKey = new();
}
