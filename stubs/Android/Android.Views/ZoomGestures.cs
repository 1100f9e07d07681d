// Stand-in for the Mono.Android members that the course app's zoomable scorecard (043's ZoomLayout,
// ZoomEngine and their gesture listeners) uses: the gesture detectors (one pointer here: downs,
// scrolls, taps and double taps reach the listener; a pinch needs two pointers, so the scale
// detector never begins one), the over-scroller (a fling ends where it starts, as nothing animates),
// the matrix's scale and translation arithmetic, and the view-group hooks a zooming layout
// overrides (touch interception, scroll ranges, drawing a child). Only the members the files call.
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    public partial class GestureDetector
    {
        readonly IOnGestureListener listener;
        IOnDoubleTapListener doubleTapListener;
        float lastX, lastY;
        long lastUpTime = -1;

        /// <summary>The time between two taps that makes them a double tap, in milliseconds.</summary>
        const long DoubleTapTimeout = 300;

        public GestureDetector (Context context, IOnGestureListener listener)
        {
            this.listener = listener;
            doubleTapListener = listener as IOnDoubleTapListener;
        }

        public void SetOnDoubleTapListener (IOnDoubleTapListener onDoubleTapListener)
        {
            doubleTapListener = onDoubleTapListener;
        }

        /// <summary>
        /// Down reaches OnDown, a move OnScroll with the distance from the last point (previous minus
        /// current), up OnSingleTapUp, and a second up soon after the first OnDoubleTap.
        /// </summary>
        public virtual bool OnTouchEvent (MotionEvent ev)
        {
            var handled = false;
            switch (ev.Action) {
            case MotionEventActions.Down:
                handled = listener.OnDown (ev);
                break;
            case MotionEventActions.Move:
                handled = listener.OnScroll (null, ev, lastX - ev.GetX (), lastY - ev.GetY ());
                break;
            case MotionEventActions.Up:
                var now = System.Environment.TickCount64;
                if (doubleTapListener != null && lastUpTime >= 0 && now - lastUpTime <= DoubleTapTimeout) {
                    handled = doubleTapListener.OnDoubleTap (ev);
                    lastUpTime = -1;
                } else {
                    handled = listener.OnSingleTapUp (ev);
                    lastUpTime = now;
                }
                break;
            }
            lastX = ev.GetX ();
            lastY = ev.GetY ();
            return handled;
        }

        [Register ("android/view/GestureDetector$OnGestureListener", "", "Android.Views.GestureDetector/IOnGestureListenerInvoker")]
        public partial interface IOnGestureListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnDown (MotionEvent e);
            bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress (MotionEvent e);
            bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress (MotionEvent e);
            bool OnSingleTapUp (MotionEvent e);
        }

        [Register ("android/view/GestureDetector$OnDoubleTapListener", "", "Android.Views.GestureDetector/IOnDoubleTapListenerInvoker")]
        public partial interface IOnDoubleTapListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnDoubleTap (MotionEvent e);
            bool OnDoubleTapEvent (MotionEvent e);
            bool OnSingleTapConfirmed (MotionEvent e);
        }

        public partial class SimpleOnGestureListener : IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown (MotionEvent e) => false;
            public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress (MotionEvent e) { }
            public virtual bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress (MotionEvent e) { }
            public virtual bool OnSingleTapUp (MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent (MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed (MotionEvent e) => false;
        }
    }

    /// <summary>The mode a measure spec keeps in its two high bits.</summary>
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }

    public sealed partial class MotionEvent
    {
        /// <summary>The action without a pointer index: the host's events have one pointer.</summary>
        public MotionEventActions ActionMasked => Action;
    }

    public partial class View
    {
        /// <summary>A size and a mode packed in one int, as a parent hands them to a child's measure.</summary>
        public static partial class MeasureSpec
        {
            const int ModeMask = unchecked ((int) 0xC0000000);

            public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode) (measureSpec & ModeMask);

            public static int GetSize (int measureSpec) => measureSpec & ~ModeMask;

            public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int) mode & ModeMask);
        }

        public virtual float PivotX { get; set; }

        public virtual float PivotY { get; set; }

        public bool WillNotDraw { get; private set; }

        public void SetWillNotDraw (bool willNotDraw) => WillNotDraw = willNotDraw;

        /// <summary>Scroll bars fade in as a drawing; nothing draws here, so none starts: false.</summary>
        protected virtual bool AwakenScrollBars () => false;

        /// <summary>Runs the action on the main looper, as the next animation frame would.</summary>
        public virtual void PostOnAnimation (Java.Lang.IRunnable action)
        {
            Post (action.Run);
        }

        /// <summary>The horizontal scroll position, as a plain view scrolls: its ScrollX.</summary>
        protected virtual int ComputeHorizontalScrollOffset () => ScrollX;

        /// <summary>The scrollable width, as a plain view has it: its own width.</summary>
        protected virtual int ComputeHorizontalScrollRange () => Width;

        protected virtual int ComputeVerticalScrollOffset () => ScrollY;

        protected virtual int ComputeVerticalScrollRange () => Height;
    }

    public abstract partial class ViewGroup
    {
        /// <summary>Adds the child at the index with its layout parameters.</summary>
        public virtual void AddView (View child, int index, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView (child, index);
        }

        /// <summary>Measures each child with the parent's specs.</summary>
        protected virtual void MeasureChildren (int widthMeasureSpec, int heightMeasureSpec)
        {
            for (var i = 0; i < ChildCount; i++)
                GetChildAt (i).Measure (widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>A plain view group lets its children have the touch: false.</summary>
        public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;

        /// <summary>Draws the child on the canvas; nothing is drawn here, so nothing asks for more.</summary>
        protected virtual bool DrawChild (Canvas canvas, View child, long drawingTime)
        {
            child.Draw (canvas);
            return false;
        }
    }

    [Register ("android/view/ScaleGestureDetector", DoNotGenerateAcw = true)]
    public partial class ScaleGestureDetector : Java.Lang.Object
    {
        readonly IOnScaleGestureListener listener;

        public ScaleGestureDetector (Context context, IOnScaleGestureListener listener)
        {
            this.listener = listener;
        }

        public virtual bool QuickScaleEnabled { get; set; } = true;

        /// <summary>The point between the pointers: with one pointer, where it is.</summary>
        public virtual float FocusX { get; private set; }

        public virtual float FocusY { get; private set; }

        /// <summary>The span's change since the last event: 1 while no pinch runs.</summary>
        public virtual float ScaleFactor => 1f;

        public virtual bool IsInProgress => false;

        /// <summary>Follows the pointer; a pinch takes two, which the host never has, so none begins.</summary>
        public virtual bool OnTouchEvent (MotionEvent ev)
        {
            FocusX = ev.GetX ();
            FocusY = ev.GetY ();
            return true;
        }

        [Register ("android/view/ScaleGestureDetector$OnScaleGestureListener", "", "Android.Views.ScaleGestureDetector/IOnScaleGestureListenerInvoker")]
        public partial interface IOnScaleGestureListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnScale (ScaleGestureDetector detector);
            bool OnScaleBegin (ScaleGestureDetector detector);
            void OnScaleEnd (ScaleGestureDetector detector);
        }

        [Register ("android/view/ScaleGestureDetector$SimpleOnScaleGestureListener", DoNotGenerateAcw = true)]
        public partial class SimpleOnScaleGestureListener : Java.Lang.Object, IOnScaleGestureListener
        {
            public virtual bool OnScale (ScaleGestureDetector detector) => false;
            public virtual bool OnScaleBegin (ScaleGestureDetector detector) => true;
            public virtual void OnScaleEnd (ScaleGestureDetector detector) { }
        }
    }
}

