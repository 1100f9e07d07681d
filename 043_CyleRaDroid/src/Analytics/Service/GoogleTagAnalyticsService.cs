/*
 * Sends app analytics through Google Tag Manager's data layer, and uses a Google Analytics tracker
 * for campaign hits. A subclass's Initialize calls InitializeTagManagerInBackground, which loads
 * the container on a worker task, stores the tag manager, replays events queued in the meantime
 * and then creates the tracker. Screen and custom events go through QueuePushEvent, so calls made
 * before the tag manager exists are kept. Ecommerce calls and campaign hits are not queued:
 * ecommerce pushes clear the previous ecommerce object, push the new one and force a dispatch,
 * logging any exception.
 */
using Android.Content;
using Android.Gms.Analytics;
using Android.Gms.Common.Apis;
using Android.Gms.Tagmanager;
using Android.Runtime;
using CyleRa.Business.Service;
using CyleRa.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Android.Gms.Tagmanager.DataLayer;

namespace CyleRa.Droid.Analytics.Service
{
    public abstract class GoogleTagAnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// Holds events pushed while tagManager is still null; it is a concurrent queue because
        /// adds and the background drain can run on different threads.
        /// </summary>
        private readonly IProducerConsumerCollection<AnalyticsEvent> queuedEvents = new ConcurrentQueue<AnalyticsEvent>();
        /// <summary>
        /// Null until the background load assigns it; QueuePushEvent uses that null to choose
        /// between queuing and pushing.
        /// </summary>
        protected TagManagerClass tagManager;
        protected Tracker analyticsTracker;

        public abstract void Initialize(Context context);
        protected abstract void OnTrackEventException(Exception ex);

        public void OnScreenView(string screenName)
        {
            // An empty name pushes nothing; a null name matches no case label and falls through to
            // default.
            switch (screenName)
            {
                case "" :
                {
                    break;
                }

                default :
                {
                    var data = MapOf("screenName", screenName);
                    QueuePushEvent("openScreen", data);
                    break;
                }
            }
        }

        public void OnEvent(string eventName, string category, string action, string label)
        {
            var data = MapOf(
                "eventCategory", category,
                "eventAction", action,
                "eventLabel", label
            );
            QueuePushEvent(eventName, data);
        }

        public void OnCampaignHit(string campaignUrl)
        {
            // The hit is sent only once the tracker exists; before that it is neither queued nor
            // retried.
            if (analyticsTracker != null)
            {
                try
                {
                    // Campaign parameters are read from the URL itself; any exception while
                    // building or sending the hit is logged and not rethrown.
                    var data = new Android.Gms.Analytics.HitBuilders.EventBuilder()
                        .SetCampaignParamsFromUrl(campaignUrl)
                        .Build();
                    analyticsTracker.Send(data);
                }
                catch (System.Exception e)
                {
                    CyleRa.Business.Service.ExceptionService.LogException(e);
                }
            }
        }

        // Google Analytics Ecommerce Callers 
        public void OnProductDetailView(IList<TransactionItem> items)
        {
            OnEcommerceEvent(items, "productDetailView", TransactionKeys.Detail);
        }

        public void OnAddToCart(IList<TransactionItem> items)
        {
            OnEcommerceEvent(items, "addToCart", TransactionKeys.Add);
        }

        public void OnRemoveFromCart(IList<TransactionItem> items)
        {
            OnEcommerceEvent(items, "removeFromCart", TransactionKeys.Remove);
        }

