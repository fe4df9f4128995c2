/*
 * Holds per-entity movement state, and a baker that copies the authoring speeds into it with no
 * input and no boost to start.
 */
using Unity.Entities;
using UnityEngine;
using Unity.Mathematics;

public struct PlayerMovement : IComponentData
{
    public float MoveSpeed;
    public float BoostSpeed;
    public bool IsBoosting;
    /// <summary>
    /// Zero or unit length; PlayerInputSystem fills it.
    /// </summary>
    public float2 MoveInput;
    /// <summary>
    /// The baker never sets this, so it starts at 0.
    /// </summary>
    public int PlayerId;
}

public class PlayerMovementAuthoring : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float boostSpeed = 10f;

    public class Baker : Baker<PlayerMovementAuthoring>
    {
        public override void Bake(PlayerMovementAuthoring authoring)
        {
            // Dynamic usage keeps a movable transform on the baked entity.
            var entity = GetEntity(TransformUsageFlags.Dynamic);
            AddComponent(entity, new PlayerMovement
            {
                MoveSpeed = authoring.moveSpeed,
                BoostSpeed = authoring.boostSpeed,
                IsBoosting = false,
                MoveInput = float2.zero
            });
        }
    }
}