namespace Android.Graphics
{
    public partial class RectF
    {
        public void Set (RectF src) => Set (src.Left, src.Top, src.Right, src.Bottom);

        public void Set (float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public partial class Matrix
    {
        public const int MscaleX = 0;
        public const int MskewX = 1;
        public const int MtransX = 2;
        public const int MskewY = 3;
        public const int MscaleY = 4;
        public const int MtransY = 5;

        public void Set (Matrix src)
        {
            ScaleX = src?.ScaleX ?? 1f;
            ScaleY = src?.ScaleY ?? 1f;
            TranslateX = src?.TranslateX ?? 0f;
            TranslateY = src?.TranslateY ?? 0f;
            Rotation = src?.Rotation ?? 0f;
        }

        public void SetScale (float sx, float sy)
        {
            Set (null);
            ScaleX = sx;
            ScaleY = sy;
        }

        /// <summary>Scales after what the matrix holds, about the origin.</summary>
        public bool PostScale (float sx, float sy) => PostScale (sx, sy, 0f, 0f);

        /// <summary>Scales after what the matrix holds, about the point (px, py).</summary>
        public bool PostScale (float sx, float sy, float px, float py)
        {
            ScaleX *= sx;
            ScaleY *= sy;
            TranslateX = sx * (TranslateX - px) + px;
            TranslateY = sy * (TranslateY - py) + py;
            return true;
        }

        /// <summary>Translates before what the matrix holds: the move is scaled by it.</summary>
        public bool PreTranslate (float dx, float dy)
        {
            TranslateX += ScaleX * dx;
            TranslateY += ScaleY * dy;
            return true;
        }

        /// <summary>The source rectangle scaled and translated into dst.</summary>
        public bool MapRect (RectF dst, RectF src)
        {
            dst.Set (src.Left * ScaleX + TranslateX, src.Top * ScaleY + TranslateY,
                src.Right * ScaleX + TranslateX, src.Bottom * ScaleY + TranslateY);
            return true;
        }

        /// <summary>The nine values, row by row: scale and translation, no skew.</summary>
        public void GetValues (float[] values)
        {
            values [MscaleX] = ScaleX;
            values [MskewX] = 0f;
            values [MtransX] = TranslateX;
            values [MskewY] = 0f;
            values [MscaleY] = ScaleY;
            values [MtransY] = TranslateY;
            values [6] = 0f;
            values [7] = 0f;
            values [8] = 1f;
        }
    }
}

namespace Android.Graphics
{
    public partial class Canvas
    {
        readonly System.Collections.Generic.Stack<Matrix> saved = new System.Collections.Generic.Stack<Matrix> ();

