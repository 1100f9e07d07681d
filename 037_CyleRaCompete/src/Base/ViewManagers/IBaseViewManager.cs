namespace CyleRa.Compete.Base.ViewManagers
{
    /// <summary>
    /// Marks the view that a view model drives. What a view can do comes from the other view
    /// manager interfaces it also implements (IProgressViewManager for the busy indicator).
    /// </summary>
    public interface IBaseViewManager
    {
    }
}
