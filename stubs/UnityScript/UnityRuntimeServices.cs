// Stand-in for UnityScript's runtime (UnityScript.Lang), which NuGet does not serve: the late-bound
// member access, the Array class and the builtins that the converted scripts call. Written from its
// callers; only the members they use.
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public class UnityRuntimeServices
    {
        public static object GetProperty(object target, string name) => RuntimeServices.GetMember(target, name);

        /// <summary>Calls a method by name; a Type as target calls a static method.</summary>
        public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType) => RuntimeServices.InvokeMember(target, name, args);

        public static IEnumerator GetEnumerator(object enumerable) => ((IEnumerable)enumerable).GetEnumerator();

        public abstract class ValueTypeChange
        {
            public object Target;
            public object Value;
            internal abstract void Propagate();
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            public string Member;

            public MemberValueTypeChange(object target, string member, object value)
            {
                Target = target;
                Member = member;
                Value = value;
            }

            internal override void Propagate() => RuntimeServices.SetProperty(Target, Member, Value);
        }

        /// <summary>Writes edited copies of structs back up the chain they were read through, and
        /// stops at the first link that is a reference, which needs no writing back.</summary>
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (var change in changes)
            {
                if (change.Value == null || !change.Value.GetType().IsValueType) return;
                change.Propagate();
            }
        }
    }

    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array()
        {
        }

        public Array(params object[] values)
        {
            items.AddRange(values);
        }

        public int length => items.Count;

        public object this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void Push(object value) => items.Add(value);

        public void RemoveAt(int index) => items.RemoveAt(index);

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public static implicit operator Array(System.Array values)
        {
            var result = new Array();
            foreach (var value in values) result.items.Add(value);
            return result;
        }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value)
        {
            int end = 0;
            while (end < value.Length && (char.IsDigit(value[end]) || end == 0 && value[end] == '-')) end++;
            return end == 0 ? 0 : int.Parse(value.Substring(0, end));
        }
    }
}
