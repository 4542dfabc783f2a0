// Stand-in for Boo's runtime library (Boo.Lang), which is not served here: the string
// concatenation that the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(object lhs, string rhs)
        {
            return lhs + rhs;
        }

        public static string op_Addition(string lhs, string rhs)
        {
            return lhs + rhs;
        }
    }
}
