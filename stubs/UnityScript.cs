// Stand-in for Unity's UnityScript runtime (not Unity's code): the helpers that compiled UnityScript calls.
using System;
using System.Collections;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(float value) { return (int)Math.Truncate(value); }
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj)
        {
            IList list = obj as IList;
            return list != null ? new ListEnumerator(list) : ((IEnumerable)obj).GetEnumerator();
        }

        // A value-type element changed in the loop is written back to its list; a class needs nothing.
        public static void Update(IEnumerator e, object newValue)
        {
            ListEnumerator list = e as ListEnumerator;
            if (list != null && newValue != null && newValue.GetType().IsValueType)
                list.list[list.index] = newValue;
        }

        class ListEnumerator : IEnumerator
        {
            internal readonly IList list;
            internal int index = -1;

            internal ListEnumerator(IList list) { this.list = list; }

            public object Current { get { return list[index]; } }
            public bool MoveNext() { return ++index < list.Count; }
            public void Reset() { index = -1; }
        }
    }
}
