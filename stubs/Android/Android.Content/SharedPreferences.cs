// Stand-in for Mono.Android's ISharedPreferences, ISharedPreferencesEditor and
// Android.Preferences.PreferenceManager: named sets of kept values, held in memory and written to
// an XML file per name (shared_prefs/NAME.xml under the host's data folder) on Commit or Apply.
// Only the members that the project's files call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content
{
    [Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
    public partial interface ISharedPreferences : IJavaObject, Java.Interop.IJavaPeerable
    {
        bool Contains (string key);
        ISharedPreferencesEditor Edit ();
        bool GetBoolean (string key, bool defValue);
        float GetFloat (string key, float defValue);
        int GetInt (string key, int defValue);
        long GetLong (string key, long defValue);
        string GetString (string key, string defValue);
    }

    [Register ("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
    public partial interface ISharedPreferencesEditor : IJavaObject, Java.Interop.IJavaPeerable
    {
        void Apply ();
        ISharedPreferencesEditor Clear ();
        bool Commit ();
        ISharedPreferencesEditor PutBoolean (string key, bool value);
        ISharedPreferencesEditor PutFloat (string key, float value);
        ISharedPreferencesEditor PutInt (string key, int value);
        ISharedPreferencesEditor PutLong (string key, long value);
        ISharedPreferencesEditor PutString (string key, string value);
        ISharedPreferencesEditor Remove (string key);
    }

    /// <summary>One preferences file: its values, read from the file the first time it is opened.</summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences> ();

        readonly Dictionary<string, object> values = new Dictionary<string, object> ();
        readonly string path;

        SharedPreferences (string path)
        {
            this.path = path;
            if (path != null && File.Exists (path))
                foreach (var el in XDocument.Load (path).Root.Elements ())
                    values [(string) el.Attribute ("name")] = Read (el);
        }

        /// <summary>The preferences of that name (one object per name and data folder).</summary>
        internal static SharedPreferences Open (string name)
        {
            var dir = Android.App.ActivityThread.DataDirectory;
            var path = dir == null ? null : Path.Combine (dir, "shared_prefs", name + ".xml");
            var key = (dir ?? "") + "|" + name;
            lock (open) {
                SharedPreferences prefs;
                if (!open.TryGetValue (key, out prefs))
                    open [key] = prefs = new SharedPreferences (path);
                return prefs;
            }
        }

        /// <summary>Forgets the open files (the host calls it when it starts an app again).</summary>
        internal static void CloseAll ()
        {
            lock (open)
                open.Clear ();
        }

        static object Read (XElement el)
        {
            var value = (string) el.Attribute ("value");
            switch (el.Name.LocalName) {
            case "boolean": return bool.Parse (value);
            case "int": return int.Parse (value, CultureInfo.InvariantCulture);
            case "long": return long.Parse (value, CultureInfo.InvariantCulture);
            case "float": return float.Parse (value, CultureInfo.InvariantCulture);
            default: return el.Value;
            }
        }

        static XElement Write (string key, object value)
        {
            if (value is string)
                return new XElement ("string", new XAttribute ("name", key), value);
            var kind = value is bool ? "boolean" : value is int ? "int" : value is long ? "long" : "float";
            return new XElement (kind, new XAttribute ("name", key), new XAttribute ("value", Convert.ToString (value, CultureInfo.InvariantCulture).ToLowerInvariant ()));
        }

        T Get<T> (string key, T defValue)
        {
            lock (values) {
                object value;
                return key != null && values.TryGetValue (key, out value) ? (T) value : defValue;
            }
        }

        public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
        public bool GetBoolean (string key, bool defValue) { return Get (key, defValue); }
        public float GetFloat (string key, float defValue) { return Get (key, defValue); }
        public int GetInt (string key, int defValue) { return Get (key, defValue); }
        public long GetLong (string key, long defValue) { return Get (key, defValue); }
        public string GetString (string key, string defValue) { return Get (key, defValue); }

        public ISharedPreferencesEditor Edit ()
        {
            return new Editor (this);
        }

        void Save (Action<Dictionary<string, object>> change)
        {
            XDocument doc;
            lock (values) {
                change (values);
                if (path == null)
                    return;
                doc = new XDocument (new XElement ("map", values.Select (e => Write (e.Key, e.Value))));
            }
            Directory.CreateDirectory (Path.GetDirectoryName (path));
            lock (this)
                doc.Save (path);
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly List<Action<Dictionary<string, object>>> changes = new List<Action<Dictionary<string, object>>> ();

            public Editor (SharedPreferences prefs)
            {
                this.prefs = prefs;
            }

            ISharedPreferencesEditor Put (string key, object value)
            {
                changes.Add (v => {
                    if (value == null)
                        v.Remove (key);
                    else
                        v [key] = value;
                });
                return this;
            }

            public ISharedPreferencesEditor PutBoolean (string key, bool value) { return Put (key, value); }
            public ISharedPreferencesEditor PutFloat (string key, float value) { return Put (key, value); }
            public ISharedPreferencesEditor PutInt (string key, int value) { return Put (key, value); }
            public ISharedPreferencesEditor PutLong (string key, long value) { return Put (key, value); }
            public ISharedPreferencesEditor PutString (string key, string value) { return Put (key, value); }
            public ISharedPreferencesEditor Remove (string key) { return Put (key, null); }

            public ISharedPreferencesEditor Clear ()
            {
                changes.Insert (0, v => v.Clear ());
                return this;
            }

            public bool Commit ()
            {
                var pending = changes.ToArray ();
                changes.Clear ();
                prefs.Save (v => {
                    foreach (var change in pending)
                        change (v);
                });
                return true;
            }

            public void Apply ()
            {
                Commit ();
            }
        }
    }
}

namespace Android.Preferences
{
    [Register ("android/preference/PreferenceManager", DoNotGenerateAcw = true)]
    public partial class PreferenceManager : Java.Lang.Object
    {
        /// <summary>The app's default preferences (PACKAGE_preferences).</summary>
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences (Android.Content.Context context)
        {
            return context.GetSharedPreferences (context.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
        }
    }
}
