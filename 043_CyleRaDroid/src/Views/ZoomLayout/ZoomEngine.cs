/*
 * Turns touch gestures and programmatic requests into one Android Matrix that maps a content
 * rectangle into a container view, and notifies registered listeners after each change. The
 * container's global layout, or SetContentSize, triggers Init, which computes a base zoom from the
 * transformation mode and a starting pan from the gravity; state changes and the public move and
 * zoom requests are refused until Init has completed once. Touches flow through ProcessTouchEvent
 * to the scale, drag and double-tap detectors, whose listeners call back into the pinch, pan,
 * fling and animation methods. All paths share mMatrix, mContentRect and Zoom, and the mMode state
 * machine decides which gesture or animation may take over. Animations and flings advance one
 * frame at a time by re-posting themselves to the view until done or cancelled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CyleRa.Business.Extensions;
using CyleRa.Droid.Listeners;
using Math = System.Math;

namespace CyleRa.Droid.Views.ZoomLayout
{
    /**
     * Handles pan, zoom and fling gestures for a container view
     * and keeps the content transformation within its bounds.
     */
    public class ZoomEngine : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        #region Zoom variables

        /// <summary>
        /// Double-tap threshold: below this Zoom a double tap zooms in to fill the view; at or
        /// above it the tap returns to the first zoom given to ZoomTo.
        /// </summary>
        public const float MinScrollZoom = 2;

        /// <summary>
        /// Length in milliseconds of every zoom and pan animation; InterpolateAnimationTime divides
        /// elapsed time by it.
        /// </summary>
        private const int AnimationDuration = 100;

        public bool HorizontalPanEnabled { get; private set; } = true;

        public bool VerticalPanEnabled { get; private set; } = true;

        public bool OverScrollHorizontal { get; private set; } = true;

        public bool OverScrollVertical { get; private set; } = true;

        public bool OverPinchable { get; private set; } = true;
        /// <summary>
        /// Fractions of the view width and height, multiplied by Zoom, that set the fling
        /// overscroll distance in GetCurrentHorizontalOverScroll and GetCurrentVerticalOverScroll.
        /// </summary>
        private const double HorizontalOverscrollMultiplier = 0.05;
        private const double VerticalOverscrollMultiplier = 0.5;

        /// <summary>
        /// Factors for ZoomOut, which divides Zoom by 2, and ZoomIn, which multiplies Zoom by 4;
        /// both are animated.
        /// </summary>
        private const float ZoomOutMagnification = 2f;
        private const float ZoomInMagnification = 4f;

        public bool ZoomEnabled { get; private set; } = true;

        private View mView;

        /// <summary>
        /// Container size last passed to Init; OnGlobalLayout compares the live size against these
        /// to decide whether to reinitialise.
        /// </summary>
        private float mViewWidth, mViewHeight;
        /// <summary>
        /// Set at the end of the first successful Init; SetState and the public move and zoom
        /// requests do nothing until then.
        /// </summary>
        private bool mInitialized;

        /// <summary>
        /// Zoom limits are read through ResolveZoom with the matching mode, so each limit can be
        /// given relative to the base zoom or as a real scale.
        /// </summary>
        public float MinZoom { get; private set; } = 1f;
        public float MaxZoom { get; private set; } = 5f;

        public ZoomType MinZoomMode { get; private set; } = ZoomType.Zoom;
        public ZoomType MaxZoomMode { get; private set; } = ZoomType.Zoom;

        /// <summary>
        /// Zoom relative to the base zoom; the scale actually held in the matrix is Zoom times
        /// mBaseZoom, as returned by GetRealZoom.
        /// </summary>
        public float Zoom { get; private set; } = 1f;

        /// <summary>
        /// Scale that fits the content to the view according to mTransformation, computed by
        /// ComputeBaseZoom.
        /// </summary>
        private float mBaseZoom;
        /// <summary>
        /// Set when an animation is superseded; each posted animation frame checks it first and
        /// stops its chain.
        /// </summary>
        private bool mClearAnimation;


        private OverScroller mFlingScroller;
        private ScaleGestureDetector mScaleDetector;
        private GestureDetector flingDragDetector;
        private GestureDetector doubleTapDetector;

        private FlingScrollGestureListener flingScrollListener;

        /// <summary>
        /// ProcessTouchEvent results, ordered so callers can compare with greater-than:
        /// interception needs TOUCH_STEAL, plain handling needs TOUCH_LISTEN or more.
        /// </summary>
        private const int TOUCH_NO = 0;
        private const int TOUCH_LISTEN = 1;
        private const int TOUCH_STEAL = 2;

        /// <summary>
        /// Notified with the matrix on every change and on each return to State.None;
        /// AddZoomMatrixListener keeps duplicates out.
        /// </summary>
        private readonly List<IZoomMatrixListener> mListeners = new List<IZoomMatrixListener>();

        /// <summary>
        /// mMatrix is the working transform; mOutMatrix is the copy handed out by GetMatrix, so
        /// callers never receive the working one.
        /// </summary>
        private Matrix mMatrix = new Matrix();
        private Matrix mOutMatrix = new Matrix();
        private State mMode = State.None;

        /// <summary>
        /// mContentBaseRect is the content in its own unscaled coordinates; mContentRect is that
        /// rect mapped through mMatrix, so its Left and Top are the on-screen pan and its size is
        /// the on-screen content size. Each matrix change is followed by MapRect to keep the two in
        /// step.
        /// </summary>
        private RectF mContentRect = new RectF();
        private RectF mContentBaseRect = new RectF();

        private Transformation mTransformation = Transformation.CenterInside;
        private GravityFlags mTransformationGravity = GravityFlags.Center;

        private bool mOverScrollCorrection = false;
        private Android.Views.Animations.IInterpolator Interpolator = new AccelerateDecelerateInterpolator();

        /// <summary>
        /// Scratch output of ComputeScrollerValues holding the min, start and max scroll positions
        /// for one axis; it must be read before the next call overwrites it.
        /// </summary>
        private int[] mTemp = new int[3];

        /// <summary>
        /// First zoom ever passed to ZoomTo, kept for the double tap to return to; -1 until then.
        /// </summary>
        private float mInitialZoom = -1;

        #endregion

        /// <summary>
        /// Wires the gesture detectors to this engine and subscribes to global layout, so the first
        /// layout with a real size calls Init.
        /// </summary>
        public ZoomEngine(Context context, View container)
        {
            mView = container;
            mFlingScroller = new OverScroller(context);
            mScaleDetector = new ScaleGestureDetector(context, new PinchListener(this));

            // From API 19 "quick scale" has fixed behaviour
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                mScaleDetector.QuickScaleEnabled = false;

            flingScrollListener = new FlingScrollGestureListener(this);
            flingDragDetector = new GestureDetector(context, flingScrollListener);

            // The same listener object serves as the detector's gesture listener and as its
            // double-tap listener, and calls DoubleTapZoomAction on a double tap.
            var doubleTap = new DoubleTapGestureListener(DoubleTapZoomAction);
            doubleTapDetector = new GestureDetector(context, doubleTap);
            doubleTapDetector.SetOnDoubleTapListener(doubleTap);

            // Only OnGlobalLayout stores a non-zero view size, so without this registration Init
            // always returns early and the engine stays uninitialised.
            container.ViewTreeObserver.AddOnGlobalLayoutListener(this);
        }

        #region Public methods

        /**
         * Returns a reference to the current matrix. Do not change.
         */
        public Matrix GetMatrix()
        {
            // Copies into the shared output matrix, so a later call overwrites what an earlier
            // caller received.
            mOutMatrix.Set(mMatrix);
            return mOutMatrix;
        }

        /**
         * Sets the specified state, even if it can be overridden by a dominant
         * state like animation or pinch.
         *
         * @param state a new state. Use NONE to allow all.
         * @return true if the state was applied.
         */
        public bool SetState(State mode)
        {
            // Until Init has completed, every request is refused.
            if (!mInitialized) return false;
            if (mode == mMode) return true;

            // Some ways can be blocked.
            var old = mMode;
            // Animating may replace any state; Scrolling yields to Pinching and Animating;
            // Flinging and Pinching yield only to Animating.
            switch (mode)
            {
                case State.Scrolling:
                    switch (old)
                    {
                        case State.Pinching:
                        case State.Animating:
                            return false;
                    }

                    break;
                case State.Flinging:
                    switch (old)
                    {
                        case State.Animating:
                            return false;
                    }

                    break;
                case State.Pinching:
                    switch (old)
                    {
                        case State.Animating:
                            return false;
                    }

                    break;
                case State.None:
                    // Listeners get OnIdle before the mode changes, so during the callback mMode
                    // still holds the old state.
                    DispatchOnIdle();
                    break;
            }

            // We can quitely override some events.
            switch (old)
            {
                // Leaving a fling stops the scroller at once; leaving an animation sets the flag
                // that makes its next posted frame return without applying anything.
                case State.Flinging:
                    mFlingScroller.ForceFinished(true);
                    break;
                case State.Animating:
                    mClearAnimation = true;
                    break;
            }

            mMode = mode;
            return true;
        }

        public void AddZoomMatrixListener(IZoomMatrixListener listener)
        {
            if (!mListeners.Contains(listener)) mListeners.Add(listener);
        }

        public void SetOverScrollHorizontal(bool overScroll)
        {
            OverScrollHorizontal = overScroll;
        }

        public void SetOverScrollVertical(bool overScroll)
        {
            OverScrollVertical = overScroll;
        }

        public void SetOverScrollCorrection(bool correction)
        {
            mOverScrollCorrection = correction;
        }

        public void SetHorizontalPanEnabled(bool enabled)
        {
            HorizontalPanEnabled = enabled;
        }

        public void SetVerticalPanEnabled(bool enabled)
        {
            VerticalPanEnabled = enabled;
        }

        public void SetOverPinchable(bool overPinchable)
        {
            OverPinchable = overPinchable;
        }

        /// <summary>
        /// The over-pinch margin is a tenth of the resolved zoom range; with limits 1 and 5 it is
        /// 0.4.
        /// </summary>
        private float GetCurrentOverPinch()
        {
            return 0.1f * (ResolveZoom(MaxZoom, MaxZoomMode) - ResolveZoom(MinZoom, MinZoomMode));
        }

        public void SetZoomEnabled(bool enabled)
        {
            ZoomEnabled = enabled;
        }

        public void SetTransformation(Transformation transformation, GravityFlags gravity)
        {
            mTransformation = transformation;
            mTransformationGravity = gravity;
        }

        #endregion

        #region Private interior methods (global layout, content size, initialization)

        /* Called when the main view is layouted. */
        public void OnGlobalLayout()
        {
            // Integer sizes are compared against the stored floats; a change in either dimension
            // reinitialises, with the content reset to the view's own size.
            int w = mView.Width;
            int h = mView.Height;
            // A zero size means the view is not measured yet; the listener waits for a later
            // layout.
            if (w <= 0 || h <= 0) return;
            if (w != mViewWidth || h != mViewHeight)
            {
                mContentBaseRect.Set(0, 0, w, h);
                Init(w, h, mContentBaseRect);
            }
        }

        /* Called when the content size is changed. */
        public void SetContentSize(RectF rect)
        {
            // Empty or negative content is ignored, and a rect equal to the current content skips
            // reinitialisation.
            if (rect.Width() <= 0f || rect.Height() <= 0) return;
            if (!rect.Equals(mContentBaseRect))
            {
                Init(mViewWidth, mViewHeight, rect);
            }
        }

        /* Re-inits the engine with the new container and content rectangles. */
        private async void Init(float viewWidth, float viewHeight, RectF rect)
        {
            // Setting view width.
            this.mViewWidth = viewWidth;
            this.mViewHeight = viewHeight;

            // Setting content rect.
            mContentBaseRect.Set(rect);
            // Both rects and the view size are stored before the size check, so a call rejected
            // below still leaves them updated.
            mContentRect.Set(rect);

            // Sizes of one pixel or less stop here, leaving the matrix, Zoom and mInitialized
            // unchanged.
            if (rect.Width() <= 1 || rect.Height() <= 1 || viewWidth <= 1 || viewHeight <= 1) return;

            // On reinit the on-screen scale is preserved: the real zoom is read with the old base
            // zoom, then Zoom is recomputed against the new one. Example: real zoom 2 with a new
            // base zoom of 0.5 gives Zoom 4.
            if (mInitialized)
            {
                SetState(State.None);
                var realZoom = GetRealZoom();
                mBaseZoom = ComputeBaseZoom();
                Zoom = realZoom / mBaseZoom;
                // Zoom is already ok
                mMatrix.MapRect(mContentRect, mContentBaseRect);

                // The new base zoom can put Zoom outside the limits, so it is clamped without
                // over-pinch and the pan is then pulled back inside the bounds.
                var newZoom = EnsureScaleBounds(Zoom, false);
                if (newZoom != Zoom) ApplyZoom(newZoom, false);
                EnsureCurrentTranslationBounds();

                DispatchOnMatrix();
            }
            else
            {
                // First run: ComputeBaseZoom reads mContentRect while it still holds the unscaled
                // rect, and the matrix starts as a pure base-zoom scale, which is Zoom 1.
                mBaseZoom = ComputeBaseZoom();
                mMatrix.SetScale(mBaseZoom, mBaseZoom);
                mMatrix.MapRect(mContentRect, mContentBaseRect);

                Zoom = 1;

                var newzoom = EnsureScaleBounds(Zoom, false);
                if (newzoom != Zoom) ApplyZoom(newzoom, false);

                // ComputeBasePan reads the scaled rect produced by MapRect above, so the gravity
                // offsets are in screen pixels; only their difference from the current pan is
                // applied.
                var newPan = ComputeBasePan();
                var deltaX = newPan[0] - GetScaledPanX();
                var deltaY = newPan[1] - GetScaledPanY();
                if (deltaX != 0 || deltaY != 0) ApplyScaledPan(deltaX, deltaY);
                EnsureCurrentTranslationBounds();

                DispatchOnMatrix();

                // Set last; from here on SetState and the public move and zoom requests take
                // effect.
                mInitialized = true;
            }
        }

        /* Initializes all, losing all previous data. */
        public void Clear()
        {
            // Replaces sizes, zoom, rects and matrix, so the next layout pass takes the first-run
            // branch of Init again; mMode and the listeners are kept.
            this.mViewHeight = 0;
            this.mViewWidth = 0;
            this.Zoom = 1;
            this.mBaseZoom = 0;
            this.mContentRect = new RectF();
            this.mContentBaseRect = new RectF();
            this.mMatrix = new Matrix();
            this.mInitialized = false;
        }

        private float ComputeBaseZoom()
        {
            // Example with a 1000x500 view and 2000x2000 content: CenterInside takes min(0.5,
            // 0.25) = 0.25 so all content fits, CenterCrop takes max = 0.5 so the view is filled,
            // and None keeps scale 1.
            switch (mTransformation)
            {
                case Transformation.CenterInside:
                    var firstZoomOption = mViewWidth / mContentRect.Width();
                    var secondZoomOption = mViewHeight / mContentRect.Height();

                    return Math.Min(firstZoomOption, secondZoomOption);
                case Transformation.CenterCrop:
                    var fillWidthZoomOption = mViewWidth / mContentRect.Width();
                    var fillHeightZoomOption = mViewHeight / mContentRect.Height();

                    return Math.Max(fillWidthZoomOption, fillHeightZoomOption);
                case Transformation.None:
                default:
                    return 1f;
            }
        }

        /// <summary>
        /// Returns starting left and top offsets for the scaled content from the gravity. An axis
        /// whose content fits keeps 0, and centring is then left to the translation bounds.
        /// Example: content 1200 wide in a 1000 view overflows by 200, giving 0 for Left, -100 for
        /// CenterHorizontal and -200 for Right.
        /// </summary>
        private float[] ComputeBasePan()
        {
            var pan = new float[2];
            var overflowX = mContentRect.Width() - mViewWidth;
            var overflowY = mContentRect.Height() - mViewHeight;

            if (overflowX > 0)
                switch (mTransformationGravity & GravityFlags.HorizontalGravityMask)
                {
                    case GravityFlags.Left:
                        pan[0] = 0;
                        break;
                    case GravityFlags.CenterHorizontal:
                        pan[0] = -0.5f * overflowX;
                        break;
                    case GravityFlags.Right:
                        pan[0] = -overflowX;
                        break;
                }

            if (overflowY > 0)
                switch (mTransformationGravity & GravityFlags.VerticalGravityMask)
                {
                    case GravityFlags.Top:
                        pan[1] = 0;
                        break;
                    case GravityFlags.CenterVertical:
                        pan[1] = -0.5f * overflowY;
                        break;
                    case GravityFlags.Bottom:
                        pan[1] = -overflowY;
                        break;
                }

            return pan;
        }

        #endregion

        // Actions

        #region Listeners calls

        private void DispatchOnMatrix()
        {
            // Each listener gets the shared output matrix, refreshed from mMatrix before every
            // call.
            foreach (var mListener in mListeners)
            {
                mListener.OnUpdate(this, GetMatrix());
            }
        }

        private void DispatchOnIdle()
        {
            foreach (var mListener in mListeners)
            {
                mListener.OnIdle(this);
            }
        }

        #endregion

        #region Translation and scale utils

        /// <summary>
        /// Clamps to the resolved limits, widened by the over-pinch margin only when both the
        /// caller and OverPinchable allow it. Example: limits 1 and 5 widen to 0.6 and 5.4.
        /// </summary>
        private float EnsureScaleBounds(float value, bool allowOverPinch)
        {
            var min = ResolveZoom(MinZoom, MinZoomMode);
            var max = ResolveZoom(MaxZoom, MaxZoomMode);
            if (allowOverPinch && OverPinchable)
            {
                min -= GetCurrentOverPinch();
                max += GetCurrentOverPinch();
            }

            if (value < min) value = min;
            if (value > max) value = max;

            return value;
        }

        /// <summary>
        /// Moves the content back inside the allowed range on both axes with one translation, then
        /// refreshes mContentRect; listeners are not notified here.
        /// </summary>
        private void EnsureCurrentTranslationBounds()
        {
            var deltaX = EnsureTranslationBounds(0f, true);
            var deltaY = EnsureTranslationBounds(0f, false);

            if (deltaX != 0 || deltaY != 0)
            {
                mMatrix.PostTranslate(deltaX, deltaY);
                mMatrix.MapRect(mContentRect, mContentBaseRect);
            }
        }

        /// <summary>
        /// Returns the amount that, added to the current pan plus delta, lands inside the allowed
        /// range; 0 means the position is already inside.
        /// </summary>
        public float EnsureTranslationBounds(float delta, bool horizontal)
        {
            var value = horizontal ? GetScaledPanX() : GetScaledPanY();
            var viewSize = horizontal ? mViewWidth : mViewHeight;
            var contentSize = horizontal ? mContentRect.Width() : mContentRect.Height();
            return getTranslationCorrection(value + delta, viewSize, contentSize, horizontal);
        }

        /// <summary>
        /// Horizontally, content that fits is pinned centred: a 1000 view with 600 content forces a
        /// left edge of 200. Overflowing content on either axis must keep its edge between view
        /// minus content minus 10 and 0; a 1000 view with 1500 content allows -510 to 0, so a pan
        /// of -600 gets +90.
        /// </summary>
        private float getTranslationCorrection(float value, float viewSize, float contentSize, bool horizontal)
        {
            float minValue, maxValue;
            if (contentSize <= viewSize)
                if (horizontal)
                {
                    // Center if smaller
                    minValue = (viewSize - contentSize) / 2;
                    maxValue = (viewSize - contentSize) / 2;
                }
                else
                {
                    // Content that fits vertically is always moved so its top edge sits at 10,
                    // whatever the current value.
                    return -value + 10;
                }
            else
            {
                // Google content usually, keep scroll view size equals to content size
                minValue = viewSize - contentSize - 10;
                maxValue = 0;
            }

            var result = value;
            if (result < minValue) result = minValue;
            if (result > maxValue) result = maxValue;
            return result - value;
        }

        /// <summary>
        /// RealZoom values are divided by the base zoom to give the matching Zoom; base zoom 0.25
        /// turns a real zoom of 1 into Zoom 4. Any other mode yields -1.
        /// </summary>
        public float ResolveZoom(float zoom, ZoomType mode)
        {
            switch (mode)
            {
                case ZoomType.Zoom:
                    return zoom;
                case ZoomType.RealZoom:
                    return zoom / mBaseZoom;
            }

            return -1;
        }

        /// <summary>
        /// Converts a pan in content units into screen pixels at the current real zoom;
        /// UnresolvePan does the reverse.
        /// </summary>
        private float ResolvePan(float pan)
        {
            return pan * GetRealZoom();
        }

        public float UnresolvePan(float pan)
        {
            return pan / GetRealZoom();
        }

        #endregion

        #region Touch events interception

        /// <summary>
        /// Takes the gesture away from child views only on TOUCH_STEAL, that is during an animation
        /// or once a detector has moved the state off None.
        /// </summary>
        public bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return ProcessTouchEvent(ev) > TOUCH_LISTEN;
        }

        /// <summary>
        /// Consumes the event whenever any detector wanted it.
        /// </summary>
        public bool OnTouchEvent(MotionEvent ev)
        {
            return ProcessTouchEvent(ev) > TOUCH_NO;
        }

        /// <summary>
        /// Each event goes to the scale detector first; the drag and double-tap detectors are
        /// skipped while pinching, so a pinch is not also read as a scroll.
        /// </summary>
        private int ProcessTouchEvent(MotionEvent ev)
        {
            // An animation takes every touch, and the detectors see none of them until it ends.
            if (mMode == State.Animating)
            {
                return TOUCH_STEAL;
            }

            var interceptScale = mScaleDetector.OnTouchEvent(ev);

            if (mMode != State.Pinching)
            {
                var interceptDrag = flingDragDetector.OnTouchEvent(ev);
                var interceptDoubleTapDrag = doubleTapDetector.OnTouchEvent(ev);
                interceptScale |= interceptDrag | interceptDoubleTapDrag;
            }

            // On finger up or cancel during a scroll, the scroll listener is told that the scroll
            // ended.
            if (mMode == State.Scrolling)
            {
                var action = ev.ActionMasked;
                if (action == MotionEventActions.Up || action == MotionEventActions.Cancel)
                    flingScrollListener.OnScrollEnd();
            }

            // A detector that wanted the event steals the stream once a gesture state is set;
            // before that it only listens.
            if (interceptScale)
                return mMode != State.None ? TOUCH_STEAL : TOUCH_LISTEN;

            // No detector wanted the event, so any state other than None is reset to None, which
            // notifies listeners through OnIdle.
            SetState(State.None);
            return TOUCH_NO;
        }

        #endregion

        #region Incoming methods

        /// <summary>
        /// Zoom is relative to the base zoom, and x and y are in content units, the same units as
        /// GetPanX and GetPanY.
        /// </summary>
        public void MoveTo(float zoom, float x, float y, bool animate)
        {
            if (!mInitialized) return;

            if (animate)
            {
                AnimateZoomAndAbsolutePan(zoom, x, y, false);
            }
            else
            {
                ApplyZoomAndAbsolutePan(zoom, x, y, false);
            }
        }

        /// <summary>
        /// Turns the absolute target into a delta from the current pan and passes it to PanBy.
        /// </summary>
        public void PanTo(float x, float y, bool animate)
        {
            PanBy(x - GetPanX(), y - GetPanY(), animate);
        }

        /// <summary>
        /// Pans keep the current Zoom and go through the combined zoom-and-pan path with the new
        /// absolute position.
        /// </summary>
        public void PanBy(float dx, float dy, bool animate)
        {
            if (!mInitialized) return;
            if (animate)
            {
                AnimateZoomAndAbsolutePan(Zoom, GetPanX() + dx, GetPanY() + dy, false);
            }
            else
            {
                ApplyZoomAndAbsolutePan(Zoom, GetPanX() + dx, GetPanY() + dy, false);
            }
        }

        public void ZoomTo(float zoom, bool animate)
        {
            if (!mInitialized) return;
            // The first requested zoom is remembered for the double tap to return to; later calls
            // never change it.
            if (mInitialZoom < 0)
            {
                mInitialZoom = zoom;
            }

            if (animate)
            {
                AnimateZoom(zoom, false);
            }
            else
            {
                ApplyZoom(zoom, false);
            }
        }

        /// <summary>
        /// Example: Zoom 2 with factor 1.5 requests 3; the chosen apply or animate path clamps it
        /// to the limits.
        /// </summary>
        public void ZoomBy(float zoomFactor, bool animate)
        {
            var newZoom = Zoom * zoomFactor;
            ZoomTo(newZoom, animate);
        }

        public void ZoomIn()
        {
            ZoomBy(ZoomInMagnification, true);
        }

        public void ZoomOut()
        {
            ZoomBy(1f / ZoomOutMagnification, true);
        }

        /// <summary>
        /// Converts a real scale into Zoom first; with base zoom 0.5 a real zoom of 1 becomes Zoom
        /// 2.
        /// </summary>
        public void RealZoomTo(float realZoom, bool animate)
        {
            ZoomTo(ResolveZoom(realZoom, ZoomType.RealZoom), animate);
        }

        /// <summary>
        /// Stores the limit and, when the current Zoom is above its resolved value, animates down
        /// to it.
        /// </summary>
        public void SetMaxZoom(float maxZoom, ZoomType type)
        {
            if (maxZoom < 0) throw new Java.Lang.IllegalArgumentException("Max zoom should be >= 0.");

            MaxZoom = maxZoom;
            MaxZoomMode = type;

            // Ensure.
            if (Zoom > ResolveZoom(maxZoom, type)) ZoomTo(ResolveZoom(maxZoom, type), true);
        }

        /// <summary>
        /// Stores the lower limit and animates to it when Zoom is at or below its resolved value,
        /// including when Zoom equals it exactly.
        /// </summary>
        public void SetMinZoom(float minZoom, ZoomType type)
        {
            if (minZoom < 0) throw new Java.Lang.IllegalArgumentException("Min zoom should be >= 0");

            MinZoom = minZoom;
            MinZoomMode = type;

            // Ensure
            if (Zoom <= ResolveZoom(minZoom, type)) ZoomTo(ResolveZoom(minZoom, type), true);
        }

        public float GetZoom() => Zoom;

        /// <summary>
        /// Scale actually held in the matrix; Zoom 2 with base zoom 0.25 gives 0.5.
        /// </summary>
        public float GetRealZoom() => Zoom * mBaseZoom;

        public float GetBaseZoom() => mBaseZoom;

        /// <summary>
        /// Pan in content units: the on-screen edge divided by the real zoom, so -200 at real zoom
        /// 0.5 gives -400.
        /// </summary>
        public float GetPanX() => GetScaledPanX() / GetRealZoom();

        public float GetPanY() => GetScaledPanY() / GetRealZoom();

        /// <summary>
        /// Scaled pans are the on-screen top-left corner of the content, read from mContentRect.
        /// </summary>
        public float GetScaledPanX() => mContentRect.Left;

        public float GetScaledPanY() => mContentRect.Top;

        #endregion

        #region Animations

        /// <summary>
        /// Clamps the target once, then starts a frame chain only if SetState allows Animating; the
        /// start values are captured so every frame interpolates from the same origin.
        /// </summary>
        public void AnimateZoom(float newZoom, bool allowOverPinch)
        {
            newZoom = EnsureScaleBounds(newZoom, allowOverPinch);

            if (SetState(State.Animating))
            {
                // Cleared after SetState because an earlier cancelled animation may have left it
                // set.
                mClearAnimation = false;
                var startTime = DateTime.Now.GetTimeInMilliseconds();
                var startZoom = Zoom;
                var endZoom = newZoom;
                mView.Post(() => AnimateZoomAction(allowOverPinch, startTime, startZoom, endZoom));
            }
        }

        /// <summary>
        /// One animation frame: it interpolates Zoom from the elapsed time, applies it, then either
        /// ends in State.None or schedules the next frame. It returns at once if a state change set
        /// mClearAnimation.
        /// </summary>
        private void AnimateZoomAction(bool allowOverPinch, long startTime, float startZoom, float endZoom)
        {
            if (mClearAnimation) return;
            var interpolatedTime = InterpolateAnimationTime(DateTime.Now.GetTimeInMilliseconds() - startTime);
            var nextZoom = startZoom + interpolatedTime * (endZoom - startZoom);

            ApplyZoom(nextZoom, allowOverPinch);

            if (interpolatedTime >= 1f)
            {
                SetState(State.None);
            }
            else
            {
                mView.PostOnAnimation(new Java.Lang.Runnable(() =>
                    AnimateZoomAction(allowOverPinch, startTime, startZoom, endZoom)));
            }
        }

        /// <summary>
        /// Animated form of ApplyZoomAndAbsolutePan, interpolating zoom and content-unit pan
        /// together from the captured start values.
        /// </summary>
        private void AnimateZoomAndAbsolutePan(float newZoom, float x, float y, bool allowOverScroll)
        {
            newZoom = EnsureScaleBounds(newZoom, allowOverScroll);

            if (SetState(State.Animating))
            {
                mClearAnimation = false;
                var startTime = DateTime.Now.GetTimeInMilliseconds();
                var startZoom = Zoom;
                var endZoom = newZoom;
                var startX = GetPanX();
                var startY = GetPanY();

                mView.Post(() => AnimateZoomAndAbsolutePanAction(x, y, startX, startY, startTime, startZoom,
                    endZoom, allowOverScroll));
            }
        }

        /// <summary>
        /// One frame: zoom and both pans are interpolated linearly with the same eased time, then
        /// applied together.
        /// </summary>
        void AnimateZoomAndAbsolutePanAction(float x, float y, float startX, float startY, long startTime,
            float startZoom,
            float endZoom, bool allowOverScroll)
        {
            if (mClearAnimation) return;
            var interpolatedTime = InterpolateAnimationTime(DateTime.Now.GetTimeInMilliseconds() - startTime);
            var nextZoom = startZoom + interpolatedTime * (endZoom - startZoom);
            var nextX = startX + interpolatedTime * (x - startX);
            var nextY = startY + interpolatedTime * (y - startY);

            ApplyZoomAndAbsolutePan(nextZoom, nextX, nextY, allowOverScroll);

            if (interpolatedTime >= 1f)
            {
                SetState(State.None);
            }
            else
            {
                mView.PostOnAnimation(new Java.Lang.Runnable(() => AnimateZoomAndAbsolutePanAction(x, y, startX, startY,
                    startTime,
                    startZoom, endZoom,
                    allowOverScroll)));
            }
        }

        /// <summary>
        /// Animates a pan given in screen pixels relative to the current on-screen position.
        /// </summary>
        public void AnimateScaledPan(float deltaX, float deltaY)
        {
            if (SetState(State.Animating))
            {
                mClearAnimation = false;
                var startTime = DateTime.Now.GetTimeInMilliseconds();
                var startX = GetScaledPanX();
                var startY = GetScaledPanY();
                var endX = startX + deltaX;
                var endY = startY + deltaY;
                mView.Post(() => AnimateScaledPanAction(endX, endY, startX, startY, startTime));
            }
        }

        private void AnimateScaledPanAction(float endX, float endY, float startX, float startY, long startTime)
        {
            if (mClearAnimation) return;
            var interpolatedTime = InterpolateAnimationTime(DateTime.Now.GetTimeInMilliseconds() - startTime);
            var nextX = startX + interpolatedTime * (endX - startX);
            var nextY = startY + interpolatedTime * (endY - startY);

            // Each frame applies only the gap between the interpolated target and the current
            // position, so clamping on an earlier frame does not add up.
            ApplyScaledPan(nextX - GetScaledPanX(), nextY - GetScaledPanY());

            if (interpolatedTime >= 1f)
            {
                SetState(State.None);
            }
            else
            {
                mView.PostOnAnimation(new Java.Lang.Runnable(() =>
                    AnimateScaledPanAction(endX, endY, startX, startY, startTime)));
            }
        }

        #endregion

        #region Matrix methods

        /// <summary>
        /// Maps elapsed milliseconds to eased progress: 50 ms is half of 100, which the
        /// accelerate-decelerate curve also maps to 0.5. Any time of 100 ms or more gives 1, which
        /// ends the animation.
        /// </summary>
        private float InterpolateAnimationTime(long delta)
        {
            var progress = Math.Min(1f, delta / (float)AnimationDuration);
            return Interpolator.GetInterpolation(progress);
        }

        /// <summary>
        /// Scales about the view centre by the ratio of new to old Zoom, so going from 2 to 3 posts
        /// a scale of 1.5; the pan is then clamped and listeners notified.
        /// </summary>
        private void ApplyZoom(float newZoom, bool allowOverPinch)
        {
            newZoom = EnsureScaleBounds(newZoom, allowOverPinch);
            var deltaZoom = newZoom / Zoom;
            mMatrix.PostScale(deltaZoom, deltaZoom, mViewWidth / 2, mViewHeight / 2);
            mMatrix.MapRect(mContentRect, mContentBaseRect);
            Zoom = newZoom;
            EnsureCurrentTranslationBounds();
            DispatchOnMatrix();
        }

        /// <summary>
        /// The pan delta is in content units and applied with PreTranslate, before the existing
        /// scale, so it matches GetPanX units. The zoom step then scales about the origin, which
        /// also scales the pan.
        /// </summary>
        private void ApplyZoomAndAbsolutePan(float newZoom, float x, float y, bool allowOverScroll)
        {
            var deltaX = x - GetPanX();
            var deltaY = y - GetPanY();

            mMatrix.PreTranslate(deltaX, deltaY);
            mMatrix.MapRect(mContentRect, mContentBaseRect);

            newZoom = EnsureScaleBounds(newZoom, false);
            var deltaZoom = newZoom / Zoom;
            mMatrix.PostScale(deltaZoom, deltaZoom);
            mMatrix.MapRect(mContentRect, mContentBaseRect);
            Zoom = newZoom;

            DispatchOnMatrix();
        }

        /// <summary>
        /// Moves by screen pixels and then clamps to the bounds, so the net move can be smaller
        /// than requested.
        /// </summary>
        public void ApplyScaledPan(float deltaX, float deltaY)
        {
            mMatrix.PostTranslate(deltaX, deltaY);
            mMatrix.MapRect(mContentRect, mContentBaseRect);
            EnsureCurrentTranslationBounds();
            DispatchOnMatrix();
        }

        /// <summary>
        /// Targets are in content units and are converted to screen pixels; the pivot is the
        /// content's on-screen edge minus that amount. Example: Left -100, target -150 and real
        /// zoom 2 give pivot x of -100 - (-300) = 200.
        /// </summary>
        public void ApplyPinch(float newZoom, float targetX, float targetY, bool allowOverPinch)
        {
            var absoluteTargetPanX = ResolvePan(targetX);
            var absoluteTargetPanY = ResolvePan(targetY);
            newZoom = EnsureScaleBounds(newZoom, allowOverPinch);
            var deltaZoom = newZoom / Zoom;
            mMatrix.PostScale(deltaZoom, deltaZoom, GetScaledPanX() - absoluteTargetPanX,
                GetScaledPanY() - absoluteTargetPanY);
            mMatrix.MapRect(mContentRect, mContentBaseRect);
            Zoom = newZoom;
            EnsureCurrentTranslationBounds();
            DispatchOnMatrix();
        }

        /// <summary>
        /// Below MinScrollZoom the tap animates, with over-pinch allowed, to the larger
        /// view-to-content ratio of the on-screen content: a 1000x500 view with 1000x250 content
        /// gives ratios 1 and 2, so Zoom 2. Otherwise it goes back to the first zoom given to
        /// ZoomTo; before any ZoomTo that value is -1, which the clamp raises to the lowest allowed
        /// zoom.
        /// </summary>
        private bool DoubleTapZoomAction(MotionEvent motionEvent)
        {
            // Empty content would make the ratios below infinite; the tap is still consumed.
            if (mContentRect.Width() <= 0f || mContentRect.Height() <= 0f)
                return true;

            var xZoom = mViewWidth / mContentRect.Width();
            var yZoom = mViewHeight / mContentRect.Height();

            var zoomingLevel = Zoom < MinScrollZoom ? Math.Max(xZoom, yZoom) : mInitialZoom;
            AnimateZoom(zoomingLevel, true);

            return true;
        }

        /// <summary>
        /// Fills mTemp with the min, start and max scroll positions for one axis in integer screen
        /// pixels, and reports whether the current pan lies outside its bounds.
        /// </summary>
        private bool ComputeScrollerValues(bool horizontal)
        {
            var scaledPan = (int) (horizontal ? GetScaledPanX() : GetScaledPanY());
            var viewSize = (int) (horizontal ? mViewWidth : mViewHeight);
            var contentSize = (int) (horizontal ? mContentRect.Width() : mContentRect.Height());

            var correction = (int) EnsureTranslationBounds(0f, horizontal);

            // Content that fits is pinned: min and max are both the corrected position, so the
            // fling can only settle there.
            if (viewSize >= contentSize)
            {
                mTemp[0] = scaledPan + correction;
                mTemp[1] = scaledPan;
                mTemp[2] = scaledPan + correction;
            }
            else
            {
                // Content is larger than view, it can move within its overflow.
                mTemp[0] = -(contentSize - viewSize);
                mTemp[1] = scaledPan;
                mTemp[2] = 0;
            }

            return correction != 0;
        }

        #endregion

        #region Fling

        /// <summary>
        /// Refused when SetState does not allow Flinging, and put back to None when no axis can
        /// move.
        /// </summary>
        public bool StartFling(int velocityX, int velocityY)
        {
            if (!SetState(State.Flinging))
            {
                return false;
            }

            // The X values are copied out before the second call reuses mTemp.
            var overflowX = ComputeScrollerValues(true);
            var minX = mTemp[0];
            var startX = mTemp[1];
            var maxX = mTemp[2];

            var overflowY = ComputeScrollerValues(false);
            var minY = mTemp[0];
            var startY = mTemp[1];
            var maxY = mTemp[2];

            var shouldScroll = overflowX || overflowY || OverScrollHorizontal
                                         || OverScrollVertical || minX < maxX || minY < maxY;

            if (!shouldScroll)
            {
                SetState(State.None);
                return false;
            }

            var overScrollHorizontal = OverScrollHorizontal ? GetCurrentVerticalOverScroll() : 0;
            var overScrollVertical = OverScrollVertical ? GetCurrentHorizontalOverScroll() : 0;

            mFlingScroller.Fling(startX, startY, velocityX, velocityY, minX, maxX, minY, maxY,
                overScrollHorizontal, overScrollVertical);

            // The first frame runs on the next post; later frames chain through PostOnAnimation.
            mView.Post(() => StartFlingAction(velocityX, velocityY));

            return true;
        }

        private void StartFlingAction(int velocityX, int velocityY)
        {
            // If it's finished, end.
            if (mFlingScroller.IsFinished)
            {
                SetState(State.None);
            }
            else
            {
                // This method does both updateScroll and force finish (if finished)
                if (mFlingScroller.ComputeScrollOffset())
                {
                    var currX = mFlingScroller.CurrX;
                    var currY = mFlingScroller.CurrY;
                    // Deltas are the scroller position minus the current on-screen pan, so
                    // clamping from earlier frames is taken into account.
                    var deltaX = currX - GetScaledPanX();
                    var deltaY = currY - GetScaledPanY();

                    // We callen ensure, but don't want another scroll at this iteration.
                    // Force the direction not to change.
                    if (!(velocityX < 0 == deltaX < 0)) deltaX = 0;
                    if (!(velocityY < 0 == deltaY < 0)) deltaY = 0;

                    ApplyScaledPan(deltaX, deltaY);
                    mView.PostOnAnimation(new Java.Lang.Runnable(() => StartFlingAction(velocityX, velocityY)));
                }
            }
        }

        /// <summary>
        /// Example: view width 1000 at Zoom 2 gives 1000 x 0.05 x 2 = 100 pixels; the vertical form
        /// with height 500 gives 500 x 0.5 x 2 = 500.
        /// </summary>
        public int GetCurrentHorizontalOverScroll()
        {
            return (int) (mViewWidth * HorizontalOverscrollMultiplier * (float) Zoom);
        }

        public int GetCurrentVerticalOverScroll()
        {
            return (int) (mViewHeight * VerticalOverscrollMultiplier * (float) Zoom);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Iterates over a copy because each entry is removed from mListeners inside the loop; each
        /// listener is also disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var listeners = mListeners.ToList();

                foreach (var listener in listeners)
                {
                    mListeners.Remove(listener);
                    listener.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion


        [Conditional("DIAGNOSTIC")]
        private void Trace(string message, [CallerMemberName] string memberName = null,
            [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            
        }
    }
}
