/*
 * Builds the rewards web view config. It takes the base config, looks up the user's rewards
 * profile by the email on that config, and writes the rewards data path and a points-earned figure
 * into the device data. Profile lookup failures are swallowed, so the view still gets a config,
 * with points set to zero.
 */
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.Service;
using SolreZo.AppConfig;
namespace CyleRa.Business.QuickLinks
{
    public class CustomQuickLinksRewardsViewModel : BaseCustomQuickLinksWebViewModel
    {
        public override string ViewName
        {
            get { return "Sponsors - Rewards"; }
        }

        protected override string DataKey
        {
            get { return "rewardDataKey"; }
        }

        protected IRewardsService RewardsService
        {
            // Resolved from the service locator on every access, not cached.
            get { return CyleRa.Business.Locator.Get<IRewardsService>(); }
        }

        protected CheckoutConfig Config => AppConfigService.Configs?.Checkout;

        public CustomQuickLinksRewardsViewModel(IQuickLinksWebViewManager viewManager) : base(viewManager)
        {

        }

        protected override async Task<IQuickLinksConfig> GetConfigAsync()
        {
            IQuickLinksConfig config = await base.GetConfigAsync();

            // The email is only read when the base config is the concrete QuickLinksConfig;
            // otherwise null is passed and no service call is made.
            if (config?.Data != null)
            {
                // Rewards Info
                RewardsProfile rewardsProfile = await GetRewardsProfileAsync((config as QuickLinksConfig)?.EmailAddress);
                // Points earned is 100 minus the points still needed, so PointsToNextReward 30
                // gives 70. A null profile makes the nullable subtraction null, and the result
                // falls back to 0.
                float rewardPointsEarned = (float)((100 - rewardsProfile?.PointsToNextReward) ?? 0);

                config.Data.DataUrl = Config?.RewardsSectionDataPath ?? "rewards/rewards-gn-us-qa.json";
                config.Data.RewardPointsEarned = rewardPointsEarned;

            }

            return config;
        }

        protected virtual async Task<RewardsProfile> GetRewardsProfileAsync(string userEmail)
        {

            // A blank or missing email skips the service call; any exception from the service is
            // discarded and null is returned.
            if (!string.IsNullOrWhiteSpace(userEmail))
            {
                try
                {
                    RewardsProfile rewardsProfile = await RewardsService.GetCustomerRewardsProfileAsync(userEmail);
                    return rewardsProfile;
                }
                catch { }
            }

            return null;
        }
    }
}
