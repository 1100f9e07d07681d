// Stand-in for Mono.Android's Android.Content.Context, ContextWrapper and Intent: the app's
// environment and the messages that start its parts. Only the members that the project's files
// call.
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

        public virtual string PackageName { get { return GetType ().Namespace; } }

        public virtual Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.System; } }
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
