// Stand-in for Unity's Transforms package, not Unity's code.
namespace Unity.Transforms;

public struct LocalTransform : Unity.Entities.IComponentData { public Unity.Mathematics.float3 Position; }
