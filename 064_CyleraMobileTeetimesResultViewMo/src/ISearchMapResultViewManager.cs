/*
 * Extends the results view callbacks with selection of a map index and a carousel index.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public interface ISearchMapResultViewManager : IResultViewManager
    {
        void SelectedMapIndex(int index);
        void SelectedCarouselIndex(int index);
    }
}
