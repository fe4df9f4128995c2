// Stand-in for Unity's Transport package, not Unity's code: the namespace alone.
namespace Unity.Networking.Transport
{
}
