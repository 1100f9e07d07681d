/*
 * Exposes the Java class's static TAG string by reading the field through cached JNI member
 * lookups.
 */
namespace Com.Salesforce.Marketingcloud.Messages.Inbox {

	[Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", DoNotGenerateAcw=true)]
	public abstract class InboxMessageManager : Java.Lang.Object {

		/// <summary>
		/// The internal constructor means only this assembly can subclass the type.
		/// </summary>
		internal InboxMessageManager ()
		{
		}

		[Android.Runtime.Register ("TAG")]
		public static string Tag {
			get {
				// The lookup key is the field name joined to its JNI type signature. The returned
				// local reference is handed off while it is converted to a string.
				return Android.Runtime.JNIEnv.GetString (_members.StaticFields.GetObjectValue ("TAG.Ljava/lang/String;").Handle, Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		static Java.Interop.JniPeerMembers _members = new Java.Interop.JniPeerMembers ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", typeof (InboxMessageManager));
	}

	[Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", DoNotGenerateAcw=true)]
	[System.Obsolete ("Use the 'InboxMessageManager' type. This type will be removed in a future release.")]
	public abstract class InboxMessageManagerConsts : InboxMessageManager {

		/// <summary>
		/// A private constructor on an abstract type means no instance or subclass can exist.
		/// </summary>
		private InboxMessageManagerConsts ()
		{
		}
	}
}
