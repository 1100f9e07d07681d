/*
 * Swing kind tags: Unknown to ShortPutt take 0 to 10 implicitly, then LargeSwing and SmallSwing
 * are fixed at 20 and 21, leaving 11 to 19 unnamed.
 */
namespace CyleRa.Compete.Device.Data.Interfaces
{
    public enum SwingTemplate
    {
        Unknown,
        Driver,
        FairwayWood,
        LongIron,
        MidIron,
        FullWedge,
        HalfWedge,
        Chip,
        SandShot,
        LongPutt,
        ShortPutt,
        LargeSwing = 20,
        SmallSwing = 21
    }
}
