using Unity.Burst;
using Unity.Entities;
using UnityEngine.InputSystem;
using Unity.Mathematics;

public partial struct PlayerInputSystem : ISystem
{
    public void OnUpdate(ref SystemState state)
    {
        foreach (var movement in SystemAPI.Query<RefRW<PlayerMovement>>())
        {
            var kb = Keyboard.current;
            float2 dir = new float2(
                (kb.dKey.isPressed ? 1 : 0) - (kb.aKey.isPressed ? 1 : 0),
                (kb.wKey.isPressed ? 1 : 0) - (kb.sKey.isPressed ? 1 : 0)
            );
            // Normalizing a zero vector gives NaN, so that case is zeroed. Otherwise diagonals
            // come out at unit length, e.g. (1,1) becomes about (0.707,0.707), so they are no
            // faster.
            if (math.lengthsq(dir) > 0)
                movement.ValueRW.MoveInput = math.normalize(dir);
            else
                movement.ValueRW.MoveInput = float2.zero;

            movement.ValueRW.IsBoosting = kb.shiftKey.isPressed;
        }
    }
}
