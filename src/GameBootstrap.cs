using Unity.NetCode;

// The engine calls it at start: both worlds, each with one ClientServerWorldAuthority.
public class GameBootstrap : ClientServerBootstrap
{
    public override bool Initialize(string defaultWorldName)
    {
        foreach (var world in new[] { CreateServerWorld("ServerWorld"), CreateClientWorld("ClientWorld") })
            world.EntityManager.CreateEntity(typeof(ClientServerWorldAuthority));
        return true;
    }
}
