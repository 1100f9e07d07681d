/*
 * Adapts the shared inbox view model for Marketing Cloud messages. It marks every item read on
 * load and opens a tapped item's action URL as a deep link. After each count refresh it also asks
 * the feature service, on the main thread, to update the inbox badge.
 */
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.Features;
using CyleRa.Model;
using Cylera.Mobile.Notification.ViewModel.Inbox.V1;

namespace CyleRa.Business.MarketingCloud.Inbox
{
    /// <inheritdoc />
    public class MarketingCloudInboxViewModel : InboxViewModel
    {
        #region Public Properties

        /// <summary>
        /// Accessor to the feature service
        /// </summary>
        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        #endregion

        #region protected Properties

        /// <summary>
        /// Accessor to the deep link service
        /// </summary>
        protected virtual IDeepLinkService DeepLinkService => Locator.Get<IDeepLinkService>();

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override bool MarkAllAsReadOnLoad => true;

        #endregion

        /// <inheritdoc />
        public MarketingCloudInboxViewModel(IInboxViewManager viewManager) : base(viewManager)
        {
        }

        #region Protected Methods

        /// <inheritdoc />
        protected override void NavigateToItem(InboxWebItem obj)
        {
            // A null item, a null message or a blank action URL means the tap does nothing.
            if (!string.IsNullOrWhiteSpace(obj?.Message?.ActionUrl))
            {
                DeepLinkService.TryOpenDeepLink(obj.Message.ActionUrl);
            }
        }

        /// <inheritdoc />
        protected override void RefreshCount()
        {
            base.RefreshCount();

            // This runs after base.RefreshCount, and the null-conditional skips it when no badge
            // refresh action is set.
            InvokeOnMainThread(() => FeatureService.RefreshBadgeCountAction?.Invoke(GnFeatureType.Inbox));
        }

        #endregion
    }
}
