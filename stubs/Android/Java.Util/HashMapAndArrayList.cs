// Stand-in for Mono.Android members the course app's GPS and Firestore screens use: the
// activity's handled configuration changes (android:configChanges) and Java's HashMap and
// ArrayList as plain .NET collections.
using System.Collections;
using System.Collections.Generic;

namespace Android.Content.PM
{
    [System.Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }
}

namespace Android.App
{
    public sealed partial class ActivityAttribute
    {
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }
}

namespace Java.Util
{
    /// <summary>Java's hash map: keys and values are Java objects.</summary>
    public partial class HashMap : Java.Lang.Object
    {
        readonly Dictionary<Java.Lang.Object, Java.Lang.Object> map = new Dictionary<Java.Lang.Object, Java.Lang.Object> (new KeyComparer ());

        public virtual Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value)
        {
            map.TryGetValue (key, out var previous);
            map [key] = value;
            return previous;
        }

        public virtual Java.Lang.Object Get (Java.Lang.Object key) => map.TryGetValue (key, out var value) ? value : null;

        public virtual int Size () => map.Count;

        class KeyComparer : IEqualityComparer<Java.Lang.Object>
        {
            public bool Equals (Java.Lang.Object x, Java.Lang.Object y) => x?.ToString () == y?.ToString ();
            public int GetHashCode (Java.Lang.Object obj) => obj?.ToString ()?.GetHashCode () ?? 0;
        }
    }

    /// <summary>Java's array list, filled from a .NET collection.</summary>
    public partial class ArrayList : Java.Lang.Object
    {
        readonly List<object> items = new List<object> ();

        public ArrayList ()
        {
        }

        public ArrayList (ICollection collection)
        {
            foreach (var item in collection)
                items.Add (item);
        }

        public virtual int Size () => items.Count;

        public virtual object Get (int index) => items [index];
    }
}
