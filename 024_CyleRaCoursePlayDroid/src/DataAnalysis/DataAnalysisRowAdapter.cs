/*
 * Builds the stats screen list. The outer adapter picks a view type for each SummaryBaseItem from
 * its runtime class, and that view type is also the layout resource id. Header and score rows get
 * their own holders. Stroke, fairway, short-game and hazard rows share one layout, whose holder
 * hosts a nested RecyclerView driven by SummaryItemRowAdapter. GetItemViewType also caches the
 * header's button captions for OnCreateViewHolder to hand to the header holder, so the type must
 * be requested before the holder is created. Hole-count taps travel from the header holder's
 * delegates back through the adapter to the header row's callbacks.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using System.Collections.Generic;
using CyleRa.CoursePlay.Service.DataAnalysis;
using Android.Views;
using Cylera.Mobile.Services.Common.Droid;
using CyleRa.CoursePlay.Droid.Util;
using FFImageLoading;
using CyleRa.Droid.Views;
using Cylera.Mobile.Services.Common.EventArguments;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Cylera.AmazingViews.Common;
using Cylera.AmazingViews.Droid;
using Android.Views.Animations;
using Android.Animation;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.NetworkImage.Droid;
using AndroidX.Core.Content;
using Android.Widget;
using FFImageLoading.Transformations;
using static Android.Widget.RadioGroup;
using Android.Runtime;
using AndroidX.AppCompat.Widget;


namespace CyleRa.CoursePlay.Droid.DataAnalysis
{
    /// <summary>
    /// Outer list adapter. Each view type is a layout resource id chosen in GetItemViewType, so one
    /// int both selects the holder class and names the layout to inflate.
    /// </summary>
    public class DataAnalysisRowAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Backing rows, kept by reference. ItemCount treats a null list as empty, but the indexing
        /// methods assume it is set.
        /// </summary>
        private IList<SummaryBaseItem> rows;

        /// <summary>
        /// Sponsor switches, read when holders are created and bound; the constructor requires a
        /// non-null value.
        /// </summary>
        protected ICoursePlaySponsorConfigService ScorecardSponsorConfig;

        /// <summary>
        /// Upper-cased captions for the 18 and 9 buttons. GetItemViewType writes them when it meets
        /// a header row, and they are read when the header holder is created.
        /// </summary>
        private string headerHoles18Text;
        private string headerHoles9Text;
        /// <summary>
        /// Decides which segment the header checks when its holder is built.
        /// </summary>
        private bool isEighteen;

        public override int ItemCount
        {
            get { return rows?.Count ?? 0; }
        }

        /// <summary>
        /// Passed to each new header holder; nothing here checks it for null.
        /// </summary>
        public IBitmapImageService ImageService { get; set; }

        /// <summary>
        /// Throws ArgumentNullException for a null sponsor config, while rows may be null.
        /// </summary>
        public DataAnalysisRowAdapter(IList<SummaryBaseItem> rows, bool isEighteen, ICoursePlaySponsorConfigService ScorecardSponsorConfig)
        {
            this.rows = rows;
            this.isEighteen = isEighteen;
            this.ScorecardSponsorConfig = ScorecardSponsorConfig ?? throw new ArgumentNullException(nameof(ScorecardSponsorConfig));
        }

        /// <summary>
        /// Dispatches on the holder's runtime class, which OnCreateViewHolder picked from the view
        /// type, then casts the row to the matching item type. Header holders have no branch here,
        /// so their state comes only from creation.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = rows[position];
            if (holder is SummaryScoresItemViewHolder)
            {
                var vh = holder as SummaryScoresItemViewHolder;

                #region Custome sponsorship code
                // Shows the golf-ball sponsor image when header stats are on; otherwise hides the
                // image view outright.
                if (ScorecardSponsorConfig.IsHeaderStatsEnabled) {
                	vh.LoadImage (ScorecardSponsorConfig.GolfBallUrl);
            	}else{
            		vh.SponsorImageView.Visibility = ViewStates.Gone;
            	}
                #endregion

                var itemScore = item as SummaryScoresItem;
                vh.SetUi(itemScore);
            }
            else if (holder is SummaryGenericItemViewHolder<StrokeValueType, double, StrokesViewHolder>)
            {
                // These generic type arguments must match those used in OnCreateViewHolder, or the
                // check fails and the row stays unbound.
                var vh = holder as SummaryGenericItemViewHolder<StrokeValueType, double, StrokesViewHolder>;
                var itemScore = item as SummaryItem<StrokeValueType, double>;
                vh.UpdateItem(itemScore);
            }
            else if (holder is SummaryGenericItemViewHolder<FairwaysType, double, FairwaysViewHolder>)
            {
                var vh = holder as SummaryGenericItemViewHolder<FairwaysType, double, FairwaysViewHolder>;
                var itemScore = item as SummaryItem<FairwaysType, double>;
                vh.UpdateItem(itemScore);
            }
            else if (holder is SummaryGenericItemViewHolder<ShortGameType, double, ShortGameViewHolder>)
            {
                var vh = holder as SummaryGenericItemViewHolder<ShortGameType, double, ShortGameViewHolder>;
                var itemScore = item as SummaryItem<ShortGameType, double>;
                vh.UpdateItem(itemScore);
            }
            else if (holder is SummaryGenericItemViewHolder<HazardsType, double, HazardsViewHolder>)
            {
                var vh = holder as SummaryGenericItemViewHolder<HazardsType, double, HazardsViewHolder>;
                var itemScore = item as SummaryItem<HazardsType, double>;
                vh.UpdateItem(itemScore);
            }
        }

        /// <summary>
        /// Generic rows all inflate the shared layout_gps_data_analysis_item and pass the view type
        /// on as the nested list's cell layout; any other view type is inflated directly as a
        /// layout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (IsGenericLayout(viewType))
            {
                var genericLayout = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_gps_data_analysis_item, parent, false);
                if (viewType == Resource.Layout.layout_gps_data_analysis_item_stroke)
                {
                    return new SummaryGenericItemViewHolder<StrokeValueType, double, StrokesViewHolder>(genericLayout, viewType);
                }
                else if (viewType == Resource.Layout.layout_gps_data_analysis_item_fairways)
                {
                    return new SummaryGenericItemViewHolder<FairwaysType, double, FairwaysViewHolder>(genericLayout, viewType);
                }
                else if (viewType == Resource.Layout.layout_gps_data_analysis_item_short_game)
                {
                    return new SummaryGenericItemViewHolder<ShortGameType, double, ShortGameViewHolder>(genericLayout, viewType);
                }
                else
                {
                    // Hazards is the only generic type left by this point, so it takes the
                    // fallback branch.
                    return new SummaryGenericItemViewHolder<HazardsType, double, HazardsViewHolder>(genericLayout, viewType);
                }
            }
            else
            {
                var layout = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
                // Any non-generic type other than scores is treated as the header.
                if (viewType == Resource.Layout.layout_gps_data_analysis_item_scores)
                {
                    return new SummaryScoresItemViewHolder(layout);
                }
                else
                {

                    #region Custom sponsership code
                    // The captions come from the fields that the GetItemViewType call for this
                    // header row has just set.
                    var vh = new SummaryHeaderViewHolder(layout, isEighteen, headerHoles9Text, ImageService, headerHoles18Text);

                    if (ScorecardSponsorConfig.IsHeaderStatsEnabled) {
                    	vh.LoadImage(ScorecardSponsorConfig?.HeaderSponsorUrlBlack);
                	}else{
                		// With header stats off, the whole header sponsor area is hidden.
                		vh.headerLayout.Visibility = ViewStates.Gone;
                	}
                    #endregion

                    // The adapter subscribes once per created holder, so that holder's selections
                    // reach OnHolesSelected for as long as it lives.
                    vh.Btn18Seleced += OnBtn18Seleced;
                    vh.Btn9Seleced += OnBtn9Seleced;
                    return vh;
                }
            }
        }

        

        /// <summary>
        /// The sender is the segmented group view, and its context is passed on. The event value
        /// carries the header's adapter position.
        /// </summary>
        void OnBtn18Seleced(object sender, IntEventArgs e)
        {
            var s = sender as View;
            OnHolesSelected(true, e.Value, s.Context);
        }

        void OnBtn9Seleced(object sender, IntEventArgs e)
        {
            var s = sender as View;
            OnHolesSelected(false, e.Value, s.Context);
        }

        /// <summary>
        /// Looks the row up by the position sent from the holder. If that row is not a
        /// SummaryHeader, the as-cast gives null and no callback runs. The context argument is not
        /// used here.
        /// </summary>
        private void OnHolesSelected(bool isEighteenBtn, int index, Context context)
        {
            var header = rows[index] as SummaryHeader;
            if (isEighteenBtn)
            {
                header?.EighteenBtnClick?.Invoke();
            }
            else
            {
                header?.NineBtnClick?.Invoke();
            }
        }

        /// <summary>
        /// True for the four types that share the nested-list layout; scores and header are
        /// excluded.
        /// </summary>
        public bool IsGenericLayout(int viewType)
        {
            return viewType == Resource.Layout.layout_gps_data_analysis_item_stroke ||
                   viewType == Resource.Layout.layout_gps_data_analysis_item_fairways ||
                   viewType == Resource.Layout.layout_gps_data_analysis_item_short_game ||
                   viewType == Resource.Layout.layout_gps_data_analysis_item_hazards;
        }


        /// <summary>
        /// Class checks run in a fixed order, with SummaryScoresItem tested first. An unknown row
        /// type throws NotSupportedException, so every row class shown in the list must appear
        /// here.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var item = rows[position];
            if (item is SummaryScoresItem)
            {
                return Resource.Layout.layout_gps_data_analysis_item_scores;
            }
            else if (item is SummaryItem<StrokeValueType, double>)
            {
                return Resource.Layout.layout_gps_data_analysis_item_stroke;
            }
            else if (item is SummaryItem<FairwaysType, double>)
            {
                return Resource.Layout.layout_gps_data_analysis_item_fairways;
            }
            else if (item is SummaryItem<ShortGameType, double>)
            {
                return Resource.Layout.layout_gps_data_analysis_item_short_game;
            }
            else if (item is SummaryItem<HazardsType, double>)
            {
                return Resource.Layout.layout_gps_data_analysis_item_hazards;
            }
            else if (item is SummaryHeader)
            {
                var header = item as SummaryHeader;
                // Caches the captions as a side effect, and ToUpper throws if either text is null.
                // With several headers, the last one asked for wins.
                headerHoles9Text = header.NineHolesBtnText.ToUpper();
                headerHoles18Text = header.EighteenHolesBtnText.ToUpper();

                return Resource.Layout.layout_gps_data_analysis_item_header;
            }
            else
            {
                throw new NotSupportedException("List item not supported");
            }

        }
    }

    /// <summary>
    /// Header row with the 18/9 hole selector and the sponsor banner. It raises Btn18Seleced or
    /// Btn9Seleced with its adapter position when the selection changes.
    /// </summary>
    public class SummaryHeaderViewHolder : RecyclerView.ViewHolder
    {
        private CyleRa.Droid.Views.SegmentedGroup segmentedGroup;
        private AppCompatRadioButton btn18;
        private AppCompatRadioButton btn9;
        public View headerLayout;
        public IBitmapImageService BitmapImageService { get; set; }

        #region Sponsor version only
        
        /// <summary>
        /// Looked up with FindViewById on every access rather than cached.
        /// </summary>
        protected ImageView SponsorImageView => ItemView.FindViewById<ImageView>(Resource.Id.evreVex_sponsor_img);

        ImageView sponsorImageView;
        NetworkImageView _networkImageView;
        //Look Force default logo to NetworkImageView
        static int DefaultSponsorLogo = Resource.Drawable.ratingbar_white;

        
        #endregion

        public SummaryHeaderViewHolder(View itemView, bool isEighteen, string headerHoles9Text, IBitmapImageService imageService, string headerHoles18Text) : base(itemView)
        {
            segmentedGroup = itemView.FindViewById<CyleRa.Droid.Views.SegmentedGroup>(Resource.Id.hole_selector);
            btn18 = itemView.FindViewById<AppCompatRadioButton>(Resource.Id.holes18);
            btn9 = itemView.FindViewById<AppCompatRadioButton>(Resource.Id.holes9);
            // Public so the adapter can hide the sponsor header area.
            headerLayout = itemView.FindViewById<View>(Resource.Id.linearLayout_tm);

            _networkImageView = new NetworkImageView(sponsorImageView, imageService, DefaultSponsorLogo);


            // Any checked id other than holes18 is reported as a 9-hole choice. AdapterPosition is
            // read at event time so the adapter can find the header row, and the segment styling
            // is reapplied after each change.
            segmentedGroup.CheckedChange += (sender, args) =>
            {
                var id = args.CheckedId;
                if (id == Resource.Id.holes18)
                {
                    Btn18Seleced?.Invoke(sender, new IntEventArgs(AdapterPosition));
                }
                else
                {
                    Btn9Seleced?.Invoke(sender, new IntEventArgs(AdapterPosition));
                }

                UiUtils.OptionsSegmentDefault(segmentedGroup);
            };

            // The initial selection follows the isEighteen flag given by the adapter.
            if(isEighteen)
            {
                segmentedGroup.Check(Resource.Id.holes18);
            }
            else
            {
                segmentedGroup.Check(Resource.Id.holes9);
            }


            // Captions are set after the check, and OptionsSegmentDefault then restyles the group
            // with them.
            btn18.Text = headerHoles18Text;
            btn9.Text = headerHoles9Text;
            UiUtils.OptionsSegmentDefault(segmentedGroup);
        }

        /// <summary>
        /// Public delegate fields rather than events; the adapter adds its handlers right after
        /// construction.
        /// </summary>
        public EventHandler<IntEventArgs> Btn18Seleced;
        public EventHandler<IntEventArgs> Btn9Seleced;

        #region Sponsor version only
        /// <summary>
        /// Clears to an empty placeholder first so a reused view does not show a previous image,
        /// then loads the URL with FFImageLoading. Success shows the view and error hides it, each
        /// posted to ItemView so the change runs on the UI thread.
        /// </summary>
        public void LoadImage(string url)
        {
            SponsorImageView.SetImageResource (Resource.Drawable.empty_image);

            ImageService.Instance.LoadUrl(url)
                .Success(() =>
                {
                    ItemView.Post(() =>
                    {
                        SponsorImageView.Visibility = ViewStates.Visible;
                    });
                })
                .Error((obj) =>
                {
                    ItemView.Post(() =>
                    {
                        SponsorImageView.Visibility = ViewStates.Gone;
                    });
                })
                .Into(SponsorImageView);
        }
        #endregion
    }

    /// <summary>
    /// Score summary row: best, average and worst texts, six styled percentage lines and an
    /// animated ring chart.
    /// </summary>
    public class SummaryScoresItemViewHolder : RecyclerView.ViewHolder
    {
        private AmazingChartView chart;
        private TextView titleText, bestText, averageText, worstText, tripleText;
        private TextView doubleText, bogeyText, parText, birdieText, eagleText;
        public IBitmapImageService BitmapImageService { get; set; }

        #region Sponsor version only
        /// <summary>
        /// Looked up on every access; the adapter hides it directly when sponsor stats are off.
        /// </summary>
        public ImageView SponsorImageView => ItemView.FindViewById<ImageView>(Resource.Id.view_tester23);
        NetworkImageView networkImageView;
        //Look Force default logo to NetworkImageView
        public static int DefaultSponsorLogo = Resource.Drawable.ratingbar_white;
        #endregion

        public SummaryScoresItemViewHolder(View itemView) : base(itemView)
        {
            titleText = itemView.FindViewById<TextView>(Resource.Id.title);
            bestText = itemView.FindViewById<TextView>(Resource.Id.bestTxt);
            averageText = itemView.FindViewById<TextView>(Resource.Id.aveTxt);
            worstText = itemView.FindViewById<TextView>(Resource.Id.worstTxt);
            tripleText = itemView.FindViewById<TextView>(Resource.Id.tripleTxt);
            doubleText = itemView.FindViewById<TextView>(Resource.Id.doubleTxt);
            bogeyText = itemView.FindViewById<TextView>(Resource.Id.bogeyTxt);
            parText = itemView.FindViewById<TextView>(Resource.Id.parTxt);
            birdieText = itemView.FindViewById<TextView>(Resource.Id.birdieTxt);
            eagleText = itemView.FindViewById<TextView>(Resource.Id.eagleTxt);
            chart = itemView.FindViewById<AmazingChartView>(Resource.Id.amazingChart);

            
        }

        /// <summary>
        /// Non-positive best, average and worst scores print as "0". item.Items must hold at least
        /// six entries, in the order eagle, birdie, par, bogey, double, triple; fewer entries throw
        /// when indexed.
        /// </summary>
        public void SetUi(SummaryScoresItem item)
        {
            titleText.Text = item.Title;
            bestText.Text = item.BestScore > 0 ?  item.BestScore.ToString(): "0";
            averageText.Text = item.AverageScore > 0 ? item.AverageScore.ToString() : "0";
            worstText.Text = item.WorstScore > 0 ? item.WorstScore.ToString() : "0";

            // labelHint is a format string filled with the label as {0} and the value as {1} for
            // each of the six lines below.
            var labelHint = ItemView.Context.GetString(Resource.String.text_stats);

            var tripleLabel = ItemView.Context.GetString(Resource.String.triple_0_stats);
            var doubleLabel = ItemView.Context.GetString(Resource.String.double_0_stats);
            var bogeyLabel = ItemView.Context.GetString(Resource.String.bogey_0_stats);
            var parLabel = ItemView.Context.GetString(Resource.String.par_0_stats);
            var birdieLabel = ItemView.Context.GetString(Resource.String.birdie_0_stats);
            var eagleLabel = ItemView.Context.GetString(Resource.String.eagle_0_stats);



            // The counter walks that fixed order, and each value is cast to float for the chart
            // and the text.
            var i = 0;
            var eagle = (float)item.Items[i++].Value;
            var birdie = (float)item.Items[i++].Value;
            var par = (float)item.Items[i++].Value;
            var bogey = (float)item.Items[i++].Value;
            var duble = (float)item.Items[i++].Value;
            var triple = (float)item.Items[i++].Value;

            var eagleColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorEagle));
            var birdieColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorBirdie));
            var parColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorPar));
            var bogeyColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorBogey));
            var doubleColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorDouble));
            var tripleColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.colorOther));

            var textColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.grey_800));


            // Indices 0 to 5 stagger the entry animations, with triple first and eagle last.
            ApplyStyle(tripleText, string.Format(labelHint, tripleLabel, triple), tripleLabel, tripleColor, textColor, 0);
            ApplyStyle(doubleText, string.Format(labelHint, doubleLabel, duble), doubleLabel, doubleColor, textColor, 1);
            ApplyStyle(bogeyText, string.Format(labelHint, bogeyLabel, bogey), bogeyLabel, bogeyColor, textColor, 2);
            ApplyStyle(parText, string.Format(labelHint, parLabel, par), parLabel, parColor, textColor, 3);
            ApplyStyle(birdieText, string.Format(labelHint, birdieLabel, birdie), birdieLabel, birdieColor, textColor, 4);
            ApplyStyle(eagleText, string.Format(labelHint, eagleLabel, eagle), eagleLabel, eagleColor, textColor, 5);

            // The six values are added as floats and the total rounded before the checks below.
            int sum = (int)Math.Round(triple + duble + bogey + par + birdie + eagle);

            AmazinChartValues chartValues = null;
            // The ring shows the real split only when the six values, rounded to int, total
            // exactly 100; any other total falls back to a full bogey ring. For example, 33.3 +
            // 33.3 + 33.4 gives 100 and is drawn, and 99.9 rounds to 100 and is drawn too.
            if(sum == 0)
            {
                // A zero total draws the ring entirely in the bogey slot, the same as the
                // fallback.
                chartValues = new AmazinChartValues(0f,0f,100f,0f,0f,0f,-270, 0);
            }
            else if(sum == 100)
            {
                chartValues = new AmazinChartValues(triple, duble, bogey,par,birdie,eagle, -270, 0);
            }
            else
            {
                chartValues = new AmazinChartValues(0f, 0f, 100f, 0f,0f,0f, -270, 0);
            }

            chart.SetValues(chartValues);
            chart.StartAnimation(700);
        }

        /// <summary>
        /// Colours the first character, the label and the value separately. The offsets assume the
        /// text is one marker character, then the label, one separator character and the value. For
        /// example, label "Par" (3 characters) gives marker 0–1, label 1–4 and value 5 to the end,
        /// shown bold and 1.1 times larger.
        /// </summary>
        public void ApplyStyle(TextView tv, string text, string label, Color color, Color labelColor, int index)
        {
            ISpannable spannable = new SpannableString(text);
            spannable.SetSpan(new ForegroundColorSpan(color), 0, 1, SpanTypes.ExclusiveExclusive);
            spannable.SetSpan(new ForegroundColorSpan(labelColor), 1, label.Length + 1, SpanTypes.ExclusiveExclusive);
            spannable.SetSpan(new ForegroundColorSpan(color), label.Length + 2, text.Length, SpanTypes.ExclusiveExclusive);
            spannable.SetSpan(new StyleSpan(TypefaceStyle.Bold), label.Length + 2, text.Length, SpanTypes.ExclusiveExclusive);
            spannable.SetSpan(new RelativeSizeSpan(1.1f), label.Length + 2, text.Length, SpanTypes.ExclusiveExclusive);

            tv.SetText(spannable, TextView.BufferType.Spannable);

            // The line starts invisible and 500 px to the right, then fades and slides in over 500
            // ms. The delay is 50 ms per index, so index 5 starts 250 ms late.
            tv.Alpha = 0f;
            var alpha = ObjectAnimator.OfFloat(tv, "alpha", 0f, 1f);
            var translation = ObjectAnimator.OfFloat(tv, "translationX", 500f, 0f);

            AnimatorSet set = new AnimatorSet();
            set.PlayTogether(translation, alpha);
            set.SetDuration(500);
            set.StartDelay = 50 * index;
            set.Start();
        }

        #region Sponsor version only
        /// <summary>
        /// Same placeholder-then-load flow as the header's LoadImage, using FFImageLoading's shared
        /// ImageService.Instance.
        /// </summary>
        public void LoadImage(string url)
        {
            SponsorImageView.SetImageResource (Resource.Drawable.empty_image);

            ImageService.Instance.LoadUrl(url)
                .Success(() =>
                {
                    ItemView.Post(() =>
                    {
                        SponsorImageView.Visibility = ViewStates.Visible;
                    });
                })
                .Error((obj) =>
                {
                    ItemView.Post(() =>
                    {
                        SponsorImageView.Visibility = ViewStates.Gone;
                    });
                })
                .Into(SponsorImageView);
        }
        #endregion
    }

    /// <summary>
    /// Row that shows a title and a nested grid of LabelValue cells. T and V type the values, and
    /// VH is the cell holder class created by reflection.
    /// </summary>
    public class SummaryGenericItemViewHolder<T, V,VH> : RecyclerView.ViewHolder where VH : RecyclerView.ViewHolder
    {
        private RecyclerView recyclerView;
        private TextView titleText;
        /// <summary>
        /// The outer view type, reused as the layout for the nested cells.
        /// </summary>
        private int layout;

        public SummaryGenericItemViewHolder(View itemView, int layout) : base(itemView)
        {
            recyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            titleText = itemView.FindViewById<TextView>(Resource.Id.title);
            this.layout = layout;
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
        }

        /// <summary>
        /// Builds a fresh nested adapter on each bind. The grid's span count equals the adapter's
        /// item count, so all cells share one row; with EmptyData the count is 1 and the no-data
        /// cell fills it. SwapAdapter with true recycles the old cells.
        /// </summary>
        public void UpdateItem(SummaryItem<T, V> item)
        {
            titleText.Text = item.Title;
            var adapter = new SummaryItemRowAdapter<T, V, VH>(item.Items, layout, item.EmptyData, item.NoDataMessage);

            #region Sponsor version only
            //Setting a dinamic GridLayoutManager Span Count
            GridLayoutManager Glm = new GridLayoutManager(ItemView.Context, adapter.ItemCount);
            recyclerView.SetLayoutManager(Glm);
            #endregion

            recyclerView.SwapAdapter(adapter, true);
        }
    }

    /// <summary>
    /// Nested adapter that shows either every LabelValue as a VH cell or, when emptyData is set, a
    /// single no-data cell.
    /// </summary>
    public class SummaryItemRowAdapter<T, V,VH> : RecyclerView.Adapter where VH : RecyclerView.ViewHolder
    {
        private IList<LabelValue<T, V>> Items { get; set; }

        private string noDataText;

        private int layout;

        private bool emptyData;

        public SummaryItemRowAdapter(IList<LabelValue<T, V>> items, int layout, bool noData, string noDataText)
        {
            this.Items = items;
            this.layout = layout;
            this.noDataText = noDataText;

            this.emptyData = noData;

        }

        /// <summary>
        /// When emptyData is set, it reports one row for the message whatever Items holds.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (!emptyData)
                {
                    return Items.Count;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Casts the entry to the holder's own value type; if T differs from that type, the cast
        /// yields null.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is NoDataViewHolder)
            {
                var noData = holder as NoDataViewHolder;
                noData.Label.Text = noDataText;
            }
            else if (holder is StrokesViewHolder)
            {
                var vh = holder as StrokesViewHolder;
                var value = Items[position] as LabelValue<StrokeValueType, double>;
                vh.SetUi(value);
            }
            else if (holder is FairwaysViewHolder)
            {
                var vh = holder as FairwaysViewHolder;
                var value = Items[position] as LabelValue<FairwaysType, double>;
                vh.SetUi(value);
            }
            else if (holder is ShortGameViewHolder)
            {
                var vh = holder as ShortGameViewHolder;
                var value = Items[position] as LabelValue<ShortGameType, double>;
                vh.SetUi(value);
            }
            else if (holder is HazardsViewHolder)
            {
                var vh = holder as HazardsViewHolder;
                var value = Items[position] as LabelValue<HazardsType, double>;
                vh.SetUi(value);
            }
        }

        /// <summary>
        /// Inflates the given type as a layout. Only the configured layout gets a VH, built with
        /// Activator.CreateInstance, so VH needs a public constructor taking a View. Any other type
        /// becomes a NoDataViewHolder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var layout = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == this.layout)
            {
                return (RecyclerView.ViewHolder)Activator.CreateInstance(typeof(VH), layout);
            }
            return new NoDataViewHolder(layout);
        }

        /// <summary>
        /// Every position shares one type: the no-data layout when empty, otherwise the configured
        /// cell layout.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (emptyData)
            {
                return Resource.Layout.layout_gps_data_analysis_item_no_data;
            }
            return layout;
        }
    }
}
