// Stand-in for Unity's Burst package, not Unity's code: the attribute only; nothing is compiled by Burst.
namespace Unity.Burst;

public class BurstCompileAttribute : System.Attribute { }
