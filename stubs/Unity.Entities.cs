// Stand-in for Unity's Entities package, not Unity's code: worlds keep each entity's components boxed
// by type, run their systems in order, and answer the queries and baking this project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Unity.Transforms;

namespace Unity.Entities;

public readonly record struct Entity(int Index)
{
    public static Entity Null => default;
}

public interface IComponentData { }
public interface ISystem { void OnUpdate(ref SystemState state); }
public struct SystemState { }
public record struct TimeData(float DeltaTime);
public enum TransformUsageFlags { None, Dynamic }
public enum WorldSystemFilterFlags { ServerSimulation = 1, ClientSimulation = 2 }
public class UpdateInGroupAttribute(Type groupType) : Attribute { public Type GroupType => groupType; }
public class WorldSystemFilterAttribute(WorldSystemFilterFlags flags) : Attribute { public WorldSystemFilterFlags Flags => flags; }

public abstract class SystemBase
{
    public World World { get; internal set; }
    public EntityManager EntityManager => World.EntityManager;
    protected abstract void OnUpdate();
    internal void Update() => OnUpdate();
}

public class World
{
    // ISystem structs (boxed) and SystemBase objects, in the order they run.
    internal readonly List<object> Systems = new();
    internal TimeData Time;
    public EntityManager EntityManager { get; } = new();
    public bool IsCreated => true;

    public void Update(float deltaTime)
    {
        (Time, SystemAPI.World) = (new TimeData(deltaTime), this);
        foreach (var system in Systems)
        {
            var state = new SystemState();
            if (system is SystemBase managed) managed.Update();
            else ((ISystem)system).OnUpdate(ref state);
        }
    }

    public T GetExistingSystemManaged<T>() where T : SystemBase => Systems.OfType<T>().FirstOrDefault();
}

public class EntityManager
{
    internal readonly Dictionary<Entity, Dictionary<Type, object>> Components = new();
    int lastIndex;

    public Entity CreateEntity(params Type[] types)
    {
        var entity = new Entity(++lastIndex);
        Components[entity] = types.ToDictionary(type => type, Activator.CreateInstance);
        return entity;
    }

    public void AddComponent<T>(Entity entity) where T : new() => AddComponentData(entity, new T());
    public void AddComponentData<T>(Entity entity, T data) => Components[entity][typeof(T)] = data;
    public void SetComponentData<T>(Entity entity, T data) where T : struct => Unsafe.Unbox<T>(Components[entity][typeof(T)]) = data;
    public T GetComponentData<T>(Entity entity) => (T)Components[entity][typeof(T)];
    public bool HasComponent<T>(Entity entity) => Components[entity].ContainsKey(typeof(T));
    public void DestroyEntity(Entity entity) => Components.Remove(entity);
    public EntityQuery CreateEntityQuery(params Type[] types) => new(this, types);
}

public class EntityQuery(EntityManager manager, Type[] all)
{
    internal readonly List<Type> All = all.ToList(), None = new();

    // A snapshot, so a loop over it may add and destroy entities.
    internal List<Entity> Matching() => manager.Components
        .Where(entity => All.All(entity.Value.ContainsKey) && !None.Any(entity.Value.ContainsKey))
        .Select(entity => entity.Key).ToList();

    public T GetSingleton<T>() => manager.GetComponentData<T>(Matching().Single());
}

public readonly struct RefRW<T>(object component) where T : struct
{
    public ref T ValueRW => ref Unsafe.Unbox<T>(component);
}

public readonly struct RefRO<T>(object component)
{
    public T ValueRO => (T)component;
}

public record QueryEnumerable<T>(EntityQuery Query, Func<Entity, T> Item) : IEnumerable<T>
{
    public QueryEnumerable<T> WithAll<TComponent>() { Query.All.Add(typeof(TComponent)); return this; }
    public QueryEnumerable<T> WithNone<TComponent>() { Query.None.Add(typeof(TComponent)); return this; }
    public IEnumerator<T> GetEnumerator() => Query.Matching().Select(Item).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>Over the world being updated; a query's T1 and T2 are RefRW or RefRO of a component.</summary>
public static class SystemAPI
{
    internal static World World;

    public static TimeData Time => World.Time;
    public static bool HasSingleton<T>() => World.EntityManager.CreateEntityQuery(typeof(T)).Matching().Count == 1;
    public static QueryEnumerable<T1> Query<T1>() => new(World.EntityManager.CreateEntityQuery(Component<T1>()), Ref<T1>);

    public static QueryEnumerable<(T1, T2)> Query<T1, T2>() =>
        new(World.EntityManager.CreateEntityQuery(Component<T1>(), Component<T2>()), entity => (Ref<T1>(entity), Ref<T2>(entity)));

    public static QueryEnumerable<(T1, Entity)> WithEntityAccess<T1>(this QueryEnumerable<T1> query) =>
        new(query.Query, entity => (query.Item(entity), entity));

    public static QueryEnumerable<(T1, T2, Entity)> WithEntityAccess<T1, T2>(this QueryEnumerable<(T1, T2)> query) =>
        new(query.Query, entity => { var (first, second) = query.Item(entity); return (first, second, entity); });

    static Type Component<TRef>() => typeof(TRef).GetGenericArguments()[0];

    static TRef Ref<TRef>(Entity entity) =>
        (TRef)Activator.CreateInstance(typeof(TRef), World.EntityManager.Components[entity][Component<TRef>()]);
}

public abstract class Baker<TAuthoring>
{
    World world;
    Entity entity;

    public abstract void Bake(TAuthoring authoring);

    /// <summary>Bakes the authoring object into the named world and returns its entity.</summary>
    public Entity Bake(TAuthoring authoring, World into)
    {
        world = into;
        Bake(authoring);
        return entity;
    }

    public Entity GetEntity(TransformUsageFlags flags) =>
        entity = world.EntityManager.CreateEntity(flags == TransformUsageFlags.Dynamic ? [typeof(LocalTransform)] : []);

    public void AddComponent<T>(Entity entity, T component) => world.EntityManager.AddComponentData(entity, component);
}
