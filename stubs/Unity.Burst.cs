// Stand-in for Unity's Burst package, not Unity's code.
namespace Unity.Burst;

public class BurstCompileAttribute : System.Attribute { }
