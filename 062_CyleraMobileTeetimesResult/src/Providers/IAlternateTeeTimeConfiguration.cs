/*
 * Read-only settings for alternate tee times: an on/off flag and an override label.
 */
namespace Cylera.Mobile.TeetimesResult.Providers
{
    public interface IAlternateTeeTimeConfiguration
    {
        bool IsEnabled { get; }
        string OverrideLabel { get; }
    }
}
