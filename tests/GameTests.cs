using Unity.Entities;
using Unity.Mathematics;
using Unity.Transforms;
using Xunit;

// One class, so the tests run one at a time: the stand-in's keyboard and worlds are static.
public class GameTests
{
    [Fact]
    public void BakerGivesPlayerMovementAtTheAuthoringSpeedsAndATransform()
    {
        var world = new World();
        var player = new PlayerMovementAuthoring.Baker().Bake(new PlayerMovementAuthoring(), world);

        var movement = world.EntityManager.GetComponentData<PlayerMovement>(player);
        Assert.Equal((5f, 10f, false, float2.zero), (movement.MoveSpeed, movement.BoostSpeed, movement.IsBoosting, movement.MoveInput));
        Assert.True(world.EntityManager.HasComponent<LocalTransform>(player));
    }
}
