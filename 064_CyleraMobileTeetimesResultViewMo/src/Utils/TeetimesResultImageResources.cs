/*
 * Holds string constants naming the HotDealShow and HotDealHide image resources.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class TeetimesResultImageResources
    {
        public const string HotDealShow = "HotDealShow";
        public const string HotDealHide = "HotDealHide";
    }
}
