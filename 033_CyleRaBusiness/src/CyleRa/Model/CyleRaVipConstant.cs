namespace CyleRa.Model
{
    /// <summary>
    /// Texts of the VIP membership screens.
    /// </summary>
    public static class CyleRaVipConstant
    {
        public static string UnsupportedCountryDialogErrorTitle { get; private set; } = "Not Available";

        public static string UnsupportedCountryDialogErrorMessage { get; private set; } = "This membership is not available in your country.";
    }
}
