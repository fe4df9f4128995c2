// Stand-in for Unity's Entities package, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Unity.Transforms;

namespace Unity.Entities;

public readonly record struct Entity(int Index) { public static Entity Null => default; }
public interface IComponentData { }
public interface ISystem { void OnUpdate(ref SystemState state); }
public struct SystemState { }
public record struct TimeData(float DeltaTime);
public enum TransformUsageFlags { Dynamic }
public enum WorldSystemFilterFlags { ServerSimulation, ClientSimulation }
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
    internal readonly List<object> Systems = new();
    internal TimeData Time;
    public EntityManager EntityManager { get; } = new();
    /// <summary>
    /// Always true in this stub, where Unity reports false once the world is disposed.
    /// </summary>
    public bool IsCreated => true;

    public void Update(float deltaTime)
    {
        (Time, SystemAPI.World) = (new TimeData(deltaTime), this);
        var state = new SystemState();
        foreach (var system in Systems)
            if (system is SystemBase managed) managed.Update();
            else ((ISystem)system).OnUpdate(ref state);
    }

    public T GetExistingSystemManaged<T>() => Systems.OfType<T>().FirstOrDefault();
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
    public void DestroyEntity(Entity entity) => Components.Remove(entity);
    /// <summary>
    /// The allocator is ignored and a List comes back, where Unity returns a NativeArray.
    /// </summary>
    public void DestroyEntity(EntityQuery<Entity, Entity> query) => query.ToEntityArray(Unity.Collections.Allocator.Temp).ForEach(DestroyEntity);
    public EntityQuery<Entity, Entity> CreateEntityQuery(params Type[] types) => new(this, e => e, e => e, [.. types], []);
}

public readonly struct RefRW<T>(object component) where T : struct { public ref T ValueRW => ref Unsafe.Unbox<T>(component); }
public readonly struct RefRO<T>(object component) { public T ValueRO => (T)component; }

// Live: creating an entity inside a loop throws, as in the engine.
public record EntityQuery<T, TWithEntity>(EntityManager Manager, Func<Entity, T> Item, Func<Entity, TWithEntity> WithEntity, List<Type> All, List<Type> None)
    : IEnumerable<T>
{
    public EntityQuery<T, TWithEntity> WithAll<TComponent>() { All.Add(typeof(TComponent)); return this; }
    public EntityQuery<T, TWithEntity> WithNone<TComponent>() { None.Add(typeof(TComponent)); return this; }
    public EntityQuery<TWithEntity, TWithEntity> WithEntityAccess() => new(Manager, WithEntity, WithEntity, All, None);
    public EntityQuery<T, TWithEntity> Build() => this;
    public List<Entity> ToEntityArray(Unity.Collections.Allocator allocator) => Matching().ToList();
    public TComponent GetSingleton<TComponent>() => Manager.GetComponentData<TComponent>(Matching().Single());
    internal IEnumerable<Entity> Matching() => Manager.Components.Keys.Where(e => All.All(Manager.Components[e].ContainsKey) && !None.Any(Manager.Components[e].ContainsKey));
    public IEnumerator<T> GetEnumerator() => Matching().Select(Item).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public static class SystemAPI
{
    internal static World World;
    public static TimeData Time => World.Time;
    public static bool HasSingleton<T>() => World.EntityManager.CreateEntityQuery(typeof(T)).Matching().Count() == 1;

    public static EntityQuery<Entity, Entity> QueryBuilder() => World.EntityManager.CreateEntityQuery();
    public static EntityQuery<T1, (T1, Entity)> Query<T1>() => new(World.EntityManager, Ref<T1>, e => (Ref<T1>(e), e), [Type<T1>()], []);

    public static EntityQuery<(T1, T2), (T1, T2, Entity)> Query<T1, T2>() =>
        new(World.EntityManager, e => (Ref<T1>(e), Ref<T2>(e)), e => (Ref<T1>(e), Ref<T2>(e), e), [Type<T1>(), Type<T2>()], []);

    static Type Type<TRef>() => typeof(TRef).GetGenericArguments()[0];
    static TRef Ref<TRef>(Entity e) => (TRef)Activator.CreateInstance(typeof(TRef), World.EntityManager.Components[e][Type<TRef>()]);
}

public abstract class Baker<TAuthoring>
{
    World world;
    Entity entity;

    public abstract void Bake(TAuthoring authoring);

    public Entity Bake(TAuthoring authoring, World into)
    {
        world = into;
        Bake(authoring);
        return entity;
    }

    /// <summary>
    /// This stub ignores the flags and creates a new entity with LocalTransform on every call.
    /// Unity returns the same primary entity for the authoring each time and picks transform
    /// components from the flags.
    /// </summary>
    public Entity GetEntity(TransformUsageFlags flags) => entity = world.EntityManager.CreateEntity(typeof(LocalTransform));

    public void AddComponent<T>(Entity entity, T component) => world.EntityManager.AddComponentData(entity, component);
}