        public void OnCheckoutStep(IList<TransactionItem> items, int step)
        {
            try
            {
                // Built inside out as ecommerce → checkout → {actionField → {step}, products →
                // [...]}; for step 2 the action field holds 2 under
                // TransactionKeys.TransactionStep.
                var actionFieldObjects = MapOf(
                    TransactionKeys.TransactionStep, step
                ) as Java.Lang.Object;

                var checkoutObject = MapOf(
                    TransactionKeys.ActionField, actionFieldObjects,
                    TransactionKeys.Products, GetProductsObject(items)
                ) as Java.Lang.Object;

                var ecommerceObjects = MapOf(
                    TransactionKeys.Checkout, checkoutObject
                ) as Java.Lang.Object;

                //clear the previous ecommerce object.
                ClearEcommerceLayer();

                // Unlike screen events this push is not queued; if tagManager is still null, the
                // resulting exception is caught and logged below.
                tagManager.DataLayer.PushEvent("checkout", MapOf(
                    TransactionKeys.Ecommerce, ecommerceObjects
                ));
                //Force a dispatch to make sure the event is tracked right away
                ForceDataLayerDispatch();
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e);
            }
        }

        public void OnPurchase(TransactionData transaction)
        {
            try
            {
                // Revenue is taken from DueOnline and shipping is always sent as 0; the products
                // come from transaction.Items.
                var actionFieldObjects = MapOf(
                    TransactionKeys.TransactionId, transaction.Id,
                    TransactionKeys.TransactionAffiliation, transaction.Affiliation,
                    TransactionKeys.TransactionRevenue, transaction.DueOnline,
                    TransactionKeys.TransactionTax, transaction.SalesTaxTotal,
                    TransactionKeys.TransactionShipping, 0,
                    TransactionKeys.TransactionCurrencyCode, transaction.CurrencyCode
                ) as Java.Lang.Object;

                var purchaseObjects = MapOf(
                    TransactionKeys.ActionField, actionFieldObjects,
                    TransactionKeys.Products, GetProductsObject(transaction)
                ) as Java.Lang.Object;

                var ecommerceObjects = MapOf(
                    TransactionKeys.Purchase, purchaseObjects
                ) as Java.Lang.Object;

                //clear the previous ecommerce object.
                ClearEcommerceLayer();

                tagManager.DataLayer.PushEvent("purchase", MapOf(
                    TransactionKeys.Ecommerce, ecommerceObjects
                ));
                //Force a dispatch to make sure the event is tracked right away
                ForceDataLayerDispatch();
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e);
            }
        }

        /// <summary>
        /// Shared by the product detail, add and remove calls; action is the TransactionKeys entry
        /// that wraps the products, so addToCart pushes ecommerce → Add → {products}.
        /// </summary>
        private void OnEcommerceEvent(IList<TransactionItem> items, string eventName, string action)
        {
            try
            {
                var purchaseObjects = MapOf(
                    TransactionKeys.Products, GetProductsObject(items)
                ) as Java.Lang.Object;

                var ecommerceObjects = MapOf(
                    action, purchaseObjects
                ) as Java.Lang.Object;

                //clear the previous ecommerce object.
                ClearEcommerceLayer();

                tagManager.DataLayer.PushEvent(eventName, MapOf(
                    TransactionKeys.Ecommerce, ecommerceObjects
                ));
                //Force a dispatch to make sure the event is tracked right away
                ForceDataLayerDispatch();
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e);
            }
        }

        // Transaction Ecommerce Objects 

        private Java.Lang.Object GetProductsObject(TransactionData transaction)
        {
            return GetProductsObject(transaction?.Items);
        }

        /// <summary>
        /// Maps each item, in list order, to a product map of name, id, category, price, quantity
        /// and currency code, then wraps the maps in a data layer list.
        /// </summary>
        private Java.Lang.Object GetProductsObject(IList<TransactionItem> items)
        {
            IEnumerable<Java.Lang.Object> produts = items?.Select(item => MapOf(
                 TransactionKeys.ProductName, item.Name,
                 TransactionKeys.ProductId, item.Id,
                 TransactionKeys.ProductCategory, item.Category,
                 TransactionKeys.ProductPrice, item.Price,
                 TransactionKeys.ProductQuantity, item.Quantity,
                 TransactionKeys.ProductCurrencyCode, item.CurrencyCode
            ) as Java.Lang.Object);

            var productsObject = ListOf(produts.ToArray()) as Java.Lang.Object;
            return productsObject;
        }

        /// <summary>
        /// Pushes a null ecommerce value so that fields from an earlier ecommerce push are not
        /// merged into the next one, because the data layer merges pushed maps into its current
        /// state.
        /// </summary>
        private void ClearEcommerceLayer()
        {
            tagManager.DataLayer.Push(MapOf(
                TransactionKeys.Ecommerce, null
            ));
        }

        /// <summary>
        /// Asks the tag manager to send its queued hits right away.
        /// </summary>
        private void ForceDataLayerDispatch()
        {
            tagManager.Dispatch();
        }

        /// <summary>
        /// Returns at once; the load, the replay and the tracker creation run on a thread pool
        /// task, so the caller cannot tell when the tag manager becomes available.
        /// </summary>
        protected void InitializeTagManagerInBackground(Context context, string containerId, int defaultContainerResId, string googleAnalyticsPropertyId, bool isVerboseLoggingEnabled)
        {
            Task.Run(async () =>
            {
                var tagManager = await InitializeTagManagerAsync(context, containerId, defaultContainerResId, isVerboseLoggingEnabled);
                // Assigned before draining, so calls that arrive from now on push directly instead
                // of joining the queue.
                this.tagManager = tagManager;
                // Replays queued events in the order they were added; TryTake returns false once
                // the queue is empty.
                while (queuedEvents.TryTake(out var item))
                {
                    PushEvent(item.name, item.data);
                }

                // The tracker is created only after the replay, so campaign hits are dropped until
                // this runs.
                var analytics = GoogleAnalytics.GetInstance(context);
                analyticsTracker = analytics.NewTracker(googleAnalyticsPropertyId);
            });
        }

        private async Task<TagManagerClass> InitializeTagManagerAsync(Context context, string containerId, int defaultContainerResId, bool isVerboseLoggingEnabled)
        {
            var tagManager = TagManagerClass.GetInstance(context);
            tagManager.SetVerboseLoggingEnabled(isVerboseLoggingEnabled);

            // Loads the container by id, preferring a saved or downloaded version over the bundled
            // default resource.
            var pendingResult = tagManager.LoadContainerPreferNonDefault(containerId, defaultContainerResId);
            // Awaits the pending result without blocking, then casts the Java result to a
            // container holder.
            var result = await pendingResult.AsAsync<IResult>();
            var resultHolder = result.JavaCast<IContainerHolder>();
            // Lets subclasses react to the load status before the tag manager is returned.
            OnContainerHolder(resultHolder);

            return tagManager;
        }

        protected virtual void OnContainerHolder(IContainerHolder holder)
        {
            if (!holder.Status.IsSuccess)
            {
                tagManager = null;
            }
        }

        /// <summary>
        /// Events that arrive before initialization are queued for replay; after that they go
        /// straight to PushEvent.
        /// </summary>
        private void QueuePushEvent(string eventName, IDictionary<string, Java.Lang.Object> data)
        {
            if (tagManager == null)
            {
                queuedEvents.TryAdd(new AnalyticsEvent(eventName, data));
                return;
            }

            PushEvent(eventName, data);
        }

        /// <summary>
        /// Push failures go to the subclass's OnTrackEventException instead of reaching the caller.
        /// </summary>
        private void PushEvent(string eventName, IDictionary<string, Java.Lang.Object> data)
        {
            try
            {
                tagManager?.DataLayer.PushEvent(eventName, data);
            }
            catch (Exception e)
            {
                OnTrackEventException(e);
            }
        }
    }

    /// <summary>
    /// An event name and its data, held in the queue until the tag manager is ready.
    /// </summary>
    class AnalyticsEvent
    {
        public readonly string name;
        public readonly IDictionary<string, Java.Lang.Object> data;

        public AnalyticsEvent(string name, IDictionary<string, Java.Lang.Object> data)
        {
            this.name = name;
            this.data = data;
        }
    }
}
