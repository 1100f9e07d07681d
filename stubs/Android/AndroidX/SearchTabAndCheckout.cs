// Stands in for more of Mono.Android and AndroidX for the course app's search tab and tee-time
// checkout screens (043): the AppCompat edit text, the accelerate-decelerate interpolator, a list
// decoration's drawing over the list, a dialog's show event and view lookup, over-scroll mode,
// generated view ids, touch interception, removing children, the window service and display
// metrics, paint and canvas calls, a progress bar's drawable, fragment instantiation by class
// name, the constraint set, the coordinator layout's params, JavaCast for framework objects and
// AndroidX's popup menu. Views keep their state; nothing is drawn or measured. Only the members
// that the project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
    public partial class AppCompatEditText : Android.Widget.EditText
    {
        public AppCompatEditText (Context context) : base (context) { }
        public AppCompatEditText (Context context, IAttributeSet attrs) : base (context, attrs) { }
        protected AppCompatEditText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Android.Views.Animations
{
    [Register ("android/view/animation/AccelerateDecelerateInterpolator", DoNotGenerateAcw = true)]
    public partial class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public AccelerateDecelerateInterpolator ()
        {
        }

        public float GetInterpolation (float input)
        {
            return (float) (Math.Cos ((input + 1) * Math.PI) / 2.0) + 0.5f;
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public abstract partial class ItemDecoration
        {
            public virtual void OnDrawOver (Android.Graphics.Canvas c, RecyclerView parent, State state)
            {
            }
        }
    }
}

namespace Android.App
{
    /// <summary>The styles a dialog fragment's window can take.</summary>
    public enum DialogFragmentStyle
    {
        Normal = 0,
        NoTitle = 1,
        NoFrame = 2,
        NoInput = 3,
    }

    public partial class Dialog
    {
        /// <summary>Raised when the dialog is shown.</summary>
        public event EventHandler ShowEvent;

        internal void RaiseShowEvent () => ShowEvent?.Invoke (this, EventArgs.Empty);
    }

    public partial class DatePickerDialog
    {
        public override void Show ()
        {
            base.Show ();
            RaiseShowEvent ();
        }
    }
}

namespace Android.Views
{
    public enum OverScrollMode
    {
        Always = 0,
        IfContentScrolls = 1,
        Never = 2,
    }

    public partial class View
    {
        static int nextGeneratedId = 1;

        public virtual OverScrollMode OverScrollMode { get; set; }

        /// <summary>A fresh id for a view made in code (ids below the app's resource ids).</summary>
        public static int GenerateViewId () => System.Threading.Interlocked.Increment (ref nextGeneratedId);
    }

    public partial interface IViewParent
    {
        /// <summary>A child asks its parents not to take its touches; nothing scrolls here.</summary>
        void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
    }

    public abstract partial class ViewGroup
    {
        public virtual void RemoveViews (int start, int count)
        {
            for (int i = 0; i < count && start < ChildCount; i++)
                RemoveView (GetChildAt (start));
        }
    }
}

namespace Android.Content
{
    public abstract partial class Context
    {
        public const string WindowService = "window";
    }
}

namespace Android.Graphics
{
    public partial class Paint
    {
        public enum Cap
        {
            Butt = 0,
            Round = 1,
            Square = 2,
        }

        public enum Style
        {
            Fill = 0,
            Stroke = 1,
            FillAndStroke = 2,
        }

        public virtual Cap StrokeCap { get; set; }

        public virtual float StrokeWidth { get; set; }

        public virtual bool AntiAlias { get; set; }

        public Style PaintStyle { get; private set; }

        public virtual void SetStyle (Style style) => PaintStyle = style;
    }

    public partial class Canvas
    {
        public virtual void DrawCircle (float cx, float cy, float radius, Paint paint)
        {
        }
    }
}

namespace Android.Widget
{
    public partial class ProgressBar
    {
        Android.Graphics.Drawables.Drawable progressDrawable;

        /// <summary>The bar's drawable; a plain colour drawable until one is set.</summary>
        public virtual Android.Graphics.Drawables.Drawable ProgressDrawable {
            get => progressDrawable ??= new Android.Graphics.Drawables.ColorDrawable (Android.Graphics.Color.Transparent);
            set => progressDrawable = value;
        }

        /// <summary>The drawable shown for the current mode.</summary>
        public virtual Android.Graphics.Drawables.Drawable CurrentDrawable => ProgressDrawable;
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        protected ViewPager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        /// <summary>Makes the fragment of the named class with the given arguments.</summary>
        public static Fragment Instantiate (Context context, string fname, Android.OS.Bundle args)
        {
            var type = Type.GetType (fname) ?? FindType (fname);
            var fragment = (Fragment) Activator.CreateInstance (type);
            if (args != null)
                fragment.Arguments = args;
            return fragment;
        }

        static Type FindType (string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
                var type = assembly.GetType (fullName);
                if (type != null)
                    return type;
            }
            throw new TypeLoadException (fullName);
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>
    /// Constraints made in code and applied to a layout. Nothing is measured here, so applying
    /// keeps the constraints with the layout and moves nothing.
    /// </summary>
    [Register ("androidx/constraintlayout/widget/ConstraintSet", DoNotGenerateAcw = true)]
    public partial class ConstraintSet : Java.Lang.Object
    {
        public const int ParentId = 0;
        public const int Left = 1;
        public const int Right = 2;
        public const int Top = 3;
        public const int Bottom = 4;
        public const int Baseline = 5;
        public const int Start = 6;
        public const int End = 7;

        readonly System.Collections.Generic.List<int []> connections = new System.Collections.Generic.List<int []> ();

        public virtual void Connect (int startId, int startSide, int endId, int endSide)
            => connections.Add (new [] { startId, startSide, endId, endSide });

        public virtual void ApplyTo (ConstraintLayout constraintLayout)
        {
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public partial class ConstraintSet
    {
        /// <summary>Starts from the layout's own constraints (none are kept by the stand-in).</summary>
        public virtual void Clone (ConstraintLayout constraintLayout)
        {
            connections.Clear ();
        }
    }
}

namespace Android.App
{
    public partial class Dialog
    {
        public virtual Android.Views.View FindViewById (int id) => ContentView?.FindViewById (id);
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public partial class CoordinatorLayout
    {
        [Register ("androidx/coordinatorlayout/widget/CoordinatorLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }

            public virtual Behavior Behavior { get; set; }
        }
    }
}

namespace Android.Runtime
{
    /// <summary>JavaCast as Mono.Android's Android.Runtime offers it, for framework objects.</summary>
    public static class Extensions
    {
        public static TResult JavaCast<TResult> (this Java.Lang.Object instance)
            where TResult : class, IJavaObject
        {
            return instance as TResult;
        }
    }
}

namespace Android.Views
{
    public partial class Display
    {
        /// <summary>Copies the screen's metrics into <paramref name="outMetrics"/>.</summary>
        public virtual void GetMetrics (Android.Util.DisplayMetrics outMetrics)
        {
            var metrics = Android.Content.Res.Resources.System?.DisplayMetrics;
            if (metrics == null)
                return;
            outMetrics.Density = metrics.Density;
            outMetrics.ScaledDensity = metrics.ScaledDensity;
            outMetrics.Xdpi = metrics.Xdpi;
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class PopupMenu
    {
        public virtual void Inflate (int menuRes) => MenuInflater.Inflate (menuRes, Menu);

        /// <summary>The item the host picks, through the popup's item click listener.</summary>
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick {
            add { SetOnMenuItemClickListener (new MenuItemClickListener (this, value)); }
            remove { SetOnMenuItemClickListener (null); }
        }

        public partial class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs (bool handled, Android.Views.IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public Android.Views.IMenuItem Item { get; }
        }

        sealed class MenuItemClickListener : Java.Lang.Object, IOnMenuItemClickListener
        {
            readonly PopupMenu sender;
            readonly EventHandler<MenuItemClickEventArgs> handler;

            public MenuItemClickListener (PopupMenu sender, EventHandler<MenuItemClickEventArgs> handler)
            {
                this.sender = sender;
                this.handler = handler;
            }

            public bool OnMenuItemClick (Android.Views.IMenuItem item)
            {
                var args = new MenuItemClickEventArgs (true, item);
                handler?.Invoke (sender, args);
                return args.Handled;
            }
        }
    }
}
