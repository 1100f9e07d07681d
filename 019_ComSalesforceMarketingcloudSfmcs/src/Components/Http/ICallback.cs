using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.http']/interface[@name='Callback']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/http/Callback", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.ICallbackInvoker")]
    public partial interface ICallback : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.http']/interface[@name='Callback']/method[@name='onResponse' and count(parameter)=2 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.components.http.Request'] and parameter[2][@type='com.salesforce.marketingcloud.sfmcsdk.components.http.Response']]"
        [Register("onResponse", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/http/Request;Lcom/salesforce/marketingcloud/sfmcsdk/components/http/Response;)V", "GetOnResponse_Lcom_salesforce_marketingcloud_sfmcsdk_components_http_Request_Lcom_salesforce_marketingcloud_sfmcsdk_components_http_Response_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.ICallbackInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void OnResponse(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.Request request, global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.Response response);
    }
}
