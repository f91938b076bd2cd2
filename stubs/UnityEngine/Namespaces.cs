// Stand-in for the Unity engine: the namespaces UnityEngine.Audio and UnityEngine.Sprites,
// which the scripts name in a using line and take nothing from. A namespace of a referenced
// assembly exists only through a type in it, hence these empty markers.
namespace UnityEngine.Audio
{
    internal static class Namespace
    {
    }
}

namespace UnityEngine.Sprites
{
    internal static class Namespace
    {
    }
}
