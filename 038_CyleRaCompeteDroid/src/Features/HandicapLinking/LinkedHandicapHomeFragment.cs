/*
 * Shows a golfer's linked handicap profile: a header with name, photo or initials, ID and home
 * club, a card with the current and low index, and a line chart of index revisions or a
 * start-round prompt. OnCreateView inflates the layout, creates the view model with this fragment
 * as its view manager, binds the views, chart and list, then calls Initialize; the view model
 * drives the screen back through ReloadUI, LoadItems, IsBusy and the navigation methods. Revision
 * values are shifted up by 100 before charting, and both formatters subtract 100 again, writing
 * negative results with a leading plus sign. The custom X-axis renderer draws each two-line date
 * label as two stacked lines.
 */
using FFImageLoading;
using FFImageLoading.Transformations;
using Google.Android.Material.Button;
using Google.Android.Material.Card;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.HandicapLinking;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;
using Cylera.AmazingViews.Droid;
using MikePhil.Charting.Animation;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Formatter;
using MikePhil.Charting.Interfaces.Datasets;
using System;
using System.Linq;
using System.Collections.Generic;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.CoordinatorLayout.Widget;
using static Android.Views.View;
using CyleRa.Compete.Droid.Features.Settings;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public partial class LinkedHandicapHomeFragment : BaseXFragment, ILinkedHandicapHomeViewManager, IOnApplyWindowInsetsListener
    {
        public LinkedHandicapHomeViewModel ViewModel { get; set; }

        public RecyclerView RecyclerView { get; set; }

        public LinkedHandicapHomeAdapter Adapter { get; set; }

        public FrameLayout ImageContainer { get; set; }

        public TextCircleView TextCircle { get; set; }

        public ImageView UserImage { get; set; }

        public TextView UserName { get; set; }

        public ImageView VerifiedIcon { get; set; }

        public TextView HandicapIndexText { get; set; }

        public TextView UserHandicapIndexNum { get; set; }

        public TextView HomeClubText { get; set; }

        public TextView UserHomeClub { get; set; }

        public ImageView USGALogoStacked { get; set; }

        public TextView CardUserHandicapNum { get; set; }

        public TextView CardHandicapIndexText { get; set; }

        public TextView CardHILowText { get; set; }

        public TextView CardUserHILowNum { get; set; }

        public LinearLayout CardEmptyStartRoundLayout { get; set; }

        public TextView StartRoundTitle { get; set; }

        public MaterialButton StartRoundBtn { get; set; }

        protected LineChart HandicapChartView { get; set; }

        private bool showPrompt { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            var v = inflater.Inflate(Resource.Layout.LinkedHandicapHome, container, false);
            InitToolbar(v, TextResource.LinkedAccountsMyHandicapIndex);
            // The view model gets this fragment as its view manager, and Initialize is called only
            // after every view, the chart and the list are bound, so callbacks it makes can use
            // them.
            ViewModel = CreateViewModel();
            SetupUI(v);
            SetupHandicapChart(v);
            SetupRecyclerView(v);
            v.SetOnApplyWindowInsetsListener(this);
            showPrompt = true;
            ViewModel.Initialize();
            Analytics.SetScreen(this, "Handicap Linking Homepage");

            return v;
        }

        /// <summary>
        /// Each call builds a new adapter and replaces the old one instead of updating its items.
        /// </summary>
        public virtual void LoadItems(IList<LinkedHandicapHomeItem> items)
        {
            Adapter = new LinkedHandicapHomeAdapter(items);
            RecyclerView.SetAdapter(Adapter);
        }

        public static LinkedHandicapHomeFragment NewInstance()
        {
            var fragment = new LinkedHandicapHomeFragment();

            return fragment;
        }

        public virtual LinkedHandicapHomeViewModel CreateViewModel()
        {
            var vm = new LinkedHandicapHomeViewModel(this);
            return vm;
        }

        /// <summary>
        /// Binds the header and card views and fills them with placeholders: "N/A" text, "NA"
        /// initials, a hidden verified icon and light-gray card text; ReloadUI replaces these and
        /// turns the card text black once golfer details arrive.
        /// </summary>
        public virtual void SetupUI(View view)
        {
            ImageContainer = view.FindViewById<FrameLayout>(Resource.Id.ImageContainer);
            TextCircle = view.FindViewById<TextCircleView>(Resource.Id.TextCircle);
            UserImage = view.FindViewById<ImageView>(Resource.Id.UserPhotoImageView);
            TextCircle.SetValue("NA");
            UserName = view.FindViewById<TextView>(Resource.Id.UserNameTextView);
            VerifiedIcon = view.FindViewById<ImageView>(Resource.Id.HandicapVerifiedImageView);
            VerifiedIcon.SetImageResource(Resource.Drawable.icon_handicap_verified);
            HandicapIndexText = view.FindViewById<TextView>(Resource.Id.UserHandicapIndexText);
            HandicapIndexText.Text = "Handicap Index® ID:";
            UserHandicapIndexNum = view.FindViewById<TextView>(Resource.Id.UserHandicapIndexNumberTextView);
            HomeClubText = view.FindViewById<TextView>(Resource.Id.UserHomeClubItemText);
            HomeClubText.Text = "Home Club:";
            UserHomeClub = view.FindViewById<TextView>(Resource.Id.UserHomeClubTextVew);
            USGALogoStacked = view.FindViewById<ImageView>(Resource.Id.USGALogoStacked);
            USGALogoStacked.SetImageResource(Resource.Drawable.logo_usga_stacked);

            CardHandicapIndexText = view.FindViewById<TextView>(Resource.Id.CardHandicapIndexText);
            CardHandicapIndexText.Text = "Handicap Index®";
            CardUserHandicapNum = view.FindViewById<TextView>(Resource.Id.CardUserHandicapNum);
            CardHILowText = view.FindViewById<TextView>(Resource.Id.CardHILowText);
            CardHILowText.Text = "Low H.I.: ";
            CardUserHILowNum = view.FindViewById<TextView>(Resource.Id.CardUserHILowNum);
            CardEmptyStartRoundLayout = view.FindViewById<LinearLayout>(Resource.Id.EmptyCardStartRoundLayout);
            StartRoundTitle = view.FindViewById<TextView>(Resource.Id.StartRoundTitle);
            StartRoundTitle.Text = "Revisions to your Handicap Index® will appear here.";
            StartRoundBtn = view.FindViewById<MaterialButton>(Resource.Id.StartRoundButton);
            StartRoundBtn.Text = "Start a Round";
            // The click goes to the view model, which decides whether to call ShowStartRound.
            StartRoundBtn.Click += StartRoundBtnClick;
            VerifiedIcon.Visibility = ViewStates.Gone;
            UserName.Text = "N/A";
            UserHandicapIndexNum.Text = "N/A";
            UserHomeClub.Text = "N/A";
            CardUserHandicapNum.Text = "N/A";
            CardUserHILowNum.Text = "N/A";
            CardUserHandicapNum.SetTextColor(Color.LightGray);
            CardHandicapIndexText.SetTextColor(Color.LightGray);
            CardHILowText.SetTextColor(Color.LightGray);
            CardUserHILowNum.SetTextColor(Color.LightGray);
        }

        /// <summary>
        /// Sets up a read-only chart: tap and drag highlighting, dragging and scaling are off, and
        /// the legend, description and right axis are hidden.
        /// </summary>
        public virtual void SetupHandicapChart(View view)
        {
            HandicapChartView = view.FindViewById<LineChart>(Resource.Id.LineChart);

            if (HandicapChartView == null)
            {
                return;
            }

            HandicapChartView.SetDrawBorders(false);
            HandicapChartView.SetDrawGridBackground(false);
            HandicapChartView.HighlightPerDragEnabled = false;
            HandicapChartView.HighlightPerTapEnabled = false;
            HandicapChartView.DragEnabled = false;
            HandicapChartView.SetScaleEnabled(false);
            HandicapChartView.Legend.Enabled = false;
            HandicapChartView.XAxis.Position = XAxis.XAxisPosition.Bottom;
            HandicapChartView.XAxis.AxisLineColor = (int)DroidColors.BrandPrimary;
            HandicapChartView.XAxis.TextColor = (int)DroidColors.BrandPrimary;
            HandicapChartView.XAxis.GridColor = (int)DroidColors.BrandPrimary;
            HandicapChartView.XAxis.TextSize = 13f;
            // An empty label list stands in until ReloadUI installs a ChartValueFormatter holding
            // the revision date labels.
            HandicapChartView.XAxis.ValueFormatter = new IndexAxisValueFormatter(new List<string>());
            HandicapChartView.XAxis.GranularityEnabled = true;
            // A granularity of 1 keeps one X label per revision index, so the formatter is asked
            // only for whole indexes.
            HandicapChartView.XAxis.Granularity = 1f;
            HandicapChartView.XAxis.SetAvoidFirstLastClipping(true);
            // The custom renderer draws two-line labels; ExtraBottomOffset leaves room below the
            // axis for the second line.
            HandicapChartView.SetXAxisRenderer(new CustomXAxisRenderer(HandicapChartView.ViewPortHandler, HandicapChartView.XAxis,
                HandicapChartView.GetTransformer(YAxis.AxisDependency.Left)));
            HandicapChartView.ExtraBottomOffset = 16;
            HandicapChartView.AxisRight.Enabled = false;
            HandicapChartView.AxisRight.SetDrawLabels(false);
            HandicapChartView.Description.Enabled = false;
            HandicapChartView.AxisLeft.AxisLineColor = (int)DroidColors.BrandPrimary;
            HandicapChartView.AxisLeft.TextColor = (int)DroidColors.BrandPrimary;
            HandicapChartView.AxisLeft.GridColor = (int)Color.Gray;
            HandicapChartView.AxisLeft.TextSize = 13f;
            HandicapChartView.AxisLeft.GranularityEnabled = true;
            // A step of 0.1 matches the one-decimal labels, and HandicapChartYAxisFormatter takes
            // the 100 offset back off each label.
            HandicapChartView.AxisLeft.Granularity = 0.1f;
            HandicapChartView.AxisLeft.ValueFormatter = new HandicapChartYAxisFormatter();
        }

        /// <summary>
        /// Builds one filled light-gray dataset with x set to each revision's position in the list
        /// and y to its parsed value. Entries whose Value does not parse are skipped without
        /// renumbering, so later points keep their own positions.
        /// </summary>
        private LineData CreateLineChartData(string label, List<HandicapRevision> handicapValues)
        {
            var yAxisValues = new List<Entry>();

            for (int i = 0; i < handicapValues.Count; i++)
            {
                float value;
                if (float.TryParse(handicapValues[i].Value, out value))
                {
                    yAxisValues.Add(new Entry(i, value));
                }
            }

            // The axis bounds are padded by 0.5 on each side; for example, offset values 112.3 and
            // 110.0 give a maximum of 112.8 and a minimum of 109.5.
            var maxValue = handicapValues.Max(x => float.Parse(x.Value)) + 0.5f;
            var minValue = handicapValues.Min(x => float.Parse(x.Value)) - 0.5f;
            HandicapChartView.AxisLeft.AxisMaximum = maxValue;
            HandicapChartView.AxisLeft.AxisMinimum = minValue;

            var handicapSet = new LineDataSet(yAxisValues, label)
            {
                Color = (int)Color.LightGray,
                CircleRadius = 6,
                LineWidth = 3,
                FillColor = (int)new Color((int)Color.LightGray.R, (int)Color.LightGray.G, (int)Color.LightGray.B, Color.LightGray.A / 2),
                CircleHoleRadius = 4,
                ValueTextSize = 14f,
                ValueFormatter = new ChartValueFormatter { EntryCount = handicapValues.Count }
            };

            handicapSet.SetCircleColor((int)Color.LightGray);
            handicapSet.SetDrawCircleHole(true);
            handicapSet.SetDrawFilled(true);
            handicapSet.SetDrawValues(true);
            handicapSet.ValueTextColor = (int)DroidColors.BrandPrimary;

            var dataSets = new List<ILineDataSet>();
            dataSets.Add(handicapSet);
            LineData lineData = new LineData(handicapSet);
            return lineData;
        }

        void StartRoundBtnClick(object sender, EventArgs e)
        {
            ViewModel.StartRoundClick();
        }

        /// <summary>
        /// The link status picks the screen first: no golfer or a pending link shows the link
        /// prompt, and Active opens connected accounts. Both return, so only other statuses reach
        /// the detail rendering below.
        /// </summary>
        public virtual void ReloadUI(AccessGolfer accessGolfer, GolferDetail golferDetail, string userImageUrl, HandicapHistory history)
        {
            if (accessGolfer == null || (accessGolfer != null && accessGolfer.AccessStatus == AccessStatus.LinkingPending))
            {
                ShowLinkHandicapPrompt();
                return;
            }
            else if (accessGolfer != null && accessGolfer.AccessStatus == AccessStatus.Active)
            {
                ShowConnectedAccounts();
                return;
            }

            if (golferDetail != null)
            {
                UserName.Text = $"{golferDetail?.FirstName} {golferDetail?.LastName}";
                UserHandicapIndexNum.Text = accessGolfer?.GolferId;
                UserHomeClub.Text = golferDetail?.ClubName ?? "N/A";
                CardUserHandicapNum.Text = golferDetail.HandicapIndexDisplay;
                CardUserHILowNum.Text = golferDetail.LowHandicapIndexDisplay;
                // Initials come from the full name, and "NA" is used if the utility returns null.
                string initialChar = CommonTextUtil.Initials($"{golferDetail?.FirstName} {golferDetail?.LastName}");
                TextCircle.SetValue(initialChar ?? "NA");
                // Real data is present, so the verified icon shows and the card text switches from
                // the placeholder gray to black.
                VerifiedIcon.Visibility = ViewStates.Visible;
                CardUserHandicapNum.SetTextColor(Color.Black);
                CardHandicapIndexText.SetTextColor(Color.Black);
                CardHILowText.SetTextColor(Color.Black);
                CardUserHILowNum.SetTextColor(Color.Black);
            }

            if (!string.IsNullOrWhiteSpace(userImageUrl))
            {
                // The photo is cropped to a circle; on success the initials circle is hidden so
                // the photo shows, and on error it stays visible.
                ImageService.Instance.LoadUrl(userImageUrl)
                                .Success(() =>
                                {
                                    HideProfileTextCircle(true);
                                })
                                .Error(e => HideProfileTextCircle(false))
                                .Transform(new CircleTransformation())
                                .Into(UserImage);
            }
            // Fewer than three revisions show the start-round card instead of the chart. When
            // HandicapRevisions is null, the start-round card is shown as well.
            if (history == null || history.HandicapRevisions == null || history.HandicapRevisions.Count < 3)
            {
                HandicapChartView.Visibility = ViewStates.Gone;
                CardEmptyStartRoundLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                CardEmptyStartRoundLayout.Visibility = ViewStates.Gone;
                // Clear drops the previous data before the new dataset and labels are applied.
                HandicapChartView.Clear();

                // Each label is the upper-cased month abbreviation, a newline, then the day of the
                // month, formatted in the current culture; a revision without RevDate falls back
                // to DateTime.MinValue.
                var labels = history.HandicapRevisions.Select(x =>
                {
                    var date = x.RevDate ?? DateTime.MinValue;
                    return date.ToString("MMM\nd").ToUpper();

                }).ToArray();

                // The X index of each point selects its label from this array, so labels and
                // points line up by position in HandicapRevisions.
                var formatter = new ChartValueFormatter { AxisLabels = labels };
                HandicapChartView.XAxis.ValueFormatter = formatter;
                // Select writes the shifted string back into each HandicapRevision, so the objects
                // in history hold the offset value afterwards; ToList runs the shift at once. For
                // example, "12.3" becomes "112.3" and "-1.5" becomes "98.5", which the formatters
                // show as 12.3 and +1.5.
                var valuesWithPlus = history.HandicapRevisions.Select(x =>
                {
                    x.Value = $"{double.Parse(x.Value) + 100}";
                    return x;
                }).ToList();

                HandicapChartView.Data = CreateLineChartData("Revisions", valuesWithPlus);
                // FitScreen resets any zoom, AnimateX draws the line left to right over 1000 ms,
                // and Invalidate forces a redraw.
                HandicapChartView.FitScreen();
                HandicapChartView.Visibility = ViewStates.Visible;
                HandicapChartView.AnimateX(1000, Easing.EaseInElastic);
                HandicapChartView.Invalidate();
            }

            // A "WD" display value or a whole-number index of 999 overrides the choice above: the
            // start-round card is hidden and the chart is shown but emptied.
            if (golferDetail != null && (golferDetail.HandicapIndexDisplay.ToUpper().Equals("WD") || (int)golferDetail.HandicapIndexValue == 999))
            {
                HandicapChartView.Visibility = ViewStates.Visible;
                CardEmptyStartRoundLayout.Visibility = ViewStates.Gone;
                HandicapChartView.Clear();
            }
        }

        public virtual void SetupRecyclerView(View view)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.RecyclerView);
            // The list uses a vertical linear layout and starts hidden.
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.Visibility = ViewStates.Gone;
        }

        public virtual void ShowStartRound()
        {
            // NewTask lets the round setup activity start as its own task from this context.
            Intent intent = new Intent(Context, typeof(RoundSetupActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        public virtual void ShowConnectedAccounts()
        {
            // The toolbar back action runs before connected accounts opens, so this screen is left
            // as the other one starts.
            OnBackToolbar();
            ConnectedAccountsActivity.Show(Context);
        }

        public void IsBusy(bool isBusy)
        {
            // Shows or hides the shared busy spinner dialog on the hosting activity.
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public WindowInsets OnApplyWindowInsets(View v, WindowInsets insets)
        {
            // The original insets are returned when the helper returns null, so insets are never
            // lost.
            return FragmentUtil.CustomApplyWindowInsets(v, insets) ?? insets;
        }

        private void HideProfileTextCircle(bool hidden)
        {
            // The image loader's callbacks may run off the UI thread, so the visibility change is
            // posted to it.
            CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(() =>
            {
                TextCircle.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            });
        }
    }

    /// <summary>
    /// Has a single view type whose value is the row layout's resource id, so OnCreateViewHolder
    /// inflates viewType directly.
    /// </summary>
    public class LinkedHandicapHomeAdapter : RecyclerView.Adapter
    {
        IList<LinkedHandicapHomeItem> Items { get; set; }

        public LinkedHandicapHomeAdapter(IList<LinkedHandicapHomeItem> items)
        {
            Items = items;
        }

        public override int ItemCount => Items.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            (holder as HandicapIndexHomeViewHolder).SetUI(item);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new HandicapIndexHomeViewHolder(LayoutInflater.From(parent.Context).Inflate(viewType, parent, attachToRoot: false));
        }

        public override int GetItemViewType(int position)
        {
            return Resource.Layout.HandicapLinkingListRowLayout;
        }
    }

    #region ChartBase

    /// <summary>
    /// Removes the 100 chart offset from each Y-axis label: 112.3 shows "12.3", 100 shows "0.0",
    /// and 98.5 gives -1.5, shown as "+1.5".
    /// </summary>
    public class HandicapChartYAxisFormatter : ValueFormatter
    {
        public override string GetAxisLabel(float value, AxisBase axis)
        {
            double output = value - 100;
            return (output >= 0) ? output.ToString("F1") : "+" + (output * -1).ToString("F1");
        }
    }

    public class ChartValueFormatter : ValueFormatter
    {
        public string[] AxisLabels { get; set; }

        public int EntryCount { get; set; }

        /// <summary>
        /// The first point (x of 0) gets no value label; the others use the same offset rule as the
        /// Y axis, so a y of 98.5 shows "+1.5".
        /// </summary>
        public override string GetPointLabel(Entry entry)
        {
            if (entry.GetX() == 0)
            {
                return string.Empty;
            }
            double output = entry.GetY() - 100;
            return (output >= 0) ? output.ToString("F1") : "+" + (output * -1).ToString("F1");
        }

        /// <summary>
        /// The float is cut to an int index, so 2.0 maps to AxisLabels[2]; without labels or with
        /// an index that fails IsIndexValid the base formatting is used.
        /// </summary>
        public override string GetAxisLabel(float value, AxisBase axis)
        {
            if (AxisLabels == null || !AxisLabels.IsIndexValid((int)value))
            {
                return base.GetAxisLabel(value, axis);
            }
            return AxisLabels[(int)value];
        }
    }
    #endregion

    public class CustomXAxisRenderer : XAxisRenderer
    {
        public CustomXAxisRenderer(MikePhil.Charting.Util.ViewPortHandler viewPortHandler, XAxis xAxis, MikePhil.Charting.Util.Transformer trans) : base(viewPortHandler, xAxis, trans)
        {
        }

        /// <summary>
        /// The label is split at the newline: the first piece is drawn at y, and the second one
        /// text size lower; a label without a newline draws as a single line.
        /// </summary>
        protected override void DrawLabel(global::Android.Graphics.Canvas c, string formattedLabel, float x, float y, MikePhil.Charting.Util.MPPointF anchor, float angleDegrees)
        {
            var fullLabel = formattedLabel.Split("\n");
            MikePhil.Charting.Util.Utils.DrawXAxisValue(c, fullLabel[0], x, y, MAxisLabelPaint, anchor, angleDegrees);
            if (fullLabel.Length > 1)
            {
                MikePhil.Charting.Util.Utils.DrawXAxisValue(c, fullLabel[1], x, y + MAxisLabelPaint.TextSize, MAxisLabelPaint, anchor, angleDegrees);
            }
        }
    }
}
