// Plain stand-in for the UnityScript runtime library (UnityScript.Lang) that the compiled
// UnityScript code calls, written from the game scripts' callers in src/; not the real library.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    // The UnityScript Array: a growable list of objects; setting an index past the end grows it with nulls.
    [System.Serializable]
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array() { }

        public int length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                while (items.Count < value) items.Add(null);
            }
        }

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                if (index >= items.Count) length = index + 1;
                items[index] = value;
            }
        }

        public void Add(object value) { items.Add(value); }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public override string ToString() { return string.Join(",", items); }
    }

    public static class UnityRuntimeServices
    {
        // for-in over any enumerable (a Transform enumerates its children); null or a
        // non-enumerable value enumerates nothing.
        public static IEnumerator GetEnumerator(object obj)
        {
            if (obj is IEnumerable e) return e.GetEnumerator();
            if (obj is IEnumerator it) return it;
            return System.Array.Empty<object>().GetEnumerator();
        }

        // Write-back hook of the for-in loop variable; nothing to write back here.
        public static void Update(IEnumerator e, object newValue) { }
    }
}
