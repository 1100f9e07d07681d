// Stand-in for Mono.Android's Android.App types: Activity, Dialog, AlertDialog. A dialog keeps
// its title, message, view, buttons and shown state; nothing is drawn. Only the members that the
// project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register ("android/app/Activity", DoNotGenerateAcw = true)]
    public partial class Activity : ContextWrapper
    {
        public Activity () : base ((Context) null)
        {
        }

        protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual LayoutInflater LayoutInflater { get { return LayoutInflater.From (this); } }
    }

    [Register ("android/app/Dialog", DoNotGenerateAcw = true)]
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog (Context context)
        {
            Context = context;
        }

        protected Dialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Context Context { get; private set; }

        public virtual bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public virtual void SetCancelable (bool flag)
        {
            Cancelable = flag;
        }

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public virtual void Show ()
        {
            IsShowing = true;
            ActivityThread.Shown (this);
        }

        public virtual void Dismiss ()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            ActivityThread.Dismissed (this);
            DismissEvent?.Invoke (this, EventArgs.Empty);
        }

        /// <summary>The dialog's content view, if it has one.</summary>
        public View ContentView { get; private set; }

        public virtual void SetContentView (View view)
        {
            ContentView = view;
        }

        /// <summary>The views the dialog shows (read by the host's screen dump).</summary>
        internal virtual IEnumerable<View> ScreenViews ()
        {
            if (ContentView != null)
                yield return ContentView;
        }

        public virtual void Cancel ()
        {
            CancelEvent?.Invoke (this, EventArgs.Empty);
            Dismiss ();
        }
    }

    [Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public partial class AlertDialog : Dialog
    {
        protected AlertDialog (Context context) : base (context)
        {
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public View View { get; private set; }

        readonly string[] buttonTexts = new string [3];
        readonly EventHandler<DialogClickEventArgs>[] buttonHandlers = new EventHandler<DialogClickEventArgs> [3];

        /// <summary>The text of a button (DialogButtonType), null when the dialog has none.</summary>
        public string GetButtonText (DialogButtonType which)
        {
            return buttonTexts [-1 - (int) which];
        }

        /// <summary>Title, message, view and buttons, under the framework's ids (alertTitle, message, button1-3).</summary>
        internal override IEnumerable<View> ScreenViews ()
        {
            var panel = new Android.Widget.LinearLayout (Context) { Orientation = Android.Widget.Orientation.Vertical };
            if (Title != null)
                panel.AddView (new Android.Widget.TextView (Context) { Id = Android.Resource.Id.AlertTitle, Text = Title });
            if (Message != null)
                panel.AddView (new Android.Widget.TextView (Context) { Id = Android.Resource.Id.Message, Text = Message });
            yield return panel;
            if (View != null)
                yield return View;
            var buttons = new Android.Widget.LinearLayout (Context);
            foreach (var which in new [] { DialogButtonType.Positive, DialogButtonType.Negative, DialogButtonType.Neutral }) {
                if (GetButtonText (which) == null)
                    continue;
                var button = GetButton ((int) which);
                (button.Parent as ViewGroup)?.RemoveView (button);
                buttons.AddView (button);
            }
            yield return buttons;
        }

        public void SetView (View view)
        {
            View = view;
        }

        public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttonTexts [-1 - whichButton] = text;
            buttonHandlers [-1 - whichButton] = handler;
        }

        /// <summary>Taps a button: its listener runs, then the dialog closes.</summary>
        public void PerformButtonClick (DialogButtonType which)
        {
            var index = -1 - (int) which;
            if (buttonTexts [index] == null)
                return;
            buttonHandlers [index]?.Invoke (this, new DialogClickEventArgs ((int) which));
            Dismiss ();
        }

        [Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public partial class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder (Context context)
            {
                dialog = new AlertDialog (context);
            }

            public Builder (Context context, int themeResId) : this (context)
            {
            }

            public virtual Builder SetTitle (string title) { dialog.Title = title; return this; }
            public virtual Builder SetMessage (string message) { dialog.Message = message; return this; }
            public virtual Builder SetView (View view) { dialog.View = view; return this; }
            public virtual Builder SetCancelable (bool cancelable) { dialog.SetCancelable (cancelable); return this; }

            public virtual Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { return SetButton (DialogButtonType.Positive, text, handler); }
            public virtual Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { return SetButton (DialogButtonType.Negative, text, handler); }
            public virtual Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { return SetButton (DialogButtonType.Neutral, text, handler); }
            public virtual Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) { return SetButton (DialogButtonType.Positive, text, listener); }
            public virtual Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) { return SetButton (DialogButtonType.Negative, text, listener); }

            Builder SetButton (DialogButtonType which, string text, IDialogInterfaceOnClickListener listener)
            {
                return SetButton (which, text, listener == null ? null : (EventHandler<DialogClickEventArgs>) ((s, e) => listener.OnClick ((IDialogInterface) s, e.Which)));
            }

            Builder SetButton (DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                var index = -1 - (int) which;
                dialog.buttonTexts [index] = text;
                dialog.buttonHandlers [index] = handler;
                return this;
            }

            public virtual AlertDialog Create ()
            {
                return dialog;
            }

            public virtual AlertDialog Show ()
            {
                dialog.Show ();
                return dialog;
            }
        }
    }
}
