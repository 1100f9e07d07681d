/*
 * Recycler view holder that shows a fluid Google banner ad in its ad container, together with a
 * listener that turns load results into callbacks. Initialize stores the ad item. If the context
 * or container is missing, it hides the container; otherwise it shows the container and calls
 * LoadAd. LoadAd builds a new AdView on the main thread, puts it in place of the container's
 * contents, adds the item's key-value targeting and requests an ad. CompeteAdListener then hides
 * the container on failure and shows it on success.
 */
using System;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Microsoft.Maui.ApplicationModel;
using CyleRa.Compete.Features.CoursePlay.Models;
using CyleRa.Compete.Util;
using ReportingUtil = CyleRa.Compete.Util.ReportingUtil;

namespace CyleRa.Compete.Droid.Views
{
    public class GoogleAdViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Looked up once in the constructor. It is null when the layout has no ad_container, which
        /// Initialize checks before loading.
        /// </summary>
        protected LinearLayout AdContainerView { get; set; }

        public GoogleAdItem AdItem { get; set; }

        /// <summary>
        /// A new instance is created on every LoadAd call.
        /// </summary>
        public AdView AdView { get; set; }

        public GoogleAdViewHolder(View itemView) : base(itemView)
        {
            AdContainerView = itemView.FindViewById<LinearLayout>(Resource.Id.ad_container);
        }

        public virtual void Initialize(GoogleAdItem adItem)
        {
            AdItem = adItem;
            if (ItemView?.Context == null || AdContainerView == null)
            {
                if (AdContainerView != null)
                {
                    AdContainerView.Visibility = ViewStates.Gone;
                }
                return;
            }
            AdContainerView.Visibility = ViewStates.Visible;
            LoadAd();
        }

        protected virtual void LoadAd()
        {
            // The view work is posted to the main thread because Android views must be created and
            // changed there. AdItem is read when the action runs, so a later Initialize call
            // decides which unit gets loaded.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AdView = new AdView(ItemView.Context);
                // A fluid size lets the ad fit the width it is given and set its own height.
                AdSize adSize = AdSize.Fluid;
                AdView.AdSize = adSize;
                AdView.AdUnitId = AdItem.UnitID;
                AdView.AdListener = new CompeteAdListener(OnFailedAction, OnSuccessAction);
                // Clearing first stops a rebound holder from stacking several ad views.
                AdContainerView.RemoveAllViews();
                ViewGroup.LayoutParams layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                AdView.LayoutParameters = layoutParams;
                AdContainerView.SetGravity(GravityFlags.Center);
                AdContainerView.AddView(AdView);

                AdRequest request = new AdRequest.Builder().Build();
                // Each key-value pair becomes custom targeting on the request. A null or empty map
                // sends a plain request.
                if (AdItem.AdParams != null && AdItem.AdParams.Count > 0)
                {
                    foreach ((string key, string value) in AdItem.AdParams)
                    {
                        request.CustomTargeting.PutString(key, value);
                    }
                }
                AdView.LoadAd(request);
            });
        }

        protected virtual void OnFailedAction()
        {
            AdContainerView.Visibility = ViewStates.Gone;
        }

        protected virtual void OnSuccessAction()
        {
            AdContainerView.Visibility = ViewStates.Visible;
        }
    }

    public class CompeteAdListener : AdListener
    {
        public Action OnFailedAction { get; set; }
        public Action OnSuccessAction { get; set; }

        public CompeteAdListener(Action onFailedAction, Action onSuccessAction)
        {
            OnFailedAction = onFailedAction;
            OnSuccessAction = onSuccessAction;
        }

        public override void OnAdFailedToLoad(LoadAdError errorCode)
        {
            // The callback runs before the base handler. Both actions are invoked without a null
            // check, so both must be supplied.
            OnFailedAction();
            base.OnAdFailedToLoad(errorCode);
        }

        public override void OnAdLoaded()
        {
            OnSuccessAction();
            base.OnAdLoaded();
        }
    }
}
