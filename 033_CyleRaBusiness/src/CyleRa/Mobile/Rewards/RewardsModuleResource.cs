using CyleRa.Model;

namespace CyleRa.Mobile.Rewards
{
    /// <summary>
    /// Texts of the rewards dashboard, the available rewards and the credit cards; the two
    /// addresses come from the app's configuration file.
    /// </summary>
    public static class RewardsModuleResource
    {
        public static string Rewards = "Rewards";
        public static string RewardEarned = "Reward Earned";
        public static string RewardAvailable = "Reward Available";
        public static string RewardsAvailable = "Rewards Available";
        public static string AvailableCredits = "Available Credits";
        public static string NoAvailableCredits = "You have no available credits";
        public static string NoAvailableRewards = "You have no available rewards";
        public static string ViewAll = "View All";
        public static string LearnMoreText = "Learn More";
        public static string LifeTimePointsEarned = "Lifetime Points Earned";
        public static string TeeTimeCredits = "Tee Time Credits";
        public static string WaivedFeeCredits = "Waived Fee Credits";
        public static string WorryFreeCredits = "Worry-Free Credits";
        public static string FreeMember = "Free Member";
        public static string Savings = "Savings";
        public static string EstimatedSavings = "Estimated Savings";
        public static string ActualSavings = "Actual Savings";
        public static string ActualSavingsInfo = "What you have saved on your bookings with your rewards and credits.";
        public static string WaivedFeeInfo = "Waived fee credits take the booking fee off a tee time booked with the app.";
        public static string LanreDorVideo = "Watch Video";
        public static string ElreLixRewardsName = "Rewards";
        public static string ElreLixLegacyDealPassRewards = "Deal Pass Rewards";
        public static string CopyRewardsCode = "Copy Code";
        public static string TermsAndCondition = "Rewards are subject to the program's terms and conditions.";
        public static string TermsAndConditionTitle = "Terms and Conditions";
        public static string TermsAndConditions = "Terms and Conditions";
        public static string LoginTitle = "Log In";
        public static string LoginMessage = "Log in to see your rewards";
        public static string LoginBtnLabel = "Log In";
        public static string LogIn = "Log In";
        public static string LogInToSeeRewards = "Log In to See Rewards";
        public static string YouMustBeLoggedInToView = "You must be logged in to view your rewards.";
        public static string Error = "Error";
        public static string UnableToLoadRewards = "Unable to load your rewards. Please try again.";
        public static string OK = "OK";

        public static string TermsAndConditionsUrl { get; private set; } = CyleRaAppConfig.GetValue("rewardsTermsAndConditionsUrl", false);

        public static string RewardsProgramInfographicImageUrl { get; private set; } = CyleRaAppConfig.GetValue("rewardsProgramInfographicImageUrl", false);

        public static string ExpirationDateCopy(int month, int day, int year) => $"Expires {month}/{day}/{year}";

        public static string EarnedDateCopy(int month, int day, int year) => $"Earned {month}/{day}/{year}";
    }
}
