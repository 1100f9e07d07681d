// Stand-in for the Android host's main loop (the framework's ActivityThread): it creates the app's
// Application, creates activities from intents and runs their lifecycle (start: OnCreate, OnStart,
// OnResume; finish or back: OnPause and the one below comes back, then OnStop and OnDestroy once
// the main looper is idle, as on a device), runs posted
// work on the main looper, and reads the current screen as text (view tree: type, id name, text,
// state). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static partial class ActivityThread
    {
        sealed class Record
        {
            public Activity Activity;
            public Activity Caller;
            public int RequestCode = -1;
        }

        static readonly List<Record> stack = new List<Record> ();
        static readonly List<Dialog> dialogs = new List<Dialog> ();
        static readonly List<Activity> finished = new List<Activity> ();
        static SynchronizationContext previousContext;

        /// <summary>The running app's Application object.</summary>
        public static Application Application { get; private set; }

        /// <summary>The app's package (from its manifest).</summary>
        public static string PackageName { get; set; }

        /// <summary>The app's data folder (where its preferences files go); null keeps them in memory only.</summary>
        public static string DataDirectory { get; set; }

        /// <summary>The activities, the bottom first.</summary>
        public static IList<Activity> Activities { get { return stack.Select (r => r.Activity).ToList (); } }

        /// <summary>The activity on top (the one on screen), null when none is open.</summary>
        public static Activity CurrentActivity { get { return stack.Count == 0 ? null : stack [stack.Count - 1].Activity; } }

        /// <summary>
        /// Makes the calling thread the app's main thread, loads the app's resources and creates its
        /// Application (of the class the manifest names; Android's own when null) and runs OnCreate.
        /// </summary>
        public static Application Start (Type applicationClass, Type resourceClass, IEnumerable<string> resourceFolders)
        {
            Stop ();
            Looper.PrepareMainLooper ();
            previousContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext (Looper.MainLooper));
            ResourceTable.Load (resourceClass, resourceFolders);
            LoadPermissions ();
            var app = (Application) Create (applicationClass ?? typeof (Application));
            Application = app;
            app.OnCreate ();
            return app;
        }

        /// <summary>Closes every activity and forgets the app (a test starts the next app afresh).</summary>
        public static void Stop ()
        {
            while (stack.Count > 0) {
                var record = stack [stack.Count - 1];
                stack.RemoveAt (stack.Count - 1);
                Close (record.Activity);
            }
            CloseFinished ();
            dialogs.Clear ();
            Application = null;
            SharedPreferences.CloseAll ();
            if (previousContext != null || SynchronizationContext.Current is LooperSynchronizationContext)
                SynchronizationContext.SetSynchronizationContext (previousContext);
            previousContext = null;
        }

        static object Create (Type type)
        {
            var plain = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (plain != null)
                return plain.Invoke (null);
            var peer = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
            if (peer != null)
                return peer.Invoke (new object [] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            throw new Java.Lang.RuntimeException ("Unable to instantiate " + type.FullName + ": no usable constructor");
        }

        /// <summary>Starts the activity the intent names, once the work running now is done.</summary>
        public static void StartActivity (Context from, Intent intent, int requestCode)
        {
            if (intent.Component == null)
                intent.Component = Resolve (intent);
            if (intent.Component == null)
                throw new Android.Content.ActivityNotFoundException ("No Activity found to handle " + intent.Action);
            var caller = from as Activity;
            new Handler (Looper.MainLooper).Post (() => Launch (intent, caller, requestCode));
        }

        static void Launch (Intent intent, Activity caller, int requestCode)
        {
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (var r in stack.ToArray ())
                    r.Activity.Finish ();
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0) {
                var at = stack.FindIndex (r => r.Activity.GetType () == intent.Component && !r.Activity.IsFinishing);
                if (at >= 0)
                    foreach (var r in stack.Skip (at).ToArray ())
                        r.Activity.Finish ();
            }
            var previous = CurrentActivity;
            var activity = (Activity) Create (intent.Component);
            activity.Attach (Application, intent);
            if (previous != null && previous.state == Activity.State.Resumed)
                previous.PerformPause ();
            stack.Add (new Record { Activity = activity, Caller = caller, RequestCode = requestCode });
            activity.PerformCreate ();
            if (!activity.IsFinishing) {
                activity.PerformStart ();
                activity.PerformResume ();
            }
            if (previous != null && previous.state == Activity.State.Paused) {
                previous.PerformStop ();
                var declared = previous.GetType ().GetCustomAttribute<ActivityAttribute> ();
                if (declared != null && declared.NoHistory)
                    previous.Finish ();
            }
        }

        internal static void Finish (Activity activity)
        {
            new Handler (Looper.MainLooper).Post (() => Remove (activity));
        }

        static void Remove (Activity activity)
        {
            var index = stack.FindIndex (r => r.Activity == activity);
            if (index < 0)
                return;
            var record = stack [index];
            var wasTop = index == stack.Count - 1;
            if (activity.state == Activity.State.Resumed)
                activity.PerformPause ();
            stack.RemoveAt (index);
            if (wasTop && stack.Count > 0) {
                var below = CurrentActivity;
                if (record.RequestCode >= 0 && record.Caller == below)
                    below.PerformActivityResult (record.RequestCode, activity.ResultCode, activity.ResultData);
                if (below.state == Activity.State.Stopped) {
                    below.PerformRestart ();
                    below.PerformStart ();
                }
                if (below.state != Activity.State.Resumed && !below.IsFinishing)
                    below.PerformResume ();
            }
            // As on a device, a finished activity is stopped and destroyed once the main thread is
            // idle, so the work it posted before still finds it.
            finished.Add (activity);
            Looper.MainLooper.WhenIdle (CloseFinished);
        }

        static void CloseFinished ()
        {
            var closing = finished.ToArray ();
            finished.Clear ();
            foreach (var activity in closing)
                Close (activity);
        }

        static void Close (Activity activity)
        {
            dialogs.RemoveAll (d => d.Context == activity);
            if (activity.state == Activity.State.Resumed)
                activity.PerformPause ();
            if (activity.state == Activity.State.Started || activity.state == Activity.State.Paused)
                activity.PerformStop ();
            if (activity.state != Activity.State.Destroyed)
                activity.PerformDestroy ();
        }

        /// <summary>The shown dialogs of the activity on top (a dialog of an activity below is behind it), oldest first.</summary>
        static List<Dialog> ShownDialogs ()
        {
            return dialogs.Where (d => !(d.Context is Activity) || d.Context == CurrentActivity).ToList ();
        }

        /// <summary>The back key: closes a shown dialog, else goes to the activity's OnBackPressed.</summary>
        public static void Back ()
        {
            var dialog = ShownDialogs ().LastOrDefault ();
            if (dialog != null) {
                if (dialog.Cancelable)
                    dialog.Cancel ();
                return;
            }
            CurrentActivity?.OnBackPressed ();
        }

        internal static void Shown (Dialog dialog)
        {
            dialogs.Remove (dialog);
            dialogs.Add (dialog);
        }

        /// <summary>Whether the view is in a shown dialog (an activity's fragments are placed in its own views only).</summary>
        internal static bool InDialog (View view)
        {
            return dialogs.Any (d => d.ContentView == view.Root);
        }

        internal static void Dismissed (Dialog dialog)
        {
            dialogs.Remove (dialog);
        }

        /// <summary>
        /// Runs posted work until the app is quiet: nothing has been posted for the quiet time and no
        /// delayed work falls due within a second. Stops after at most the given time.
        /// </summary>
        public static void RunUntilIdle (int quietMillis = 200, int maxMillis = 15000)
        {
            var looper = Looper.MainLooper;
            var deadline = DateTime.UtcNow.AddMilliseconds (maxMillis);
            var lastWork = DateTime.UtcNow;
            while (DateTime.UtcNow < deadline) {
                if (looper.RunPending () > 0) {
                    lastWork = DateTime.UtcNow;
                    continue;
                }
                var next = looper.NextDue;
                var soon = next.HasValue && next.Value <= DateTime.UtcNow.AddSeconds (1);
                if (!soon && DateTime.UtcNow - lastWork >= TimeSpan.FromMilliseconds (quietMillis))
                    return;
                looper.WaitForWork (TimeSpan.FromMilliseconds (20));
            }
        }

        /// <summary>The views on screen: the shown dialogs' and the current activity's content.</summary>
        static IEnumerable<View> ScreenRoots ()
        {
            var dialogs = ShownDialogs ();
            for (int i = dialogs.Count - 1; i >= 0; i--)
                foreach (var view in dialogs [i].ScreenViews ())
                    yield return view;
            var activity = CurrentActivity;
            if (activity != null)
                yield return activity.ContentFrame;
        }

        /// <summary>The first shown view under that id name on screen (dialogs first), null when none.</summary>
        public static View FindView (string idName)
        {
            return FindView (idName, 1);
        }

        /// <summary>The Nth (from 1) shown view under that id name on screen, dialogs first; null when none.</summary>
        public static View FindView (string idName, int n)
        {
            var path = FindPath (idName, n);
            return path == null ? null : path [path.Count - 1];
        }

        /// <summary>
        /// Taps the Nth shown view with that id as a touch does: the view, or else the nearest view
        /// holding it on screen that takes clicks, gets the click. False when no such view is shown.
        /// </summary>
        public static bool Tap (string idName, int n = 1)
        {
            return Tap (FindPath (idName, n));
        }

        /// <summary>Taps the Nth shown view showing that text (a button made in code with no id), as Tap does.</summary>
        public static bool TapText (string shownText, int n = 1)
        {
            var path = new List<View> ();
            foreach (var root in ScreenRoots ())
                if (Find (root, v => (v as TextView)?.Text == shownText, ref n, path))
                    return Tap (path);
            return false;
        }

        static bool Tap (List<View> path)
        {
            if (path == null)
                return false;
            for (int i = path.Count - 1; i >= 0; i--) {
                if (path [i].HasOnClickListeners || path [i].Clickable || path [i] is Button || i == 0) {
                    path [i].PerformClick ();
                    break;
                }
                if (i > 0 && ((ViewGroup) path [i - 1]).TapChild (path [i]))
                    break;
            }
            return true;
        }

        /// <summary>
        /// Swipes over the view with that id (by +1: leftwards, to the next page; -1: rightwards):
        /// the nearest pager holding it on screen turns a page. False when no such view is shown.
        /// </summary>
        public static bool Swipe (string idName, int by)
        {
            var path = FindPath (idName, 1);
            if (path == null)
                return false;
            for (int i = path.Count - 1; i >= 0; i--)
                if (path [i] is ViewGroup group && group.Swipe (by))
                    break;
            return true;
        }

        /// <summary>The shown views from a screen root down to the Nth under the id name, null when none.</summary>
        static List<View> FindPath (string idName, int n)
        {
            var path = new List<View> ();
            foreach (var root in ScreenRoots ())
                if (Find (root, v => v.Id != 0 && ResourceTable.IdName (v.Id) == idName, ref n, path))
                    return path;
            return null;
        }

        static bool Find (View view, Func<View, bool> match, ref int n, List<View> path)
        {
            if (view.Visibility != ViewStates.Visible)
                return false;
            path.Add (view);
            if (match (view) && --n == 0)
                return true;
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.ShownChildren ())
                    if (Find (child, match, ref n, path))
                        return true;
            path.RemoveAt (path.Count - 1);
            return false;
        }

        /// <summary>Each shown view whose id name (as the dump shows it) other shown views share, with its number in FindView's order.</summary>
        static Dictionary<View, int> Numbered (IEnumerable<View> roots)
        {
            var byId = new Dictionary<string, List<View>> ();
            foreach (var root in roots)
                Collect (root, byId);
            var numbers = new Dictionary<View, int> ();
            foreach (var views in byId.Values)
                if (views.Count > 1)
                    for (int i = 0; i < views.Count; i++)
                        numbers [views [i]] = i + 1;
            return numbers;
        }

        static void Collect (View view, Dictionary<string, List<View>> byId)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            List<View> views;
            var idName = view.Id != 0 ? ResourceTable.IdName (view.Id) : null;
            if (idName != null && !byId.TryGetValue (idName, out views))
                byId [idName] = views = new List<View> ();
            if (idName != null)
                byId [idName].Add (view);
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.ShownChildren ())
                    Collect (child, byId);
        }

        /// <summary>The screen as text: the activity's name, then one line per view, indented by depth.</summary>
        public static string DumpScreen ()
        {
            var text = new StringBuilder ();
            var activity = CurrentActivity;
            text.Append (activity == null ? "(no activity)" : activity.GetType ().FullName).Append ('\n');
            var dialogs = ShownDialogs ();
            var shown = dialogs.Select (d => d.ScreenViews ().ToList ()).ToList ();
            var roots = Enumerable.Range (0, shown.Count).Reverse ().SelectMany (i => shown [i]).ToList ();
            if (activity != null)
                roots.Add (activity.ContentFrame);
            var numbers = Numbered (roots);
            if (activity != null)
                Dump (activity.ContentFrame, 0, text, numbers);
            for (int i = 0; i < dialogs.Count; i++) {
                text.Append ("dialog ").Append (dialogs [i].GetType ().Name).Append ('\n');
                foreach (var view in shown [i])
                    Dump (view, 1, text, numbers);
            }
            return text.ToString ();
        }

        /// <summary>The title of an HTML page, or its first text where it has none, as a person sees it first.</summary>
        static string PageText (string html)
        {
            var title = Regex.Match (html, "<title[^>]*>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            var body = Regex.Replace (html, "<(head|script|style)\\b.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            var text = title.Success ? title.Groups [1].Value : Regex.Split (body, "<[^>]*>").FirstOrDefault (t => t.Trim ().Length > 0) ?? "";
            return Regex.Replace (System.Net.WebUtility.HtmlDecode (text), "\\s+", " ").Trim ();
        }

        static void Dump (View view, int depth, StringBuilder text, Dictionary<View, int> numbers)
        {
            text.Append (' ', depth * 2).Append (view.GetType ().Name);
            var idName = view.Id != 0 ? ResourceTable.IdName (view.Id) : null;
            int number;
            if (idName != null)
                text.Append (" #").Append (idName);
            var textView = view as TextView;
            if (textView != null && !string.IsNullOrEmpty (textView.Text))
                text.Append (" \"").Append (textView.Text.Replace ("\n", "\\n")).Append ('"');
            else if (textView != null && !string.IsNullOrEmpty (textView.Hint))
                text.Append (" hint \"").Append (textView.Hint).Append ('"');
            else if (view is NumberPicker picker)
                text.Append (" \"").Append (picker.DisplayedValue).Append ('"');
            else if (view is DatePicker datePicker)
                text.Append ($" \"{datePicker.Year:D4}-{datePicker.Month + 1:D2}-{datePicker.DayOfMonth:D2}\"");
            else if (view is Android.Webkit.WebView web && web.Url != null) {
                text.Append (" \"").Append (web.Url).Append ('"');
                if (web.Data != null && !web.Url.StartsWith ("data:"))
                    text.Append (" page \"").Append (PageText (web.Data)).Append ('"');
            }
            var error = textView?.Error ?? (view as Google.Android.Material.TextField.TextInputLayout)?.Error;
            if (!string.IsNullOrEmpty (error))
                text.Append (" error \"").Append (error.Replace ("\n", "\\n")).Append ('"');
            var checkable = view.GetType ().GetProperty ("Checked", typeof (bool));
            if (checkable != null && (bool) checkable.GetValue (view))
                text.Append (" checked");
            if (view.Selected)
                text.Append (" selected");
            if (!view.Enabled)
                text.Append (" disabled");
            if (view.Visibility != ViewStates.Visible) {
                text.Append (view.Visibility == ViewStates.Gone ? " gone\n" : " invisible\n");
                return;
            }
            if (idName != null && numbers.TryGetValue (view, out number))
                text.Append (" [").Append (number).Append (']');
            text.Append ('\n');
            var group = view as ViewGroup;
            if (group != null)
                foreach (var child in group.ShownChildren ())
                    Dump (child, depth + 1, text, numbers);
        }
    }
}

namespace Android.Content
{
    [Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
    public partial class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException (string message) : base (message)
        {
        }
    }
}
