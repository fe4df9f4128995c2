using UnityEngine;
using UnityEngine.InputSystem;
using Unity.Entities;
using Unity.NetCode;
using Unity.Mathematics;

[UpdateInGroup(typeof(GhostInputSystemGroup))]
public partial struct PlayerInputSystem : ISystem
{
    /// <summary>
    /// Runs inside the ghost input group, so the keys read here set this frame's movement input for
    /// locally owned players.
    /// </summary>
    public void OnUpdate(ref SystemState state)
    {
        if (!SystemAPI.HasSingleton<ClientServerWorldAuthority>()) return;
        if (!SystemAPI.HasSingleton<GhostOwnerIsLocal>()) return;

        foreach (var (playerMove, entity) in
        SystemAPI.Query<RefRW<PlayerMovement>>().WithAll<GhostOwnerIsLocal>().WithEntityAccess())
        {
            // Opposite keys cancel, so each axis stays in -1..1; diagonals are not normalized,
            // giving a length of about 1.41.
            float2 inputDir = float2.zero;
            if (Keyboard.current.wKey.isPressed) inputDir.y += 1;
            if (Keyboard.current.sKey.isPressed) inputDir.y -= 1;
            if (Keyboard.current.dKey.isPressed) inputDir.x += 1;
            if (Keyboard.current.aKey.isPressed) inputDir.x -= 1;

            playerMove.ValueRW.MoveInput = inputDir;
        }
    }
}
