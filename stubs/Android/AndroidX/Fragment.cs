// Stand-in for AndroidX Fragment, Activity and AppCompat (AndroidX.Fragment.App, AndroidX.Activity,
// AndroidX.AppCompat.App):
// fragments keep their arguments, host activity and target; dialog fragments keep their dialog.
// The lifecycle is run by the host; only the members that the project's files call.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    [Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
    public partial class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        public FragmentActivity ()
        {
        }

        protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
    public partial class Fragment : Java.Lang.Object
    {
        public Fragment ()
        {
        }

        protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual Bundle Arguments { get; set; }

        /// <summary>The activity the fragment is attached to (set by the host when it attaches).</summary>
        public FragmentActivity Activity { get; internal set; }

        public Context Context { get { return Activity; } }

        public Fragment TargetFragment { get; private set; }

        public int TargetRequestCode { get; private set; }

        public virtual void SetTargetFragment (Fragment fragment, int requestCode)
        {
            TargetFragment = fragment;
            TargetRequestCode = requestCode;
        }

        public virtual void OnAttach (Context context)
        {
            if (Activity == null)
                Activity = context as FragmentActivity;
        }

        public virtual void OnCreate (Bundle savedInstanceState)
        {
        }
    }

    [Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
    public partial class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public DialogFragment ()
        {
        }

        protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual bool Cancelable { get; set; } = true;

        public Dialog Dialog { get; protected internal set; }

        public virtual Dialog OnCreateDialog (Bundle savedInstanceState)
        {
            return new Dialog (Activity);
        }

        public virtual void Dismiss ()
        {
            Dialog?.Dismiss ();
        }

        /// <summary>Shows the dialog with its transaction run at once.</summary>
        public virtual void ShowNow (FragmentManager manager, string tag)
        {
            manager.BeginTransaction ().Add (this, tag).CommitNow ();
        }

        public virtual void OnCancel (IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss (IDialogInterface dialog)
        {
        }
    }
}

namespace AndroidX.Activity
{
    [Register ("androidx/activity/ComponentActivity", DoNotGenerateAcw = true)]
    public partial class ComponentActivity : Android.App.Activity
    {
        public ComponentActivity ()
        {
        }

        protected ComponentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.AppCompat.App
{
    [Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity ()
        {
        }

        protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
    public partial class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public AppCompatDialogFragment ()
        {
        }

        protected AppCompatDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Content
{
    [Register ("android/content/DialogInterface$OnCancelListener", "", "Android.Content.IDialogInterfaceOnCancelListenerInvoker")]
    public partial interface IDialogInterfaceOnCancelListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnCancel (IDialogInterface dialog);
    }

    [Register ("android/content/DialogInterface$OnDismissListener", "", "Android.Content.IDialogInterfaceOnDismissListenerInvoker")]
    public partial interface IDialogInterfaceOnDismissListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnDismiss (IDialogInterface dialog);
    }
}
