// Stand-in for the UnityScript and Boo runtimes that compiled UnityScript code calls:
// UnityScript.Lang.Array (a JavaScript-like list that grows when an index past its end is set),
// UnityScript.Lang.UnityBuiltins.parseInt and Boo.Lang.Runtime.RuntimeServices.UnboxInt32.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang {
    public class Array {
        readonly List<object> items = new List<object>();

        public object this[int index] {
            get { return items[index]; }
            set {
                while (items.Count <= index) items.Add(null);
                items[index] = value;
            }
        }

        /// <summary>Sorts ascending by the items' own comparison.</summary>
        public void sort() { items.Sort(Comparer<object>.Default); }
    }

    public static class UnityBuiltins {
        public static int parseInt(string value) { return int.Parse(value); }
    }
}

namespace Boo.Lang.Runtime {
    public static class RuntimeServices {
        public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
    }
}
