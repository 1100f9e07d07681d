namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    /// <summary>
    /// How long a toast stays up, in milliseconds (Android's short and long toast lengths); None
    /// keeps it until it is closed.
    /// </summary>
    public enum ToastTimeOutLength : long
    {
        None = 0,
        Short = 2000,
        Long = 3500,
    }
}
