// Stand-in for Mono.Android's Android.Content.Context, ContextWrapper and Intent: the app's
// environment and the messages that start its parts (the host's loop starts the activity an
// intent names). Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register ("android/content/Context", DoNotGenerateAcw = true)]
    public abstract partial class Context : Java.Lang.Object
    {
        protected Context ()
        {
        }

        protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext { get { return this; } }

        public virtual string PackageName { get { return Android.App.ActivityThread.PackageName ?? GetType ().Namespace; } }

        public virtual Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.System; } }

        public string GetString (int resId)
        {
            return Resources.GetString (resId);
        }

        /// <summary>Hands the intent to the host's loop, which starts the activity it names.</summary>
        public virtual void StartActivity (Intent intent)
        {
            Android.App.ActivityThread.StartActivity (this, intent, -1);
        }

        public virtual void StartActivity (Type type)
        {
            StartActivity (new Intent (this, type));
        }

        /// <summary>The preferences file of that name, kept by the host.</summary>
        public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
        {
            return SharedPreferences.Open (name);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x00000001,
        ClearTask = 0x00008000,
        NoAnimation = 0x00010000,
        ReorderToFront = 0x00020000,
        NewDocument = 0x00080000,
        MultipleTask = 0x08000000,
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    [Flags]
    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    /// <summary>The buttons of a dialog, as DialogInterface numbers them.</summary>
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    [Register ("android/content/DialogInterface", "", "Android.Content.IDialogInterfaceInvoker")]
    public partial interface IDialogInterface : IJavaObject, Java.Interop.IJavaPeerable
    {
        void Cancel ();
        void Dismiss ();
    }

    [Register ("android/content/DialogInterface$OnClickListener", "", "Android.Content.IDialogInterfaceOnClickListenerInvoker")]
    public partial interface IDialogInterfaceOnClickListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnClick (IDialogInterface dialog, int which);
    }

    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs (int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    [Register ("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public partial class ContextWrapper : Context
    {
        public ContextWrapper (Context @base)
        {
            BaseContext = @base;
        }

        protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Context BaseContext { get; private set; }

        public override Context ApplicationContext { get { return BaseContext != null ? BaseContext.ApplicationContext : this; } }

        public override Android.Content.Res.Resources Resources { get { return BaseContext != null ? BaseContext.Resources : base.Resources; } }

        protected virtual void AttachBaseContext (Context @base)
        {
            BaseContext = @base;
        }
    }

    [Register ("android/content/Intent", DoNotGenerateAcw = true)]
    public partial class Intent : Java.Lang.Object, IParcelable
    {
        public Intent ()
        {
        }

        public Intent (string action)
        {
            Action = action;
        }

        public Intent (Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent (string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        public virtual Android.Net.Uri Data { get; set; }

        public virtual string DataString { get { return Data?.ToString (); } }

        public virtual ActivityFlags Flags { get; set; }

        public virtual Intent AddFlags (ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public virtual Intent SetFlags (ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public virtual Intent SetAction (string action)
        {
            Action = action;
            return this;
        }

        public virtual string Type { get; private set; }

        public virtual Intent SetType (string type)
        {
            Type = type;
            return this;
        }

        Bundle Put ()
        {
            return Extras ?? (Extras = new Bundle ());
        }

        public virtual Intent PutExtra (string name, string value) { Put ().PutString (name, value); return this; }
        public virtual Intent PutExtra (string name, int value) { Put ().PutInt (name, value); return this; }
        public virtual Intent PutExtra (string name, bool value) { Put ().PutBoolean (name, value); return this; }
        public virtual Intent PutExtra (string name, long value) { Put ().PutLong (name, value); return this; }
        public virtual Intent PutExtra (string name, double value) { Put ().PutDouble (name, value); return this; }
        public virtual Intent PutExtra (string name, string[] value) { Put ().PutStringArray (name, value); return this; }
        public virtual Intent PutExtra (string name, Bundle value) { Put ().PutBundle (name, value); return this; }

        public virtual Intent PutExtras (Bundle extras)
        {
            Put ().PutAll (extras);
            return this;
        }

        public virtual bool HasExtra (string name) { return Extras != null && Extras.ContainsKey (name); }
        public virtual string GetStringExtra (string name) { return Extras?.GetString (name); }
        public virtual int GetIntExtra (string name, int defaultValue) { return Extras != null ? Extras.GetInt (name, defaultValue) : defaultValue; }
        public virtual bool GetBooleanExtra (string name, bool defaultValue) { return Extras != null ? Extras.GetBoolean (name, defaultValue) : defaultValue; }
        public virtual long GetLongExtra (string name, long defaultValue) { return Extras != null ? Extras.GetLong (name, defaultValue) : defaultValue; }
        public virtual string[] GetStringArrayExtra (string name) { return Extras?.GetStringArray (name); }
        public virtual Bundle GetBundleExtra (string name) { return Extras?.GetBundle (name); }

        public Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Action { get; set; }

        /// <summary>The activity, service or receiver class that the intent names.</summary>
        public Type Component { get; set; }

        public virtual Bundle Extras { get; private set; }

        public virtual void WriteToParcel (Parcel dest, ParcelableWriteFlags flags)
        {
        }

        public virtual int DescribeContents ()
        {
            return 0;
        }
    }
}
