// Stand-in for the SolviTro consent SDK's Android headless binding (Com.Solvitro.Otpublishers,
// not served): starting it answers at once with success (code 1) and the region template a run
// sets (global by default); it keeps the consent given per category group and the profile id for
// the run; it has no banner or preference centre of its own (showing them records that they were
// asked for). Only the members the Compete app's privacy service calls.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Android.Content;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Com.Solvitro.Otpublishers.Headless.Public.Response
{
    public partial class OTResponse : Java.Lang.Object
    {
        public OTResponse (string responseType, int responseCode, string responseMessage, string responseData)
        {
            ResponseType = responseType;
            ResponseCode = responseCode;
            ResponseMessage = responseMessage;
            ResponseData = responseData;
        }

        public string ResponseType { get; }
        public int ResponseCode { get; }
        public string ResponseMessage { get; }
        public string ResponseData { get; }
    }
}

namespace Com.Solvitro.Otpublishers.Headless.Public
{
    using Com.Solvitro.Otpublishers.Headless.Public.DataModel;
    using Com.Solvitro.Otpublishers.Headless.Public.Response;

    [Register ("com/solvitro/otpublishers/headless/Public/OTCallback", "", "Com.Solvitro.Otpublishers.Headless.Public.IOTCallbackInvoker")]
    public partial interface IOTCallback : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnFailure (OTResponse otErrorResponse);
        void OnSuccess (OTResponse otSuccessResponse);
    }

    public partial class OTPublishersHeadlessSDK : Java.Lang.Object
    {
        /// <summary>The region template the SDK answers with ("GDPR", "CCPA", "US…", else global).</summary>
        public static string TemplateType { get; set; } = "GLOBAL";

        /// <summary>The region code the SDK answers with (e.g. "CA" for California).</summary>
        public static string RegionCode { get; set; } = string.Empty;

        /// <summary>The country the consent data was downloaded from (empty when unknown).</summary>
        public static string Country { get; set; } = string.Empty;

        static readonly Dictionary<string, int> consents = new Dictionary<string, int> ();
        static string profile;

        readonly Context context;

        public OTPublishersHeadlessSDK (Context context)
        {
            this.context = context;
        }

        public bool BannerShown { get; private set; }

        public bool PreferenceCenterShown { get; private set; }

        public virtual string CurrentActiveProfile => profile;

        public virtual string OTConsentJSForWebView =>
            "var OTConsent = " + JsonSerializer.Serialize (consents) + ";";

        public virtual OTGeolocationModel LastDataDownloadedLocation => new OTGeolocationModel (Country, RegionCode);

        /// <summary>Sets the consent of a category group, as the user's choice in the banner would.</summary>
        public static void SetConsent (string groupId, int consent) => consents [groupId] = consent;

        public virtual void StartSDK (string domainURL, string domainId, string languageCode, OTSdkParams otSdkParams, bool shouldDownloadData, IOTCallback callback)
        {
            profile ??= otSdkParams?.ProfileSyncParams?.Identifier ?? Guid.NewGuid ().ToString ();
            var data = JsonSerializer.Serialize (new Dictionary<string, object> {
                ["appConfig"] = new Dictionary<string, string> { ["templateType"] = TemplateType, ["regionCode"] = RegionCode },
            });
            callback?.OnSuccess (new OTResponse ("OT_SUCCESS", 1, "Data downloaded successfully", data));
        }

        /// <summary>A banner is due until a consent was given.</summary>
        public virtual bool ShouldShowBanner () => consents.Count == 0;

        public virtual void ShowBannerUI (AppCompatActivity activity) => BannerShown = true;

        public virtual void SetupUI (AppCompatActivity activity, int uiType)
        {
        }

        public virtual void ShowPreferenceCenterUI (AppCompatActivity activity) => PreferenceCenterShown = true;

        /// <summary>1 given, 0 refused, -1 unknown group.</summary>
        public virtual int GetConsentStatusForGroupId (string groupId) => consents.TryGetValue (groupId, out var c) ? c : -1;

        public virtual void RenameProfile (OTRenameProfileParams renameParams, IOTCallback callback)
        {
            if (renameParams?.OldProfileID != profile) {
                callback?.OnFailure (new OTResponse ("OT_ERROR", 0, "Profile not found", string.Empty));
                return;
            }
            profile = renameParams.NewProfileID;
            callback?.OnSuccess (new OTResponse ("OT_SUCCESS", 1, "Profile renamed", string.Empty));
        }
    }

    public partial class OTGeolocationModel : Java.Lang.Object
    {
        public OTGeolocationModel (string country, string state)
        {
            Country = country;
            State = state;
        }

        public string Country { get; }
        public string State { get; }
    }
}

namespace Com.Solvitro.Otpublishers.Headless.Public.DataModel
{
    public partial class OTProfileSyncParams : Java.Lang.Object
    {
        public string SyncProfile { get; private set; }
        public string SyncProfileAuth { get; private set; }
        public string Identifier { get; private set; }

        public partial class OTProfileSyncParamsBuilder : Java.Lang.Object
        {
            readonly OTProfileSyncParams values = new OTProfileSyncParams ();

            public static OTProfileSyncParamsBuilder NewInstance () => new OTProfileSyncParamsBuilder ();

            public virtual OTProfileSyncParamsBuilder SetSyncProfile (string syncProfile)
            {
                values.SyncProfile = syncProfile;
                return this;
            }

            public virtual OTProfileSyncParamsBuilder SetSyncProfileAuth (string auth)
            {
                values.SyncProfileAuth = auth;
                return this;
            }

            public virtual OTProfileSyncParamsBuilder SetIdentifier (string identifier)
            {
                values.Identifier = identifier;
                return this;
            }

            public virtual OTProfileSyncParams Build () => values;
        }
    }

    public partial class OTSdkParams : Java.Lang.Object
    {
        public string CreateProfile { get; private set; }
        public OTProfileSyncParams ProfileSyncParams { get; private set; }
        public string APIVersion { get; private set; }

        public partial class SdkParamsBuilder : Java.Lang.Object
        {
            readonly OTSdkParams values = new OTSdkParams ();

            public static SdkParamsBuilder NewInstance () => new SdkParamsBuilder ();

            public virtual SdkParamsBuilder ShouldCreateProfile (string createProfile)
            {
                values.CreateProfile = createProfile;
                return this;
            }

            public virtual SdkParamsBuilder SetProfileSyncParams (OTProfileSyncParams profileSyncParams)
            {
                values.ProfileSyncParams = profileSyncParams;
                return this;
            }

            public virtual SdkParamsBuilder SetAPIVersion (string apiVersion)
            {
                values.APIVersion = apiVersion;
                return this;
            }

            public virtual OTSdkParams Build () => values;
        }
    }

    public partial class OTRenameProfileParams : Java.Lang.Object
    {
        public string OldProfileID { get; private set; }
        public string NewProfileID { get; private set; }

        public partial class OTRenameProfileParamsBuilder : Java.Lang.Object
        {
            readonly OTRenameProfileParams values = new OTRenameProfileParams ();

            public static OTRenameProfileParamsBuilder NewInstance () => new OTRenameProfileParamsBuilder ();

            public virtual OTRenameProfileParamsBuilder SetOldProfileID (string id)
            {
                values.OldProfileID = id;
                return this;
            }

            public virtual OTRenameProfileParamsBuilder SetNewProfileID (string id)
            {
                values.NewProfileID = id;
                return this;
            }

            public virtual OTRenameProfileParams Build () => values;
        }
    }
}
