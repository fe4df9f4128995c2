// Stand-in for Unity's Transport package, not Unity's code.
namespace Unity.Networking.Transport;
