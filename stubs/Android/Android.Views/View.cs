// Stand-in for Mono.Android's Android.Views.View and ViewGroup. A view keeps its state (id,
// visibility, enabled, tag, layout parameters, listeners, children); nothing is drawn or
// measured. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Register ("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
    public partial interface IViewParent : IJavaObject, Java.Interop.IJavaPeerable
    {
        IViewParent Parent { get; }
        void RequestLayout ();
    }

    [Register ("android/view/View", DoNotGenerateAcw = true)]
    public partial class View : Java.Lang.Object
    {
        [Register ("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
        public partial interface IOnClickListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnClick (View v);
        }

        [Register ("android/view/View$OnFocusChangeListener", "", "Android.Views.View/IOnFocusChangeListenerInvoker")]
        public partial interface IOnFocusChangeListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnFocusChange (View v, bool hasFocus);
        }

        public View (Context context)
        {
            Context = context;
        }

        public View (Context context, IAttributeSet attrs) : this (context)
        {
        }

        public View (Context context, IAttributeSet attrs, int defStyleAttr) : this (context)
        {
        }

        public View (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this (context)
        {
        }

        protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public Context Context { get; private set; }

        public virtual int Id { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public virtual Java.Lang.Object Tag { get; set; }

        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object> ();

        public virtual Java.Lang.Object GetTag (int key)
        {
            Java.Lang.Object tag;
            return keyedTags.TryGetValue (key, out tag) ? tag : null;
        }

        public virtual void SetTag (int key, Java.Lang.Object tag)
        {
            keyedTags [key] = tag;
        }

        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public Android.Content.Res.Resources Resources { get { return Context != null ? Context.Resources : Android.Content.Res.Resources.System; } }

        public virtual float TranslationX { get; set; }

        public virtual float TranslationY { get; set; }

        public virtual float Alpha { get; set; } = 1f;

        /// <summary>How many times the view has asked to be laid out again.</summary>
        public int RequestLayoutCount { get; private set; }

        public virtual void RequestLayout ()
        {
            RequestLayoutCount++;
        }

        public virtual void ClearAnimation ()
        {
        }

        public virtual void DestroyDrawingCache ()
        {
        }

        public int Width { get; protected set; }

        public int Height { get; protected set; }

        /// <summary>How many times the view has asked to be drawn again.</summary>
        public int InvalidateCount { get; private set; }

        public virtual void Invalidate ()
        {
            InvalidateCount++;
        }

        protected virtual void OnDraw (Canvas canvas)
        {
        }

        IOnClickListener onClickListener;

        public virtual void SetOnClickListener (IOnClickListener l)
        {
            onClickListener = l;
        }

        public event EventHandler Click;

        public virtual bool PerformClick ()
        {
            if (!Enabled)
                return false;
            bool handled = false;
            if (onClickListener != null) {
                onClickListener.OnClick (this);
                handled = true;
            }
            if (Click != null) {
                Click (this, EventArgs.Empty);
                handled = true;
            }
            return handled;
        }

        public virtual void SetOnFocusChangeListener (IOnFocusChangeListener l)
        {
            OnFocusChangeListener = l;
        }

        public IOnFocusChangeListener OnFocusChangeListener { get; set; }

        public virtual View FindViewById (int id)
        {
            return Id == id ? this : null;
        }

        public T FindViewById<T> (int id) where T : View
        {
            return FindViewById (id) as T;
        }
    }

    [Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract partial class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View> ();

        protected ViewGroup (Context context) : base (context)
        {
        }

        protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public virtual int ChildCount { get { return children.Count; } }

        public virtual View GetChildAt (int index)
        {
            return index >= 0 && index < children.Count ? children [index] : null;
        }

        public virtual void AddView (View child)
        {
            AddView (child, -1);
        }

        public virtual void AddView (View child, int index)
        {
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (index < 0 || index > children.Count)
                children.Add (child);
            else
                children.Insert (index, child);
            child.Parent = this;
        }

        public virtual void AddView (View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView (child, -1);
        }

        public virtual void RemoveView (View view)
        {
            if (children.Remove (view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews ()
        {
            foreach (var child in children)
                child.Parent = null;
            children.Clear ();
        }

        public override View FindViewById (int id)
        {
            if (Id == id)
                return this;
            foreach (var child in children) {
                var found = child.FindViewById (id);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams (int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams (LayoutParams source) : this (source.Width, source.Height)
            {
            }

            protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        [Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams (int width, int height) : base (width, height)
            {
            }

            public MarginLayoutParams (LayoutParams source) : base (source)
            {
            }

            protected MarginLayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public virtual void SetMargins (int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>
    /// Builds views from layout resources. The layouts are read by the app's resource loader,
    /// which sets Build; a layout that no loader knows does not inflate, as on a device.
    /// </summary>
    [Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public partial class LayoutInflater : Java.Lang.Object
    {
        public static Func<Context, int, ViewGroup, View> Build { get; set; }

        protected LayoutInflater (Context context)
        {
            Context = context;
        }

        public virtual Context Context { get; private set; }

        public static LayoutInflater From (Context context)
        {
            return new LayoutInflater (context);
        }

        public virtual View Inflate (int resource, ViewGroup root)
        {
            return Inflate (resource, root, root != null);
        }

        public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build == null ? null : Build (Context, resource, root);
            if (view == null)
                throw new InflateException ("Binary XML file: no layout resource #0x" + resource.ToString ("x"));
            if (root != null && attachToRoot) {
                root.AddView (view);
                return root;
            }
            return view;
        }
    }

    [Register ("android/view/InflateException", DoNotGenerateAcw = true)]
    public partial class InflateException : Java.Lang.RuntimeException
    {
        public InflateException (string message) : base (message)
        {
        }
    }

    [Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
    public sealed partial class MotionEvent : InputEvent
    {
        public MotionEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/view/InputEvent", DoNotGenerateAcw = true)]
    public abstract partial class InputEvent : Java.Lang.Object
    {
        protected InputEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }

    [Register ("android/view/VelocityTracker", DoNotGenerateAcw = true)]
    public sealed partial class VelocityTracker : Java.Lang.Object
    {
        public VelocityTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Views.Animations
{
    [Register ("android/view/animation/Interpolator", "", "Android.Views.Animations.IInterpolatorInvoker")]
    public partial interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }
}
