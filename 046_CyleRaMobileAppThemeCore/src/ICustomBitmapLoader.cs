using Splat;

namespace CyleRa.Mobile.AppTheme.Core
{
    /// <summary>
    /// Marks a platform's bitmap loader that Images picks up in place of Splat's own.
    /// </summary>
    public interface ICustomBitmapLoader : IBitmapLoader
    {
    }
}
