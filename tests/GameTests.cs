/*
 * xUnit tests that drive Engine against static server and client worlds. They check that Start
 * creates one authority per world and bakes the player's speeds, replay key frames through Main
 * and compare the printed lines, send a server message with no target, and check the guards that
 * stop movement or input. Output captures Console text, which includes Debug.Log lines. Each test
 * rebuilds the worlds through Start or Main.
 */
using System;
using System.IO;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Transforms;
using UnityEngine.InputSystem;
using Xunit;
using static Unity.NetCode.ClientServerBootstrap;

// One class: the stand-in's keyboard and worlds are static.
public class GameTests
{
    static string Output(Action run)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        run();
        return output.ToString();
    }

    [Fact]
    public void StartBringsUpServerAndClientWithOneAuthorityEachAndBakesThePlayer()
    {
        var player = Engine.Start();
        foreach (var world in new[] { ServerWorld, ClientWorld })
            world.EntityManager.CreateEntityQuery(typeof(ClientServerWorldAuthority)).GetSingleton<ClientServerWorldAuthority>();
        Assert.Equal(new() { MoveSpeed = 5, BoostSpeed = 10 }, ClientWorld.EntityManager.GetComponentData<PlayerMovement>(player));
    }

    [Fact]
    public void KeysMoveThePlayerNormalisedAndBoostedAndTheGreetingAndAClientMessageShowOnce() =>
        Assert.Equal("Hello from server to 1!\nw: x 0 y 0 z 0.1\nW: x 0 y 0 z 0.3\nwd: x 0.0707 y 0 z 0.3707\n" +
            "say:hello: x 0.0707 y 0 z 0.3707\nClient 1 says: hello\nad: x 0.0707 y 0 z 0.3707\n-: x 0.0707 y 0 z 0.3707\n",
            Output(() => Engine.Main(["w", "W", "wd", "say:hello", "ad", "-"])));

    [Fact]
    public void AServerMessageWithNoTargetReachesTheClientAndANullWorldCreatesNothing()
    {
        Engine.Start();
        var server = ServerWorld.GetExistingSystemManaged<ServerSystem>();
        server.SendMessageRpc("to all", ServerWorld);
        server.SendMessageRpc("lost", null);
        Assert.Contains("to all\n", Output(() => Engine.Frame("-")));
    }

    [Fact]
    public void NoMoveWithoutGhostOwnerOrASingleAuthorityAndNoInputWithoutASingleLocalPlayerOrKeyboard()
    {
        var (player, manager) = (Engine.Start(), ClientWorld.EntityManager);
        // The expected result is that a frame with no keyboard reads no input and fails nothing.
        Keyboard.current = null;
        ClientWorld.Update(0.02f);
        Keyboard.current = new();
        var other = new PlayerMovementAuthoring.Baker().Bake(new PlayerMovementAuthoring(), ClientWorld);
        manager.SetComponentData(other, new PlayerMovement { MoveSpeed = 5, MoveInput = new float2(1, 0) });
        Engine.Frame("w");
        Assert.Equal(default, manager.GetComponentData<LocalTransform>(other).Position);

        // With two local players, input is expected not to be read. MoveInput therefore keeps (0,
        // 1) from the "w" frame despite "d", and the player moves a second 0.1.
        manager.AddComponent<GhostOwnerIsLocal>(other);
        Engine.Frame("d");
        Assert.Equal(new float2(0, 1), manager.GetComponentData<PlayerMovement>(player).MoveInput);

        // A second authority is expected to stop all movement, so z stays at 0.2 after this "d"
        // frame.
        manager.CreateEntity(typeof(ClientServerWorldAuthority));
        Engine.Frame("d");
        Assert.Equal(0.2f, manager.GetComponentData<LocalTransform>(player).Position.z, 4);
    }
}
