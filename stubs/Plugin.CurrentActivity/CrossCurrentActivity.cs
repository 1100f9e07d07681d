// Stand-in for Plugin.CurrentActivity: the app's context and the activity in front, followed
// through the Application's activity lifecycle callbacks once Init has been called. Only the
// members that the project's files call.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        /// <summary>The activity in front (the last one created or resumed that is still open).</summary>
        Activity Activity { get; set; }

        Context AppContext { get; }

        void Init (Application application);
    }

    public static class CrossCurrentActivity
    {
        static readonly Lazy<ICurrentActivity> current = new Lazy<ICurrentActivity> (() => new CurrentActivityImplementation ());

        public static ICurrentActivity Current { get { return current.Value; } }
    }

    class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
    {
        WeakReference<Activity> activity;
        Application application;

        public Activity Activity {
            get {
                Activity value = null;
                return activity != null && activity.TryGetTarget (out value) ? value : null;
            }
            set { activity = value == null ? null : new WeakReference<Activity> (value); }
        }

        public Context AppContext { get { return application ?? Application.Context; } }

        public void Init (Application application)
        {
            if (this.application != null)
                this.application.UnregisterActivityLifecycleCallbacks (this);
            this.application = application;
            application.RegisterActivityLifecycleCallbacks (this);
        }

        public void OnActivityCreated (Activity activity, Bundle savedInstanceState) { Activity = activity; }
        public void OnActivityResumed (Activity activity) { Activity = activity; }
        public void OnActivityStarted (Activity activity) { }
        public void OnActivityPaused (Activity activity) { }
        public void OnActivityStopped (Activity activity) { }
        public void OnActivitySaveInstanceState (Activity activity, Bundle outState) { }

        public void OnActivityDestroyed (Activity activity)
        {
            if (Activity == activity)
                Activity = null;
        }
    }
}
