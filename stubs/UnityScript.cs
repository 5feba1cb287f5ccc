// Stand-in for UnityScript's runtime: the scripts were written in UnityScript and kept as C#. They name
// Boo.Lang.Runtime, UnityScript and UnityScript.Lang only in `using`; this makes the namespaces exist.
namespace Boo.Lang.Runtime
{
    internal static class Named
    {
    }
}

namespace UnityScript.Lang
{
    internal static class Named
    {
    }
}
