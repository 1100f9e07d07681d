/*
 * Device placement tags; Unknown is 0 and the default.
 */
namespace CyleRa.Compete.Device.Data.Interfaces
{
    public enum DevicePosition
    {
        Unknown,
        Wrist,
        FrontLeftPocket,
        FrontRightPocket,
        RearLeftPocket,
        RearRightPocket
    }
}
