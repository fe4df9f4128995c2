using Unity.Entities;
using Unity.NetCode;
using UnityEngine;

public struct ClientMessageRpcCommand : IRpcCommand
{
    /// <summary>
    /// Text longer than this fixed-size string's capacity cannot be held.
    /// </summary>
    public Unity.Collections.FixedString64Bytes message;
}

public struct ServerMessageRpcCommand : IRpcCommand
{
    public Unity.Collections.FixedString64Bytes message;
}

// Tags a connection that ServerSystem has greeted.
public struct InitializedClient : IComponentData { }

// One in each world that the bootstrap makes; the player systems wait for it.
public struct ClientServerWorldAuthority : IComponentData { }
