// Plain stand-in for Boo.Lang.Runtime.RuntimeServices (the UnityScript/Boo dynamic runtime, Boo.Lang.dll),
// which no package registry serves. Only the overloads src/ calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's `+` when an operand is dynamic or a string: concatenation.
        public static string op_Addition(string lhs, string rhs)
        {
            return string.Concat(lhs, rhs);
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return string.Concat(lhs, ToText(rhs));
        }

        public static string op_Addition(object lhs, string rhs)
        {
            return string.Concat(ToText(lhs), rhs);
        }

        // UnityScript's `==` on dynamic values: numbers by value (whatever their boxed type),
        // strings by value, anything else by Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == rhs) return true;
            if (lhs == null || rhs == null) return false;
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                if (IsFloating(lhs) || IsFloating(rhs))
                    return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
                if (lhs is ulong || rhs is ulong)
                    return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture) == Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
                return Convert.ToInt64(lhs, CultureInfo.InvariantCulture) == Convert.ToInt64(rhs, CultureInfo.InvariantCulture);
            }
            if (lhs is string ls && rhs is string rs) return string.Equals(ls, rs, StringComparison.Ordinal);
            if (lhs is char lc && rhs is string rs1) return rs1.Length == 1 && rs1[0] == lc;
            if (lhs is string ls1 && rhs is char rc) return ls1.Length == 1 && ls1[0] == rc;
            return lhs.Equals(rhs);
        }

        // A cast of a dynamic value; src uses it only with typeof(string).
        public static object Coerce(object value, Type toType)
        {
            if (value == null) return null;
            if (toType.IsInstanceOfType(value)) return value;
            if (toType == typeof(string)) return ToText(value);
            if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType + ".");
        }

        // UnityScript truthiness: null, false, zero and "" are false; anything else is true.
        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (value is string s) return s.Length != 0;
            if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
            return true;
        }

        public static bool UnboxBoolean(object value)
        {
            if (value is bool b) return b;
            return ToBool(value);
        }

        static string ToText(object value)
        {
            if (value == null) return "";
            if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is sbyte
                || value is uint || value is ulong || value is ushort || value is float || value is double
                || value is decimal;
        }

        static bool IsFloating(object value)
        {
            return value is float || value is double || value is decimal;
        }
    }
}
