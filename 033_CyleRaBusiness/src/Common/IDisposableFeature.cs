/*
 * Declares a single teardown call for a feature, separate from IDisposable.
 */
namespace CyleRa.Business.Common
{
    public interface IDisposableFeature
    {
        void DisposeFeature();
    }
}
