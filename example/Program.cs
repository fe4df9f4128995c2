// Plays the engine's part.
using System;
using Unity.Entities;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine.InputSystem;
using static Unity.NetCode.ClientServerBootstrap;

public static class Engine
{
    /// <summary>
    /// Builds the server and client worlds, bakes one player into the client world and marks it as
    /// owned by the client's NetworkId and local to it. The GetSingleton call needs exactly one
    /// NetworkId entity in the client world. Frame needs this to have run first.
    /// </summary>
    public static Entity Start()
    {
        new GameBootstrap().Initialize("Game");
        var player = new PlayerMovementAuthoring.Baker().Bake(new PlayerMovementAuthoring(), ClientWorld);
        var manager = ClientWorld.EntityManager;
        manager.AddComponentData(player, new GhostOwner { NetworkId = manager.CreateEntityQuery(typeof(NetworkId)).GetSingleton<NetworkId>().Value });
        manager.AddComponent<GhostOwnerIsLocal>(player);
        return player;
    }

    // w a s d: keys held; upper case: Shift too; "-": none; "say:TEXT": sends TEXT.
    public static void Frame(string arg)
    {
        // A "say:" argument holds no keys, so every movement key and Shift are released on that
        // frame.
        var (keys, kb) = (arg.StartsWith("say:") ? "" : arg, Keyboard.current);
        // arg[4..] drops the "say:" prefix.
        if (keys != arg) ClientWorld.GetExistingSystemManaged<ClientSystem>().SendMessageRpc(arg[4..], ClientWorld);
        (kb.wKey.isPressed, kb.aKey.isPressed, kb.sKey.isPressed, kb.dKey.isPressed, kb.shiftKey.isPressed) =
            (Held('w'), Held('a'), Held('s'), Held('d'), keys != keys.ToLower());
        // The check ignores case, so "W" holds w and, through the upper-case test above, Shift as
        // well.
        bool Held(char key) => keys.ToLower().Contains(key);
        // The server updates before the client, each with a fixed 0.02 s step.
        ServerWorld.Update(0.02f);
        ClientWorld.Update(0.02f);
    }

    public static void Main(string[] args)
    {
        var player = Start();
        foreach (var arg in args)
        {
            Frame(arg);
            var p = ClientWorld.EntityManager.GetComponentData<LocalTransform>(player).Position;
            Console.WriteLine($"{arg}: x {p.x:0.####} y {p.y:0.####} z {p.z:0.####}");
        }
    }
}
