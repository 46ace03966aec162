// Stand-in for Boo's runtime: the string concatenation that compiled Boo scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
