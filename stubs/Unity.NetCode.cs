// Stand-in for Unity's NetCode package, not Unity's code: the components and groups this project names.
using Unity.Entities;

namespace Unity.NetCode;

public interface IRpcCommand : IComponentData { }
public struct SendRpcCommandRequest : IComponentData { public Entity TargetConnection; }
public struct ReceiveRpcCommandRequest : IComponentData { public Entity SourceConnection; }
public struct NetworkId : IComponentData { public int Value; }
public struct GhostOwner : IComponentData { public int NetworkId; }
public struct GhostOwnerIsLocal : IComponentData { }
public class GhostInputSystemGroup { }
public class GhostSimulationSystemGroup { }
