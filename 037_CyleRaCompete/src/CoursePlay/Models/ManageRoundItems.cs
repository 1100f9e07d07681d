using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.CoursePlay.Models
{
    /// <summary>
    /// A side game of the round shown as a row; tapping it runs Click.
    /// </summary>
    public class SideGameItem : ViewItem
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// The row that starts adding a group of golfers; tapping it runs Click.
    /// </summary>
    public class AddGolfersGroupItem : ViewItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The row that shares the round with other golfers; tapping it runs Click.
    /// </summary>
    public class ShareRoundItem : ViewItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A heading and text telling the golfer what the list is looking for.
    /// </summary>
    public class LookingForItem : ViewItem
    {
        public string Header { get; set; }
        public string Body { get; set; }
    }
}
