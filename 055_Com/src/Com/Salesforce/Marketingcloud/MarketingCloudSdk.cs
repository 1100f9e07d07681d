using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud {

	/// <summary>
	/// Binds com.salesforce.marketingcloud.MarketingCloudSdk, the SDK's entry point: the instance
	/// once the SDK is initialised, its initialisation status and its registration manager.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/MarketingCloudSdk", DoNotGenerateAcw=true)]
	public partial class MarketingCloudSdk : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/MarketingCloudSdk", typeof (MarketingCloudSdk));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MarketingCloudSdk (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Null until the SDK has been initialised.
		/// </summary>
		public static unsafe global::Com.Salesforce.Marketingcloud.MarketingCloudSdk Instance {
			[Register ("getInstance", "()Lcom/salesforce/marketingcloud/MarketingCloudSdk;", "")]
			get {
				const string __id = "getInstance.()Lcom/salesforce/marketingcloud/MarketingCloudSdk;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.MarketingCloudSdk> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::Com.Salesforce.Marketingcloud.InitializationStatus InitializationStatus {
			[Register ("getInitializationStatus", "()Lcom/salesforce/marketingcloud/InitializationStatus;", "")]
			get {
				const string __id = "getInitializationStatus.()Lcom/salesforce/marketingcloud/InitializationStatus;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.InitializationStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager RegistrationManager {
			[Register ("getRegistrationManager", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager;", "")]
			get {
				const string __id = "getRegistrationManager.()Lcom/salesforce/marketingcloud/registration/RegistrationManager;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Registration.IRegistrationManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// Binds com.salesforce.marketingcloud.InitializationStatus: whether the SDK came up usable.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/InitializationStatus", DoNotGenerateAcw=true)]
	public abstract partial class InitializationStatus : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/salesforce/marketingcloud/InitializationStatus", typeof (InitializationStatus));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected InitializationStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual unsafe bool IsUsable {
			[Register ("isUsable", "()Z", "")]
			get {
				const string __id = "isUsable.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}
	}
}
