/*
 * Fixed English titles and messages for the no-signal, API error, no-results, location and unknown
 * error states of the results list.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class TextUtil
    {
        public static string NoSignalErrorTitle => @"No Signal";
        public static string NoSignalErrorMessage => @"Please check your internet connection and pull down to try again.";
        public static string ApiErrorTitle => @"Oops... Something Went Wrong";
        public static string ApiErrorMessage => @"Please pull down to try again";
        public static string NoResultsErrorTitle => @"No Results";
        /// <summary>
        /// The embedded line breaks set where the message wraps when shown.
        /// </summary>
        public static string NoResultsErrorMessage => "Your search returned no matching tee times.\nPlease modify your filters, change day,\nor search in a different area.";
        public static string LocationErrorTitle => @"Location Not Enabled";
        public static string LocationErrorMessage => "To find nearby tee times please enable location\nfrom your device's settings page";
        public static string UnknownErrorMessage => @"An error has occurred";
        public static string NotTeetimesErrorMessage => @"No teetimes avaliable";
    }
}
