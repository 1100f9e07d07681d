/*
 * Names three tooltip placements: above, below and to the right.
 */
namespace CyleRa.Compete.Droid.Util
{
    public enum TooltipPosition
    {
        Above,
        Below,
        Right
    }
}
