/*
 * Declares the .NET side of a Java logging callback that receives a level, a tag, a message and a
 * throwable for each entry; the Register attributes tie the interface and its method to the Java
 * type.
 */
using Android.Runtime;
using Java.Lang;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.logging']/interface[@name='LogListener']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/logging/LogListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListenerInvoker")]
    public partial interface ILogListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The JNI signature takes a LogLevel, two Strings and a Throwable and returns void; Java's
        /// method name out is exposed as Out.
        /// </summary>
        [Register("out", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/logging/LogLevel;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Throwable;)V", "GetOut_Lcom_salesforce_marketingcloud_sfmcsdk_components_logging_LogLevel_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Throwable_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.ILogListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void Out(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging.LogLevel level, string tag, string message, global::Java.Lang.Throwable throwable);
    }
}
