namespace CyleRa.Mobile.Models.Enumerations
{
    public static class PlayerRuleUtil
    {
        /// <summary>
        /// The rule that suits exactly the given number of players; other counts give None.
        /// </summary>
        public static PlayerRule FromCount(this int count)
        {
            switch (count)
            {
                case 1:
                    return PlayerRule.SuitsOne;
                case 2:
                    return PlayerRule.SuitsTwo;
                case 3:
                    return PlayerRule.SuitsThree;
                case 4:
                    return PlayerRule.SuitsFour;
                default:
                    return PlayerRule.None;
            }
        }
    }
}
