// Stand-in for the Salesforce Marketing Cloud SDK (com.salesforce.marketingcloud): the Java types
// that the binding parts name and that no part holds. Their Java code is absent, so each is a bare
// peer type; members are added as callers need them.
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdk", DoNotGenerateAcw = true)]
    public partial class SFMCSdk : global::Java.Lang.Object
    {
        protected SFMCSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/InitializationStatus$Companion", DoNotGenerateAcw = true)]
    public partial class InitializationStatusCompanion : global::Java.Lang.Object
    {
        protected InitializationStatusCompanion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/events/Event", DoNotGenerateAcw = true)]
    public partial class Event : global::Java.Lang.Object
    {
        protected Event (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/events/EventManager", DoNotGenerateAcw = true)]
    public partial class EventManager : global::Java.Lang.Object
    {
        protected EventManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/http/Request", DoNotGenerateAcw = true)]
    public partial class Request : global::Java.Lang.Object
    {
        protected Request (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/http/Response", DoNotGenerateAcw = true)]
    public partial class Response : global::Java.Lang.Object
    {
        protected Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/http/NetworkManager", DoNotGenerateAcw = true)]
    public partial class NetworkManager : global::Java.Lang.Object
    {
        protected NetworkManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/http/Authenticator", DoNotGenerateAcw = true)]
    public partial class Authenticator : global::Java.Lang.Object
    {
        protected Authenticator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel", DoNotGenerateAcw = true)]
    public partial class LogLevel : global::Java.Lang.Enum
    {
        protected LogLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Encryption
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/encryption/EncryptionManager", DoNotGenerateAcw = true)]
    public partial class EncryptionManager : global::Java.Lang.Object
    {
        protected EncryptionManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Utils
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/utils/SdkExecutors", DoNotGenerateAcw = true)]
    public partial class SdkExecutors : global::Java.Lang.Object
    {
        protected SdkExecutors (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/identity/Identity", DoNotGenerateAcw = true)]
    public partial class Identity : global::Java.Lang.Object
    {
        protected Identity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/identity/ModuleIdentity", DoNotGenerateAcw = true)]
    public partial class ModuleIdentity : global::Java.Lang.Object
    {
        protected ModuleIdentity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Storage
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/components/storage/StorageManager", DoNotGenerateAcw = true)]
    public partial class StorageManager : global::Java.Lang.Object
    {
        protected StorageManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/modules/ModuleIdentifier", DoNotGenerateAcw = true)]
    public partial class ModuleIdentifier : global::Java.Lang.Enum
    {
        protected ModuleIdentifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Cdp
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/modules/cdp/CdpModuleInterface", DoNotGenerateAcw = true)]
    public partial class CdpModuleInterface : global::Java.Lang.Object
    {
        protected CdpModuleInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push
{
    [Register ("com/salesforce/marketingcloud/sfmcsdk/modules/push/PushModuleInterface", DoNotGenerateAcw = true)]
    public partial class PushModuleInterface : global::Java.Lang.Object
    {
        protected PushModuleInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages
{
    [Register ("com/salesforce/marketingcloud/messages/Region", DoNotGenerateAcw = true)]
    public partial class Region : global::Java.Lang.Object
    {
        protected Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Proximity
{
    [Register ("com/salesforce/marketingcloud/messages/proximity/ProximityMessageResponse", DoNotGenerateAcw = true)]
    public partial class ProximityMessageResponse : global::Java.Lang.Object
    {
        protected ProximityMessageResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
    [Register ("com/salesforce/marketingcloud/messages/iam/InAppMessage", DoNotGenerateAcw = true)]
    public partial class InAppMessage : global::Java.Lang.Object
    {
        protected InAppMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
    [Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessage", DoNotGenerateAcw = true)]
    public partial class InboxMessage : global::Java.Lang.Object
    {
        protected InboxMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Salesforce.Marketingcloud.Registration
{
    [Register ("com/salesforce/marketingcloud/registration/Registration", DoNotGenerateAcw = true)]
    public partial class Registration : global::Java.Lang.Object
    {
        protected Registration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
