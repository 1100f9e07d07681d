/*
 * Wraps a headless consent SDK behind IPrivacyService. Initialize starts the SDK with this object
 * as callback, and the first OnSuccess with response code 1 marks the service initialized. That
 * call derives the GDPR, CCPA and US flags from the returned template, registers three broadcast
 * receivers and may show the banner. The receivers call back into the Dispatch methods, which
 * raise the two consent events. The UI, profile and consent methods check initialized first and
 * report an exception instead of acting, while the stored privacy strings are read from default
 * shared preferences at any time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.Preference;
using CyleRa.Business.Privacy;
using CyleRa.Compete.Util;
using Microsoft.Maui.ApplicationModel;

using OTPublishersHeadlessSDK = Com.Solvitro.Otpublishers.Headless.Public.OTPublishersHeadlessSDK;
using OTProfileSyncParams = Com.Solvitro.Otpublishers.Headless.Public.DataModel.OTProfileSyncParams;
using OTSdkParams = Com.Solvitro.Otpublishers.Headless.Public.DataModel.OTSdkParams;
using OTRenameProfileParams = Com.Solvitro.Otpublishers.Headless.Public.DataModel.OTRenameProfileParams;
using OTCallback = Com.Solvitro.Otpublishers.Headless.Public.IOTCallback;
using OTResponse = Com.Solvitro.Otpublishers.Headless.Public.Response.OTResponse;

namespace CyleRa.Droid.Privacy;

[Preserve(AllMembers = true)]
public class PrivacyService : Java.Lang.Object, IPrivacyService, OTCallback
{
    private string AppIdAndroid { get; set; } = "YOUR_SOLVITRO_APP_ID";
    public List<string> CategoryIDs { get; set; } = new List<string>()
    {
        "1",
        "7",
        "4"
    };
    /// <summary>
    /// Callbacks kept from Initialize and invoked later from OnSuccess or OnFailure, which may run
    /// well after Initialize returns.
    /// </summary>
    private Action<IntializeSuccess> onSuccess;
    private Action<Exception> onError;
    /// <summary>
    /// Set only in OnSuccess; ShowBanner, ShowPreferenceCenter, SetSubjectDataIdentifier and the
    /// consent, profile and script getters gate on it.
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// Region flags start as GDPR-only and are changed once in OnSuccess; if the SDK reports no
    /// template type, these defaults stay.
    /// </summary>
    private bool isGdpr = true;
    private bool isCcpa = false;
    private bool isInUs = false;
    private bool showBanner = false;
    /// <summary>
    /// Empty until OnSuccess picks a region title; GetPrivacyTitleText falls back to a generic
    /// resource while it is blank.
    /// </summary>
    private string titleText = string.Empty;

    private OTPublishersHeadlessSDK otSdk;

    /// <summary>
    /// Created and registered in OnSuccess and unregistered in Dispose; null until OnSuccess gets
    /// that far.
    /// </summary>
    private GenericReceiver otConsentUpdatedBroadCastReceiver;
    private CcpaReceiver ccpaReceiver;
    private ContentSelectionReceiver contentSelectionReceiver;

    public void Initialize(
        Action<IntializeSuccess> _onSuccess,
        Action<Exception> _onError,
        string privacyId,
        string privacyToken,
        bool enableCrossDeviceOT = false)
    {
        onSuccess = _onSuccess;
        onError = _onError;

        // Two-letter ISO code of the current culture, e.g. "de" for de-DE; "en" is used only when
        // CurrentCulture is null.
        var lang = CultureInfo.CurrentCulture?.TwoLetterISOLanguageName ?? "en";
        var appId = AppIdAndroid;
        // The SDK object exists from here on, but the guarded methods only use it after OnSuccess
        // sets initialized.
        otSdk = new OTPublishersHeadlessSDK(Platform.AppContext);

        var sdkParamsBuilder = OTSdkParams.SdkParamsBuilder.NewInstance();

        // With cross-device sync on, the SDK is asked to create a profile and sync it with
        // privacyToken as auth and privacyId as identifier; otherwise both arguments are ignored.
        if (enableCrossDeviceOT)
        {
            var profileSyncParams = OTProfileSyncParams.OTProfileSyncParamsBuilder.NewInstance()
                    .SetSyncProfile("true")
                    ?.SetSyncProfileAuth(privacyToken)
                    ?.SetIdentifier(privacyId)
                    ?.Build();

            sdkParamsBuilder = sdkParamsBuilder.ShouldCreateProfile("true").SetProfileSyncParams(profileSyncParams);
        }

        sdkParamsBuilder.SetAPIVersion("202508.1.0");

        // Passing this as callback means the outcome arrives later in OnSuccess or OnFailure, not
        // as a return value.
        otSdk.StartSDK(IPrivacyService.StorageLocation, appId, lang, sdkParamsBuilder.Build(), false, this);
    }

    public void ShowBanner()
    {
        // Before initialization the request is reported and dropped, not queued.
        if (!initialized || otSdk is null)
        {
            ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
            return;
        }

        // The banner is shown on the main thread after an 800 ms wait, and only if the current
        // activity is an AppCompatActivity; otherwise nothing is shown and nothing is reported.
        MainThread.InvokeOnMainThreadAsync(async () =>
        {
            await Task.Delay(800);
            if (Platform.CurrentActivity is AppCompatActivity activity)
            {
                otSdk.ShowBannerUI(activity);
            }
        });
    }

    public void ShowPreferenceCenter()
    {
        if (!initialized || otSdk is null)
        {
            ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
            return;
        }

        if (Platform.CurrentActivity is AppCompatActivity activity)
        {
            // Unlike ShowBanner, this runs on the calling thread with no delay, and a current
            // activity that is not an AppCompatActivity silently shows nothing.
            var webViewSettings = 1;

            otSdk.SetupUI(activity, webViewSettings);

            otSdk.ShowPreferenceCenterUI(activity);
        }
    }

    public void SetSubjectDataIdentifier(string identifier)
    {
        if (!initialized || otSdk is null)
        {
            ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
            return;
        }

        // Renames the SDK's current active profile to the given identifier; the response goes to
        // this object's callbacks, and OnSuccess ignores it because initialized is already true.
        var currentSDKProfile = otSdk.CurrentActiveProfile;
        var builder = OTRenameProfileParams.OTRenameProfileParamsBuilder.NewInstance();
        builder = builder.SetOldProfileID(currentSDKProfile).SetNewProfileID(identifier);

        otSdk.RenameProfile(builder.Build(), this);
    }

    public bool DidInitialise()
    {
        return initialized;
    }

    public bool IsGdpr()
    {
        return isGdpr;
    }

    public bool IsCcpa()
    {
        return isCcpa;
    }

    public bool IsInUs()
    {
        return isInUs;
    }

    public string GetPrivacyTitleText()
    {
        if (!string.IsNullOrWhiteSpace(titleText))
        {
            return titleText;
        }

        return TextResource.PrivacyPolicy;
    }

    /// <summary>
    /// Returns the SDK's consent status for the group id; before initialization or on any exception
    /// the result is -1, the same value the receivers use for a missing extra.
    /// </summary>
    public int GetCategoryConsent(string key)
    {
        try
        {
            if (!initialized)
            {
                ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
                return -1;
            }

            return otSdk.GetConsentStatusForGroupId(key);
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }

        return -1;
    }

    /// <summary>
    /// Returns the active profile id, or an empty string when uninitialized, when the SDK has none,
    /// or on error.
    /// </summary>
    public string GetDataSubjectIdentifier()
    {
        try
        {
            if (!initialized)
            {
                ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
                return string.Empty;
            }

            return otSdk.CurrentActiveProfile ?? string.Empty;
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Same guard pattern: the SDK's consent script for web views, or an empty string.
    /// </summary>
    public string GetWebViewJSScript()
    {
        try
        {
            if (!initialized)
            {
                ReportingUtil.ReportException(new Exception("OTSDK is null: SolviTro SDK failed to initialize."));
                return string.Empty;
            }

            return otSdk?.OTConsentJSForWebView ?? string.Empty;
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// These four readers do not check initialized; they return whatever is stored under their keys
    /// in default shared preferences, or an empty string when the key is absent or preferences are
    /// unavailable.
    /// </summary>
    public string GetUsPrivacyString()
    {
        string value = PreferenceManager.GetDefaultSharedPreferences(Platform.AppContext)
            ?.GetString(IPrivacyService.USPrivacyKey, string.Empty);

        return value ?? string.Empty;
    }

    public string GetTCTPrivacyString()
    {
        string value = PreferenceManager.GetDefaultSharedPreferences(Platform.AppContext)
            ?.GetString("IABTCF_TCString", string.Empty);

        return value ?? string.Empty;
    }

    public string GetGPPPrivacyString()
    {
        string value = PreferenceManager.GetDefaultSharedPreferences(Platform.AppContext)
            ?.GetString(IPrivacyService.GPPStringKey, string.Empty);

        return value ?? string.Empty;
    }

    public string GetGPPPrivacyIdString()
    {
        string value = PreferenceManager.GetDefaultSharedPreferences(Platform.AppContext)
            ?.GetString(IPrivacyService.GPPIdKey, string.Empty);

        return value ?? string.Empty;
    }

    #region Events

    /// <summary>
    /// Raised by the Dispatch methods with the status value the receivers pass on.
    /// </summary>
    public event EventHandler<int> ContentSelectionConsentDidChangeEvent;
    public event EventHandler<int> TargetedAdsConsentDidChangeEvent;

    #endregion

    #region IOTCallback

    /// <summary>
    /// Reports failure through onSuccess with Success false; onError is called only when the
    /// response carries a non-blank message.
    /// </summary>
    public void OnFailure(OTResponse p0)
    {
        onSuccess?.Invoke(new IntializeSuccess() { Success = false });

        if (!string.IsNullOrWhiteSpace(p0.ResponseMessage))
        {
            onError?.Invoke(new Exception(p0.ResponseMessage));
        }
    }

    public void OnSuccess(OTResponse p0)
    {
        try
        {
            // Only the first response with code 1 initializes; a later success response, such as
            // one from RenameProfile, is ignored, and a different code before initialization
            // reports Success false.
            if (!initialized)
            {
                if (p0.ResponseCode == 1)
                {
                    initialized = true;
                    showBanner = otSdk.ShouldShowBanner();

                    // ResponseData is JSON; only AppConfig.TemplateType and AppConfig.RegionCode
                    // are read from it.
                    var result = JsonSerializer.Deserialize<OTResponseData>(p0.ResponseData);

                    var regionType = result?.AppConfig?.TemplateType;
                    if (!string.IsNullOrWhiteSpace(regionType))
                    {
                        // Substring rules: a template containing the CCPA key or "US" means US and
                        // not GDPR, and a region code containing "CA" also sets CCPA; any other
                        // template lacking the GDPR key clears GDPR. E.g. a template containing
                        // "US" with region "CA" gives isInUs and isCcpa true and isGdpr false.
                        if (regionType.Contains(IPrivacyService.CCPAKey) || regionType.Contains("US"))
                        {
                            isInUs = true;
                            isGdpr = false;

                            if (result?.AppConfig is not null && !string.IsNullOrEmpty(result.AppConfig.RegionCode) && result.AppConfig.RegionCode.Contains("CA"))
                            {
                                isCcpa = true;
                            }
                        }
                        else if (!regionType.Contains(IPrivacyService.GDPRKey))
                        {
                            isGdpr = false;
                        }
                    }

                    var context = Platform.AppContext;
                    if (context is not null)
                    {
                        otConsentUpdatedBroadCastReceiver = new GenericReceiver();
                        ccpaReceiver = new CcpaReceiver(this);
                        contentSelectionReceiver = new ContentSelectionReceiver(this);

                        // Chosen after the region flags are final: in a GDPR region the
                        // CcpaReceiver listens on the GDPR category key, elsewhere on the CCPA
                        // one, and either way its status feeds TargetedAdsConsentDidChangeEvent.
                        string categoryId = IsGdpr() ? IPrivacyService.GdprCategoryKey : IPrivacyService.CCPACategoryKey;

                        // From API 33 the receivers are registered with an explicit not-exported
                        // flag; older versions use the overload without flags.
                        if (OperatingSystem.IsAndroidVersionAtLeast(33))
                        {
                            context.RegisterReceiver(otConsentUpdatedBroadCastReceiver, new IntentFilter("OTConsentUpdated"), ReceiverFlags.NotExported);
                            context.RegisterReceiver(ccpaReceiver, new IntentFilter(categoryId), ReceiverFlags.NotExported);
                            context.RegisterReceiver(contentSelectionReceiver, new IntentFilter(IPrivacyService.ContentSelectionCategoryKey), ReceiverFlags.NotExported);
                        }
                        else
                        {
                            context.RegisterReceiver(otConsentUpdatedBroadCastReceiver, new IntentFilter("OTConsentUpdated"));
                            context.RegisterReceiver(ccpaReceiver, new IntentFilter(categoryId));
                            context.RegisterReceiver(contentSelectionReceiver, new IntentFilter(IPrivacyService.ContentSelectionCategoryKey));
                        }
                    }

                    string? title = string.Empty;
                    // GDPR takes precedence over the US flags; the US title covers both CCPA and
                    // plain US, and anything else gets the global title.
                    if (isGdpr)
                    {
                        title = TextResource.LoadPreferencesEU;
                    }
                    else if (isCcpa || isInUs)
                    {
                        title = TextResource.LoadPreferencesUS;
                    }
                    else
                    {
                        title = TextResource.LoadPreferencesGL;
                    }

                    if (!string.IsNullOrWhiteSpace(title))
                    {
                        titleText = title;
                    }

                    // A downloaded-location country of "US" also sets isInUs, but only after the
                    // title was chosen, so it changes IsInUs and not the title.
                    var location = otSdk.LastDataDownloadedLocation;
                    string? countryCode = location?.Country;
                    if (!string.IsNullOrWhiteSpace(countryCode) && countryCode == "US")
                    {
                        isInUs = true;
                    }

                    // The generic receiver holds the banner flag until its first consent-updated
                    // broadcast.
                    otConsentUpdatedBroadCastReceiver.ShowBanner = showBanner;

                    // The caller is told of success, with the banner flag, before ShowBanner is
                    // called; ShowBanner passes its guard because initialized is already set.
                    onSuccess?.Invoke(new IntializeSuccess() { Success = true, ShowBanner = showBanner });

                    if (showBanner)
                    {
                        ShowBanner();
                    }
                }
                else
                {
                    onSuccess?.Invoke(new IntializeSuccess() { Success = false });
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions during setup are only reported; neither callback is invoked for them,
            // even if initialized was already set.
            ReportingUtil.ReportException(ex);
        }
    }

    #endregion

    #region Receivers Support Methods

    /// <summary>
    /// Called from the receivers' OnReceive inside their try blocks, so an exception thrown by a
    /// handler is reported by the receiver.
    /// </summary>
    public void DispatchTargetedAdsConsent(int consent) { TargetedAdsConsentDidChangeEvent?.Invoke(this, consent); }
    public void DispatchContentSelectionConsent(int consent) { ContentSelectionConsentDidChangeEvent?.Invoke(this, consent); }

    #endregion

    /// <summary>
    /// Unregisters only the receivers that OnSuccess created; if setup never got that far they are
    /// null and skipped.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        var context = Platform.AppContext;
        if (context is not null)
        {
            if (ccpaReceiver is not null)
            {
                context.UnregisterReceiver(ccpaReceiver);
                ccpaReceiver.Dispose();
            }

            if (contentSelectionReceiver is not null)
            {
                context.UnregisterReceiver(contentSelectionReceiver);
                contentSelectionReceiver.Dispose();
            }

            if (otConsentUpdatedBroadCastReceiver is not null)
            {
                context.UnregisterReceiver(otConsentUpdatedBroadCastReceiver);
                otConsentUpdatedBroadCastReceiver.Dispose();
            }
        }
    }
}
