// Stand-in for the Mono.Android, AndroidX and Google Material views that the social screens (079)
// use: touch events, inflation finished, focus order and padding of View; AdapterView and Spinner
// (selection and its event), ProgressBar, RatingBar and CheckBox; NestedScrollView; Material's
// TabLayout, AppBarLayout and CollapsingToolbarLayout; RecyclerView's ItemTouchHelper; the input
// method manager and window tokens. Views keep their state and fire their listeners; nothing is
// drawn, measured or scrolled. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public partial class View
    {
        /// <summary>
        /// Runs when the layout inflater has added the view's children (internal so the inflater
        /// can call it).
        /// </summary>
        protected internal virtual void OnFinishInflate ()
        {
        }

        public event EventHandler<TouchEventArgs> Touch;

        /// <summary>Hands a touch to the Touch listeners first; true when one handled it.</summary>
        public virtual bool DispatchTouchEvent (MotionEvent e)
        {
            if (Touch != null) {
                var args = new TouchEventArgs (true, e);
                Touch (this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent (e);
        }

        public virtual bool OnTouchEvent (MotionEvent e)
        {
            return Clickable && Enabled;
        }

        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs (bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public virtual bool Focusable { get; set; }

        public virtual bool FocusableInTouchMode { get; set; }

        public virtual int NextFocusDownId { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        public virtual void SetPadding (int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public int Left { get; protected set; }
        public int Top { get; protected set; }
        public int Right { get; protected set; }
        public int Bottom { get; protected set; }

        /// <summary>The drawable resource last set as background, 0 when none.</summary>
        public int BackgroundResourceId { get; private set; }

        public virtual void SetBackgroundResource (int resid)
        {
            BackgroundResourceId = resid;
        }
    }

}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    [Flags]
    public enum ShowFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2,
    }

    /// <summary>The soft keyboard: shown for one view at a time, or hidden.</summary>
    [Register ("android/view/inputmethod/InputMethodManager", DoNotGenerateAcw = true)]
    public sealed partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>The view the keyboard types into, null while it is hidden.</summary>
        public View ShownFor { get; private set; }

        public bool ShowSoftInput (View view, ShowFlags flags)
        {
            if (view == null)
                return false;
            ShownFor = view;
            return true;
        }

        /// <summary>Hides the keyboard of the window the token names; true when it was shown.</summary>
        public bool HideSoftInputFromWindow (Android.OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            if (ShownFor == null || windowToken == null)
                return false;
            ShownFor = null;
            return true;
        }
    }
}

namespace Android.OS
{
    [Register ("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
    public partial interface IBinder : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    /// <summary>The token of a window.</summary>
    [Register ("android/os/Binder", DoNotGenerateAcw = true)]
    public partial class Binder : Java.Lang.Object, IBinder
    {
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string InputMethodService = "input_method";

        readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object> ();

        /// <summary>The device service under the name (one per context), null for a name it has not.</summary>
        public virtual Java.Lang.Object GetSystemService (string name)
        {
            Java.Lang.Object service;
            if (!systemServices.TryGetValue (name, out service) && name == InputMethodService)
                systemServices [name] = service = new Android.Views.InputMethods.InputMethodManager ();
            return service;
        }
    }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>The window's token (one per activity).</summary>
        internal Android.OS.IBinder WindowToken { get; } = new Android.OS.Binder ();

        /// <summary>The view that has the focus, null when none has.</summary>
        public virtual View CurrentFocus { get; internal set; }
    }
}

namespace Android.Views
{
    public partial class View
    {
        /// <summary>The token of the activity window the view is in, null when it is in none.</summary>
        public Android.OS.IBinder WindowToken { get { return (Context as Android.App.Activity)?.WindowToken; } }

        /// <summary>Takes the focus in the activity; false when the view cannot.</summary>
        public bool RequestFocus ()
        {
            var activity = Context as Android.App.Activity;
            if (activity == null || !Enabled || Visibility != ViewStates.Visible)
                return false;
            activity.CurrentFocus = this;
            return true;
        }
    }
}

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

    /// <summary>A view that shows one item of its adapter as selected.</summary>
    [Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
    public abstract partial class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        protected AdapterView (Context context) : base (context)
        {
        }

        protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected AdapterView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        protected AdapterView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual int SelectedItemPosition { get; private set; } = InvalidPosition;

        protected abstract IAdapter RawAdapter { get; }

        /// <summary>The view the adapter makes for the selected item.</summary>
        public virtual View SelectedView {
            get {
                var adapter = RawAdapter;
                if (adapter == null || SelectedItemPosition < 0 || SelectedItemPosition >= adapter.Count)
                    return null;
                return adapter.GetView (SelectedItemPosition, null, this);
            }
        }

        public virtual Java.Lang.Object SelectedItem {
            get {
                var adapter = RawAdapter;
                return adapter == null || SelectedItemPosition < 0 || SelectedItemPosition >= adapter.Count ? null : adapter.GetItem (SelectedItemPosition);
            }
        }

        int toldPosition = InvalidPosition;

        /// <summary>Selects the item; on the next layout (posted) the listeners hear of a position other than the one they last heard.</summary>
        public virtual void SetSelection (int position)
        {
            var adapter = RawAdapter;
            SelectedItemPosition = adapter == null || position < 0 || position >= adapter.Count ? InvalidPosition : position;
            Post (() => {
                if (SelectedItemPosition == toldPosition)
                    return;
                toldPosition = SelectedItemPosition;
                if (toldPosition >= 0)
                    ItemSelected?.Invoke (this, new ItemSelectedEventArgs (this, SelectedView, toldPosition, RawAdapter.GetItemId (toldPosition)));
            });
        }

        /// <summary>A new adapter selects its first item, as Android does; the listeners hear of it even when it was selected before.</summary>
        protected void OnAdapterSet ()
        {
            toldPosition = InvalidPosition;
            SetSelection (0);
        }

        /// <summary>The adapter's items changed: the selection stays within them, the first item when none was selected, as Android's next layout does.</summary>
        protected void OnDataSetChanged (object sender, EventArgs e)
        {
            SetSelection (Math.Max (0, Math.Min (SelectedItemPosition, RawAdapter.Count - 1)));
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
    }

    [Register ("android/widget/Spinner", DoNotGenerateAcw = true)]
    public partial class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;

        public Spinner (Context context) : base (context)
        {
        }

        public Spinner (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public Spinner (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        protected Spinner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual ISpinnerAdapter Adapter {
            get { return adapter; }
            set {
                if (adapter is BaseAdapter old)
                    old.DataSetChanged -= OnDataSetChanged;
                adapter = value;
                if (adapter is BaseAdapter items)
                    items.DataSetChanged += OnDataSetChanged;
                OnAdapterSet ();
            }
        }

        protected override IAdapter RawAdapter { get { return adapter; } }

        public virtual string Prompt { get; set; }

        public virtual void SetSelection (int position, bool animate)
        {
            SetSelection (position);
        }
    }

    [Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
    public partial class ProgressBar : View
    {
        public ProgressBar (Context context) : base (context)
        {
        }

        public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public ProgressBar (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        protected ProgressBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int Max { get; set; } = 100;

        int progress;

        /// <summary>Kept inside 0..Max.</summary>
        public virtual int Progress {
            get { return progress; }
            set { progress = Math.Max (0, Math.Min (Max, value)); }
        }

        public virtual void SetProgress (int progress, bool animate)
        {
            Progress = progress;
        }
    }

    [Register ("android/widget/RatingBar", DoNotGenerateAcw = true)]
    public partial class RatingBar : ProgressBar
    {
        public RatingBar (Context context) : base (context)
        {
        }

        public RatingBar (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected RatingBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int NumStars { get; set; } = 5;

        float rating;

        /// <summary>Kept inside 0..NumStars.</summary>
        public virtual float Rating {
            get { return rating; }
            set { rating = Math.Max (0f, Math.Min (NumStars, value)); }
        }
    }

    [Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public partial class CheckBox : CompoundButton
    {
        public CheckBox (Context context) : base (context)
        {
        }

        public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CheckBox (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.Core.Widget
{
    [Register ("androidx/core/widget/NestedScrollView", DoNotGenerateAcw = true)]
    public partial class NestedScrollView : Android.Widget.FrameLayout
    {
        public NestedScrollView (Context context) : base (context)
        {
        }

        public NestedScrollView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected NestedScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Google.Android.Material.Tabs
{
    /// <summary>
    /// A row of tabs, one selected. The layout's TabItem children become its tabs.
    /// </summary>
    [Register ("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
    public partial class TabLayout : global::Android.Widget.FrameLayout
    {
        readonly List<Tab> tabs = new List<Tab> ();

        public TabLayout (Context context) : base (context)
        {
        }

        public TabLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected TabLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public int TabCount { get { return tabs.Count; } }

        public int SelectedTabPosition { get; private set; } = -1;

        public event EventHandler<TabSelectedEventArgs> TabSelected;

        public Tab NewTab ()
        {
            return new Tab (this);
        }

        public void AddTab (Tab tab)
        {
            tab.Position = tabs.Count;
            tabs.Add (tab);
            if (SelectedTabPosition < 0)
                SelectedTabPosition = 0;
        }

        public Tab GetTabAt (int index)
        {
            return index >= 0 && index < tabs.Count ? tabs [index] : null;
        }

        /// <summary>The layout's TabItem children become tabs.</summary>
        protected internal override void OnFinishInflate ()
        {
            base.OnFinishInflate ();
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt (i) is TabItem item)
                    AddTab (NewTab ().SetText (item.Text));
        }

        internal void Select (Tab tab)
        {
            if (tab.Position == SelectedTabPosition)
                return;
            SelectedTabPosition = tab.Position;
            TabSelected?.Invoke (this, new TabSelectedEventArgs (tab));
        }

        [Register ("com/google/android/material/tabs/TabLayout$Tab", DoNotGenerateAcw = true)]
        public partial class Tab : Java.Lang.Object
        {
            readonly TabLayout parent;

            internal Tab (TabLayout parent)
            {
                this.parent = parent;
            }

            public int Position { get; internal set; } = -1;

            public string Text { get; private set; }

            public Tab SetText (string text)
            {
                Text = text;
                return this;
            }

            /// <summary>Taps the tab: it becomes the selected one.</summary>
            public void Select ()
            {
                parent.Select (this);
            }
        }

        public partial class TabSelectedEventArgs : EventArgs
        {
            public TabSelectedEventArgs (Tab tab)
            {
                Tab = tab;
            }

            public Tab Tab { get; private set; }
        }
    }

    [Register ("com/google/android/material/tabs/TabItem", DoNotGenerateAcw = true)]
    public partial class TabItem : View
    {
        public TabItem (Context context) : base (context)
        {
        }

        public TabItem (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public string Text { get; set; }
    }
}

namespace Google.Android.Material.AppBar
{
    /// <summary>A bar over scrolled content; its offset is set by the scroll (0 when not scrolled).</summary>
    [Register ("com/google/android/material/appbar/AppBarLayout", DoNotGenerateAcw = true)]
    public partial class AppBarLayout : global::Android.Widget.LinearLayout
    {
        public AppBarLayout (Context context) : base (context)
        {
        }

        public AppBarLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected AppBarLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int TotalScrollRange { get { return Height; } }

        public event EventHandler<OffsetChangedEventArgs> OffsetChanged;

        /// <summary>Moves the bar by the scroll: the listeners get the new (negative) offset.</summary>
        public void SetVerticalOffset (int verticalOffset)
        {
            OffsetChanged?.Invoke (this, new OffsetChangedEventArgs (this, verticalOffset));
        }

        public partial class OffsetChangedEventArgs : EventArgs
        {
            public OffsetChangedEventArgs (AppBarLayout appBarLayout, int verticalOffset)
            {
                AppBarLayout = appBarLayout;
                VerticalOffset = verticalOffset;
            }

            public AppBarLayout AppBarLayout { get; private set; }
            public int VerticalOffset { get; private set; }
        }
    }

    [Register ("com/google/android/material/appbar/CollapsingToolbarLayout", DoNotGenerateAcw = true)]
    public partial class CollapsingToolbarLayout : global::Android.Widget.FrameLayout
    {
        public CollapsingToolbarLayout (Context context) : base (context)
        {
        }

        public CollapsingToolbarLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CollapsingToolbarLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual string Title { get; set; }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Swipe and drag support for a list: the callback says which moves a row allows.
    /// </summary>
    [Register ("androidx/recyclerview/widget/ItemTouchHelper", DoNotGenerateAcw = true)]
    public partial class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Start = 16;
        public const int End = 32;

        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        readonly Callback callback;
        RecyclerView recyclerView;

        public ItemTouchHelper (Callback callback)
        {
            this.callback = callback;
        }

        public virtual void AttachToRecyclerView (RecyclerView recyclerView)
        {
            if (this.recyclerView == recyclerView)
                return;
            this.recyclerView = recyclerView;
            recyclerView?.AddItemDecoration (this);
        }

        /// <summary>
        /// Swipes a row: when the callback allows the direction, it hears OnSwiped; false otherwise.
        /// </summary>
        public bool Swipe (RecyclerView.ViewHolder viewHolder, int direction)
        {
            if (recyclerView == null)
                return false;
            var swipeFlags = (callback.GetMovementFlags (recyclerView, viewHolder) >> 8) & 0xff;
            if ((swipeFlags & direction) == 0)
                return false;
            callback.OnSwiped (viewHolder, direction);
            return true;
        }

        [Register ("androidx/recyclerview/widget/ItemTouchHelper$Callback", DoNotGenerateAcw = true)]
        public abstract partial class Callback : Java.Lang.Object
        {
            protected Callback ()
            {
            }

            protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public abstract int GetMovementFlags (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove (RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped (RecyclerView.ViewHolder viewHolder, int direction);

            public virtual void OnChildDraw (Android.Graphics.Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
            {
                viewHolder.ItemView.TranslationX = dX;
                viewHolder.ItemView.TranslationY = dY;
            }

            /// <summary>Idle flags in bits 0-7, swipe flags in bits 8-15, drag flags in bits 16-23.</summary>
            public static int MakeMovementFlags (int dragFlags, int swipeFlags)
            {
                return (swipeFlags << 8) | (dragFlags << 16) | (swipeFlags | dragFlags);
            }
        }
    }
}
