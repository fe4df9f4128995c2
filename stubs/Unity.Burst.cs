// Stand-in for Unity's Burst package, not Unity's code: the attribute alone.
namespace Unity.Burst;

public class BurstCompileAttribute : System.Attribute { }
