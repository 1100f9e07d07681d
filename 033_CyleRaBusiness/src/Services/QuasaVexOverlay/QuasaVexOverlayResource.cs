/*
 * Holds one page address in a public static field that can be reassigned at runtime.
 */
namespace CyleRa.Business.Services.QuasaVexOverlay
{
    public static class QuasaVexOverlayResource
    {
        public static string QuasaVexUrl = "https://sponsor-shop.example/m/promo-offer.html?fullSite=0";
    }
}
