// The host's part for one app: what the device does before the app's own code runs. It reads the
// app's AndroidManifest.xml, loads its resources, creates its Application class and starts the
// launcher activity on the Android stand-in, then hands on typed taps, text and back presses.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Host
{
    public static class AppHost
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        /// <summary>The part folder that holds each app's manifest and code.</summary>
        public static string PartOf (string app)
        {
            switch (app) {
            case "compete": return "038_CyleRaCompeteDroid";
            case "course": return "043_CyleRaDroid";
            default: throw new ArgumentException ("unknown app: " + app + " (compete or course)");
            }
        }

        /// <summary>The source tree's root (the folder that holds CyleRa.slnx).</summary>
        public static string FindRoot ()
        {
            foreach (var start in new [] { Directory.GetCurrentDirectory (), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo (start); dir != null; dir = dir.Parent)
                    if (File.Exists (Path.Combine (dir.FullName, "CyleRa.slnx")))
                        return dir.FullName;
            throw new DirectoryNotFoundException ("CyleRa.slnx not found above " + Directory.GetCurrentDirectory ());
        }

        /// <summary>
        /// Starts the app as the device would and runs it until it is quiet; gives the screen. With
        /// a link, the launcher is opened as the device opens a link it answers (a view intent).
        /// </summary>
        public static string Start (string app, string root, string dataDirectory, string link = null)
        {
            var context = CreateApplication (app, root, dataDirectory);
            var launcher = Manifest (app, root).Element ("application").Elements ("activity").First (a => a.Elements ("intent-filter").Any (f =>
                f.Elements ("action").Any (e => (string) e.Attribute (android + "name") == Intent.ActionMain) &&
                f.Elements ("category").Any (e => (string) e.Attribute (android + "name") == Intent.CategoryLauncher)));
            var intent = new Intent (context, TypeNamed ((string) launcher.Attribute (android + "name"))) { Action = Intent.ActionMain };
            if (link != null) {
                intent.Action = Intent.ActionView;
                intent.Data = Android.Net.Uri.Parse (link);
            }
            context.StartActivity (intent);
            ActivityThread.RunUntilIdle ();
            return ActivityThread.DumpScreen ();
        }

        static XElement Manifest (string app, string root)
        {
            return XDocument.Load (Path.Combine (root, PartOf (app), "AndroidManifest.xml")).Root;
        }

        /// <summary>
        /// The device's part before any activity: loads the app's code and resources and creates
        /// the Application class its manifest names (its OnCreate runs).
        /// </summary>
        public static Application CreateApplication (string app, string root, string dataDirectory)
        {
            var part = PartOf (app);
            var manifest = Manifest (app, root);
            var application = manifest.Element ("application");
            var assembly = Assembly.Load (part);
            var appClass = (string) application.Attribute (android + "name");
            var resourceClass = assembly.GetTypes ().First (t => t.Name == "Resource" && t.BaseType == typeof (object) && t.GetNestedType ("Id") != null);
            var folders = new [] { Path.Combine (root, part, "Resources") }.Concat (Directory.GetDirectories (root)
                .OrderBy (d => d, StringComparer.Ordinal).Select (d => Path.Combine (d, "Resources")).Where (Directory.Exists));
            ActivityThread.PackageName = (string) manifest.Attribute ("package");
            ActivityThread.DataDirectory = dataDirectory;
            return ActivityThread.Start (appClass == null ? null : TypeNamed (appClass), resourceClass, folders.Distinct ());
        }

        static Type TypeNamed (string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
                var type = assembly.GetType (name);
                if (type != null)
                    return type;
            }
            throw new TypeLoadException ("the manifest names " + name + ", which the app does not hold");
        }

        /// <summary>"LAT,LON" as two numbers (degrees), null when it is not one.</summary>
        public static double[] ParsePosition (string text)
        {
            var parts = text.Split (',');
            double latitude, longitude;
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            return parts.Length == 2 && double.TryParse (parts [0], System.Globalization.NumberStyles.Float, invariant, out latitude)
                && double.TryParse (parts [1], System.Globalization.NumberStyles.Float, invariant, out longitude)
                ? new [] { latitude, longitude } : null;
        }

        /// <summary>Puts the device at the position for each stand-in that answers one (the fused location client, Plugin.Geolocator).</summary>
        public static void SetLocation (double latitude, double longitude)
        {
            Android.Gms.Location.FusedLocationProviderClient.SetLocation (latitude, longitude);
            Plugin.Geolocator.CrossGeolocator.SetPosition (new Plugin.Geolocator.Abstractions.Position (latitude, longitude));
        }

        /// <summary>
        /// The device keeps the app's caches in its data folder, as it keeps its preferences: the
        /// local, user and secure blob caches are read from and written to files there.
        /// </summary>
        public static void KeepCaches (string dataDirectory)
        {
            Akavache.BlobCache.LocalMachine = new Akavache.Sqlite3.SQLitePersistentBlobCache (Path.Combine (dataDirectory, "blobs.db"));
            Akavache.BlobCache.UserAccount = new Akavache.Sqlite3.SQLitePersistentBlobCache (Path.Combine (dataDirectory, "userblobs.db"));
            Akavache.BlobCache.Secure = new Akavache.Sqlite3.SQLiteEncryptedBlobCache (Path.Combine (dataDirectory, "secret.db"));
        }

        /// <summary>
        /// Runs one typed command (tap ID [N], tap "TEXT" [N], type ID [N] TEXT (a number picker: its value, a date
        /// picker: its date YYYY-MM-DD, as a finger turns it), swipe ID left|right, location LAT LON, back) and the work it starts; gives the
        /// screen, or what was wrong with the command.
        /// </summary>
        public static string Execute (string line)
        {
            var words = line.Trim ().Split (new [] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return ActivityThread.DumpScreen ();
            switch (words [0]) {
            case "back":
                ActivityThread.Back ();
                break;
            case "tap" when words.Length > 1 && words [1].StartsWith ("\"", StringComparison.Ordinal):
                var quoted = line.Trim ().Substring (3).Trim ();
                var end = quoted.IndexOf ('"', 1);
                int nth = 1;
                if (end < 0 || quoted.Length > end + 1 && (!int.TryParse (quoted.Substring (end + 1), out nth) || nth < 1))
                    return "usage: tap \"TEXT\" [N]";
                if (!ActivityThread.TapText (quoted.Substring (1, end - 1), nth))
                    return "no view showing " + quoted.Substring (0, end + 1) + (nth > 1 ? " " + nth : "") + " on screen";
                break;
            case "tap":
                int n = 1;
                if (words.Length < 2 || words.Length == 3 && (!int.TryParse (words [2], out n) || n < 1))
                    return "usage: tap ID [N]";
                if (!ActivityThread.Tap (words [1], n))
                    return "no view #" + words [1] + (n > 1 ? " " + n : "") + " on screen";
                break;
            case "swipe":
                if (words.Length < 3 || words [2] != "left" && words [2] != "right")
                    return "usage: swipe ID left|right";
                if (!ActivityThread.Swipe (words [1], words [2] == "left" ? 1 : -1))
                    return "no view #" + words [1] + " on screen";
                break;
            case "location":
                var position = words.Length == 3 ? ParsePosition (words [1] + "," + words [2]) : null;
                if (position == null)
                    return "usage: location LAT LON";
                SetLocation (position [0], position [1]);
                break;
            case "type":
                if (words.Length < 3)
                    return "usage: type ID [N] TEXT";
                // "type ID N TEXT" types into the Nth shown view with the id, as tap ID N taps it.
                int which;
                var numbered = words [2].Split (new [] { ' ' }, 2);
                if (numbered.Length == 2 && int.TryParse (numbered [0], out which) && which > 0 && !(ActivityThread.FindView (words [1], 1) is IO.Taltenix.Widget.MultiSlider))
                    words [2] = numbered [1];
                else
                    which = 1;
                var view = ActivityThread.FindView (words [1], which);
                if (view == null)
                    return "no view #" + words [1] + (which > 1 ? " " + which : "") + " on screen";
                if (view is TextView)
                    ((TextView) view).Text = words [2];
                else if (view is NumberPicker picker && int.TryParse (words [2], out var chosen))
                    picker.Choose (chosen);
                else if (view is IO.Taltenix.Widget.MultiSlider slider && numbered.Length == 2 && int.TryParse (numbered [0], out var low) && int.TryParse (numbered [1], out var high)) {
                    slider.GetThumb (0).SetValue (low);
                    slider.GetThumb (1).SetValue (high);
                }
                else if (view is DatePicker datePicker && DateTime.TryParseExact (words [2], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date))
                    datePicker.UpdateDate (date.Year, date.Month - 1, date.Day);
                else
                    return "#" + words [1] + " takes no text";
                break;
            default:
                return "commands: tap ID [N], tap \"TEXT\" [N], type ID [N] TEXT, swipe ID left|right, location LAT LON, back, quit";
            }
            ActivityThread.RunUntilIdle ();
            return ActivityThread.DumpScreen ();
        }
    }
}
