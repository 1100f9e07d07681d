/*
 * Exposes a Java listener interface to .NET so managed code gets called back once the push module
 * is ready; the Register attributes tie the interface and its method to their Java names.
 */
using Android.Runtime;
namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push {
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/modules/push/PushModuleReadyListener", "", "Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push.IPushModuleReadyListenerInvoker")]
	public interface IPushModuleReadyListener : global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.IModuleReadyListener, global::System.IDisposable, global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The JNI signature takes the module object and returns void; the handler string names the
		/// invoker member that routes Java calls to Ready.
		/// </summary>
		[Register ("ready", "(Lcom/salesforce/marketingcloud/sfmcsdk/modules/push/PushModuleInterface;)V", "GetReady_Lcom_salesforce_marketingcloud_sfmcsdk_modules_push_PushModuleInterface_Handler:Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push.IPushModuleReadyListenerInvoker, CyleRa.Mobile.Salesforce.SFMCSdk.Bindings.Android")]
		void Ready (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.Push.PushModuleInterface? module);

	}
}
