using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Iam
{
	/// <summary>
	/// Binds com.salesforce.marketingcloud.messages.iam.InAppMessageManager: the listener told
	/// before and after an in-app message shows.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/iam/InAppMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker")]
	public interface IInAppMessageManager : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		[global::Android.Runtime.Register ("setInAppMessageListener", "(Lcom/salesforce/marketingcloud/messages/iam/InAppMessageManager$EventListener;)V", "GetSetInAppMessageListener_Lcom_salesforce_marketingcloud_messages_iam_InAppMessageManager_EventListener_Handler:Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void SetInAppMessageListener (Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManagerEventListener p0);
	}
}
