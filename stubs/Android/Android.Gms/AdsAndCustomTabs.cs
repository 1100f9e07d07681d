// Stand-in for Google Play services' ads (Android.Gms.Ads: the banner view, its size, request,
// listener and load error) and AndroidX Browser's custom tabs. No ad service can be reached here,
// so every ad load ends in the listener's failure with "no fill", as a device without ads would.
// A custom tab has no browser to open: the launched address is kept for the host to read.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Ads
{
    [Register ("com/google/android/gms/ads/AdSize", DoNotGenerateAcw = true)]
    public partial class AdSize : Java.Lang.Object
    {
        public AdSize (int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public static AdSize Fluid { get; } = new AdSize (-3, -4);
    }

    [Register ("com/google/android/gms/ads/LoadAdError", DoNotGenerateAcw = true)]
    public partial class LoadAdError : Java.Lang.Object
    {
        public const int ErrorCodeNoFill = 3;

        public LoadAdError (int code, string message, string domain)
        {
            Code = code;
            Message = message;
            Domain = domain;
        }

        public int Code { get; }

        public string Message { get; }

        public string Domain { get; }
    }

    [Register ("com/google/android/gms/ads/AdListener", DoNotGenerateAcw = true)]
    public abstract partial class AdListener : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad (LoadAdError adError)
        {
        }

        public virtual void OnAdLoaded ()
        {
        }
    }

    [Register ("com/google/android/gms/ads/AdRequest", DoNotGenerateAcw = true)]
    public partial class AdRequest : Java.Lang.Object
    {
        AdRequest (Bundle customTargeting)
        {
            CustomTargeting = customTargeting;
        }

        public Bundle CustomTargeting { get; }

        public partial class Builder : Java.Lang.Object
        {
            readonly Bundle customTargeting = new Bundle ();

            public virtual AdRequest Build () => new AdRequest (customTargeting);
        }
    }

    [Register ("com/google/android/gms/ads/AdView", DoNotGenerateAcw = true)]
    public partial class AdView : ViewGroup
    {
        public AdView (Context context) : base (context)
        {
        }

        public virtual AdSize AdSize { get; set; }

        public virtual string AdUnitId { get; set; }

        public virtual AdListener AdListener { get; set; }

        public virtual void LoadAd (AdRequest request)
        {
            AdListener?.OnAdFailedToLoad (new LoadAdError (LoadAdError.ErrorCodeNoFill, "No fill.", "com.google.android.gms.ads"));
        }
    }
}

namespace AndroidX.Browser.CustomTabs
{
    [Register ("androidx/browser/customtabs/CustomTabColorSchemeParams", DoNotGenerateAcw = true)]
    public partial class CustomTabColorSchemeParams : Java.Lang.Object
    {
        public int? ToolbarColor { get; private set; }

        public int? SecondaryToolbarColor { get; private set; }

        public int? NavigationBarColor { get; private set; }

        public partial class Builder : Java.Lang.Object
        {
            readonly CustomTabColorSchemeParams values = new CustomTabColorSchemeParams ();

            public virtual Builder SetToolbarColor (int color)
            {
                values.ToolbarColor = color;
                return this;
            }

            public virtual Builder SetSecondaryToolbarColor (int color)
            {
                values.SecondaryToolbarColor = color;
                return this;
            }

            public virtual Builder SetNavigationBarColor (int color)
            {
                values.NavigationBarColor = color;
                return this;
            }

            public virtual CustomTabColorSchemeParams Build () => values;
        }
    }

    [Register ("androidx/browser/customtabs/CustomTabsIntent", DoNotGenerateAcw = true)]
    public partial class CustomTabsIntent : Java.Lang.Object
    {
        public const int ColorSchemeSystem = 0;
        public const int ColorSchemeLight = 1;
        public const int ColorSchemeDark = 2;

        /// <summary>The address the last custom tab was opened on (no browser runs here).</summary>
        public static Android.Net.Uri LastLaunchedUrl { get; private set; }

        public virtual void LaunchUrl (Context context, Android.Net.Uri url)
        {
            LastLaunchedUrl = url;
        }

        public partial class Builder : Java.Lang.Object
        {
            public virtual Builder SetColorSchemeParams (int colorScheme, CustomTabColorSchemeParams @params) => this;

            public virtual CustomTabsIntent Build () => new CustomTabsIntent ();
        }
    }
}
