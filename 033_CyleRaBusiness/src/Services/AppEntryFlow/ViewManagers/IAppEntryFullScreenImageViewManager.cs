namespace CyleRa.Business.Services.AppEntryFlow.ViewManagers
{
    /// <summary>
    /// A display view manager that shows the full-screen image screens.
    /// </summary>
    public interface IAppEntryFullScreenImageViewManager : IAppEntryDisplayViewManager
    {
    }
}
