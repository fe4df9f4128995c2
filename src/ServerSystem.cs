/*
 * Runs only in the server world. Each update logs and then deletes incoming client text RPCs. It
 * then greets every connection that lacks InitializedClient and tags it, so each connection is
 * greeted once. SendMessageRpc builds the outgoing RPC entity, which netcode's send system picks
 * up.
 */
using Unity.Burst;
using Unity.Collections;
using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ServerSimulation)]
public partial class ServerSystem : SystemBase
{
    public void SendMessageRpc(string text, World world, Entity target = default)
    {
        // A missing or disposed world makes this silently send nothing.
        if (world == null || !world.IsCreated)
        {
            return;
        }

        var rpcEntity = world.EntityManager.CreateEntity(typeof(SendRpcCommandRequest),
            typeof(ServerMessageRpcCommand));
        
        world.EntityManager.SetComponentData(rpcEntity, new ServerMessageRpcCommand
        {
            message = text
        });

        // With the default target, TargetConnection stays Entity.Null and netcode broadcasts to
        // all connections.
        if (target != Entity.Null)
        {
            world.EntityManager.SetComponentData(rpcEntity, new SendRpcCommandRequest
            {
                TargetConnection = target
            });
        }
    }

    protected override void OnUpdate()
    { 
        //Receive Client Messages
        foreach (var (request, msg, requestEntity) in
                 SystemAPI.Query<
                         RefRO<ReceiveRpcCommandRequest>,       // <-- "who sent this?"
                         RefRO<ClientMessageRpcCommand>>() // <-- "what did they send?"
                     .WithEntityAccess())
        {
            // SourceConnection is the sender's connection entity, and its NetworkId gives the
            // printable id.
            var sender = EntityManager.GetComponentData<NetworkId>(request.ValueRO.SourceConnection).Value;
            Debug.Log($"Client {sender} says: {msg.ValueRO.message}");
        }
        // Deleting every handled request in one batch after the loop keeps messages from being
        // logged again next update.
        EntityManager.DestroyEntity(SystemAPI.QueryBuilder().WithAll<ReceiveRpcCommandRequest>().WithAll<ClientMessageRpcCommand>().Build());
        
        // Over a copy: greeting makes structural changes, which a live query loop forbids.
        foreach (var ent in
                 SystemAPI.QueryBuilder().WithAll<NetworkId>()
                     .WithNone<InitializedClient>()
                     .Build().ToEntityArray(Allocator.Temp))
        {
            SendMessageRpc($"Hello from server to {EntityManager.GetComponentData<NetworkId>(ent).Value}!", World, ent);
            
            // Tagging after sending removes this connection from the query, so later updates skip
            // it.
            EntityManager.AddComponent<InitializedClient>(ent);
        }
    }
}
