// Stand-in for the Android widgets that the sign-in and account screens use: adapter views and
// spinners (selection and its listeners), generic array adapters, image buttons, switches, view
// animators, toasts, and the support library names of the toolbar, the text input layout, the
// AppCompat activity with its action bar, and the dialog fragment (the AndroidX classes under
// their old names). Views keep their state; nothing is drawn. Only the members that the project's
// files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register ("android/widget/SpinnerAdapter", "", "Android.Widget.ISpinnerAdapterInvoker")]
    public partial interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView (int position, View convertView, ViewGroup parent);
    }

    public abstract partial class BaseAdapter : ISpinnerAdapter
    {
    }

    /// <summary>
    /// A view whose children come from an adapter; it keeps the selected position and tells its
    /// listeners when the selection is set.
    /// </summary>
    [Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract partial class AdapterView : ViewGroup
    {
        protected AdapterView (Context context) : base (context)
        {
        }

        protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register ("android/widget/AdapterView$OnItemSelectedListener", "", "Android.Widget.AdapterView/IOnItemSelectedListenerInvoker")]
        public partial interface IOnItemSelectedListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnItemSelected (AdapterView parent, View view, int position, long id);

            void OnNothingSelected (AdapterView parent);
        }

        public partial class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs (AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public virtual IOnItemSelectedListener OnItemSelectedListener { get; set; }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>-1 while nothing is selected.</summary>
        public virtual int SelectedItemPosition { get; protected set; } = -1;

        /// <summary>Selects the position (as the user's pick would) and tells the listeners.</summary>
        public virtual void SetSelection (int position)
        {
            SelectedItemPosition = position;
            OnItemSelectedListener?.OnItemSelected (this, null, position, position);
            ItemSelected?.Invoke (this, new ItemSelectedEventArgs (this, null, position, position));
        }
    }

    [Register ("android/widget/Spinner", DoNotGenerateAcw = true)]
    public partial class Spinner : AdapterView
    {
        public Spinner (Context context) : base (context)
        {
        }

        public Spinner (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Spinner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        ISpinnerAdapter adapter;

        /// <summary>A new adapter selects its first item (none when it is empty or null).</summary>
        public virtual ISpinnerAdapter Adapter {
            get { return adapter; }
            set {
                adapter = value;
                SelectedItemPosition = adapter != null && adapter.Count > 0 ? 0 : -1;
            }
        }

        public virtual string Prompt { get; set; }
    }

    public partial class ArrayAdapter
    {
        public int DropDownViewResource { get; private set; }

        public virtual void SetDropDownViewResource (int resource)
        {
            DropDownViewResource = resource;
        }

        public virtual void Clear ()
        {
            items.Clear ();
            NotifyDataSetChanged ();
        }
    }

    /// <summary>An array adapter over plain values: the items are kept as they are given.</summary>
    [Register ("android/widget/ArrayAdapter", DoNotGenerateAcw = true)]
    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        readonly List<T> values = new List<T> ();

        public ArrayAdapter (Context context, int resource) : base (context, resource)
        {
        }

        public override int Count { get { return values.Count; } }

        public new virtual T GetItem (int position)
        {
            return values [position];
        }

        public virtual void Add (T item)
        {
            values.Add (item);
            NotifyDataSetChanged ();
        }

        public virtual void AddAll (ICollection<T> collection)
        {
            values.AddRange (collection);
            NotifyDataSetChanged ();
        }

        public override void Clear ()
        {
            values.Clear ();
            base.Clear ();
        }
    }

    [Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public partial class ImageButton : ImageView
    {
        public ImageButton (Context context) : base (context)
        {
        }

        public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ImageButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract partial class CompoundButton : Button
    {
        protected CompoundButton (Context context) : base (context)
        {
        }

        protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CompoundButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual bool Checked { get; set; }

        /// <summary>A tap toggles the check, then runs the click listeners.</summary>
        public override bool PerformClick ()
        {
            Checked = !Checked;
            return base.PerformClick ();
        }
    }

    [Register ("android/widget/Switch", DoNotGenerateAcw = true)]
    public partial class Switch : CompoundButton
    {
        public Switch (Context context) : base (context)
        {
        }

        public Switch (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Switch (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    /// <summary>
    /// Shows one of its children: DisplayedChild is the index of the one shown, the others are
    /// gone.
    /// </summary>
    [Register ("android/widget/ViewAnimator", DoNotGenerateAcw = true)]
    public partial class ViewAnimator : FrameLayout
    {
        public ViewAnimator (Context context) : base (context)
        {
        }

        public ViewAnimator (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ViewAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        int displayedChild;

        public virtual int DisplayedChild {
            get { return displayedChild; }
            set {
                displayedChild = value >= ChildCount ? 0 : value < 0 ? Math.Max (ChildCount - 1, 0) : value;
                for (int i = 0; i < ChildCount; i++)
                    GetChildAt (i).Visibility = i == displayedChild ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public virtual Android.Views.Animations.Animation InAnimation { get; set; }

        public virtual Android.Views.Animations.Animation OutAnimation { get; set; }

        public virtual void ShowNext ()
        {
            DisplayedChild = displayedChild + 1;
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>A short message over the screen; the host reads the last one shown.</summary>
    [Register ("android/widget/Toast", DoNotGenerateAcw = true)]
    public partial class Toast : Java.Lang.Object
    {
        public Toast (Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }

        public string Text { get; private set; }

        public ToastLength Duration { get; set; }

        /// <summary>The toast shown last in this process.</summary>
        public static Toast LastShown { get; private set; }

        public static Toast MakeText (Context context, string text, ToastLength duration)
        {
            return new Toast (context) { Text = text, Duration = duration };
        }

        public virtual void Show ()
        {
            LastShown = this;
        }
    }
}

namespace Android.Views.Animations
{
    /// <summary>An animation resource; nothing is animated.</summary>
    [Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
    public abstract partial class Animation : Java.Lang.Object
    {
        protected Animation ()
        {
        }

        public int ResourceId { get; internal set; }
    }

    [Register ("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
    public partial class AnimationUtils : Java.Lang.Object
    {
        sealed class ResourceAnimation : Animation
        {
        }

        public static Animation LoadAnimation (Context context, int id)
        {
            return new ResourceAnimation { ResourceId = id };
        }
    }
}

namespace Android.Support.Design.Widget
{
    [Register ("android/support/design/widget/TextInputLayout", DoNotGenerateAcw = true)]
    public partial class TextInputLayout : Google.Android.Material.TextField.TextInputLayout
    {
        public TextInputLayout (Context context) : base (context)
        {
        }

        public TextInputLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected TextInputLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    /// <summary>A toolbar: the host taps its navigation button with PerformNavigationClick.</summary>
    [Register ("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
    public partial class Toolbar : ViewGroup
    {
        public Toolbar (Context context) : base (context)
        {
        }

        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected Toolbar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        public void PerformNavigationClick ()
        {
            NavigationClick?.Invoke (this, new NavigationClickEventArgs (this));
        }

        public partial class NavigationClickEventArgs : EventArgs
        {
            public NavigationClickEventArgs (View v)
            {
                V = v;
            }

            public View V { get; private set; }
        }
    }
}

namespace Android.Support.V7.App
{
    /// <summary>The action bar of an AppCompat activity: it keeps its title and home button.</summary>
    [Register ("android/support/v7/app/ActionBar", DoNotGenerateAcw = true)]
    public partial class ActionBar : Java.Lang.Object
    {
        public virtual string Title { get; set; }

        public int HomeAsUpIndicator { get; private set; }

        public bool DisplayHomeAsUpEnabled { get; private set; }

        public bool HomeButtonEnabled { get; private set; }

        public virtual void SetHomeAsUpIndicator (int resId)
        {
            HomeAsUpIndicator = resId;
        }

        public virtual void SetDisplayHomeAsUpEnabled (bool showHomeAsUp)
        {
            DisplayHomeAsUpEnabled = showHomeAsUp;
        }

        public virtual void SetHomeButtonEnabled (bool enabled)
        {
            HomeButtonEnabled = enabled;
        }
    }

    [Register ("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public partial class AppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        public AppCompatActivity ()
        {
        }

        protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Android.Support.V7.Widget.Toolbar SupportToolbar { get; private set; }

        public virtual ActionBar SupportActionBar { get; private set; }

        /// <summary>The toolbar becomes the activity's action bar.</summary>
        public virtual void SetSupportActionBar (Android.Support.V7.Widget.Toolbar toolbar)
        {
            SupportToolbar = toolbar;
            SupportActionBar = toolbar == null ? null : new ActionBar ();
        }
    }
}

namespace Android.Support.V4.App
{
    [Register ("android/support/v4/app/DialogFragment", DoNotGenerateAcw = true)]
    public partial class DialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public DialogFragment ()
        {
        }

        protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        public enum ScaleType
        {
            Matrix = 0,
            FitXy = 1,
            FitStart = 2,
            FitCenter = 3,
            FitEnd = 4,
            Center = 5,
            CenterCrop = 6,
            CenterInside = 7
        }

        public ScaleType CurrentScaleType { get; private set; } = ScaleType.FitCenter;

        public bool AdjustViewBounds { get; private set; }

        public virtual void SetScaleType (ScaleType scaleType)
        {
            CurrentScaleType = scaleType;
        }

        public virtual void SetAdjustViewBounds (bool adjustViewBounds)
        {
            AdjustViewBounds = adjustViewBounds;
        }
    }
}
