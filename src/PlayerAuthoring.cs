using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using UnityEngine;

public struct PlayerMovement : IComponentData
{
    public float MoveSpeed;
    public float BoostSpeed;
    public bool IsBoosting;
    /// <summary>
    /// Each axis is in -1..1, as written by PlayerInputSystem.
    /// </summary>
    public float2 MoveInput;
    public int PlayerId;
}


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
