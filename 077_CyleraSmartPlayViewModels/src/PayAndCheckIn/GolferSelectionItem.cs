/*
 * Adds two plain integer counts to the inherited title and subtitle, with no bounds checked
 * between them.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class GolferSelectionItem : PayCheckInTitleAndSubtitleItem
    {
        public int TotalGolferCount { get; set; }

        public int SelectGolferCount { get; set; }
    }
}
