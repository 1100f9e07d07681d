/*
 * Draws a row of dot page indicators centred along the bottom of a RecyclerView and reserves a
 * strip under each item for them. OnDrawOver works out the row's start X and centre Y, draws one
 * outlined dot per adapter item, then fills the dot at the first visible item position. One Paint
 * is shared, so each draw helper sets its own style before drawing. The layout manager must be a
 * LinearLayoutManager.
 */
using System;
using Android.Content.Res;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using Math = System.Math;
using Color = Android.Graphics.Color;
using Canvas = Android.Graphics.Canvas;
using Rect = Android.Graphics.Rect;
using View = Android.Views.View;

namespace CyleRa.Droid.Views
{
    public class RecyclerViewDotsDecorator : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// Density converts dp to pixels, so all sizes below scale with it; at density 2 the dot
        /// radius is 12 px.
        /// </summary>
        static readonly float DP = Resources.System.DisplayMetrics.Density;
        readonly int _indicatorHeight = (int)(DP * 24);
        readonly float _itemRadius = DP * 6;
        readonly float _indicatorStrokeWidth = DP * 2;
        readonly float _indicatorItemPadding = DP * 10;
        readonly AccelerateDecelerateInterpolator _interpolator = new AccelerateDecelerateInterpolator();
        readonly Android.Graphics.Paint _paint = new Android.Graphics.Paint();

        public RecyclerViewDotsDecorator(Color? color=null)
        {
            _paint.StrokeCap = Android.Graphics.Paint.Cap.Round;
            _paint.StrokeWidth = _indicatorStrokeWidth;
            _paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            _paint.AntiAlias = true;
            _paint.Color = color.HasValue ? color.Value : Color.Black;
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);

            int itemCount = parent.GetAdapter().ItemCount;

            // With zero or one item nothing is drawn.
            if (itemCount > 1)
            {
                // Example at density 1 with 3 items: dots take 36, gaps 2 × 10 = 20, total 56; in
                // a 400-wide parent the row starts at 172.
                float totalLength = _itemRadius * 2 * itemCount;
                float paddingBetweenItems = Math.Max(0, itemCount - 1) * _indicatorItemPadding;
                float indicatorTotalWidth = totalLength + paddingBetweenItems;
                float indicatorStartX = (parent.Width - indicatorTotalWidth) / 2F;
                // Centres the dots in the bottom strip of indicator height, 12 dp above the
                // parent's bottom edge.
                float indicatorPosY = parent.Height - _indicatorHeight / 2F;

                DrawInactiveIndicators(c, indicatorStartX, indicatorPosY, itemCount);

                // The cast throws InvalidCastException for any other layout manager type.
                LinearLayoutManager layoutManager = (LinearLayoutManager)parent.GetLayoutManager();
                int activePosition = layoutManager.FindFirstVisibleItemPosition();

                // With no laid-out item the outlined dots stay drawn and no dot is filled.
                if (activePosition == RecyclerView.NoPosition)
                {
                    return;
                }

                View activeChild = layoutManager.FindViewByPosition(activePosition);
                int left = activeChild.Left;
                int width = activeChild.Width;

                float progress = _interpolator.GetInterpolation(left * -1 / (float)width);
                DrawHighlights(c, indicatorStartX, indicatorPosY, activePosition, progress);
            }
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);

            // Replaces any bottom offset set by the base call, so every item view gets the
            // indicator strip below it.
            outRect.Bottom = _indicatorHeight;
        }

        void DrawInactiveIndicators(Canvas c, float indicatorStartX, float cenY, int itemCount)
        {
            _paint.SetStyle(Android.Graphics.Paint.Style.Stroke);

            // Centre-to-centre step is diameter plus padding: 22 dp at density 1, giving centres
            // at start + 6, 28, 50.
            float itemWidth = _itemRadius * 2 + _indicatorItemPadding;

            float start = indicatorStartX + _itemRadius;
            for (int i = 0; i < itemCount; i++)
            {
                c.DrawCircle(start, cenY, _itemRadius, _paint);
                start += itemWidth;
            }
        }

        void DrawHighlights(Canvas c, float indicatorStartX, float indicatorPosY, int highlightPosition, float progress)
        {
            _paint.SetStyle(Android.Graphics.Paint.Style.FillAndStroke);

            float itemWidth = _itemRadius * 2 + _indicatorItemPadding;
            // Uses the same step as the outlined dots, so the filled dot lands exactly on the one
            // at the same index.
            float highlightStart = indicatorStartX + itemWidth * highlightPosition;
            c.DrawCircle(highlightStart + _itemRadius, indicatorPosY, _itemRadius, _paint);
        }
    }
}
