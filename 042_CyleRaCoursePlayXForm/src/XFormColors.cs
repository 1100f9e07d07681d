using Xamarin.Forms;

namespace CyleRa.CoursePlay.XForm
{
    /// <summary>
    /// Shared palette; the host sets Primary and Secondary to its brand colours, and the other
    /// getters build a new Color from their hex string on every read.
    /// </summary>
    public static class XFormColors
    {
        public static Color Primary { get; set; } = Color.FromHex("#0076BB");
        public static Color Secondary { get; set; }
        public static Color PrimaryDark => Color.FromHex("#004b8a");
        public static Color Accent { get => Color.FromHex("#77BC43"); }

        /// <summary>
        /// Grey scale runs from 900 (darkest) down to 50 (lightest), matching the numeric suffix.
        /// </summary>
        public static Color Grey900 { get => Color.FromHex("#212121"); }
        public static Color Grey800 { get => Color.FromHex("#424242"); }
        public static Color Grey700 { get => Color.FromHex("#616161"); }
        public static Color Grey600 { get => Color.FromHex("#757575"); }
        public static Color Grey500 { get => Color.FromHex("#9E9E9E"); }
        public static Color Grey400 { get => Color.FromHex("#BDBDBD"); }
        public static Color Grey300 { get => Color.FromHex("#E0E0E0"); }
        public static Color Grey200 { get => Color.FromHex("#EEEEEE"); }
        public static Color Grey100 { get => Color.FromHex("#F5F5F5"); }
        public static Color Grey50 { get => Color.FromHex("#FAFAFA"); }
    }
}
