namespace CyleRa.Business.AppDebug.DeveloperMode
{
    /// <summary>
    /// The services the developer menu is handed by its screen.
    /// </summary>
    public interface IDeveloperModeServiceProvider
    {
    }
}
