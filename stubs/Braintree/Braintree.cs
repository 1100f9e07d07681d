// Stand-in for the Braintree Android SDK (com.braintreepayments.api) and its PayPal One Touch core
// (com.paypal.android.sdk.onetouch.core): the Java types that the binding parts name and that no
// part holds. Their Java code is absent, so each is a bare peer type; members are added as callers
// need them.
using System;
using Android.Runtime;

namespace Com.Braintreepayments.Api
{
    [Register ("com/braintreepayments/api/BraintreeFragment", DoNotGenerateAcw = true)]
    public partial class BraintreeFragment : global::Java.Lang.Object
    {
        protected BraintreeFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/CardBuilder", DoNotGenerateAcw = true)]
    public partial class CardBuilder : global::Java.Lang.Object
    {
        protected CardBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/UnionPayCardBuilder", DoNotGenerateAcw = true)]
    public partial class UnionPayCardBuilder : global::Java.Lang.Object
    {
        protected UnionPayCardBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/GooglePaymentRequest", DoNotGenerateAcw = true)]
    public partial class GooglePaymentRequest : global::Java.Lang.Object
    {
        protected GooglePaymentRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/IdealRequest", DoNotGenerateAcw = true)]
    public partial class IdealRequest : global::Java.Lang.Object
    {
        protected IdealRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/PayPalRequest", DoNotGenerateAcw = true)]
    public partial class PayPalRequest : global::Java.Lang.Object
    {
        protected PayPalRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Models
{
    [Register ("com/braintreepayments/api/models/ThreeDSecureRequest", DoNotGenerateAcw = true)]
    public partial class ThreeDSecureRequest : global::Java.Lang.Object
    {
        protected ThreeDSecureRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Braintreepayments.Api.Interfaces
{
    [Register ("com/braintreepayments/api/interfaces/BraintreeResponseListener", "", "Com.Braintreepayments.Api.Interfaces.IBraintreeResponseListenerInvoker")]
    public partial interface IBraintreeResponseListener : IJavaObject, Java.Interop.IJavaPeerable
    {
    }
}

namespace Com.Braintreepayments.Api.Interfaces
{
    [Register ("com/braintreepayments/api/interfaces/PayPalApprovalHandler", "", "Com.Braintreepayments.Api.Interfaces.IPayPalApprovalHandlerInvoker")]
    public partial interface IPayPalApprovalHandler : IJavaObject, Java.Interop.IJavaPeerable
    {
    }
}

namespace Com.Braintreepayments.Api.Interfaces
{
    [Register ("com/braintreepayments/api/interfaces/TokenizationParametersListener", "", "Com.Braintreepayments.Api.Interfaces.ITokenizationParametersListenerInvoker")]
    public partial interface ITokenizationParametersListener : IJavaObject, Java.Interop.IJavaPeerable
    {
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Base
{
    [Register ("com/paypal/android/sdk/onetouch/core/base/ContextInspector", DoNotGenerateAcw = true)]
    public partial class ContextInspector : global::Java.Lang.Object
    {
        protected ContextInspector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
    [Register ("com/paypal/android/sdk/onetouch/core/config/ConfigEndpoint", DoNotGenerateAcw = true)]
    public partial class ConfigEndpoint : global::Java.Lang.Enum
    {
        protected ConfigEndpoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Config
{
    [Register ("com/paypal/android/sdk/onetouch/core/config/ConfigManager", DoNotGenerateAcw = true)]
    public partial class ConfigManager : global::Java.Lang.Object
    {
        protected ConfigManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Enums
{
    [Register ("com/paypal/android/sdk/onetouch/core/enums/Protocol", DoNotGenerateAcw = true)]
    public partial class Protocol : global::Java.Lang.Enum
    {
        protected Protocol (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Enums
{
    [Register ("com/paypal/android/sdk/onetouch/core/enums/RequestTarget", DoNotGenerateAcw = true)]
    public partial class RequestTarget : global::Java.Lang.Enum
    {
        protected RequestTarget (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Enums
{
    [Register ("com/paypal/android/sdk/onetouch/core/enums/ResponseType", DoNotGenerateAcw = true)]
    public partial class ResponseType : global::Java.Lang.Enum
    {
        protected ResponseType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Enums
{
    [Register ("com/paypal/android/sdk/onetouch/core/enums/ResultType", DoNotGenerateAcw = true)]
    public partial class ResultType : global::Java.Lang.Enum
    {
        protected ResultType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Com.Paypal.Android.Sdk.Onetouch.Core.Network
{
    [Register ("com/paypal/android/sdk/onetouch/core/network/PayPalHttpClient", DoNotGenerateAcw = true)]
    public partial class PayPalHttpClient : global::Java.Lang.Object
    {
        protected PayPalHttpClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
