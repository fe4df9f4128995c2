// Stand-in for Unity's Transforms package, not Unity's code: a position only.
namespace Unity.Transforms;

public struct LocalTransform : Unity.Entities.IComponentData { public Unity.Mathematics.float3 Position; }
