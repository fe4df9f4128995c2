/*
 * Creates the server world before the client world and gives each world one
 * ClientServerWorldAuthority entity. Returning true reports that the worlds are set up.
 */
using Unity.NetCode;

// Called by the engine at start.
public class GameBootstrap : ClientServerBootstrap
{
    public override bool Initialize(string defaultWorldName)
    {
        foreach (var world in new[] { CreateServerWorld("ServerWorld"), CreateClientWorld("ClientWorld") })
            world.EntityManager.CreateEntity(typeof(ClientServerWorldAuthority));
        return true;
    }
}
