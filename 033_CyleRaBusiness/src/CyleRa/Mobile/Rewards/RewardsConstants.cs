namespace CyleRa.Mobile.Rewards
{
    /// <summary>
    /// Rewards info pages used when the app config gives none, and whether waived fee credits show.
    /// </summary>
    public static class RewardsConstants
    {
        public static string RewardsInfoURL = "https://www.golfsite.example/rewards/info";
        public static string RewardsTeeTimeCreditInfoURL = "https://www.golfsite.example/rewards/tee-time-credits";
        public static string RewardsWorryFreeInfoURL = "https://www.golfsite.example/rewards/worry-free";
        public static string CombinedInfoURL = "https://www.golfsite.example/rewards/combined";
        public static bool ShowWaivedFee = true;
    }
}
