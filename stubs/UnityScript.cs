// Stand-in for UnityScript's runtime: the scripts were written in UnityScript and kept as C#.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}

namespace UnityScript.Lang
{
    // The scripts name UnityScript and UnityScript.Lang only in `using`; this makes both namespaces exist.
    internal static class Named
    {
    }
}
