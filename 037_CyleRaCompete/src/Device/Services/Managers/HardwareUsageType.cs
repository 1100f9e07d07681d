/*
 * Hardware usage mode, Default (0) or CoursePlay.
 */
namespace CyleRa.Compete.Device.Services.Managers
{
    public enum HardwareUsageType
    {
        Default,
        CoursePlay
    }
}
