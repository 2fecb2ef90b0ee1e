// Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic Array and the
// parse helpers, as the scripts converted from UnityScript call them.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void Add(object value) { items.Add(value); }
        public void Clear() { items.Clear(); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(float value) { return value; }
        public static int parseInt(float value) { return (int)value; }
    }
}
