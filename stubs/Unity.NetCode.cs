// Stand-in for Unity's NetCode package, not Unity's code.
using System;
using System.Linq;
using System.Reflection;
using Unity.Entities;
using static Unity.NetCode.ClientServerBootstrap;

namespace Unity.NetCode;

public interface IRpcCommand : IComponentData { }
public struct SendRpcCommandRequest : IComponentData { public Entity TargetConnection; }
public struct ReceiveRpcCommandRequest : IComponentData { public Entity SourceConnection; }
public struct NetworkId : IComponentData { public int Value; }
public struct GhostOwner : IComponentData { public int NetworkId; }
public struct GhostOwnerIsLocal : IComponentData { }
public class GhostInputSystemGroup { }
public class GhostSimulationSystemGroup { }

public class ClientServerBootstrap
{
    public static World ServerWorld, ClientWorld;

    public virtual bool Initialize(string defaultWorldName) => false;

    /// <summary>
    /// The name argument is ignored here and in CreateClientWorld, unlike Unity, which names the
    /// world after it.
    /// </summary>
    public static World CreateServerWorld(string name) => ServerWorld = CreateWorld(WorldSystemFilterFlags.ServerSimulation);

    // Connected at once: NetworkId 1 on both sides.
    public static World CreateClientWorld(string name)
    {
        ClientWorld = CreateWorld(WorldSystemFilterFlags.ClientSimulation);
        foreach (var world in new[] { ServerWorld, ClientWorld })
            world.EntityManager.AddComponentData(world.EntityManager.CreateEntity(), new NetworkId { Value = 1 });
        return ClientWorld;
    }

    // The project's systems that the attributes allow, input first.
    static World CreateWorld(WorldSystemFilterFlags side)
    {
        var world = new World();
        bool Input(Type type) => type.GetCustomAttribute<UpdateInGroupAttribute>()?.GroupType == typeof(GhostInputSystemGroup);
        foreach (var type in typeof(World).Assembly.GetTypes()
            .Where(type => !type.IsInterface && typeof(ISystem).IsAssignableFrom(type) || type.IsSubclassOf(typeof(SystemBase)))
            .Where(type => (type.GetCustomAttribute<WorldSystemFilterAttribute>()?.Flags ?? side) == side && (side == WorldSystemFilterFlags.ClientSimulation || !Input(type)))
            .OrderBy(type => type == typeof(RpcSystem) ? 2 : Input(type) ? 0 : 1))
        {
            var system = Activator.CreateInstance(type);
            if (system is SystemBase managed) managed.World = world;
            world.Systems.Add(system);
        }
        return world;
    }
}

// Runs last: delivers each request aimed at its side's connection or at Entity.Null.
class RpcSystem : SystemBase
{
    protected override void OnUpdate()
    {
        var remote = World == ServerWorld ? ClientWorld : ServerWorld;
        foreach (var (request, requestEntity) in SystemAPI.Query<RefRO<SendRpcCommandRequest>>().WithEntityAccess())
        {
            var components = EntityManager.Components[requestEntity];
            EntityManager.DestroyEntity(requestEntity);
            if (request.ValueRO.TargetConnection != Entity.Null && request.ValueRO.TargetConnection != Connection(World)) continue;
            components.Remove(typeof(SendRpcCommandRequest));
            components[typeof(ReceiveRpcCommandRequest)] = new ReceiveRpcCommandRequest { SourceConnection = Connection(remote) };
            remote.EntityManager.Components[remote.EntityManager.CreateEntity()] = components;
        }
    }

    static Entity Connection(World world) => world.EntityManager.CreateEntityQuery(typeof(NetworkId)).Matching().Single();
}
