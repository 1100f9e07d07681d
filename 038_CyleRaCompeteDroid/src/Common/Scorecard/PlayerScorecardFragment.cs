/*
 * Supplies the player-specific scorecard screen and the reusable score cell used by the grid and
 * totals columns. ScoreImageUtil turns a score's image kind into a drawable for a cell's gross or
 * net image. PlayerScorecardFragment extends the generic scorecard fragment in three ways: it uses
 * a player layout with four caption/value pairs and a loading overlay, and it swaps in a player
 * view model. ScorecardGridCellView inflates one cell layout, exposes its parts for binding, and
 * forwards taps on the inflated content to its OnClick action.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Common.Scorecard
{
    public static class ScoreImageUtil
    {
        /// <summary>
        /// Each of the four known values maps to a fixed drawable resource. Any other value yields
        /// null, which makes SetImageDrawable in the scorecard binding leave the image view empty.
        /// </summary>
        public static Drawable GetImage(this ScoreImage scoreImage, Context context)
        {
            switch (scoreImage)
            {
                case ScoreImage.DoubleCircle:
                    return ContextCompat.GetDrawable(context, Resource.Drawable.on_green);
                case ScoreImage.Square:
                    return ContextCompat.GetDrawable(context, Resource.Drawable.blue_square);
                case ScoreImage.Circle:
                    return ContextCompat.GetDrawable(context, Resource.Drawable.red_dot);
                case ScoreImage.DoubleSquare:
                    return ContextCompat.GetDrawable(context, Resource.Drawable.black_dot);
                default:
                    return null;
            }
        }
    }

    public class PlayerScorecardFragment : ScorecardFragment, IRoundScorecardPlayerViewManager
    {
        /// <summary>
        /// Null until CreateViewModel has run inside OnCreateView. After that it is a
        /// RoundScorecardPlayerViewModel, because CreateViewModel here creates that type.
        /// </summary>
        protected RoundScorecardPlayerViewModel PlayerViewModel => viewModel as RoundScorecardPlayerViewModel;
        protected TextView label1;
        protected TextView label2;
        protected TextView label3;
        protected TextView label4;

        protected TextView labelValue1;
        protected TextView labelValue2;
        protected TextView labelValue3;
        protected TextView labelValue4;

        protected FrameLayout loading;

        /// <summary>
        /// The base constructor runs first and needs a scorecard provider in the same container.
        /// This one also needs a PlayerInfo under its key. Construction fails with
        /// ArgumentNullException if either entry is absent.
        /// </summary>
        public PlayerScorecardFragment()
        {
            ICoursePlayDataContainer dataContainer = CyleRa.Compete.Bootstrapping.Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet<PlayerInfo>("PlayerInfoKey", out PlayerInfo playerInfo);
            PlayerInfo = playerInfo ?? throw new ArgumentNullException(nameof(playerInfo));
        }

        /// <summary>
        /// Replaces the base layout, so this layout must also contain every view id that the base
        /// SetupView looks up.
        /// </summary>
        protected override View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.layout_scorecard_player_team, container, false);
        }

        /// <summary>
        /// Calls the base lookups, then caches the overlay and the four caption/value pairs that
        /// UpdateUi fills.
        /// </summary>
        protected override void SetupView(View view)
        {
            base.SetupView(view);

            loading = view.FindViewById<FrameLayout>(Resource.Id.loading);

            label1 = view.FindViewById<TextView>(Resource.Id.label1);
            label2 = view.FindViewById<TextView>(Resource.Id.label2);
            label3 = view.FindViewById<TextView>(Resource.Id.label3);
            label4 = view.FindViewById<TextView>(Resource.Id.label4);

            labelValue1 = view.FindViewById<TextView>(Resource.Id.label_value1);
            labelValue2 = view.FindViewById<TextView>(Resource.Id.label_value2);
            labelValue3 = view.FindViewById<TextView>(Resource.Id.label_value3);
            labelValue4 = view.FindViewById<TextView>(Resource.Id.label_value4);
        }

        public override void IsBusy(bool isBusy)
        {
            // Relies on SetupView having set loading, so it can only be called once the view
            // exists.
            loading.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Captions come from PlayerInfo and values from the view model, pairing position, to-par,
        /// thru and total in that order. A null source leaves the matching text empty.
        /// </summary>
        public override void UpdateUi()
        {
            base.UpdateUi();

            label1.Text = PlayerInfo?.PositionLabel;
            label2.Text = PlayerInfo?.ToParLabel;
            label3.Text = PlayerInfo?.ThruLabel;
            label4.Text = PlayerInfo?.TotalLabel;

            labelValue1.Text = PlayerViewModel?.PositionText;
            labelValue2.Text = PlayerViewModel?.ToParText;
            labelValue3.Text = PlayerViewModel?.ThruText;
            labelValue4.Text = PlayerViewModel?.TotalText;
        }

        /// <summary>
        /// Construction alone does the container lookups, so this factory throws in the same way if
        /// the required entries are missing.
        /// </summary>
        public static PlayerScorecardFragment NewInstance()
        {
            return new PlayerScorecardFragment();
        }

        public override RoundScorecardViewModel CreateViewModel()
        {
            return new RoundScorecardPlayerViewModel(this);
        }

        /// <summary>
        /// Set in the constructor from the data container. A caller may replace it, and the new
        /// captions appear on the next UpdateUi.
        /// </summary>
        public PlayerInfo PlayerInfo { get; set; }
    }

    /// <summary>
    /// Cell width is fixed by a dimension resource while height wraps the content, so rows of these
    /// cells line up column by column.
    /// </summary>
    public class ScorecardGridCellView : FrameLayout
    {
        protected View ContentView { get; set; }

        public LinearLayout NetContainer { get; protected set; }
        public ConstraintLayout GrossContainer { get; protected set; }
        public LinearLayout PointContainer { get; protected set; }

        public TextView NetLabel { get; protected set; }
        public TextView GrossLabel { get; protected set; }
        public TextView PointLabel { get; protected set; }

        public ImageView NetImage { get; protected set; }
        public ImageView GrossImage { get; protected set; }
        public ImageView PointImage { get; protected set; }

        public ImageView IconImage { get; protected set; }
        public LinearLayout StrokeAdjustmentContainer { get; protected set; }

        /// <summary>
        /// The scorecard binding sets this on each bind, replacing any earlier action. It is
        /// invoked when the inflated content is tapped.
        /// </summary>
        public Action OnClick { get; set; }

        public ScorecardGridCellView(Context context) : base(context)
        {
            Initialize();
        }

        public ScorecardGridCellView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ScorecardGridCellView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        protected ScorecardGridCellView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Initialize();
        }

        public ScorecardGridCellView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        /// <summary>
        /// Every constructor calls this, so an override runs before a subclass's own constructor
        /// body. It sets the cell's width, inflates the cell layout as the single child filling
        /// that width, and then caches the layout's parts.
        /// </summary>
        public virtual void Initialize()
        {
            Invalidate();

            int cellWidth = Context.Resources.GetDimensionPixelOffset(Resource.Dimension.scorecard_cell_width);

            LayoutParameters = new FrameLayout.LayoutParams(cellWidth, ViewGroup.LayoutParams.WrapContent);

            ContentView = Inflate(Context, Resource.Layout.layout_scorecard_cell_v2, null);
            ContentView.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);

            this.AddView(ContentView);

            SetupView(ContentView);
        }

        /// <summary>
        /// The click handler is attached to the inflated content rather than to this FrameLayout,
        /// so taps reach OnClick through ViewClick.
        /// </summary>
        protected void SetupView(View view)
        {
            view.Clickable = true;
            view.Click += ViewClick;

            NetContainer = view.FindViewById<LinearLayout>(Resource.Id.net_container);
            GrossContainer = view.FindViewById<ConstraintLayout>(Resource.Id.gross_container);
            PointContainer = view.FindViewById<LinearLayout>(Resource.Id.point_container);

            NetLabel = view.FindViewById<TextView>(Resource.Id.net_label);
            GrossLabel = view.FindViewById<TextView>(Resource.Id.gross_label);
            PointLabel = view.FindViewById<TextView>(Resource.Id.point_label);

            NetImage = view.FindViewById<ImageView>(Resource.Id.net_image);
            GrossImage = view.FindViewById<ImageView>(Resource.Id.gross_image);
            PointImage = view.FindViewById<ImageView>(Resource.Id.point_image);

            IconImage = view.FindViewById<ImageView>(Resource.Id.icon_image);
            StrokeAdjustmentContainer = view.FindViewById<LinearLayout>(Resource.Id.scorecard_stroke_adjust_container);
        }

        protected void ViewClick(object sender, EventArgs e)
        {
            OnClick?.Invoke();
        }

        /// <summary>
        /// Detaches the click handler before base disposal. Any exception from the detach is
        /// swallowed so that base.Dispose still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                ContentView.Click -= ViewClick;
            }
            catch
            {
                // ignored
            }

            base.Dispose(disposing);
        }
    }
}
