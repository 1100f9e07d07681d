/*
 * Lets C# code implement, or call, a nested Java listener interface. Each of its three callbacks
 * receives one InAppMessage. Two return void, and ShouldShowMessage returns a boolean to the Java
 * caller. A managed implementation needs a Java peer, which is why the interface extends
 * IJavaObject; deriving from Java.Lang.Object supplies that peer.
 */
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
	/// <summary>
	/// The $ in the Java name marks EventListener as nested inside InAppMessageManager. The third
	/// argument names the invoker type that wraps Java-side implementations so C# can call them.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener", "", "Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListenerInvoker")]
	public interface IInAppMessageManagerEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		[global::Android.Runtime.Register ("didCloseMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V", "GetDidCloseMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void DidCloseMessage (Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);

		[global::Android.Runtime.Register ("didShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)V", "GetDidShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void DidShowMessage (Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);

		/// <summary>
		/// The Z at the end of the JNI signature makes this the only callback whose result flows
		/// back to Java, as a C# bool.
		/// </summary>
		[global::Android.Runtime.Register ("shouldShowMessage", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessage;)Z", "GetShouldShowMessage_Lcom_salesforce_marketingcloud_messages_iam_InAppMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		bool ShouldShowMessage (Com.Salesforce.Marketingcloud.Messages.Iam.InAppMessage p0);
	}
}
