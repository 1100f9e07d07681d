/*
 * Shows a bottom sheet listing the rates of the tee time selected in the target fragment, which
 * must implement IMultirateActionsProvider. The expanded-view flag is stored in the fragment
 * Arguments so OnCreate can restore it when the fragment is rebuilt through the parameterless
 * constructor. The same file defines view holders used by the hot-deal adapters: a horizontal
 * tile-row holder, the next-day tile, the sold-out tile and a detailed rate row with sponsor image
 * and marketing tag.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Mobile.AppStyle.Droid;
using static Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.MultirateBottomSheetDialogFragment;
using Google.Android.Material.BottomSheet;
using static Android.Views.View;
using Android.Animation;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class MultirateBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        public static string TagName => "TAG_MultirateBottomSheetDialogFragment";
        IMultirateActionsProvider viewProvider;
        protected bool useExpandedTeetimeView;

        const string UseExpandedTeetimeViewKey = "use_expanded_teetime_view";

        /// <summary>
        /// Used when Android recreates the fragment; useExpandedTeetimeView is then recovered from
        /// Arguments in OnCreate.
        /// </summary>
        public MultirateBottomSheetDialogFragment()
        {
        }

        public MultirateBottomSheetDialogFragment(bool useExpandedTeetimeView)
        {
            this.useExpandedTeetimeView = useExpandedTeetimeView;
            // Saving the flag in a Bundle keeps it across recreation, where fields set by the
            // other constructor would be lost.
            var args = new Bundle();
            args.PutBoolean(UseExpandedTeetimeViewKey, useExpandedTeetimeView);
            Arguments = args;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Falls back to the current field value when Arguments is null or lacks the key, so an
            // instance built without arguments keeps false.
            useExpandedTeetimeView = Arguments?.GetBoolean(UseExpandedTeetimeViewKey, useExpandedTeetimeView) ?? useExpandedTeetimeView;

            // The target fragment supplies the selected item; a target of any other type, or none,
            // throws here before any view is built.
            viewProvider = TargetFragment as IMultirateActionsProvider;
            if (viewProvider == null)
            {
                throw new ViewProviderNotFoundException($"TargetFragment is expected to be of the type:{nameof(IMultirateActionsProvider)}");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_multi_rate_teetime, container, false);
            var timeText = view.FindViewById<TextView>(Resource.Id.date_value);
            var recyclerview = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);

            // Missing provider or selection is logged rather than thrown, and the sheet then shows
            // an empty time and an empty list.
            if (viewProvider?.SelectedItemResult == null)
            {
                TeeTimeResultExceptionUtil.LogException(new Exception($"NULL in multirate bottom sheet {viewProvider == null} {viewProvider?.SelectedItemResult == null}"));
            }
            timeText.Text = viewProvider?.SelectedItemResult?.TimeFormated ?? "";

            var manager = new LinearLayoutManager(Activity);
            recyclerview.SetLayoutManager(manager);
            recyclerview.SetItemAnimator(new DefaultItemAnimator());
            // An empty list stands in for null rates so the adapter always receives a collection.
            var itemList = viewProvider?.SelectedItemResult?.Rates ?? new List<ItemTeetimeResult>();
            recyclerview.SetAdapter(new MutlipleRatesAdapter(itemList, this, useExpandedTeetimeView));
            return view;
        }
    }

    /// <summary>
    /// Treats the inflated item view itself as a RecyclerView and lays its children out in a single
    /// horizontal row.
    /// </summary>
    public class HotdealTilesViewHolder : RecyclerView.ViewHolder
    {
        public RecyclerView RecyclerView { get; private set; }

        public HotdealTilesViewHolder(View itemView) : base(itemView)
        {
            // The cast fails unless the item layout's root view is a RecyclerView.
            RecyclerView = (RecyclerView)itemView;

            var manager = new LinearLayoutManager(ItemView.Context, LinearLayoutManager.Horizontal, false);
            RecyclerView.SetLayoutManager(manager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
        }
    }

    /// <summary>
    /// In expanded mode the top label gets the deal-tag icon and the bottom label the expanded
    /// next-days text; otherwise the layout's own icon and text stay.
    /// </summary>
    public class NextDayTileViewHolder : BaseResultViewHolder
    {
        public NextDayTileViewHolder(View itemView, bool useExpandedTeetimeView) : base(itemView, Resource.Id.selectable)
        {
            var topView = itemView.FindViewById<TextView>(Resource.Id.top_view);
            var bottomView = itemView.FindViewById<TextView>(Resource.Id.bottom_view);
            if (useExpandedTeetimeView){
                topView.SetCompoundDrawablesRelativeWithIntrinsicBounds(Resource.Drawable.ic_elrelix_deal_tag, 0, 0, 0);
                bottomView.Text = itemView.Context.GetString(Resource.String.expanded_next_days_deals_label);
            }
            // The orange tint is applied in both modes, after any icon swap, so it affects
            // whichever icon is present.
            DrawableModifier.TintDrawablesRelative(Resource.Color.hot_deals_orange, topView);
        }
    }
    public class SoldoutTileViewHolder : BaseResultViewHolder
    {
        public TextView Time { get; private set; }

        public SoldoutTileViewHolder(View itemView) : base(itemView, Resource.Id.selectable)
        {
            Time = itemView.FindViewById<TextView>(Resource.Id.time);
        }
    }
    /// <summary>
    /// Holds a detailed rate row; SponsorImage and Save may be absent from a layout, so their
    /// helpers check for null before use.
    /// </summary>
    public class TeetimeDetailsViewHolder : BaseResultViewHolder
    {
        public TextView Name { get; private set; }
        public TextView Time { get; private set; }
        public TextView Price { get; private set; }
        public TextView Details { get; private set; }
        public View BottomSeparator { get; private set; }
        View SponsorImage { get; set; }
        public TextView Save { get; private set; }

        public TeetimeDetailsViewHolder(View itemView) : base(itemView, Resource.Id.selectable)
        {
            Name = itemView.FindViewById<TextView>(Resource.Id.rate_name_value);
            Details = itemView.FindViewById<TextView>(Resource.Id.details_value);
            Time = itemView.FindViewById<TextView>(Resource.Id.hour_value);
            Price = itemView.FindViewById<TextView>(Resource.Id.money_value);
            Save = itemView.FindViewById<TextView>(Resource.Id.save);
            SponsorImage = itemView.FindViewById(Resource.Id.sponsorImage);
            BottomSeparator = itemView.FindViewById(Resource.Id.bottomSeparator);
        }

        public void ShowSponsorImage(bool show)
        {
            if (SponsorImage != null)
            {
                SponsorImage.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// GP mode shows the peacock icon on a blue rounded background with the configured GP text
        /// and ignores the text argument. Otherwise there is no icon, an orange background and the
        /// given text.
        /// </summary>
        public void SetMarketingText(string text, bool isGPOnly)
        {
            if (Save != null)
            {
                Save.SetCompoundDrawablesWithIntrinsicBounds(isGPOnly ? Resource.Drawable.ic_peacock : 0, 0, 0, 0);
                Save.SetBackgroundResource(isGPOnly ? Resource.Drawable.shape_gp_blue_rounded_corners : Resource.Drawable.shape_hot_deals_orange_round_corners);
                Save.Text = isGPOnly ? ServiceLocator.Get<IConfigurationProvider>()?.GPDealText : text;
                // Visibility follows the text actually set, so a null configured GP text or a
                // blank label, such as text "" with isGPOnly false, hides the tag.
                Save.Visibility = string.IsNullOrWhiteSpace(Save.Text) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
