/*
 * Holds fixed English labels for the scorecard screens as getter-only static properties that
 * return string literals, with no localisation or configuration applied here.
 */
using Xamarin.Forms.Maps;

namespace CyleRa.CoursePlay.XForm
{
    public static class XFormText
    {
        public static string ScorecardDetailsTitle { get => "Scorecard details"; }
        public static string Holes { get => "HOLES"; }
        public static string Total { get => "TOT"; }
        public static string In { get => "IN"; }
        public static string Out { get => "OUT"; }
        public static string Hcp { get => "HCP"; }
        public static string Par { get => "PAR"; }
        public static string Gross { get => "GROSS"; }
        public static string Net { get => "NET"; }
        public static string LoadingLabel { get => "LOADING..."; }
        public static string CloseLabel { get => "CLOSE"; }
    }
}
