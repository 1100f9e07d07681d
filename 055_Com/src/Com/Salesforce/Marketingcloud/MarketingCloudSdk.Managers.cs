using Android.Runtime;

namespace Com.Salesforce.Marketingcloud {

	public partial class MarketingCloudSdk {

		/// <summary>
		/// The in-app message manager: where the app sets its in-app message listener.
		/// </summary>
		public virtual unsafe global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager InAppMessageManager {
			[Register ("getInAppMessageManager", "()Lcom/salesforce/marketingcloud/messages/iam/InAppMessageManager;", "")]
			get {
				const string __id = "getInAppMessageManager.()Lcom/salesforce/marketingcloud/messages/iam/InAppMessageManager;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Iam.IInAppMessageManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The push message manager: the push token once push registration has finished.
		/// </summary>
		public virtual unsafe global::Com.Salesforce.Marketingcloud.Messages.Push.IPushMessageManager PushMessageManager {
			[Register ("getPushMessageManager", "()Lcom/salesforce/marketingcloud/messages/push/PushMessageManager;", "")]
			get {
				const string __id = "getPushMessageManager.()Lcom/salesforce/marketingcloud/messages/push/PushMessageManager;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Messages.Push.IPushMessageManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The SDK module's identity (ModuleInterface.getModuleIdentity): its profile id.
		/// </summary>
		public virtual unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.ModuleIdentity ModuleIdentity {
			[Register ("getModuleIdentity", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/identity/ModuleIdentity;", "")]
			get {
				const string __id = "getModuleIdentity.()Lcom/salesforce/marketingcloud/sfmcsdk/components/identity/ModuleIdentity;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.ModuleIdentity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
