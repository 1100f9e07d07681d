using System;

using Android.Content;
using Android.Content.Res;
using CyleRa.Droid.Listeners;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace CyleRa.Droid.Views.ZoomLayout
{

    /// <summary>
    /// Hosts one child that can be zoomed and panned by touch. The ZoomEngine builds the transform
    /// matrix, which is applied either to the canvas when drawing or, with clickable children, to
    /// the child's own scale and translation.
    /// </summary>
    [Android.Runtime.RegisterAttribute("cylera.ZoomLayout")]
    public class ZoomLayout : FrameLayout, IZoomMatrixListener
    {
        private const string LoggerTag = "ZoomLayout";
        private ZoomEngine zoomEngine;
        private RectF mChildRect;

        private Matrix mMatrix = new Matrix();

        private float[] mMatrixValues = new float[9];

        private bool mHasClickableChildren;

        public ZoomLayout(Context context) : this(context, null)
        {
        }

        public ZoomLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public ZoomLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            var a = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ZoomEngine, defStyleAttr, 0);
            bool overScrollHorizontal = a.GetBoolean(Resource.Styleable.ZoomEngine_overScrollHorizontal, true);
            bool overScrollVertical = a.GetBoolean(Resource.Styleable.ZoomEngine_overScrollVertical, true);
            bool overScrollCorrection = a.GetBoolean(Resource.Styleable.ZoomEngine_overScrollCorrection, false);
            bool horizontalPanEnabled = a.GetBoolean(Resource.Styleable.ZoomEngine_horizontalPanEnabled, true);
            bool verticalPanEnabled = a.GetBoolean(Resource.Styleable.ZoomEngine_verticalPanEnabled, true);
            bool overPinchable = a.GetBoolean(Resource.Styleable.ZoomEngine_overPinchable, true);
            bool zoomEnabled = a.GetBoolean(Resource.Styleable.ZoomEngine_zoomEnabled, true);
            var layoutAttrs = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ZoomLayout, defStyleAttr, 0);
            bool clickableChildren = layoutAttrs.GetBoolean(Resource.Styleable.ZoomLayout_clickableChildren, false);
            layoutAttrs.Recycle();
            // -1 means "not set". Only values above -1 are passed on, so the engine keeps its own
            // limits otherwise.
            float minZoom = a.GetFloat(Resource.Styleable.ZoomEngine_minZoom, -1f);
            float maxZoom = a.GetFloat(Resource.Styleable.ZoomEngine_maxZoom, -1f);
            ZoomType minZoomType = (ZoomType)(a.GetInteger(Resource.Styleable.ZoomEngine_minZoomType, 0));
            ZoomType maxZoomType = (ZoomType)(a.GetInteger(Resource.Styleable.ZoomEngine_maxZoomType, 0));
            Transformation transformation = (Transformation)a.GetInteger(Resource.Styleable.ZoomEngine_transformation, 0);
            GravityFlags gravity = (GravityFlags)a.GetInt(Resource.Styleable.ZoomEngine_transformationGravity, (int)(GravityFlags.Center));
            // Every attribute is read before Recycle, because the typed array cannot be used after
            // it.
            a.Recycle();

            this.mChildRect = new RectF();
            // The engine must exist before the setters below, since they all forward to it.
            this.zoomEngine = new ZoomEngine(context, this);
            // Registers for OnUpdate, so every matrix change reaches the child or the canvas.
            this.zoomEngine.AddZoomMatrixListener(this);

            SetTransformation(transformation, gravity);
            SetOverScrollHorizontal(overScrollHorizontal);
            SetOverScrollVertical(overScrollVertical);
            SetOverScrollCorection(overScrollCorrection);
            SetHorizontalPanEnabled(horizontalPanEnabled);
            SetVerticalPanEnabled(verticalPanEnabled);
            SetOverPinchable(overPinchable);
            SetZoomEnabled(zoomEnabled);
            if (minZoom > -1)
                SetMinZoom(minZoom, minZoomType);
            if (maxZoom > -1)
                SetMaxZoom(maxZoom, maxZoomType);
            // Runs last. During construction Width and Height are still 0, so this only stores the
            // flag.
            SetHasClickableChildren(clickableChildren);

            // ViewGroups skip their own drawing by default. Clearing that lets this view draw its
            // own content, including the scroll bars awakened in OnUpdate.
            this.SetWillNotDraw(false);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var xMode = MeasureSpec.GetMode(widthMeasureSpec);
            var yMode = MeasureSpec.GetMode(heightMeasureSpec);

            // Needs a bounded size from the parent to use as the viewport. Wrap_content inside a
            // scrolling parent arrives as Unspecified and throws.
            if (xMode == MeasureSpecMode.Unspecified || yMode == MeasureSpecMode.Unspecified)
            {
                throw new RuntimeException("ZoomLayout must be used with fixed dimensions (e.g. match_parent)");
            }

            int specWidthSize = MeasureSpec.GetSize(widthMeasureSpec);
            int specHeightSize = MeasureSpec.GetSize(heightMeasureSpec);

            SetMeasuredDimension(specWidthSize, specHeightSize);

            // The child is measured unbounded so it keeps its natural size rather than being
            // clipped to the viewport. That size becomes the engine's content size.
            int unspecifiedSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);

            MeasureChildren(unspecifiedSpec, unspecifiedSpec);
        }

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            // Only one child is allowed. A second AddView throws before anything is attached.
            if (this.ChildCount == 0)
            {
                // Fires on every global layout of the child, so the content size follows later
                // size changes.
                child.ViewTreeObserver.AddOnGlobalLayoutListener(new ViewTreeGlobalLayoutListener(() =>
                {
                    // Natural width and height might be available only after layout. 
                    // Post message to get value from layout
                    child.Post(() =>
                    {
                        mChildRect.Set(0, 0, child.Width, child.Height);
                        zoomEngine.SetContentSize(mChildRect);
                    });
                }));
                base.AddView(child, index, @params);
            }
            else
            {
                throw new RuntimeException("ZoomLayout accepts only a single child.");
            }
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            System.Diagnostics.Debug.WriteLine("$ZOOMLAYOUT intercept - {0}", ev.ActionMasked);
            // The engine sees each event first. A true result takes the gesture away from the
            // child.
            return this.zoomEngine.OnInterceptTouchEvent(ev) || (this.mHasClickableChildren && base.OnInterceptTouchEvent(ev));
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            System.Diagnostics.Debug.WriteLine("$ZOOMLAYOUT touch - {0}", e.ActionMasked);
            // Returns true when the engine consumed the event. Base handling is used only when
            // children are clickable.
            return this.zoomEngine.OnTouchEvent(e) || (this.mHasClickableChildren && base.OnTouchEvent(e));
        }

        public void OnUpdate(ZoomEngine helper, Matrix matrix)
        {
            // Kept in mMatrix because DrawChild and SetHasClickableChildren read it later, outside
            // this callback.
            mMatrix.Set(matrix);

            if (mHasClickableChildren)
            {
                if (this.ChildCount > 0)
                {
                    // for clicking the buttons to work in the child layout
                    View child = GetChildAt(0);
                    // With clickable children the transform goes onto the child's own properties,
                    // so hit-testing follows where the child is drawn. For example, scale 2 and
                    // transX -100 draw it twice as large, shifted 100px left.
                    mMatrix.GetValues(mMatrixValues);
                    // Pivot 0,0 makes view scaling start from the top-left, matching the matrix
                    // origin.
                    child.PivotX = 0;
                    child.PivotY = 0;
                    child.TranslationX = mMatrixValues[Matrix.MtransX];
                    child.TranslationY = mMatrixValues[Matrix.MtransY];
                    child.ScaleX = mMatrixValues[Matrix.MscaleX];
                    child.ScaleY = mMatrixValues[Matrix.MscaleY];
                }
            }
            else
            {
                // Need to redraw child with new Matrix
                this.Invalidate();
            }

            // AwakenScrollBars returns false when it starts no fade animation. The explicit
            // invalidate still redraws the bars then.
            if ((this.HorizontalScrollBarEnabled || this.VerticalScrollBarEnabled) && !this.AwakenScrollBars())
            {
                this.Invalidate();
            }
        }

        public void OnIdle(ZoomEngine engine)
        {
            // no-op
        }

        /// <summary>
        /// Offset grows as content pans left. For example, panX -50 at real zoom 2 gives 100. The
        /// cast truncates.
        /// </summary>
        protected override int ComputeHorizontalScrollOffset()
        {
            return (int)(-1 * zoomEngine.GetPanX() * zoomEngine.GetRealZoom());
        }

        protected override int ComputeHorizontalScrollRange()
        {
            // Range is the zoomed content width. For example, a 400px child at real zoom 2 gives
            // 800.
            return (int)(mChildRect.Width() * zoomEngine.GetRealZoom());
        }

        protected override int ComputeVerticalScrollRange()
        {
            return (int)(mChildRect.Height() * zoomEngine.GetRealZoom());
        }

        protected override int ComputeVerticalScrollOffset()
        {
            // Same as the horizontal offset, using panY.
            return (int)(-1 * zoomEngine.GetPanY() * zoomEngine.GetRealZoom());
        }

        protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            bool result;
            // Without clickable children the matrix exists only on the canvas. The child's layout
            // position is unchanged, so touches land on its untransformed position.
            if (!this.mHasClickableChildren)
            {
                // Save and restore keep the matrix confined to drawing this child.
                int saveCount = canvas.Save();
                canvas.Matrix = mMatrix;
                result = base.DrawChild(canvas, child, drawingTime);
                canvas.RestoreToCount(saveCount);
            }
            else
            {
                // The transform already sits on the child's own properties, so the canvas stays as
                // is.
                result = base.DrawChild(canvas, child, drawingTime);
            }
            return result;
        }

        public void SetHasClickableChildren(bool hasClickableChildren)
        {
            // When switching away from clickable children, the child's scale and translation are
            // reset. Otherwise they would stack with the canvas matrix in DrawChild.
            if (this.mHasClickableChildren && !hasClickableChildren)
            {
                if (this.ChildCount > 0)
                {
                    View v = this.GetChildAt(0);
                    v.ScaleX = 1;
                    v.ScaleY = 1;
                    v.TranslationX = 0;
                    v.TranslationY = 0;
                }
            }
            this.mHasClickableChildren = hasClickableChildren;
            // Applied only after layout has given a size. Before that, the flag is just stored.
            if ((this.Width > 0) && (this.Height > 0))
            {
                if (this.mHasClickableChildren)
                {
                    // Re-applies the last matrix as the child's view properties.
                    OnUpdate(this.zoomEngine, mMatrix);
                }
                else
                {
                    this.Invalidate();
                }
            }
        }

        /**
         * Get the Zoom Engine
         *
         * @return The current zoom engine instance
         */
        public ZoomEngine GetEngine()
        {
            return this.zoomEngine;
        }

        /**
         * Clears animations, resets transformations to the initial state
         */
        public void Clear()
        {
            this.zoomEngine.Clear();
        }

        /**
         * Sets horizontal over scroll
         */
        public void SetOverScrollHorizontal(bool overScroll)
        {
            this.zoomEngine.SetOverScrollHorizontal(overScroll);
        }

        /**
         * Sets vertical over scroll
         */
        public void SetOverScrollVertical(bool overScroll)
        {
            this.zoomEngine.SetOverScrollVertical(overScroll);
        }

        /**
         * Sets overscroll edge correction
         */
        public void SetOverScrollCorection(bool correlation)
        {
            this.zoomEngine.SetOverScrollCorrection(correlation);
        }

        /**
         * Sets horizontal pan state
         *
         * @param enabled Horizontal pan enabled
         */
        public void SetHorizontalPanEnabled(bool enabled)
        {
            this.zoomEngine.SetHorizontalPanEnabled(enabled);
        }

        /**
         * Sets vertical pan state
         *
         * @param enabled Vertical pan enabled
         */
        public void SetVerticalPanEnabled(bool enabled)
        {
            this.zoomEngine.SetVerticalPanEnabled(enabled);
        }

        /**
         * Sets over pinch state
         *
         * @param overPinchable Over pinch enabled
         */
        public void SetOverPinchable(bool overPinchable)
        {
            this.zoomEngine.SetOverPinchable(overPinchable);
        }

        /**
         * Sets zooming enabled state
         *
         * @param enabled Zooming enabled
         */
        public void SetZoomEnabled(bool enabled)
        {
            this.zoomEngine.SetZoomEnabled(enabled);
        }

        /**
         * Sets the transformation type
         *
         * @param transformation {@link Transformation}
         * @param gravity        Gravity flag for gateway point during transformation
         */
        public void SetTransformation(Transformation transformation, GravityFlags gravity)
        {
            this.zoomEngine.SetTransformation(transformation, gravity);
        }

        /**
         * Move to the point by panning and zooming
         *
         * @param zoom    Zoom level
         * @param x       X position to pan
         * @param y       Y position to pan
         * @param animate Animates transition
         */
        public void MoveTo(float zoom, float x, float y, bool animate)
        {
            this.zoomEngine.MoveTo(zoom, x, y, animate);
        }

        /**
         * Pans view
         *
         * @param x       X position
         * @param y       Y position
         * @param animate Animates transition
         */
        public void PanTo(float x, float y, bool animate)
        {
            this.zoomEngine.PanTo(x, y, animate);
        }
        
        /**
         * Pans view
         *
         * @param dx      Delta X position
         * @param dy      Delta Y position
         * @param animate Animates transition
         */
        public void PanBy(float dx, float dy, bool animate)
        {
            this.zoomEngine.PanBy(dx, dy, animate);
        }
        
        /**
         * Zooms view
         *
         * @param zoom    Zoom level
         * @param animate Animates transition
         * @see #getZoom()
         */
        public void ZoomTo(float zoom, bool animate)
        {
            this.zoomEngine.ZoomTo(zoom, animate);
        }
        
        /**
         * Zooms by a given factor
         *
         * @param zoomFactor Zoom factor
         * @param animate    Animates transition
         */
        public void ZoomBy(float zoomFactor, bool animate)
        {
            this.zoomEngine.ZoomBy(zoomFactor, animate);
        }
        
        /**
         * Zoom in content
         */
        public void ZoomIn()
        {
            this.zoomEngine.ZoomIn();
        }
        
        /**
         * Zoom out content
         */
        public void ZoomOut()
        {
            this.zoomEngine.ZoomOut();
        }
        
        /**
         * Zoom to real zoom value
         *
         * @param realZoom Real zoom
         * @param animate  Animates transition
         * @see #getRealZoom()
         */
        public void RealZoomTo(float realZoom, bool animate)
        {
            this.zoomEngine.RealZoomTo(realZoom, animate);
        }

        /**
         * Sets maximum zoom factor with type
         *
         * @param maxZoom Maximum zoom value
         * @param type    Type of maximum zoom, see {@link ZoomType}
         */
        public void SetMaxZoom(float maxZoom, ZoomType type)
        {
            this.zoomEngine.SetMaxZoom(maxZoom, type);
        }

        /**
         * Sets minimum zoom factor with type
         *
         * @param minZoom Minimum zoom value
         * @param type    Type of minimum zoom, see {@link ZoomType}
         */
        public void SetMinZoom(float minZoom, ZoomType type)
        {
            this.zoomEngine.SetMinZoom(minZoom, type);
        }

        /**
         * Gets zoom factor
         *
         * @return Zoom level
         * @see #getBaseZoom()
         * @see #getRealZoom()
         */
        public float GetZoom()
        {
            return this.zoomEngine.GetZoom();
        }

        /**
         * Gets zoom value to fit content in a ZoomLayout
         *
         * @return Zoom value
         * @see #getZoom()
         * @see #getRealZoom()
         */
        public float GetBaseZoom()
        {
            return this.zoomEngine.GetBaseZoom();
        }

        /**
         * Gets real zoom value
         *
         * @return Real zoom value
         * @see #getZoom()
         * @see #getBaseZoom()
         */
        public float GetRealZoom()
        {
            return this.zoomEngine.GetRealZoom();
        }

        /**
         * Gets pan x
         *
         * @return Pan X
         */
        public float GetPanX()
        {
            return this.zoomEngine.GetPanX();
        }

        /**
         * Gets pan y
         *
         * @return Pan Y
         */
        public float GetPanY()
        {
            return this.zoomEngine.GetPanY();
        }
    }
}
