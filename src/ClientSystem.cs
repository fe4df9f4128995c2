/*
 * Client-side system that sends text to the server and prints what the server sends back.
 * SendMessageRpc only creates a request entity, and the RPC delivery carries it later. OnUpdate
 * logs each received server message and then destroys all of them, so each message is shown once.
 */
using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

[WorldSystemFilter(WorldSystemFilterFlags.ClientSimulation)]
public partial class ClientSystem : SystemBase
{
    public void SendMessageRpc(string text, World world)
    {
        // A null or uncreated world leaves nothing behind.
        if (world == null || !world.IsCreated) return;

        var rpcEntity = world.EntityManager.CreateEntity(typeof(SendRpcCommandRequest), typeof(ClientMessageRpcCommand));
        world.EntityManager.SetComponentData(rpcEntity, new ClientMessageRpcCommand { message = text });
    }

    protected override void OnUpdate()
    {
        foreach (var msg in SystemAPI.Query<RefRO<ServerMessageRpcCommand>>().WithAll<ReceiveRpcCommandRequest>())
        {
            Debug.Log(msg.ValueRO.message);
        }
        EntityManager.DestroyEntity(SystemAPI.QueryBuilder().WithAll<ServerMessageRpcCommand>().WithAll<ReceiveRpcCommandRequest>().Build());
    }
}
