/*
 * Reads WASD and Shift from the local keyboard and writes them into the PlayerMovement component
 * of locally owned entities. It runs in netcode's ghost input group and does nothing until both
 * required singletons exist.
 */
using Unity.Burst;
using Unity.Entities;
using UnityEngine.InputSystem;
using Unity.Mathematics;
using Unity.NetCode;

[UpdateInGroup(typeof(GhostInputSystemGroup))]
public partial struct PlayerInputSystem : ISystem
{
    public void OnUpdate(ref SystemState state)
    {
        if (!SystemAPI.HasSingleton<ClientServerWorldAuthority>()) return;
        if (!SystemAPI.HasSingleton<GhostOwnerIsLocal>()) return;

        foreach (var (movement, entity) in
        SystemAPI.Query<RefRW<PlayerMovement>>().WithAll<GhostOwnerIsLocal>().WithEntityAccess())
        {
            // With no keyboard attached, kb is null and every `== true` test fails, so all keys
            // read as released.
            var kb = Keyboard.current;
            // Opposite keys cancel, so each axis stays in -1..1.
            float2 dir = new float2(
                (kb?.dKey.isPressed == true ? 1 : 0) - (kb?.aKey.isPressed == true ? 1 : 0),
                (kb?.wKey.isPressed == true ? 1 : 0) - (kb?.sKey.isPressed == true ? 1 : 0)
            );
            // Normalizing a zero vector would give NaN, so it is skipped. Diagonals like (1,1)
            // become about (0.707,0.707), so they are not faster.
            if (math.lengthsq(dir) > 0)
                movement.ValueRW.MoveInput = math.normalize(dir);
            else
                movement.ValueRW.MoveInput = float2.zero;

            movement.ValueRW.IsBoosting = kb?.shiftKey.isPressed == true;
        }
    }
}
