using Android.Runtime;
using Org.Json;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.events']/interface[@name='EventSubscriber']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/events/EventSubscriber", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.IEventSubscriberInvoker")]
    public partial interface IEventSubscriber : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.events']/interface[@name='EventSubscriber']/method[@name='onEventPublished' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.components.events.Event...']]"
        [Register("onEventPublished", "([Lcom/salesforce/marketingcloud/sfmcsdk/components/events/Event;)V", "GetOnEventPublished_arrayLcom_salesforce_marketingcloud_sfmcsdk_components_events_Event_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.IEventSubscriberInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void OnEventPublished(params global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.Event[] events);
    }
}
namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.events']/interface[@name='SFMCSdkEvent']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/components/events/SFMCSdkEvent", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.ISFMCSdkEventInvoker")]
    public partial interface ISFMCSdkEvent : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.events']/interface[@name='SFMCSdkEvent']/method[@name='toJson' and count(parameter)=0]"
        [Register("toJson", "()Lorg/json/JSONObject;", "GetToJsonHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.ISFMCSdkEventInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        global::Org.Json.JSONObject? ToJson();
    }
}
