/*
 * Moves each owned player ghost by scaling its planar input by its current speed and the frame
 * time, then adding that to its position; runs only when a ClientServerWorldAuthority singleton
 * exists.
 */
using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Burst;
using Unity.Transforms;
using Unity.Networking.Transport;

[UpdateInGroup(typeof(GhostSimulationSystemGroup))]
public partial struct PlayerMovementSystem : ISystem
{
    [BurstCompile]
    public void OnUpdate(ref SystemState state)
    {
        if (!SystemAPI.HasSingleton<ClientServerWorldAuthority>()) return;

        float dt = SystemAPI.Time.DeltaTime;

        foreach (var (playerMove, trans) in
                 SystemAPI.Query<RefRO<PlayerMovement>, RefRW<LocalTransform>>()
        .WithAll<GhostOwner>())
        {
            float2 inputDir = playerMove.ValueRO.MoveInput;

            float speed = playerMove.ValueRO.IsBoosting ? playerMove.ValueRO.BoostSpeed : playerMove.ValueRO.MoveSpeed;
            // Input y maps to world z, so input (1, 0.5) at speed 4 and dt 0.02 gives a move of
            // (0.08, 0, 0.04).
            float3 moveVector = new float3(inputDir.x, 0, inputDir.y) * speed * dt;
            trans.ValueRW.Position += moveVector;
        }
    }
}
