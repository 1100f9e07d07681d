/*
 * Declares two top-level Java interfaces: one that reports an integer initialization status, and a
 * listener whose Ready receives the SDK instance. Their Register attributes map each member to its
 * Java method and JNI signature.
 */
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/interface[@name='InitializationStatus']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/InitializationStatus", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.IInitializationStatusInvoker")]
    public partial interface IInitializationStatus : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Read-only integer that maps to Java's getStatus; no status values are defined here.
        /// </summary>
        int Status {
            // The signature "()I" takes no arguments and returns a Java int, which arrives as a C#
            // int with no conversion.
            [Register("getStatus", "()I", "GetGetStatusHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.IInitializationStatusInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }
    }
}
namespace Com.Salesforce.Marketingcloud.Sfmcsdk
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/interface[@name='SFMCSdkReadyListener']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkReadyListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.ISFMCSdkReadyListenerInvoker")]
    public partial interface ISFMCSdkReadyListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/interface[@name='SFMCSdkReadyListener']/method[@name='ready' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.SFMCSdk']]"
        [Register("ready", "(Lcom/salesforce/marketingcloud/sfmcsdk/SFMCSdk;)V", "GetReady_Lcom_salesforce_marketingcloud_sfmcsdk_SFMCSdk_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.ISFMCSdkReadyListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void Ready(global::Com.Salesforce.Marketingcloud.Sfmcsdk.SFMCSdk sdk);
    }
}
