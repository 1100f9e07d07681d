/*
 * Lays out a round scorecard as four scroll regions: a hole header row, a player list, a score
 * grid and a totals column. Their scroll views are registered together in one ScrollManager.
 * OnCreateView inflates and caches the views, registers the scrolling, then creates and
 * initializes the view model that supplies all items. OnScorecardUpdated refreshes every region.
 * The header and player list are built only while empty, while the grid and totals are built on
 * the first call and rebound in place afterwards. BindScoreCellView is shared by grid and totals
 * cells, and subclasses choose the layout and view model through virtual hooks.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Base.Models;
using ViewGroup = Android.Views.ViewGroup;
using CyleRa.Compete.Common;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Mobile.AppStyle.Droid;
using AndroidX.ConstraintLayout.Widget;
using String = System.String;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using IT.Sephiroth.Android.Library.Tooltip;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Util;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Util;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.AmazingViews.Droid;
using ColorUtil = CyleRa.Mobile.AppStyle.Droid.ColorUtil;

namespace CyleRa.Compete.Droid.Common.Scorecard
{
    public abstract class BaseScorecardFragment : BaseFragment, IRoundScorecardViewManager
    {
        /// <summary>
        /// Replaced on every OnCreateView call. Every Update and Build method reads it, so none of
        /// them may run before the view is created.
        /// </summary>
        protected RoundScorecardViewModel viewModel;

        // Header
        protected SyncedHorizontalScrollView headerHorizontalScrollView;
        protected LinearLayout headerItemsContainerView;
        protected TextView totalParLabel;

        // Players list
        protected SyncedVerticalScrollView playersVerticalScrollView;
        protected LinearLayout playersItemsContainerView;

        // Grid
        protected SyncedHorizontalScrollView contentHorizontalScrollView;
        protected SyncedVerticalScrollView contentVerticalScrollView;
        protected LinearLayout contentItemsContainerView;

        // Totals
        protected SyncedVerticalScrollView totalsVerticalScrollView;
        protected LinearLayout totalsItemsContainerView;

        /// <summary>
        /// Called once per OnCreateView, after the views are cached, to produce the model whose
        /// items and flags drive every region.
        /// </summary>
        public abstract RoundScorecardViewModel CreateViewModel();

        private bool firstBuild = true;

        public IRoundScorecardProvider ScorecardProvider { get; set; }

        /// <summary>
        /// Throws ArgumentNullException during construction if the data container holds no
        /// scorecard provider under its key.
        /// </summary>
        public BaseScorecardFragment()
        {
            ICoursePlayDataContainer dataContainer = CyleRa.Compete.Bootstrapping.Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet<IRoundScorecardProvider>("ScorecardProviderKey", out IRoundScorecardProvider scorecardProvider);
            ScorecardProvider = scorecardProvider ?? throw new ArgumentNullException(nameof(scorecardProvider));
        }

        /// <summary>
        /// Views are found first because SetupScrollViews registers those fields. The view model is
        /// created and initialized last, after every field it feeds is set.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = InflateView(inflater, container);
            SetupView(view);
            SetupScrollViews();

            viewModel = CreateViewModel();
            viewModel.Initialize();

            return view;
        }

        protected virtual View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.fragment_basic_scorecard, container, false);
        }

        /// <summary>
        /// Virtual so that a subclass with its own layout can call this and then find extra views.
        /// The layout must contain each id looked up here.
        /// </summary>
        protected virtual void SetupView(View view)
        {
            headerHorizontalScrollView = view.FindViewById<SyncedHorizontalScrollView>(Resource.Id.header_scrollview);
            headerItemsContainerView = view.FindViewById<LinearLayout>(Resource.Id.items_container_view);
            totalParLabel = view.FindViewById<TextView>(Resource.Id.label_out);

            playersVerticalScrollView = view.FindViewById<SyncedVerticalScrollView>(Resource.Id.players_scrollview);
            playersItemsContainerView = view.FindViewById<LinearLayout>(Resource.Id.players_container_view);

            contentHorizontalScrollView  = view.FindViewById<SyncedHorizontalScrollView>(Resource.Id.content_scrollview);
            contentVerticalScrollView = view.FindViewById<SyncedVerticalScrollView>(Resource.Id.vertical_scrollview);
            contentItemsContainerView = view.FindViewById<LinearLayout>(Resource.Id.content_container_view);

            totalsVerticalScrollView = view.FindViewById<SyncedVerticalScrollView>(Resource.Id.totals_scrollview);
            totalsItemsContainerView = view.FindViewById<LinearLayout>(Resource.Id.totals_container_view);
        }

        /// <summary>
        /// Registers the two horizontal views (header and grid) and the three vertical views
        /// (players, grid and totals) with one ScrollManager. The manager is held only in this
        /// local variable.
        /// </summary>
        protected virtual void SetupScrollViews()
        {
            var scrollManager = new ScrollManager();
            scrollManager.AddScrollClient(headerHorizontalScrollView);
            scrollManager.AddScrollClient(playersVerticalScrollView);
            scrollManager.AddScrollClient(contentHorizontalScrollView);
            scrollManager.AddScrollClient(contentVerticalScrollView);
            scrollManager.AddScrollClient(totalsVerticalScrollView);
        }

        /// <summary>
        /// IsBusy and UpdateUi are empty hooks here. Subclasses override them to show a loading
        /// state or to refresh their own extra fields.
        /// </summary>
        public virtual void IsBusy(bool isBusy)
        {
        }

        /// <summary>
        /// Refreshes the regions in a fixed order, and each part reads the current view model. Only
        /// the grid and totals update cells that are already built.
        /// </summary>
        public virtual void OnScorecardUpdated()
        {
            UpdateHolesView();
            UpdateHeaderTotalsView();
            UpdatePlayerListView();
            UpdateScorecardGridView();
            UpdateTotalsView();
        }

        public virtual void UpdateUi()
        {
        }

        #region Scorecard Content
        protected void UpdateHolesView()
        {
            // Builds the header once. Later calls leave the existing header items untouched, so
            // hole text that changes after the first build is not shown.
            if (headerItemsContainerView.ChildCount <= 0)
            {
                BuildHolesItems();
            }
        }

        protected void BuildHolesItems()
        {
            IList<ViewItem> viewItems = viewModel.HolesItems;

            foreach (ViewItem viewItem in viewItems)
            {
                View view = LayoutInflater.Inflate(Resource.Layout.layout_hole_header_item_template_v2, headerItemsContainerView, false);
                TextView holeNumText = view.FindViewById<TextView>(Resource.Id.hole_number);
                TextView holeParText = view.FindViewById<TextView>(Resource.Id.hole_par);
                TextView holeHcpText = view.FindViewById<TextView>(Resource.Id.hole_hcp);
                View holeSeparator = view.FindViewById<View>(Resource.Id.hole_separator);

                // Only plain hole items fill the number, par and handicap texts. Out and in items
                // keep the template's texts and show the separator line instead.
                if (viewItem is ScorecardHoleItem holeItem)
                {
                    holeNumText.Text = holeItem.HoleNumberText;
                    holeParText.Text = holeItem.HoleParText;
                    holeHcpText.Text = holeItem.HoleHcpText;
                }

                if (viewItem is ScorecardHoleOutItem || viewItem is ScorecardHoleInItem)
                {
                    holeSeparator.Visibility = ViewStates.Visible;
                }

                headerItemsContainerView.AddView(view);
            }
        }

        protected void UpdateHeaderTotalsView()
        {
            // If RoundScorecard is null, the whole chain yields null and the label is cleared.
            totalParLabel.Text = viewModel.RoundScorecard?.ParsTotal.ToString();
        }

        #endregion

        #region Player List
        protected void UpdatePlayerListView()
        {
            // Like the header, the player list is built once and never rebound.
            if (playersItemsContainerView.ChildCount <= 0)
            {
                BuildPlayersItems();
            }
        }

        protected void BuildPlayersItems()
        {
            var viewItems = viewModel.PlayerItems;

            foreach (ViewItem item in viewItems)
            {
                View view = LayoutInflater.Inflate(Resource.Layout.layout_player_list_item_v2, playersItemsContainerView, false);
                TextCircleView circleText = view.FindViewById<TextCircleView>(Resource.Id.user_circle_text);
                ImageView photoImage = view.FindViewById<ImageView>(Resource.Id.user_circle_photo);
                TextView nameText = view.FindViewById<TextView>(Resource.Id.user_name_text);
                VerticalTextView league1 = view.FindViewById<VerticalTextView>(Resource.Id.gross_label);
                VerticalTextView league2 = view.FindViewById<VerticalTextView>(Resource.Id.net_label);
                VerticalTextView league3 = view.FindViewById<VerticalTextView>(Resource.Id.point_label);
                LinearLayout league1Container = view.FindViewById<LinearLayout>(Resource.Id.gross_container);
                LinearLayout league2Container = view.FindViewById<LinearLayout>(Resource.Id.net_container);
                LinearLayout league3Container = view.FindViewById<LinearLayout>(Resource.Id.point_container);

                // Items of any other type still add an unfilled template row, which keeps the row
                // count equal to the number of PlayerItems.
                if (item is ScorecardPlayerItem scoreItem)
                {
                    circleText.SetValue(scoreItem.InitialsText);

                    nameText.Text = scoreItem.NameText;

                    // A blank URL leaves the photo view as inflated. Otherwise the image loads
                    // asynchronously, cropped to a circle.
                    if (!string.IsNullOrWhiteSpace(scoreItem.UserPhotoUrl))
                    {
                        ImageService.Instance.LoadUrl(scoreItem.UserPhotoUrl)
                            .Transform(new CircleTransformation())
                            .Into(photoImage);
                    }

                    // Only guest rows get a tooltip and a click handler. The handler calls
                    // TriggerOnClick(true) on the captured item.
                    if (scoreItem.IsGuest)
                    {
                        if (scoreItem.NeedToShowTooltip)
                        {
                            TooltipUtil.ShowTooltip(photoImage, 101, scoreItem.GuestToolTipText, Tooltip.Gravity.Right, 1000, 10000);
                        }

                        view.Click += (sender, e) => { item.TriggerOnClick(true); };
                    }

                    // Hides the row's score-type captions with the same three flags the grid cells
                    // use, so the captions match the visible columns.
                    league1Container.Visibility = viewModel.Score1Hidden ? ViewStates.Gone : ViewStates.Visible;
                    league2Container.Visibility = viewModel.Score2Hidden ? ViewStates.Gone : ViewStates.Visible;
                    league3Container.Visibility = viewModel.Score3Hidden ? ViewStates.Gone : ViewStates.Visible;

                }

                playersItemsContainerView.AddView(view);
            }
        }
        #endregion

        #region Scorecard View
        protected void UpdateScorecardGridView()
        {
            // Once built, cells are rebound in place using the current ScoresRows and
            // ScoresColumns. The grid is never rebuilt, so if the counts grow the extra cells are
            // not added. For example, with 4 built rows and ScoresRows now 5, GetChildAt(4)
            // returns null, the type test fails and that row is skipped. Any exception in one cell
            // or row is swallowed so the rest still bind.
            if (contentItemsContainerView.ChildCount > 0)
            {
                for (int row = 0; row < viewModel.ScoresRows; row++)
                {
                    try
                    {
                        if (contentItemsContainerView.GetChildAt(row) is LinearLayout rowContainerView)
                        {
                            for (int col = 0; col < viewModel.ScoresColumns; col++)
                            {
                                try
                                {
                                    if (rowContainerView.GetChildAt(col) is ScorecardGridCellView scoreCellView)
                                    {
                                        ViewItem viewItem = viewModel.ScoresMatrix[row, col];
                                        BindScoreCellView(scoreCellView, viewItem);
                                    }
                                }
                                catch
                                {
                                    // ignored
                                }
                            }
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            else
            {
                BuildScorecardItems();
            }
        }

        protected void BuildScorecardItems()
        {
            for (int row = 0; row < viewModel.ScoresRows; row++)
            {
                // Each row is a horizontal LinearLayout that fills the grid width and holds one
                // fixed-width cell per column.
                var rowContainerLayout = new LinearLayout(Context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent),
                    Orientation = Orientation.Horizontal
                };

                for (int col = 0; col < viewModel.ScoresColumns; col++)
                {
                    ScorecardGridCellView scoreCellView = new ScorecardGridCellView(Context);

                    // ScoresMatrix is indexed [row, col] in the same order that rows and cells are
                    // added. The update pass relies on this to find each cell later by child
                    // index.
                    ViewItem viewItem = viewModel.ScoresMatrix[row, col];
                    BindScoreCellView(scoreCellView, viewItem);

                    rowContainerLayout.AddView(scoreCellView);
                }

                contentItemsContainerView.AddView(rowContainerLayout);
            }
        }
        #endregion

        #region Scorecard Totals
        protected void UpdateTotalsView()
        {
            // Totals form a single column of cells indexed by TotalsItems position. As with the
            // grid, built cells are rebound by index and exceptions are swallowed per cell.
            if (totalsItemsContainerView.ChildCount > 0)
            {
                int columns = viewModel.TotalsItems.Count;

                for (int col = 0; col < columns; col++)
                {
                    try
                    {
                        if (totalsItemsContainerView.GetChildAt(col) is ScorecardGridCellView cellView)
                        {
                            ViewItem viewItem = viewModel.TotalsItems[col];
                            BindScoreCellView(cellView, viewItem);
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            else
            {
                BuildTotalItems();
            }
        }

        protected void BuildTotalItems()
        {
            IList<ViewItem> viewItems = viewModel.TotalsItems;

            foreach (ViewItem viewItem in viewItems)
            {
                ScorecardGridCellView scoreCellView = new ScorecardGridCellView(Context);
                BindScoreCellView(scoreCellView, viewItem);

                totalsItemsContainerView.AddView(scoreCellView);
            }
        }
        #endregion

        #region Shared
        /// <summary>
        /// Assigning OnClick replaces the previous action, so rebinding a cell never stacks
        /// handlers. Score items set all of their parts. Out, in and total items only change alpha
        /// and background. Other items change just the click action and column visibility.
        /// </summary>
        protected void BindScoreCellView(ScorecardGridCellView view, ViewItem item)
        {
            view.OnClick = item.Click;

            // Gross, net and points map to Score1, Score2 and Score3 hidden flags in that order.
            view.NetContainer.Visibility = viewModel.Score2Hidden ? ViewStates.Gone : ViewStates.Visible;
            view.GrossContainer.Visibility = viewModel.Score1Hidden ? ViewStates.Gone : ViewStates.Visible;
            view.PointContainer.Visibility = viewModel.Score3Hidden ? ViewStates.Gone : ViewStates.Visible;

            // Track score updates (Gross, Net, Stableford)
            if (item is ScorecardScoreItem scoreItem)
            {
                view.GrossLabel.Text = scoreItem.GrossScoreText;
                view.NetLabel.Text = scoreItem.NetScoreText;
                view.PointLabel.Text = scoreItem.StablefordScoreText;

                view.GrossImage.SetImageDrawable(scoreItem.GrossScoreImage.GetImage(Context));
                view.NetImage.SetImageDrawable(scoreItem.NetScoreImage.GetImage(Context));

                // The icon shows only for an editable cell with no score yet. IsNext tints it with
                // the brand colour; otherwise it is light grey.
                view.IconImage.Visibility = !scoreItem.IsEditable || scoreItem.HasScore ?
                    ViewStates.Gone : ViewStates.Visible;
                view.IconImage.SetColorFilter(scoreItem.IsNext ?
                    DroidColors.BrandSecondary : new Color(225, 225, 225));

                // The fade comes from AppearsEditable, not IsEditable, so a cell can look editable
                // independently of whether its icon is shown.
                SetEditable(view, scoreItem.AppearsEditable);

                if (scoreItem.IsSelected)
                {
                    view.SetBackgroundColor(ColorUtil.GetColor(Context, Resource.Color.gray400));
                }
                else
                {
                    view.SetBackgroundColor(ColorUtil.GetColor(Context, Resource.Color.salmon5));
                }

                // Stroke adjustments .................................
                int strokeAdjList = Math.Abs(scoreItem.StrokeAjustments);
                // Markers are cleared before each bind so that rebinding does not pile them up.
                // The count is the absolute value and the sign picks the drawable: -2 gives two
                // stroke_min markers, +1 gives one stroke_plus, and 0 gives none.
                view.StrokeAdjustmentContainer.RemoveAllViews();

                for (int i = 0; i < strokeAdjList; i++)
                {
                    var strokeView = LayoutInflater.Inflate(Resource.Layout.layout_scorecard_player_stroke_marker, view.StrokeAdjustmentContainer, false);
                    strokeView.SetBackgroundResource(scoreItem.StrokeAjustments > 0 ?
                        Resource.Drawable.stroke_plus :
                        Resource.Drawable.stroke_min);
                    view.StrokeAdjustmentContainer.AddView(strokeView);
                }
            }

            // Out, In and Total cells
            if (item is ScorecardScoreOutInItem || item is ScorecardScoreTotalItem)
            {
                // Runs after the score block, so for an item that matches both, the full opacity
                // and summary background set here take effect.
                SetEditable(view, true);

                view.SetBackgroundResource(Resource.Color.scorecard_out_in_cell_color);
            }
        }

        /// <summary>
        /// Looks the parts up again by id within the given view rather than using the cell's cached
        /// properties. It then sets the gross, net, points, icon and stroke containers to alpha 1.0
        /// when editable or 0.4 when not.
        /// </summary>
        protected void SetEditable(View scoreView, bool editable)
        {
            void SetAlpha(View aView)
            {
                aView.Alpha = editable ? 1.0f : 0.4f;
            }

            ConstraintLayout grossContainer = scoreView.FindViewById<ConstraintLayout>(Resource.Id.gross_container);
            LinearLayout netContainer = scoreView.FindViewById<LinearLayout>(Resource.Id.net_container);
            LinearLayout pointContainer = scoreView.FindViewById<LinearLayout>(Resource.Id.point_container);
            ImageView iconImage = scoreView.FindViewById<ImageView>(Resource.Id.icon_image);
            LinearLayout strokeContainer = scoreView.FindViewById<LinearLayout>(Resource.Id.scorecard_stroke_adjust_container);

            SetAlpha(grossContainer);
            SetAlpha(netContainer);
            SetAlpha(pointContainer);
            SetAlpha(iconImage);
            SetAlpha(strokeContainer);
        }

        /// <summary>
        /// Opens a bottom sheet whose content is the guest scorecard fragment, which receives the
        /// view model, the sheet's close action and the given player scorecard. ShowNow adds the
        /// sheet immediately to this fragment's child fragment manager under a fixed tag.
        /// </summary>
        public void ShowEditGuestView(PlayerScorecard scorecard)
        {
            BaseBottomSheetDialogFragment dialog = BaseBottomSheetDialogFragment.GetInstance();
            dialog.Title = TextResource.ScorecardGuestPopupShareTitle;

            GuestPlayerScorecardInfoFragment guestScorecardFragment = GuestPlayerScorecardInfoFragment.Instance(viewModel, dialog.CloseFragmentAction, scorecard);

            dialog.Fragment = guestScorecardFragment;

            dialog.ShowNow(ChildFragmentManager, "EditGuestInfoDialogFragment");
        }
        #endregion
    }

    /// <summary>
    /// Default concrete scorecard, using the base layout and a plain RoundScorecardViewModel.
    /// </summary>
    public class ScorecardFragment : BaseScorecardFragment, IRoundScorecardViewManager
    {
        public override RoundScorecardViewModel CreateViewModel()
        {
            return new RoundScorecardViewModel(this);
        }
    }
}
