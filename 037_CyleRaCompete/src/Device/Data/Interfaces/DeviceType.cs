/*
 * Device kind tag with Unknown as 0, the default, then Phone and Watch.
 */
namespace CyleRa.Compete.Device.Data.Interfaces
{
    public enum DeviceType
    {
        Unknown,
        Phone,
        Watch
    }
}
