namespace CyleRa.Mobile.Rewards
{
    /// <summary>
    /// UI text for the rewards screens; fields are mutable statics so a platform may replace them.
    /// </summary>
    public static class RewardsModuleResource
    {
        // Dashboard
        public static string Rewards = "Rewards";
        public static string RewardAvailable = "Reward Available";
        public static string RewardsAvailable = "Rewards Available";
        public static string RewardEarned = "Rewards Earned";
        public static string ViewAll = "View All";
        public static string LearnMoreText = "Learn more about rewards";
        public static string LifeTimePointsEarned = "Lifetime Points Earned";
        public static string NoAvailableRewards = "You have no rewards available yet.";
        public static string NoAvailableCredits = "You have no credits available yet.";
        public static string CopyRewardsCode = "Copy Code";
        public static string RewardsProgramInfographicImageUrl = "https://www.golfsite.example/rewards/infographic.png";

        // Credits and savings
        public static string TeeTimeCredits = "Tee Time Credits";
        public static string WorryFreeCredits = "Worry Free Credits";
        public static string WaivedFeeCredits = "Waived Fee Credits";
        public static string AvailableCredits = "Available Credits";
        public static string Savings = "Savings";
        public static string ActualSavings = "Actual Savings";
        public static string EstimatedSavings = "Estimated Savings";
        public static string ActualSavingsInfo = "What you have saved with your membership benefits so far.";
        public static string WaivedFeeInfo = "Booking fees waived on your tee times.";
        public static string FreeMember = "Free Member";
        public static string LanreDorVideo = "Watch the video";
        public static string ElreLixRewardsName = "Rewards";
        public static string ElreLixLegacyDealPassRewards = "Legacy Deal Pass Rewards";

        // Terms
        public static string TermsAndConditions = "Terms & Conditions";
        public static string TermsAndConditionTitle = "Terms & Conditions";
        public static string TermsAndCondition = "Rewards are subject to the program's terms and conditions.";
        public static string TermsAndConditionsUrl = "https://www.golfsite.example/rewards/terms";

        // Log in
        public static string LogInToSeeRewards = "Log In to See Your Rewards";
        public static string YouMustBeLoggedInToView = "You must be logged in to view your rewards.";
        public static string LogIn = "Log In";
        public static string LoginTitle = "Log In to See Your Rewards";
        public static string LoginMessage = "Log in to see the rewards and credits you have earned.";
        public static string LoginBtnLabel = "Log In";

        // Errors
        public static string Error = "Error";
        public static string UnableToLoadRewards = "Unable to load your rewards. Please try again.";
        public static string OK = "OK";

        public static string ExpirationDateCopy(int month, int day, int year) => $"Expires {month}/{day}/{year}";

        public static string EarnedDateCopy(int month, int day, int year) => $"Earned {month}/{day}/{year}";
    }
}
