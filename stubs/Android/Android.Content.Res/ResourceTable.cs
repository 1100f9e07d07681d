// Stand-in for the app's packaged resources (what aapt puts in an APK): the ids come from the
// app's generated Resource class, the layouts and values from its Resources/ folders. Values
// (strings, colours, dimensions, integers, booleans, arrays, drawables) go into Resources.System
// under their ids; layouts are found by id for LayoutInflater (the framework's spinner items too),
// menus for MenuInflater.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    static class ResourceTable
    {
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>> ();
        static readonly Dictionary<int, string> idNames = new Dictionary<int, string> ();
        static readonly Dictionary<int, string> layouts = new Dictionary<int, string> ();
        static readonly Dictionary<int, XElement> parsed = new Dictionary<int, XElement> ();

        static readonly Dictionary<string, int> frameworkIds = new Dictionary<string, int> {
            { "content", Android.Resource.Id.Content }, { "message", Android.Resource.Id.Message },
            { "button1", Android.Resource.Id.Button1 }, { "button2", Android.Resource.Id.Button2 },
            { "button3", Android.Resource.Id.Button3 }, { "alertTitle", Android.Resource.Id.AlertTitle },
            { "home", Android.Resource.Id.Home }, { "text1", Android.Resource.Id.Text1 },
            { "datePicker", 0x01020401 },
        };

        /// <summary>The id a date picker dialog's picker shows under: datePicker (the app's, when it has an id of that name).</summary>
        internal static int DatePickerId => TryGetId ("datePicker", out var id) ? id : 0;

        static readonly Dictionary<string, object> frameworkColors = new Dictionary<string, object> {
            { "white", unchecked ((int) 0xFFFFFFFF) }, { "black", unchecked ((int) 0xFF000000) }, { "transparent", 0 },
        };

        /// <summary>Reads the ids of the Resource class and the values and layouts of the folders (the app's first).</summary>
        internal static void Load (Type resourceClass, IEnumerable<string> folders)
        {
            ids.Clear ();
            idNames.Clear ();
            layouts.Clear ();
            parsed.Clear ();
            foreach (var layout in new [] { Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem })
                parsed [layout] = XElement.Parse ("<TextView xmlns:android='http://schemas.android.com/apk/res/android' android:id='@android:id/text1' />");
            foreach (var e in frameworkIds) {
                Table ("Id") [e.Key] = e.Value;
                idNames [e.Value] = e.Key;
            }
            if (resourceClass == null)
                return;
            foreach (var nested in resourceClass.GetNestedTypes ()) {
                var table = Table (nested.Name);
                foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int)))
                    table [f.Name] = (int) f.GetValue (null);
            }
            foreach (var e in Table ("Id"))
                idNames [e.Value] = e.Key;
            var values = new List<XElement> ();
            foreach (var folder in folders.Where (Directory.Exists)) {
                foreach (var dir in Directory.GetDirectories (folder).OrderBy (d => d, StringComparer.Ordinal)) {
                    var kind = Path.GetFileName (dir).Split ('-') [0];
                    foreach (var file in Directory.GetFiles (dir, "*.xml").OrderBy (f => f, StringComparer.Ordinal)) {
                        var name = Path.GetFileNameWithoutExtension (file).Replace ('.', '_');
                        int id;
                        if (kind == "values")
                            values.AddRange (XDocument.Load (file).Root.Elements ());
                        else if ((kind == "layout" || kind == "menu") && Table (kind == "layout" ? "Layout" : "Menu").TryGetValue (name, out id) && !layouts.ContainsKey (id))
                            layouts [id] = file;
                        else if ((kind == "drawable" || kind == "mipmap") && Table (kind == "drawable" ? "Drawable" : "Mipmap").TryGetValue (name, out id))
                            Resources.System.Put (id, Path.GetFileName (file));
                    }
                }
            }
            var raw = new Dictionary<string, XElement> ();
            foreach (var el in values) {
                var type = el.Name.LocalName == "item" ? (string) el.Attribute ("type") : el.Name.LocalName;
                var name = (string) el.Attribute ("name");
                if (type != null && name != null && !raw.ContainsKey (type + "/" + name))
                    raw [type + "/" + name] = el;
            }
            foreach (var e in raw) {
                var slash = e.Key.IndexOf ('/');
                var table = TableOf (e.Key.Substring (0, slash));
                int id;
                object value;
                if (table != null && Table (table).TryGetValue (e.Key.Substring (slash + 1).Replace ('.', '_'), out id) && TryValue (e.Value, raw, 0, out value))
                    Resources.System.Put (id, value);
            }
        }

        static Dictionary<string, int> Table (string type)
        {
            Dictionary<string, int> table;
            if (!ids.TryGetValue (type, out table))
                ids [type] = table = new Dictionary<string, int> ();
            return table;
        }

        static string TableOf (string aaptType)
        {
            switch (aaptType) {
            case "string": return "String";
            case "color": return "Color";
            case "dimen": return "Dimension";
            case "integer": return "Integer";
            case "bool": return "Boolean";
            case "array": case "string-array": case "integer-array": return "Array";
            default: return null;
            }
        }

        static bool TryValue (XElement el, Dictionary<string, XElement> raw, int depth, out object value)
        {
            var kind = el.Name.LocalName == "item" ? (string) el.Attribute ("type") : el.Name.LocalName;
            if (kind == "string-array" || kind == "array" || kind == "integer-array") {
                var items = el.Elements ("item").Select (i => {
                    object v;
                    return TryText (i.Value, kind == "integer-array" ? "integer" : "string", raw, depth, out v) ? v : null;
                }).ToList ();
                value = kind == "integer-array" ? (object) items.Select (Convert.ToInt32).ToArray () : items.Select (i => (string) i).ToArray ();
                return true;
            }
            return TryText (el.Value, kind, raw, depth, out value);
        }

        static bool TryText (string text, string kind, Dictionary<string, XElement> raw, int depth, out object value)
        {
            value = null;
            text = text.Trim ();
            if (text.StartsWith ("@android:color/", StringComparison.Ordinal))
                return frameworkColors.TryGetValue (text.Substring (15), out value);
            if (text.StartsWith ("@", StringComparison.Ordinal)) {
                XElement target;
                return depth < 10 && raw.TryGetValue (text.Substring (1), out target) && TryValue (target, raw, depth + 1, out value);
            }
            var invariant = CultureInfo.InvariantCulture;
            switch (kind) {
            case "string":
                if (text.Length >= 2 && text [0] == '"' && text [text.Length - 1] == '"')
                    text = text.Substring (1, text.Length - 2);
                value = text.Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\n", "\n");
                return true;
            case "color":
                var hex = text.TrimStart ('#');
                if (hex.Length == 3 || hex.Length == 4)
                    hex = string.Concat (hex.Select (c => new string (c, 2)));
                if (hex.Length == 6)
                    hex = "FF" + hex;
                uint argb;
                if (hex.Length != 8 || !uint.TryParse (hex, NumberStyles.HexNumber, invariant, out argb))
                    return false;
                value = unchecked ((int) argb);
                return true;
            case "dimen":
                var number = new string (text.TakeWhile (c => char.IsDigit (c) || c == '.' || c == '-').ToArray ());
                float size;
                if (!float.TryParse (number, NumberStyles.Float, invariant, out size))
                    return false;
                value = size;
                return true;
            case "integer":
                int i;
                if (!int.TryParse (text, NumberStyles.Integer, invariant, out i))
                    return false;
                value = i;
                return true;
            case "bool":
                bool b;
                if (!bool.TryParse (text, out b))
                    return false;
                value = b;
                return true;
            }
            return false;
        }

        /// <summary>The id under that name (an app id, or one of the framework's), false when none.</summary>
        internal static bool TryGetId (string name, out int id)
        {
            return Table ("Id").TryGetValue (name, out id);
        }

        /// <summary>The id of the app's resource of that aapt type (drawable, layout, id...) and name; 0 when none.</summary>
        internal static int Identifier (string aaptType, string name)
        {
            Dictionary<string, int> table;
            int id;
            var type = TableOf (aaptType) ?? (aaptType == "attr" ? "Attribute" : aaptType == "anim" ? "Animation" : aaptType == null || aaptType.Length == 0 ? null : char.ToUpperInvariant (aaptType [0]) + aaptType.Substring (1));
            return type != null && name != null && ids.TryGetValue (type, out table) && table.TryGetValue (name.Replace ('.', '_'), out id) ? id : 0;
        }

        /// <summary>The name of an id, null when the app has none of that value.</summary>
        internal static string IdName (int id)
        {
            string name;
            return idNames.TryGetValue (id, out name) ? name : null;
        }

        /// <summary>The root element of the layout (or menu) under the id, null when the app has no such layout.</summary>
        internal static XElement Layout (int id)
        {
            lock (parsed) {
                XElement root;
                if (!parsed.TryGetValue (id, out root)) {
                    string file;
                    if (!layouts.TryGetValue (id, out file))
                        return null;
                    parsed [id] = root = XDocument.Load (file).Root;
                }
                return root;
            }
        }
    }
}
