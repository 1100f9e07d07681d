using Android.Runtime;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Modules;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Cdp
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules.cdp']/interface[@name='CdpModuleReadyListener']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/modules/cdp/CdpModuleReadyListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Cdp.ICdpModuleReadyListenerInvoker")]
    public partial interface ICdpModuleReadyListener : global::Java.Interop.IJavaPeerable, global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleReadyListener
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules.cdp']/interface[@name='CdpModuleReadyListener']/method[@name='ready' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.modules.cdp.CdpModuleInterface']]"
        [global::Android.Runtime.Register("ready", "(Lcom/salesforce/marketingcloud/sfmcsdk/modules/cdp/CdpModuleInterface;)V", "GetReady_Lcom_salesforce_marketingcloud_sfmcsdk_modules_cdp_CdpModuleInterface_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Cdp.ICdpModuleReadyListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void Ready(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Cdp.CdpModuleInterface module);
    }
}
