/*
 * Declares three linked module contracts as Java interfaces. IConfig describes a module by
 * application ID, identifier and integer version, and Init receives an Android context, the SDK
 * components and an IModuleReadyListener. That listener's Ready is handed an IModuleInterface,
 * which exposes the module's identity and its state as a JSON object. Each property getter maps to
 * a Java getX method through its Register attribute, and the invoker class named there carries out
 * the calls.
 */
using System;
using Android.Content;
using Android.Runtime;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity;
using Java.Interop;
using Org.Json;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='Config']"
    [Register("com/salesforce/marketingcloud/sfmcsdk/modules/Config", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IConfigInvoker")]
    public partial interface IConfig : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='Config']/method[@name='getModuleApplicationId' and count(parameter)=0]"
        string? ModuleApplicationId {
            // Maps to getModuleApplicationId with signature "()Ljava/lang/String;"; the Java
            // string comes back as a .NET string and may be null.
            [Register("getModuleApplicationId", "()Ljava/lang/String;", "GetGetModuleApplicationIdHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IConfigInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='Config']/method[@name='getModuleIdentifier' and count(parameter)=0]"
        global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.ModuleIdentifier? ModuleIdentifier {
            // Maps to getModuleIdentifier, which returns a ModuleIdentifier object; the type
            // allows null.
            [Register("getModuleIdentifier", "()Lcom/salesforce/marketingcloud/sfmcsdk/modules/ModuleIdentifier;", "GetGetModuleIdentifierHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IConfigInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='Config']/method[@name='getVersion' and count(parameter)=0]"
        int Version {
            // Signature "()I" returns a Java int, so the value maps straight to a C# int and
            // cannot be null.
            [Register("getVersion", "()I", "GetGetVersionHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IConfigInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='Config']/method[@name='init' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.salesforce.marketingcloud.sfmcsdk.SFMCSdkComponents'] and parameter[3][@type='com.salesforce.marketingcloud.sfmcsdk.modules.ModuleReadyListener']]"
        [Register("init", "(Landroid/content/Context;Lcom/salesforce/marketingcloud/sfmcsdk/SFMCSdkComponents;Lcom/salesforce/marketingcloud/sfmcsdk/modules/ModuleReadyListener;)V", "GetInit_Landroid_content_Context_Lcom_salesforce_marketingcloud_sfmcsdk_SFMCSdkComponents_Lcom_salesforce_marketingcloud_sfmcsdk_modules_ModuleReadyListener_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IConfigInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void Init(global::Android.Content.Context context, global::Com.Salesforce.Marketingcloud.Sfmcsdk.SFMCSdkComponents components, global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleReadyListener listener);
    }
}
namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='ModuleInterface']"
    [global::Android.Runtime.Register("com/salesforce/marketingcloud/sfmcsdk/modules/ModuleInterface", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleInterfaceInvoker")]
    public partial interface IModuleInterface : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='ModuleInterface']/method[@name='getModuleIdentity' and count(parameter)=0]"
        global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.ModuleIdentity ModuleIdentity {
            // Maps to getModuleIdentity; unlike State, the type here is not marked nullable.
            [Register("getModuleIdentity", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/identity/ModuleIdentity;", "GetGetModuleIdentityHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleInterfaceInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='ModuleInterface']/method[@name='getState' and count(parameter)=0]"
        global::Org.Json.JSONObject? State {
            // Maps to getState, which returns an org.json JSONObject; the type allows null.
            [Register("getState", "()Lorg/json/JSONObject;", "GetGetStateHandler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleInterfaceInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
            get;
        }
    }
}
namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='ModuleReadyListener']"
    [Register("com/salesforce/marketingcloud/sfmcsdk/modules/ModuleReadyListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleReadyListenerInvoker")]
    public partial interface IModuleReadyListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
    {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.modules']/interface[@name='ModuleReadyListener']/method[@name='ready' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.modules.ModuleInterface']]"
        [Register("ready", "(Lcom/salesforce/marketingcloud/sfmcsdk/modules/ModuleInterface;)V", "GetReady_Lcom_salesforce_marketingcloud_sfmcsdk_modules_ModuleInterface_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleReadyListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
        void Ready(global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleInterface module);
    }
}
