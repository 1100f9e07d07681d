using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Push
{
	/// <summary>
	/// Binds com.salesforce.marketingcloud.messages.push.PushMessageManager: the push token, null
	/// until push registration has finished.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/push/PushMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Push.IPushMessageManagerInvoker")]
	public interface IPushMessageManager : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		string PushToken {
			[global::Android.Runtime.Register ("getPushToken", "()Ljava/lang/String;", "GetGetPushTokenHandler:Com.Salesforce.Marketingcloud.Messages.Push.IPushMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}
	}
}
