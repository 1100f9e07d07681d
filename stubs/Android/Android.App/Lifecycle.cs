// Stand-in for Mono.Android's Activity lifecycle, Android.App.Application and the attributes that
// declare an app's parts ([Application], [Activity], [IntentFilter]). The host's loop
// (ActivityThread) creates activities from intents and runs their lifecycle; an activity's content
// is a frame that SetContentView fills from a layout. Only the members that the project's files
// call.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    [Register ("android/app/Application", DoNotGenerateAcw = true)]
    public partial class Application : ContextWrapper
    {
        public Application () : base ((Context) null)
        {
        }

        protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>The running app's application object (set by the host when it starts the app).</summary>
        public static Context Context { get { return ActivityThread.Application; } }

        public override Context ApplicationContext { get { return this; } }

        public virtual void OnCreate ()
        {
        }

        readonly System.Collections.Generic.List<IActivityLifecycleCallbacks> callbacks = new System.Collections.Generic.List<IActivityLifecycleCallbacks> ();

        public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
        {
            callbacks.Add (callback);
        }

        public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
        {
            callbacks.Remove (callback);
        }

        /// <summary>Tells the registered callbacks of an activity's step (the host calls it after each).</summary>
        internal void Dispatch (Action<IActivityLifecycleCallbacks> step)
        {
            foreach (var callback in callbacks.ToArray ())
                step (callback);
        }

        [Register ("android/app/Application$ActivityLifecycleCallbacks", "", "Android.App.Application/IActivityLifecycleCallbacksInvoker")]
        public partial interface IActivityLifecycleCallbacks : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnActivityCreated (Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed (Activity activity);
            void OnActivityPaused (Activity activity);
            void OnActivityResumed (Activity activity);
            void OnActivitySaveInstanceState (Activity activity, Bundle outState);
            void OnActivityStarted (Activity activity);
            void OnActivityStopped (Activity activity);
        }
    }

    public partial class Activity
    {
        internal enum State { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

        internal State state;
        FrameLayout content;

        public virtual Intent Intent { get; set; }

        public Application Application { get { return ActivityThread.Application; } }

        public override Context ApplicationContext { get { return ActivityThread.Application ?? base.ApplicationContext; } }

        public virtual bool IsFinishing { get; private set; }

        public virtual bool IsDestroyed { get { return state == State.Destroyed; } }

        /// <summary>The frame that holds the activity's content (android.R.id.content).</summary>
        public ViewGroup ContentFrame {
            get {
                if (content == null)
                    content = new FrameLayout (this) { Id = Android.Resource.Id.Content };
                return content;
            }
        }

        internal Result ResultCode { get; private set; }

        internal Intent ResultData { get; private set; }

        internal void Attach (Context application, Intent intent)
        {
            AttachBaseContext (application);
            Intent = intent;
        }

        protected virtual void OnCreate (Bundle savedInstanceState) { }
        protected virtual void OnStart () { }
        protected virtual void OnRestart () { }
        protected virtual void OnResume () { }
        protected virtual void OnPause () { }
        protected virtual void OnStop () { }
        protected virtual void OnDestroy () { }
        protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

        internal void PerformCreate () { OnCreate (null); state = State.Created; Dispatch (c => c.OnActivityCreated (this, null)); }
        internal void PerformStart () { OnStart (); state = State.Started; MoveFragments (1, true); Dispatch (c => c.OnActivityStarted (this)); }
        internal void PerformRestart () { OnRestart (); }
        internal void PerformResume () { OnResume (); state = State.Resumed; MoveFragments (2, true); Dispatch (c => c.OnActivityResumed (this)); }
        internal void PerformPause () { MoveFragments (1, false); OnPause (); state = State.Paused; Dispatch (c => c.OnActivityPaused (this)); }
        internal void PerformStop () { MoveFragments (0, false); OnStop (); state = State.Stopped; Dispatch (c => c.OnActivityStopped (this)); }

        /// <summary>Takes the activity's fragments with it: up to started (1) or resumed (2), down to paused (1) or stopped (0).</summary>
        internal virtual void MoveFragments (int level, bool up) { }
        internal void PerformDestroy () { MoveFragments (-1, false); OnDestroy (); state = State.Destroyed; Dispatch (c => c.OnActivityDestroyed (this)); }

        void Dispatch (Action<Application.IActivityLifecycleCallbacks> step)
        {
            ActivityThread.Application?.Dispatch (step);
        }
        /// <summary>The fragments waiting for a result, by request code.</summary>
        internal readonly System.Collections.Generic.Dictionary<int, AndroidX.Fragment.App.Fragment> ResultFragments = new ();
        internal void PerformActivityResult (int requestCode, Result resultCode, Intent data)
        {
            if (ResultFragments.Remove (requestCode, out var fragment))
                fragment.OnActivityResult (requestCode, (int) resultCode, data);
            else
                OnActivityResult (requestCode, resultCode, data);
        }

        public virtual void SetContentView (int layoutResID)
        {
            ContentFrame.RemoveAllViews ();
            LayoutInflater.Inflate (layoutResID, ContentFrame, true);
        }

        public virtual void SetContentView (View view)
        {
            ContentFrame.RemoveAllViews ();
            ContentFrame.AddView (view);
        }

        public virtual View FindViewById (int id)
        {
            return ContentFrame.FindViewById (id);
        }

        public T FindViewById<T> (int id) where T : View
        {
            return FindViewById (id) as T;
        }

        public virtual void StartActivityForResult (Intent intent, int requestCode)
        {
            ActivityThread.StartActivity (this, intent, requestCode);
        }

        public virtual void StartActivityForResult (Type activityType, int requestCode)
        {
            StartActivityForResult (new Intent (this, activityType), requestCode);
        }

        public void SetResult ([GeneratedEnum] Result resultCode)
        {
            ResultCode = resultCode;
        }

        public void SetResult ([GeneratedEnum] Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        /// <summary>Asks the host to close the activity; it goes once the current work is done.</summary>
        public virtual void Finish ()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityThread.Finish (this);
        }

        /// <summary>The back key: closes the activity.</summary>
        public virtual void OnBackPressed ()
        {
            Finish ();
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class FragmentActivity
    {
        /// <summary>The back key: undoes the last fragment transaction on the back stack, else closes.</summary>
        public override void OnBackPressed ()
        {
            if (!SupportFragmentManager.PopBackStackImmediate ())
                base.OnBackPressed ();
        }
    }
}

namespace Android
{
    public sealed partial class Resource
    {
        public static partial class Id
        {
            public const int Content = 0x01020002;
            public const int Message = 0x0102000b;
            public const int Button1 = 0x01020019;
            public const int Button2 = 0x0102001a;
            public const int Button3 = 0x0102001b;
            public const int AlertTitle = 0x01020400;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }
}

namespace Android.App
{
    /// <summary>Declares the app's Application class (read by the manifest's application element).</summary>
    [AttributeUsage (AttributeTargets.Class)]
    public sealed partial class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public bool LargeHeap { get; set; }
    }

    /// <summary>Declares an activity (the manifest's activity element).</summary>
    [AttributeUsage (AttributeTargets.Class)]
    public sealed partial class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }
}

namespace Android.App
{
    /// <summary>Declares the intents an activity answers (the manifest's intent-filter element).</summary>
    [AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute (string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }
}
