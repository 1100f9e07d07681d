// Stand-in for the Android widgets that the sign-in and account screens use and that the other
// parts' stand-ins do not hold: the item-selected listener of adapter views, generic array
// adapters and their drop-down resource, image buttons, view animators, image scale types, and
// the support library names of the toolbar, the text input layout, the AppCompat activity and the
// dialog fragment (the AndroidX classes under their old names). Views keep their state; nothing is
// drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class AdapterView
    {
        [Register ("android/widget/AdapterView$OnItemSelectedListener", "", "Android.Widget.AdapterView/IOnItemSelectedListenerInvoker")]
        public partial interface IOnItemSelectedListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnItemSelected (AdapterView parent, View view, int position, long id);

            void OnNothingSelected (AdapterView parent);
        }

        IOnItemSelectedListener onItemSelectedListener;

        /// <summary>Hears of each selection, as the ItemSelected event does.</summary>
        public virtual IOnItemSelectedListener OnItemSelectedListener {
            get { return onItemSelectedListener; }
            set {
                ItemSelected -= TellItemSelectedListener;
                onItemSelectedListener = value;
                if (value != null)
                    ItemSelected += TellItemSelectedListener;
            }
        }

        void TellItemSelectedListener (object sender, ItemSelectedEventArgs e)
        {
            onItemSelectedListener?.OnItemSelected (e.Parent, e.View, e.Position, e.Id);
        }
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

        internal override string ItemText (int position) => values [position]?.ToString ();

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

        /// <summary>The first child shows, a later one is gone until it is displayed (as the framework's addView).</summary>
        public override void AddView (View child, int index)
        {
            base.AddView (child, index);
            child.Visibility = ChildCount == 1 ? ViewStates.Visible : ViewStates.Gone;
            if (index >= 0 && displayedChild >= index && ChildCount > 1)
                DisplayedChild = displayedChild + 1;
        }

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

namespace Android.Support.V7.App
{
    [Register ("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public partial class AppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        public AppCompatActivity ()
        {
        }

        protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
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
