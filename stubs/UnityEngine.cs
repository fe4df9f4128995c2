// Stand-in for the Unity engine, not Unity's code.
namespace UnityEngine;

public class MonoBehaviour { }
public class ScriptableObject { }
public class Texture2D { }

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
