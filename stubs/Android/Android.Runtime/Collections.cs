// Stand-in for Mono.Android's Java collection wrappers (JavaList, JavaDictionary, JavaSet,
// JavaCollection, JavaArray). They hold their items in C#; a Java handle has no items here, so
// FromJniHandle gives null and ToLocalJniHandle an empty handle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
    [Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
    public class JavaList : Java.Lang.Object, IList
    {
        protected readonly List<object> items = new List<object> ();

        public JavaList () { }
        public JavaList (IEnumerable items) { foreach (var item in items) this.items.Add (item); }
        public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (IList items) { return items is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public int Count { get { return items.Count; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return items; } }
        public object this [int index] { get { return items [index]; } set { items [index] = value; } }
        public int Add (object value) { items.Add (value); return items.Count - 1; }
        public void Clear () { items.Clear (); }
        public bool Contains (object value) { return items.Contains (value); }
        public int IndexOf (object value) { return items.IndexOf (value); }
        public void Insert (int index, object value) { items.Insert (index, value); }
        public void Remove (object value) { items.Remove (value); }
        public void RemoveAt (int index) { items.RemoveAt (index); }
        public void CopyTo (Array array, int index) { ((ICollection) items).CopyTo (array, index); }
        public IEnumerator GetEnumerator () { return items.GetEnumerator (); }
    }

    public class JavaList<T> : JavaList, IList<T>
    {
        public JavaList () { }
        public JavaList (IEnumerable<T> items) { foreach (var item in items) this.items.Add (item); }
        public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (IList<T> items) { return items is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public new T this [int index] { get { return (T) items [index]; } set { items [index] = value; } }
        public void Add (T item) { items.Add (item); }
        public bool Contains (T item) { return items.Contains (item); }
        public void CopyTo (T[] array, int arrayIndex) { foreach (var item in items) array [arrayIndex++] = (T) item; }
        public int IndexOf (T item) { return items.IndexOf (item); }
        public void Insert (int index, T item) { items.Insert (index, item); }
        public bool Remove (T item) { return items.Remove (item); }
        public new IEnumerator<T> GetEnumerator () { foreach (var item in items) yield return (T) item; }
    }

    [Register ("java/util/HashMap", DoNotGenerateAcw = true)]
    public class JavaDictionary : Java.Lang.Object, IDictionary
    {
        protected readonly Dictionary<object, object> items = new Dictionary<object, object> ();

        public JavaDictionary () { }
        public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (IDictionary dictionary) { return dictionary is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public object this [object key] { get { object v; return items.TryGetValue (key, out v) ? v : null; } set { items [key] = value; } }
        public ICollection Keys { get { return items.Keys; } }
        public ICollection Values { get { return items.Values; } }
        public int Count { get { return items.Count; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return items; } }
        public void Add (object key, object value) { items.Add (key, value); }
        public void Clear () { items.Clear (); }
        public bool Contains (object key) { return items.ContainsKey (key); }
        public void Remove (object key) { items.Remove (key); }
        public void CopyTo (Array array, int index) { ((ICollection) items).CopyTo (array, index); }
        public IDictionaryEnumerator GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
    }

    public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
    {
        readonly Dictionary<K, V> items = new Dictionary<K, V> ();

        public JavaDictionary () { }
        public JavaDictionary (IDictionary<K, V> items) { foreach (var kv in items) this.items.Add (kv.Key, kv.Value); }
        public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) { return dictionary is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public V this [K key] { get { return items [key]; } set { items [key] = value; } }
        public ICollection<K> Keys { get { return items.Keys; } }
        public ICollection<V> Values { get { return items.Values; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add (K key, V value) { items.Add (key, value); }
        public void Add (KeyValuePair<K, V> item) { items.Add (item.Key, item.Value); }
        public void Clear () { items.Clear (); }
        public bool Contains (KeyValuePair<K, V> item) { return ((ICollection<KeyValuePair<K, V>>) items).Contains (item); }
        public bool ContainsKey (K key) { return items.ContainsKey (key); }
        public void CopyTo (KeyValuePair<K, V>[] array, int arrayIndex) { ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex); }
        public bool Remove (K key) { return items.Remove (key); }
        public bool Remove (KeyValuePair<K, V> item) { return ((ICollection<KeyValuePair<K, V>>) items).Remove (item); }
        public bool TryGetValue (K key, out V value) { return items.TryGetValue (key, out value); }
        public IEnumerator<KeyValuePair<K, V>> GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
    }

    [Register ("java/util/HashSet", DoNotGenerateAcw = true)]
    public class JavaSet : Java.Lang.Object, ICollection
    {
        protected readonly HashSet<object> items = new HashSet<object> ();

        public JavaSet () { }
        public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (ICollection items) { return items is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public int Count { get { return items.Count; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return items; } }
        public void Add (object item) { items.Add (item); }
        public void CopyTo (Array array, int index) { foreach (var item in items) array.SetValue (item, index++); }
        public IEnumerator GetEnumerator () { return items.GetEnumerator (); }
    }

    public class JavaSet<T> : Java.Lang.Object, ICollection<T>
    {
        readonly HashSet<T> items = new HashSet<T> ();

        public JavaSet () { }
        public JavaSet (IEnumerable<T> items) { foreach (var item in items) this.items.Add (item); }
        public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (ICollection<T> items) { return items is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add (T item) { items.Add (item); }
        public void Clear () { items.Clear (); }
        public bool Contains (T item) { return items.Contains (item); }
        public void CopyTo (T[] array, int arrayIndex) { items.CopyTo (array, arrayIndex); }
        public bool Remove (T item) { return items.Remove (item); }
        public IEnumerator<T> GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
    }

    public class JavaCollection<T> : Java.Lang.Object, ICollection<T>
    {
        readonly List<T> items = new List<T> ();

        public JavaCollection () { }
        public JavaCollection (IEnumerable<T> items) { this.items.AddRange (items); }
        public JavaCollection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (ICollection<T> items) { return items is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add (T item) { items.Add (item); }
        public void Clear () { items.Clear (); }
        public bool Contains (T item) { return items.Contains (item); }
        public void CopyTo (T[] array, int arrayIndex) { items.CopyTo (array, arrayIndex); }
        public bool Remove (T item) { return items.Remove (item); }
        public IEnumerator<T> GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
    }

    public sealed class JavaArray<T> : Java.Lang.Object, IList<T>
    {
        readonly List<T> items = new List<T> ();

        public JavaArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

        public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) { return null; }
        public static IntPtr ToLocalJniHandle (IList<T> value) { return value is IJavaObject o ? o.Handle : IntPtr.Zero; }

        public T this [int index] { get { return items [index]; } set { items [index] = value; } }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add (T item) { items.Add (item); }
        public void Clear () { items.Clear (); }
        public bool Contains (T item) { return items.Contains (item); }
        public void CopyTo (T[] array, int arrayIndex) { items.CopyTo (array, arrayIndex); }
        public int IndexOf (T item) { return items.IndexOf (item); }
        public void Insert (int index, T item) { items.Insert (index, item); }
        public bool Remove (T item) { return items.Remove (item); }
        public void RemoveAt (int index) { items.RemoveAt (index); }
        public IEnumerator<T> GetEnumerator () { return items.GetEnumerator (); }
        IEnumerator IEnumerable.GetEnumerator () { return items.GetEnumerator (); }
    }
}
