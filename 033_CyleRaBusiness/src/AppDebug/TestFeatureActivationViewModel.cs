/*
 * Lists every active feature on a debug screen and activates the one the user picks. LoadAsync
 * filters CyleraFeaturesConstant.AllFeatures down to the active ones. It wraps each one in a
 * TestFeatureItem whose action calls ActivateFeature, then hands the list to the view manager on
 * the UI thread.
 */
using CyleRa.Business.Features;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Services.SmartPlay;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.AppDebug
{
    public class TestFeatureActivationViewModel : IDisposable
    {
        protected readonly ITestFeatureActivationViewManager viewManager;
        protected readonly ITestFeatureActivationServiceProvider serviceProvider;

        protected IAuthenticationService AuthService
        {
            get => serviceProvider.AuthService;
        }

        protected IFeatureService FeatureService
        {
            get => serviceProvider.FeatureService;
        }

        public TestFeatureActivationViewModel(ITestFeatureActivationViewManager viewManager
            , ITestFeatureActivationServiceProvider serviceProvider)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public virtual void Load()
                => Task.Run(LoadAsync);

        protected virtual async Task LoadAsync()
        {
            // Runs on the task that Load starts, so the list refresh below is sent back to the UI
            // thread.
            var all = await CyleraFeaturesConstant.GetActiveFeatures(CyleraFeaturesConstant.AllFeatures);

            var list = all.Select(CreateItem).ToList();
            viewManager.ExecuteActionOnUiThread(() => viewManager.RefreshList(list));
        }

        protected virtual TestFeatureItem CreateItem(GnFeatureItemBase x)
        {
            // Example: zone "Home" and label "Promo" give "(Home) - Promo".
            var label = $"({x.Zone}) - {x.Label}";
            return new TestFeatureItem(label, () => ActivateFeature(x));
        }

        protected virtual void ActivateFeature(GnFeatureItemBase x)
        {
            // Closes the view on the UI thread first, then activates the feature on the calling
            // thread.
            viewManager.ExecuteActionOnUiThread(viewManager.CloseView);
            FeatureService.ActivateFeature(x);
        }

        public virtual void Dispose()
        {
        }
    }
}
