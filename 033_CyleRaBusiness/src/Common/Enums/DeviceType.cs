/*
 * Maps the two supported platforms to fixed values, Android 0 and iOS 1.
 */
namespace CyleRa.Business.Common.Enums
{
    public enum DeviceType
    {
        Android = 0,
        Ios = 1
    }
}
