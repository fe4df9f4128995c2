// Stand-in for Unity's Transport package, not Unity's code: the namespace only, for the using that names it.
namespace Unity.Networking.Transport
{
}
