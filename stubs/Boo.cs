// Stand-in for Boo's runtime (Boo.Lang.Runtime), which scripts converted from UnityScript call
// for the + of strings and for == between untyped values.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object left, object right) { return Convert.ToString(left) + Convert.ToString(right); }

        public static bool EqualityOperator(object left, object right)
        {
            if (left == null || right == null) return left == right;
            if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
                return Convert.ToDouble(left) == Convert.ToDouble(right);
            return left.Equals(right);
        }
    }
}
