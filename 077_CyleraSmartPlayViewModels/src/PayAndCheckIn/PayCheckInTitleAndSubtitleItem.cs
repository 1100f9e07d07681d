namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    /// <summary>
    /// Almost all the pay and check in items have a title this allows a view
    /// to check if it can bind to it.
    /// </summary>
    public class PayCheckInTitleAndSubtitleItem : IPayCheckInItem
    {
        /// <summary>
        /// Gets or sets the Title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the SubTitle
        /// </summary>
        public string SubTitle { get; set; }
    }
}
