/*
 * Declares the managed view of a Java object whose methods all return void. They send events or
 * record default values. An event can be sent by name alone, by name with a string, by name with a
 * dictionary in Bundle, Map or JSONObject form, or as a whole EventApi built through IEventApi's
 * chained setters.
 */
using Android.Runtime;

namespace Com.Valnolor.Tracker.Events
{
    [Register("com/valnolor/tracker/events/EventsApi", "", "Com.Valnolor.Tracker.Events.IEventsApiInvoker")]
    public interface IEventsApi : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The descriptor uses java/lang/Boolean rather than Z, so the value is a boxed Java
        /// object. Callers pass Java.Lang.Boolean.True or new Java.Lang.Boolean(false), not a C#
        /// bool.
        /// </summary>
        [Register("registerDefaultBoolParameter", "(Ljava/lang/String;Ljava/lang/Boolean;)V", "GetRegisterDefaultBoolParameter_Ljava_lang_String_Ljava_lang_Boolean_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void RegisterDefaultBoolParameter(string p0, Java.Lang.Boolean p1);

        /// <summary>
        /// Takes a boxed java/lang/Double, for example new Java.Lang.Double(2.5), rather than a
        /// primitive D.
        /// </summary>
        [Register("registerDefaultNumberParameter", "(Ljava/lang/String;Ljava/lang/Double;)V", "GetRegisterDefaultNumberParameter_Ljava_lang_String_Ljava_lang_Double_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void RegisterDefaultNumberParameter(string p0, Java.Lang.Double p1);

        [Register("registerDefaultStringParameter", "(Ljava/lang/String;Ljava/lang/String;)V", "GetRegisterDefaultStringParameter_Ljava_lang_String_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void RegisterDefaultStringParameter(string p0, string p1);

        /// <summary>
        /// Takes a single String and returns void, so nothing comes back to confirm the call.
        /// </summary>
        [Register("registerDefaultUserId", "(Ljava/lang/String;)V", "GetRegisterDefaultUserId_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void RegisterDefaultUserId(string p0);

        /// <summary>
        /// Shares the Java name send with IEventApi.Send, but this signature takes a String. The
        /// two connectors belong to different invoker types.
        /// </summary>
        [Register("send", "(Ljava/lang/String;)V", "GetSend_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void Send(string p0);

        [Register("sendWithDictionary", "(Ljava/lang/String;Landroid/os/Bundle;)V", "GetSendWithDictionary_Ljava_lang_String_Landroid_os_Bundle_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void SendWithDictionary(string p0, Android.OS.Bundle p1);

        /// <summary>
        /// Map values must be Java.Lang.Object instances, as in IEventApi's Map overloads.
        /// </summary>
        [Register("sendWithDictionary", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSendWithDictionary_Ljava_lang_String_Ljava_util_Map_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void SendWithDictionary(string p0, System.Collections.Generic.IDictionary<string, global::Java.Lang.Object?> p1);

        [Register("sendWithDictionary", "(Ljava/lang/String;Lorg/json/JSONObject;)V", "GetSendWithDictionary_Ljava_lang_String_Lorg_json_JSONObject_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void SendWithDictionary(string p0, Org.Json.JSONObject p1);

        /// <summary>
        /// Accepts an IEventApi, which lets an event built through that interface's setters be
        /// handed over in one call.
        /// </summary>
        [Register("sendWithEvent", "(Lcom/valnolor/tracker/events/EventApi;)V", "GetSendWithEvent_Lcom_valnolor_tracker_events_EventApi_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void SendWithEvent(Com.Valnolor.Tracker.Events.IEventApi p0);

        /// <summary>
        /// Both parameters are String, so swapping them compiles without error.
        /// </summary>
        [Register("sendWithString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSendWithString_Ljava_lang_String_Ljava_lang_String_Handler:Com.Valnolor.Tracker.Events.IEventsApiInvoker, TaldaLin")]
        void SendWithString(string p0, string p1);
    }
}
