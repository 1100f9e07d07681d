/*
 * A clickable payment option with right-side text and a Position value.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class PayCheckInPaymentOptionItem : PayCheckInOnClickItem
    {
        public string Title { get; set; }

        public string TitleRight { get; set; }

        public string SubTitleRight { get; set; }

        /// <summary>
        /// True when either right-side string is null, empty or whitespace; both must hold text for
        /// it to be false.
        /// </summary>
        public bool EmptyCC => string.IsNullOrWhiteSpace(TitleRight) || string.IsNullOrWhiteSpace(SubTitleRight);

        public int Position { get; set; }
    }
}
