/*
 * Declares the managed view of a Java event object that is built up through setters. Every
 * setter's JNI signature returns an EventApi, so calls can be chained. Each member carries a
 * Register attribute with three parts: the Java method name, its JNI signature, and a connector
 * string. The runtime uses the name and signature to locate the Java method. It uses the connector
 * to reach a handler on the invoker type when Java calls into a managed implementation. Java
 * String maps to string, Z to bool and D to double, and Bundle, Map, JSONObject, Date and Uri map
 * to their bound managed types.
 */
using Android.Runtime;

namespace Com.Valnolor.Tracker.Events
{
    /// <summary>
    /// Binds the Java interface com/valnolor/tracker/events/EventApi; the third Register argument
    /// names the invoker type that the runtime uses to wrap Java instances that have no managed
    /// peer, so renaming that type breaks the mapping.
    /// </summary>
    [Register("com/valnolor/tracker/events/EventApi", "", "Com.Valnolor.Tracker.Events.IEventApiInvoker")]
    public interface IEventApi : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Bound to getData with signature ()Lorg/json/JSONObject;, meaning no arguments and a
        /// JSONObject result. Unlike EventName and the fluent returns, it is declared non-nullable,
        /// so the managed signature promises a value.
        /// </summary>
        Org.Json.JSONObject Data { [Register("getData", "()Lorg/json/JSONObject;", "GetGetDataHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")] get; }
        /// <summary>
        /// Bound to getEventName and declared string?, so a Java null string arrives as C# null and
        /// callers must check for it.
        /// </summary>
        string? EventName { [Register("getEventName", "()Ljava/lang/String;", "GetGetEventNameHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")] get; }

