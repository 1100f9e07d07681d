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
        public const int NoId = -1;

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

        /// <summary>A listener set replaces the Click handlers, and a Click handler added replaces the listener: the view has one click listener, as in the bindings.</summary>
        public virtual void SetOnClickListener (IOnClickListener l)
        {
            onClickListener = l;
            click = null;
        }

        EventHandler click;

        public event EventHandler Click {
            add { onClickListener = null; click += value; }
            remove { click -= value; }
        }

        /// <summary>Whether a click listener or Click handler is set.</summary>
        public bool HasOnClickListeners { get { return onClickListener != null || click != null; } }

        public virtual bool PerformClick ()
        {
            if (!Enabled)
                return false;
            bool handled = false;
            if (onClickListener != null) {
                onClickListener.OnClick (this);
                handled = true;
            }
            if (click != null) {
                click (this, EventArgs.Empty);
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

        /// <summary>The main looper's handler (the stand-in's views are all on the main thread).</summary>
        public Android.OS.Handler Handler { get { return new Android.OS.Handler (Android.OS.Looper.MainLooper); } }

        public virtual bool PostDelayed (Action action, long delayMillis)
        {
            return Detached || Handler.PostDelayed (action, delayMillis);
        }

        public virtual bool RemoveCallbacks (Action action)
        {
            Handler.RemoveCallbacks (action);
            return true;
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

        /// <summary>
        /// The children on screen: the group's own, then the views of the activity's fragments
        /// that were added into this container.
        /// </summary>
        internal virtual IEnumerable<View> ShownChildren ()
        {
            foreach (var child in children.ToArray ())
                yield return child;
            var activity = Context as AndroidX.Fragment.App.FragmentActivity;
            if (activity == null || Id == 0 || Id == -1)
                yield break;
            foreach (var fragment in activity.SupportFragmentManager.Fragments)
                if (fragment.ContainerId == Id && fragment.View != null && fragment.View.Parent == null && !Android.App.ActivityThread.InDialog (this))
                    yield return fragment.View;
        }

        public override View FindViewById (int id)
        {
            if (Id == id)
                return this;
            foreach (var child in ShownChildren ()) {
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
    /// Builds views from the app's layout resources: a framework view by its short name
    /// (TextView), any other by its full class name, each made with (Context, IAttributeSet) or
    /// (Context), given its id, its text (android:text, plain or @string/) and its parent's kind
    /// of layout parameters. A layout or class that the app does not hold does not inflate, as on
    /// a device.
    /// </summary>
    [Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public partial class LayoutInflater : Java.Lang.Object
    {
        static readonly string[] frameworkPrefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();
        const string AndroidNs = "{http://schemas.android.com/apk/res/android}";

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
            var layout = Android.Content.Res.ResourceTable.Layout (resource);
            if (layout == null)
                throw new InflateException ("Binary XML file: no layout resource #0x" + resource.ToString ("x"));
            var view = Build (layout, root);
            if (root != null && attachToRoot) {
                root.AddView (view);
                return root;
            }
            return view;
        }

        View Build (System.Xml.Linq.XElement element, ViewGroup parent)
        {
            var view = Create (element.Name.LocalName);
            var id = (string) element.Attribute (AndroidNs + "id");
            int value;
            if (id != null && id.StartsWith ("@+id/", StringComparison.Ordinal) && Android.Content.Res.ResourceTable.TryGetId (id.Substring (5).Replace ('.', '_'), out value))
                view.Id = value;
            else if (id != null && id.StartsWith ("@android:id/", StringComparison.Ordinal))
                view.Id = FrameworkId (id.Substring (12));
            var text = (string) element.Attribute (AndroidNs + "text");
            if (text != null && view is Android.Widget.TextView textView)
                textView.Text = text.StartsWith ("@string/", StringComparison.Ordinal)
                    ? (Context?.Resources ?? Android.Content.Res.Resources.System).GetString (Android.Content.Res.ResourceTable.Identifier ("string", text.Substring (8))) : text;
            var orientation = (string) element.Attribute (AndroidNs + "orientation");
            var linear = view as Android.Widget.LinearLayout;
            if (linear != null && orientation != null)
                linear.Orientation = orientation == "vertical" ? Android.Widget.Orientation.Vertical : Android.Widget.Orientation.Horizontal;
            if (parent != null)
                view.LayoutParameters = LayoutParamsFor (parent, Size ((string) element.Attribute (AndroidNs + "layout_width")), Size ((string) element.Attribute (AndroidNs + "layout_height")));
            var group = view as ViewGroup;
            foreach (var child in element.Elements ()) {
                if (group == null)
                    throw new InflateException ("Binary XML file: " + element.Name.LocalName + " cannot hold " + child.Name.LocalName);
                group.AddView (Build (child, group));
            }
            view.OnFinishInflate ();
            return view;
        }

        /// <summary>A framework id (@android:id/text1) by its name in Android.Resource.Id; 0 when it has none.</summary>
        static int FrameworkId (string name)
        {
            foreach (var field in typeof (Android.Resource.Id).GetFields ())
                if (field.IsLiteral && string.Equals (field.Name, name.Replace ("_", ""), StringComparison.OrdinalIgnoreCase))
                    return (int) field.GetRawConstantValue ();
            return 0;
        }

        static int Size (string size)
        {
            switch (size) {
            case null: case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
            case "match_parent": case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
            }
            float px;
            float.TryParse (new string (System.Linq.Enumerable.ToArray (System.Linq.Enumerable.TakeWhile (size, c => char.IsDigit (c) || c == '.'))), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out px);
            return (int) px;
        }

        /// <summary>The parent's own kind of layout parameters (LinearLayout.LayoutParams in a LinearLayout).</summary>
        static ViewGroup.LayoutParams LayoutParamsFor (ViewGroup parent, int width, int height)
        {
            for (var type = parent.GetType (); type != null && type != typeof (ViewGroup); type = type.BaseType) {
                var nested = type.GetNestedType ("LayoutParams");
                var ctor = nested == null ? null : nested.GetConstructor (new [] { typeof (int), typeof (int) });
                if (ctor != null)
                    return (ViewGroup.LayoutParams) ctor.Invoke (new object [] { width, height });
            }
            return new ViewGroup.MarginLayoutParams (width, height);
        }

        View Create (string name)
        {
            var type = Resolve (name);
            if (type == null || type.IsAbstract || !typeof (View).IsAssignableFrom (type))
                throw new InflateException ("Binary XML file: Error inflating class " + name);
            var withAttrs = type.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
            if (withAttrs != null)
                return (View) withAttrs.Invoke (new object [] { Context, new LayoutAttributes () });
            var plain = type.GetConstructor (new [] { typeof (Context) });
            if (plain != null)
                return (View) plain.Invoke (new object [] { Context });
            throw new InflateException ("Binary XML file: Error inflating class " + name + ": no view constructor");
        }

        static Type Resolve (string name)
        {
            lock (types) {
                Type type;
                if (types.TryGetValue (name, out type))
                    return type;
                if (name.IndexOf ('.') < 0) {
                    foreach (var prefix in frameworkPrefixes)
                        if ((type = typeof (View).Assembly.GetType (prefix + name)) != null)
                            break;
                } else {
                    type = Find (name);
                    if (type == null) {
                        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ())
                            foreach (var reference in assembly.GetReferencedAssemblies ())
                                try { System.Reflection.Assembly.Load (reference); } catch (System.IO.IOException) { }
                        type = Find (name);
                    }
                }
                types [name] = type;
                return type;
            }
        }

        static Type Find (string name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
                var type = assembly.GetType (name);
                if (type != null)
                    return type;
            }
            return null;
        }

        /// <summary>The attributes a layout gives a view (the stand-in hands on none).</summary>
        sealed class LayoutAttributes : Java.Lang.Object, IAttributeSet
        {
            public int AttributeCount { get { return 0; } }
            public string GetAttributeName (int index) { return null; }
            public string GetAttributeValue (int index) { return null; }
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
