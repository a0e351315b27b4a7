// Plain stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime) that the compiled UnityScript
// code calls, written from the game scripts' callers in src/; not the real Boo library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DuckTypedAttribute : Attribute { }

    // Base of a generated enumerable: each GetEnumerator call starts a fresh enumerator.
    [Serializable]
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return "generator(" + typeof(T) + ")"; }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Converts a value to the given type as the runtime does: pass through when assignable,
        // user-defined implicit/explicit conversion operators, then Convert for IConvertible targets.
        public static object Coerce(object value, Type toType)
        {
            if (value == null)
                return toType.IsValueType && Nullable.GetUnderlyingType(toType) == null ? Activator.CreateInstance(toType) : null;
            Type from = value.GetType();
            if (toType.IsAssignableFrom(from)) return value;
            MethodInfo op = FindConversion(from, toType) ?? FindConversion(toType, toType, from);
            if (op != null) return op.Invoke(null, new[] { value });
            Type target = Nullable.GetUnderlyingType(toType) ?? toType;
            if (target.IsEnum)
                return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
            if (typeof(IConvertible).IsAssignableFrom(target) && value is IConvertible)
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            throw new InvalidCastException("Cannot convert '" + from + "' to '" + toType + "'.");
        }

        static MethodInfo FindConversion(Type holder, Type toType, Type from = null)
        {
            from = from ?? holder;
            foreach (MethodInfo m in holder.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if ((m.Name != "op_Implicit" && m.Name != "op_Explicit") || m.ReturnType != toType) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from)) return m;
            }
            return null;
        }
    }
}