        /// <summary>
        /// First of three mergeCustomDictionary overloads that share one Java name. Only the JNI
        /// parameter descriptor, here Landroid/os/Bundle;, tells them apart. Each overload
        /// therefore needs its own connector, named after that descriptor.
        /// </summary>
        [Register("mergeCustomDictionary", "(Landroid/os/Bundle;)Lcom/valnolor/tracker/events/EventApi;", "GetMergeCustomDictionary_Landroid_os_Bundle_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? MergeCustomDictionary(global::Android.OS.Bundle? p0);

        /// <summary>
        /// The java.util.Map overload takes an IDictionary whose values are Java.Lang.Object. Plain
        /// CLR numbers or booleans must be wrapped, for example new Java.Lang.Double(3.5), before
        /// they go into the dictionary.
        /// </summary>
        [Register("mergeCustomDictionary", "(Ljava/util/Map;)Lcom/valnolor/tracker/events/EventApi;", "GetMergeCustomDictionary_Ljava_util_Map_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? MergeCustomDictionary(System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?>? p0);

        /// <summary>
        /// The JSONObject overload accepts the same type that Data returns. Like the other two
        /// overloads, its argument and result are both declared nullable.
        /// </summary>
        [Register("mergeCustomDictionary", "(Lorg/json/JSONObject;)Lcom/valnolor/tracker/events/EventApi;", "GetMergeCustomDictionary_Lorg_json_JSONObject_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? MergeCustomDictionary(global::Org.Json.JSONObject? p0);

        /// <summary>
        /// Send has signature ()V and is the only void method on this interface. It yields no
        /// EventApi, so nothing can be chained after it.
        /// </summary>
        [Register("send", "()V", "GetSendHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        void Send();

        /// <summary>
        /// The descriptor (Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi; reads as one
        /// String in and one EventApi out. Most setters below share this shape and differ only in
        /// the Java name. Their string parameter is declared non-nullable, while the returned
        /// EventApi is declared nullable.
        /// </summary>
        [Register("setAction", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAction_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAction(string p0);

        /// <summary>
        /// The connector name is derived mechanically. It is Get, plus the Java name with its first
        /// letter raised, plus the escaped parameter descriptors, plus Handler. Tracing
        /// setAdCampaignId with one String gives GetSetAdCampaignId_Ljava_lang_String_Handler,
        /// where each slash and semicolon in Ljava/lang/String; becomes an underscore.
        /// </summary>
        [Register("setAdCampaignId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdCampaignId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdCampaignId(string p0);

        /// <summary>
        /// Uses the same single-String shape and connector pattern as SetAdCampaignId above.
        /// </summary>
        [Register("setAdCampaignName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdCampaignName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdCampaignName(string p0);

        /// <summary>
        /// The device type is passed as free text, since the signature takes a String and not an
        /// enum or int.
        /// </summary>
        [Register("setAdDeviceType", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdDeviceType_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdDeviceType(string p0);

        [Register("setAdGroupId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdGroupId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdGroupId(string p0);

        [Register("setAdGroupName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdGroupName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdGroupName(string p0);

        /// <summary>
        /// The mediation name crosses as a plain String, with the same shape as the other Ad
        /// setters.
        /// </summary>
        [Register("setAdMediationName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdMediationName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdMediationName(string p0);

        [Register("setAdNetworkName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdNetworkName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdNetworkName(string p0);

        [Register("setAdPlacement", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdPlacement_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdPlacement(string p0);

        /// <summary>
        /// Takes the ad size as a String, not as numbers, so no width or height arithmetic happens
        /// in the binding.
        /// </summary>
        [Register("setAdSize", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdSize_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdSize(string p0);

        /// <summary>
        /// SetAdType closes the run of single-String Ad setters that begins at SetAdCampaignId.
        /// </summary>
        [Register("setAdType", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetAdType_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetAdType(string p0);

        /// <summary>
        /// Z is the JNI descriptor for a Java boolean. Because primitive descriptors have no
        /// trailing semicolon, the connector ends in _ZHandler rather than _Handler. Compare
        /// GetSetAction_Ljava_lang_String_Handler.
        /// </summary>
        [Register("setBackground", "(Z)Lcom/valnolor/tracker/events/EventApi;", "GetSetBackground_ZHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetBackground(bool p0);

        /// <summary>
        /// Despite the yes/no sounding name, the signature takes a String, so a C# bool cannot be
        /// passed without converting it to text first.
        /// </summary>
        [Register("setCheckoutAsGuest", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetCheckoutAsGuest_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCheckoutAsGuest(string p0);

        /// <summary>
        /// Unlike SetCheckoutAsGuest, this setter takes a real Java boolean (Z).
        /// </summary>
        [Register("setCompleted", "(Z)Lcom/valnolor/tracker/events/EventApi;", "GetSetCompleted_ZHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCompleted(bool p0);

        /// <summary>
        /// Content id and content type below are both plain String values.
        /// </summary>
        [Register("setContentId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetContentId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetContentId(string p0);

        [Register("setContentType", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetContentType_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetContentType(string p0);

        /// <summary>
        /// The currency crosses as a String. No format is checked on the managed side.
        /// </summary>
        [Register("setCurrency", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetCurrency_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCurrency(string p0);

        /// <summary>
        /// The descriptor (Ljava/lang/String;Z) is a String followed by a boolean. The connector
        /// concatenates both escaped descriptors into _Ljava_lang_String_ZHandler.
        /// </summary>
        [Register("setCustomBoolValue", "(Ljava/lang/String;Z)Lcom/valnolor/tracker/events/EventApi;", "GetSetCustomBoolValue_Ljava_lang_String_ZHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCustomBoolValue(string p0, bool p1);

        /// <summary>
        /// The Java.Util.Date argument is declared non-nullable, unlike the Uri value in
        /// SetCustomUriValue below.
        /// </summary>
        [Register("setCustomDateValue", "(Ljava/lang/String;Ljava/util/Date;)Lcom/valnolor/tracker/events/EventApi;", "GetSetCustomDateValue_Ljava_lang_String_Ljava_util_Date_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCustomDateValue(string p0, Java.Util.Date p1);

        /// <summary>
        /// The second argument has descriptor D, a Java double, so integral values widen to double
        /// before crossing.
        /// </summary>
        [Register("setCustomNumberValue", "(Ljava/lang/String;D)Lcom/valnolor/tracker/events/EventApi;", "GetSetCustomNumberValue_Ljava_lang_String_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCustomNumberValue(string p0, double p1);

        /// <summary>
        /// Both arguments are strings, so swapping them still compiles and the mistake goes
        /// unnoticed.
        /// </summary>
        [Register("setCustomStringValue", "(Ljava/lang/String;Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetCustomStringValue_Ljava_lang_String_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCustomStringValue(string p0, string p1);

        /// <summary>
        /// Of the five SetCustom*Value methods, this is the only one whose value parameter is
        /// declared nullable.
        /// </summary>
        [Register("setCustomUriValue", "(Ljava/lang/String;Landroid/net/Uri;)Lcom/valnolor/tracker/events/EventApi;", "GetSetCustomUriValue_Ljava_lang_String_Landroid_net_Uri_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetCustomUriValue(string p0, Android.Net.Uri? p1);

        /// <summary>
        /// This is paired with SetDateNative below. This overload passes the date as a String, and
        /// the other passes a java.util.Date. Each is a separate Java method with its own
        /// connector.
        /// </summary>
        [Register("setDate", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetDate_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetDate(string p0);

        /// <summary>
        /// Its Java.Util.Date parameter is declared non-nullable.
        /// </summary>
        [Register("setDateNative", "(Ljava/util/Date;)Lcom/valnolor/tracker/events/EventApi;", "GetSetDateNative_Ljava_util_Date_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetDateNative(Java.Util.Date p0);

        [Register("setDescription", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetDescription_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetDescription(string p0);

        [Register("setDestination", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetDestination_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetDestination(string p0);

        /// <summary>
        /// The duration is a Java double (D). No unit appears in the signature.
        /// </summary>
        [Register("setDuration", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetDuration_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetDuration(double p0);

        /// <summary>
        /// The end date follows the same String/Date pairing as SetDate, with SetEndDateNative
        /// taking the java.util.Date form.
        /// </summary>
        [Register("setEndDate", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetEndDate_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetEndDate(string p0);

        [Register("setEndDateNative", "(Ljava/util/Date;)Lcom/valnolor/tracker/events/EventApi;", "GetSetEndDateNative_Ljava_util_Date_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetEndDateNative(Java.Util.Date p0);

        /// <summary>
        /// Both parameters are String, so swapping the two receipt arguments compiles silently. The
        /// descriptor lists them as (Ljava/lang/String;Ljava/lang/String;).
        /// </summary>
        [Register("setGooglePlayReceipt", "(Ljava/lang/String;Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetGooglePlayReceipt_Ljava_lang_String_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetGooglePlayReceipt(string p0, string p1);

        [Register("setItemAddedFrom", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetItemAddedFrom_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetItemAddedFrom(string p0);

        /// <summary>
        /// The level is passed as a String, not a number.
        /// </summary>
        [Register("setLevel", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetLevel_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetLevel(string p0);

        /// <summary>
        /// Both this value and SetRatingValue are plain doubles. The binding enforces no relation
        /// between them.
        /// </summary>
        [Register("setMaxRatingValue", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetMaxRatingValue_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetMaxRatingValue(double p0);

        [Register("setName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetName(string p0);

        [Register("setOrderId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetOrderId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetOrderId(string p0);

        [Register("setOrigin", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetOrigin_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetOrigin(string p0);

        /// <summary>
        /// First of three setPayload overloads taking the same Java types as mergeCustomDictionary:
        /// Bundle, Map and JSONObject. Here the parameters are declared non-nullable, while the
        /// merge overloads accept null.
        /// </summary>
        [Register("setPayload", "(Landroid/os/Bundle;)Lcom/valnolor/tracker/events/EventApi;", "GetSetPayload_Landroid_os_Bundle_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetPayload(Android.OS.Bundle p0);

        /// <summary>
        /// As with the Map merge overload, dictionary values must already be Java.Lang.Object
        /// instances.
        /// </summary>
        [Register("setPayload", "(Ljava/util/Map;)Lcom/valnolor/tracker/events/EventApi;", "GetSetPayload_Ljava_util_Map_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetPayload(System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?> p0);

        [Register("setPayload", "(Lorg/json/JSONObject;)Lcom/valnolor/tracker/events/EventApi;", "GetSetPayload_Lorg_json_JSONObject_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetPayload(Org.Json.JSONObject p0);

        /// <summary>
        /// The price crosses as a Java double (D). There is no decimal type in the signature.
        /// </summary>
        [Register("setPrice", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetPrice_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetPrice(double p0);

        /// <summary>
        /// The quantity is a double, not an int, so fractional values such as 1.5 pass through
        /// unchanged.
        /// </summary>
        [Register("setQuantity", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetQuantity_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetQuantity(double p0);

        [Register("setRatingValue", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetRatingValue_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetRatingValue(double p0);

        [Register("setReceiptId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetReceiptId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetReceiptId(string p0);

        [Register("setReferralFrom", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetReferralFrom_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetReferralFrom(string p0);

        [Register("setRegistrationMethod", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetRegistrationMethod_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetRegistrationMethod(string p0);

        [Register("setResults", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetResults_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetResults(string p0);

        /// <summary>
        /// The score is passed as a String, not a number.
        /// </summary>
        [Register("setScore", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetScore_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetScore(string p0);

        [Register("setSearchTerm", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetSearchTerm_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSearchTerm(string p0);

        [Register("setSource", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetSource_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSource(string p0);

        /// <summary>
        /// SetSpatialX, SetSpatialY and SetSpatialZ each take one Java double and share the
        /// _DHandler connector suffix.
        /// </summary>
        [Register("setSpatialX", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetSpatialX_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSpatialX(double p0);

        [Register("setSpatialY", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetSpatialY_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSpatialY(double p0);

        [Register("setSpatialZ", "(D)Lcom/valnolor/tracker/events/EventApi;", "GetSetSpatialZ_DHandler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSpatialZ(double p0);

        /// <summary>
        /// The start date follows the same String/Date pairing as SetDate and SetEndDate.
        /// </summary>
        [Register("setStartDate", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetStartDate_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetStartDate(string p0);

        [Register("setStartDateNative", "(Ljava/util/Date;)Lcom/valnolor/tracker/events/EventApi;", "GetSetStartDateNative_Ljava_util_Date_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetStartDateNative(Java.Util.Date p0);

        /// <summary>
        /// Takes a String, not a boolean, like SetCheckoutAsGuest and SetValidated.
        /// </summary>
        [Register("setSuccess", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetSuccess_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetSuccess(string p0);

        /// <summary>
        /// This String form is paired with SetUriNative, which takes an Android.Net.Uri.
        /// </summary>
        [Register("setUri", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetUri_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetUri(string p0);

        /// <summary>
        /// The Android.Net.Uri parameter is declared non-nullable, unlike the Uri in
        /// SetCustomUriValue.
        /// </summary>
        [Register("setUriNative", "(Landroid/net/Uri;)Lcom/valnolor/tracker/events/EventApi;", "GetSetUriNative_Landroid_net_Uri_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetUriNative(Android.Net.Uri p0);

        /// <summary>
        /// The user id and user name setters both use the single-String shape.
        /// </summary>
        [Register("setUserId", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetUserId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetUserId(string p0);

        [Register("setUserName", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetUserName_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetUserName(string p0);

        /// <summary>
        /// The last setter here also takes a String, not a boolean.
        /// </summary>
        [Register("setValidated", "(Ljava/lang/String;)Lcom/valnolor/tracker/events/EventApi;", "GetSetValidated_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventApiInvoker, TaldaLin")]
        Com.Valnolor.Tracker.Events.IEventApi? SetValidated(string p0);
    }
}
