using Unity.Entities;
using Unity.Mathematics;
using Unity.NetCode;
using Unity.Burst;
using Unity.Transforms;
using Unity.Networking.Transport;

public partial struct PlayerMovementSystem : ISystem
{
    [BurstCompile]
    public void OnUpdate(ref SystemState state)
    {
        // Runs every frame over each entity that has both components; entities missing either are
        // skipped, and the transform alone is written.
        foreach ((RefRO<PlayerMovement> playerMovement, RefRW<LocalTransform> transform) in SystemAPI.Query<RefRO<PlayerMovement>,RefRW<LocalTransform>>())
        {
            // Copies only x, y, z, so rotation and scale stay unchanged.
            transform.ValueRW.Position = new float3(playerMovement.ValueRO.position.state.x,playerMovement.ValueRO.position.state.y, playerMovement.ValueRO.position.state.z);
        }
    }
}
