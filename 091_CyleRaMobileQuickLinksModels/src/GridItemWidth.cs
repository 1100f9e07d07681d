/*
 * Enumerates the widths a grid item can span; each value joins numerator and denominator digits,
 * so Width2_3 is 23, and the aliases share those values.
 */
namespace CyleRa.Mobile.QuickLinks.Models
{
    public enum GridItemWidth
    {
        Width1_4 = 14,
        Width1_3 = 13,
        Width1_2 = 12,
        Width2_3 = 23,
        Width3_4 = 34,
        Width1_1 = 11,
        Fourth = Width1_4,
        Third = Width1_3,
        Half = Width1_2,
        TwoThirds = Width2_3,
        ThreeFourths = Width3_4,
        Full = Width1_1,
        WideSingleItems = Width1_1,
    }


    
}
