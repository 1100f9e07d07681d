namespace CyleRa.Compete.Features.HandicapLinking
{
    public enum LinkedHandicapHomeType
    {
        Homepage,
        Accounts,
        Help
    }

    /// <summary>
    /// A row of the linked-handicap home's list.
    /// </summary>
    public class LinkedHandicapHomeItem
    {
        public LinkedHandicapHomeType HandicapHomeType { get; set; }

        public string ItemText { get; set; }
    }
}
