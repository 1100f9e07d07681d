using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP;
using Cylera.Mobile.Services.Common.Providers;

namespace CyleRa.Business.Services.Membership
{
    /// <summary>
    /// Shows the membership pop-up through the presenting screen: at once the first time, then
    /// after the short delay once the user asked to be reminded later, after the long delay once
    /// the user answered otherwise. Errors go to the presenter.
    /// </summary>
    public class VipPopUpPresenterService : IMembershipPopUpService
    {
        protected const string PresentationDataCacheKey = "VipPopUpPresenterService.PopUpPresentation";

        public class PresentationData
        {
            public DateTime DatePresented { get; set; }
            public MembershipPopUpAction LastAction { get; set; }
        }

        protected ISecureCacheProvider CacheProvider => Locator.Get<ISecureCacheProvider>();

        public IMembershipPopUpPresenter Presenter { get; set; }

        public event EventHandler<MembershipPopUpAction> VipPopUpActionSelected;

        public void PresentVipPopUpIfNeeded()
        {
            if (!VipConfig.IsPopupEnabled)
                return;

            Run(async () =>
            {
                var data = await CacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey);
                var delayHours = data?.LastAction == MembershipPopUpAction.RemindLater ? TeeTimeCheckoutFlowResource.VIPShorDelay : TeeTimeCheckoutFlowResource.VIPLongDelay;
                if (data == null || (DateTime.Now - data.DatePresented).TotalHours >= delayHours)
                {
                    PresentVipPopUp();
                }
            });
        }

        public void PresentVipPopUp() => Presenter?.PresentVipPopUp(VipProductType.LanreDor);

        public void ResetVipPopUpPresentation() => Run(() => CacheProvider.InvalidateObjectAsync<PresentationData>(PresentationDataCacheKey));

        public void OnVipPopUpAction(MembershipPopUpAction action, Business.Membership.MembershipInfo membershipInfo)
        {
            Run(async () =>
            {
                // Saved before the event is raised so handlers see the new delay already stored.
                await SaveAsync(data => data.LastAction = action);
                VipPopUpActionSelected?.Invoke(this, action);
            });
        }

        public void ReportPopUpPresentation(Business.Membership.MembershipInfo membershipInfo)
            => Run(() => SaveAsync(data => data.DatePresented = DateTime.Now));

        protected virtual async Task SaveAsync(Action<PresentationData> change)
        {
            var data = await CacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey) ?? new PresentationData();
            change(data);
            await CacheProvider.InsertObjectAsync(PresentationDataCacheKey, data);
        }

        protected void Run(Func<Task> work) => Task.Run(async () =>
        {
            try
            {
                await work();
            }
            catch (Exception ex)
            {
                Presenter?.OnVipPopUpError(ex);
            }
        });
    }
}