        /// <summary>The matrix drawing goes through.</summary>
        public virtual Matrix Matrix { get; set; } = new Matrix ();

        /// <summary>Keeps the matrix; answers how many saves there were before this one.</summary>
        public virtual int Save ()
        {
            var copy = new Matrix ();
            copy.Set (Matrix);
            saved.Push (copy);
            return saved.Count - 1;
        }

        /// <summary>Takes back the matrix kept by the save that answered saveCount.</summary>
        public virtual void RestoreToCount (int saveCount)
        {
            while (saved.Count > saveCount && saved.Count > 0)
                Matrix = saved.Pop ();
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public sealed partial class Theme
        {
            /// <summary>
            /// The values the attributes give the styleable's entries: the host's inflater hands
            /// views no attributes, so each entry keeps the default its reader gives.
            /// </summary>
            public TypedArray ObtainStyledAttributes (Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                return new TypedArray ();
            }
        }
    }

    [Register ("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public partial class TypedArray : Java.Lang.Object
    {
        public bool GetBoolean (int index, bool defValue) => defValue;

        public float GetFloat (int index, float defValue) => defValue;

        public int GetInt (int index, int defValue) => defValue;

        public int GetInteger (int index, int defValue) => defValue;

        public void Recycle ()
        {
        }
    }
}

namespace Java.Lang
{
    [Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
    public partial interface IRunnable : IJavaObject, Java.Interop.IJavaPeerable
    {
        void Run ();
    }

    /// <summary>A runnable that runs the action it was made with.</summary>
    [Register ("mono/java/lang/Runnable", DoNotGenerateAcw = true)]
    public sealed partial class Runnable : Java.Lang.Object, IRunnable
    {
        readonly System.Action handler;

        public Runnable (System.Action handler)
        {
            this.handler = handler;
        }

        public void Run () => handler ();
    }
}

namespace Android.Widget
{
    public partial class OverScroller
    {
        int currX, currY;

        public virtual int CurrX => currX;

        public virtual int CurrY => currY;

        /// <summary>Nothing animates here: the fling ends where it starts.</summary>
        public virtual void Fling (int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY, int overX, int overY)
        {
            currX = startX;
            currY = startY;
        }

        /// <summary>False once the scroll is finished, as it always is here.</summary>
        public virtual bool ComputeScrollOffset () => !IsFinished;
    }
}
