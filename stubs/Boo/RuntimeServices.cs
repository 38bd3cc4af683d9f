// Stand-in for Boo's runtime (Boo.Lang, Boo.Lang.Runtime), which NuGet does not serve: late binding
// by reflection over public fields, properties and methods, as the converted scripts call it.
// Written from its callers; only the members they use.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
    [AttributeUsage(AttributeTargets.All)]
    public class DuckTypedAttribute : Attribute
    {
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        public static bool IsNumber(object o)
        {
            return o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal || o is char;
        }

        static bool IsNumericType(Type t)
        {
            return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
        }

        /// <summary>Equality as the scripts expect it: a destroyed engine object equals null, and
        /// numbers of different types compare by value.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
                return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
            if (lhs == null || rhs == null)
                return false;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (value is UnityEngine.Object o) return o;
            if (IsNumber(value)) return Convert.ToDouble(value) != 0;
            if (value is string s) return s.Length > 0;
            return true;
        }

        public static float UnboxSingle(object value) => Convert.ToSingle(value);

        public static int UnboxInt32(object value) => value is int i ? i : Convert.ToInt32(value);

        public static bool UnboxBoolean(object value) => value is bool b ? b : ToBool(value);

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        /// <summary>Numbers combine by value with the wider type winning (int + float is float);
        /// other operands use the operator methods declared on their types.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (IsNumber(lhs) && IsNumber(rhs))
                return Arithmetic(operatorName, lhs, rhs);
            if (operatorName == "op_Addition" && (lhs is string || rhs is string))
                return string.Concat(lhs, rhs);
            foreach (var type in new[] { lhs?.GetType(), rhs?.GetType() })
            {
                if (type == null) continue;
                var method = Bind(type.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == operatorName), new[] { lhs, rhs }, out var args);
                if (method != null) return method.Invoke(null, args);
            }
            throw new InvalidOperationException($"{operatorName} is not defined for {lhs?.GetType()} and {rhs?.GetType()}");
        }

        static object Arithmetic(string op, object lhs, object rhs)
        {
            Type wide = lhs is double || rhs is double || lhs is decimal || rhs is decimal ? typeof(double)
                : lhs is float || rhs is float ? typeof(float)
                : lhs is long || rhs is long || lhs is ulong || rhs is ulong || lhs is uint || rhs is uint ? typeof(long)
                : typeof(int);
            if (wide == typeof(int) || wide == typeof(long))
            {
                long a = Convert.ToInt64(lhs), b = Convert.ToInt64(rhs);
                object r = op switch
                {
                    "op_Addition" => a + b,
                    "op_Subtraction" => a - b,
                    "op_Multiply" => a * b,
                    "op_Division" => a / b,
                    "op_Modulus" => a % b,
                    _ => Compare(op, a.CompareTo(b))
                };
                return r is long l && wide == typeof(int) ? (object)(int)l : r;
            }
            double x = Convert.ToDouble(lhs), y = Convert.ToDouble(rhs);
            object d = op switch
            {
                "op_Addition" => x + y,
                "op_Subtraction" => x - y,
                "op_Multiply" => x * y,
                "op_Division" => x / y,
                "op_Modulus" => x % y,
                _ => Compare(op, x.CompareTo(y))
            };
            return d is double v && wide == typeof(float) ? (object)(float)v : d;
        }

        static bool Compare(string op, int order)
        {
            switch (op)
            {
                case "op_GreaterThan": return order > 0;
                case "op_GreaterThanOrEqual": return order >= 0;
                case "op_LessThan": return order < 0;
                case "op_LessThanOrEqual": return order <= 0;
                case "op_Equality": return order == 0;
                case "op_Inequality": return order != 0;
            }
            throw new InvalidOperationException(op + " is not a numeric operator");
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (IsNumber(value) && IsNumericType(toType)) return Convert.ChangeType(value, toType);
            if (toType == typeof(bool)) return ToBool(value);
            var conversion = FindConversion(value.GetType(), toType);
            if (conversion != null) return conversion.Invoke(null, new[] { value });
            if (toType == typeof(string)) return value.ToString();
            throw new InvalidCastException($"Cannot convert {value.GetType()} to {toType}");
        }

        static MethodInfo FindConversion(Type from, Type to)
        {
            return from.GetMethods(BindingFlags.Public | BindingFlags.Static).Concat(to.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => (m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));
        }

        /// <summary>How far a value is from a parameter type: 0 the same, 1 a conversion, -1 none.</summary>
        static int Distance(object value, Type type)
        {
            if (type.IsByRef) return -1;
            if (value == null) return !type.IsValueType || Nullable.GetUnderlyingType(type) != null ? 0 : -1;
            if (type.IsInstanceOfType(value)) return 0;
            if (IsNumber(value) && IsNumericType(type)) return 1;
            return FindConversion(value.GetType(), type) != null ? 1 : -1;
        }

        /// <summary>Picks the overload that takes the given arguments with the fewest conversions,
        /// filling optional parameters and params arrays, and returns the converted arguments.</summary>
        internal static MethodBase Bind(System.Collections.Generic.IEnumerable<MethodBase> candidates, object[] given, out object[] args)
        {
            MethodBase best = null;
            args = null;
            int bestCost = int.MaxValue;
            foreach (var method in candidates)
            {
                if (method.IsGenericMethodDefinition) continue;
                var ps = method.GetParameters();
                bool paramsArray = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
                int cost = 0;
                var converted = new object[ps.Length];
                bool fits = true;
                for (int i = 0; i < ps.Length && fits; i++)
                {
                    if (paramsArray && i == ps.Length - 1 && !(given.Length == ps.Length && ps[i].ParameterType.IsInstanceOfType(given[i])))
                    {
                        var element = ps[i].ParameterType.GetElementType();
                        var rest = System.Array.CreateInstance(element, Math.Max(0, given.Length - i));
                        for (int j = i; j < given.Length && fits; j++)
                        {
                            int d = Distance(given[j], element);
                            fits = d >= 0;
                            if (fits) rest.SetValue(Coerce(given[j], element), j - i);
                        }
                        converted[i] = rest;
                        cost += 10;
                    }
                    else if (i < given.Length)
                    {
                        int d = Distance(given[i], ps[i].ParameterType);
                        fits = d >= 0;
                        if (fits) converted[i] = Coerce(given[i], ps[i].ParameterType);
                        cost += d;
                    }
                    else if (ps[i].HasDefaultValue)
                    {
                        converted[i] = ps[i].DefaultValue;
                        cost += 5;
                    }
                    else fits = false;
                }
                if (!paramsArray && given.Length > ps.Length) fits = false;
                if (fits && cost < bestCost)
                {
                    best = method;
                    bestCost = cost;
                    args = converted;
                }
            }
            return best;
        }

        internal static MemberInfo FindMember(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var member = (MemberInfo)t.GetField(name, Declared) ?? t.GetProperty(name, Declared);
                if (member != null) return member;
            }
            return null;
        }

        internal static object GetMember(object target, string name)
        {
            if (target == null) throw new NullReferenceException($"Reading {name} from null");
            var type = target as Type ?? target.GetType();
            var owner = target is Type ? null : target;
            switch (FindMember(type, name))
            {
                case FieldInfo f: return f.GetValue(owner);
                case PropertyInfo p: return p.GetValue(owner);
            }
            throw new MissingMemberException(type.Name, name);
        }

        public static object SetProperty(object target, string name, object value)
        {
            if (target == null) throw new NullReferenceException($"Setting {name} on null");
            switch (FindMember(target.GetType(), name))
            {
                case FieldInfo f: f.SetValue(target, Coerce(value, f.FieldType)); return value;
                case PropertyInfo p: p.SetValue(target, Coerce(value, p.PropertyType)); return value;
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        internal static object InvokeMember(object target, string name, object[] given)
        {
            if (target == null) throw new NullReferenceException($"Calling {name} on null");
            var type = target as Type ?? target.GetType();
            var owner = target is Type ? null : target;
            var flags = BindingFlags.Public | (owner == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            var method = Bind(type.GetMethods(flags).Where(m => m.Name == name), given, out var args);
            if (method == null) throw new MissingMethodException(type.Name, name);
            try
            {
                return method.Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static object Invoke(object target, string name, object[] args) => InvokeMember(target, name, args);

        public static object GetSlice(object target, string name, object[] args)
        {
            var value = string.IsNullOrEmpty(name) ? target : GetMember(target, name);
            int index = UnboxInt32(args[0]);
            if (value is IList list) return list[index];
            if (value is string s) return s[index];
            return InvokeMember(value, "get_Item", args);
        }
    }
}
