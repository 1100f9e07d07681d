/*
 * Turns a Java listener callback into a .NET event. The constructor creates the Java peer and
 * stores the sender. When Java calls OnInboxMessagesChanged, the message list is wrapped in event
 * args and passed to the Handler delegate.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox {

	[Register ("mono/com/salesforce/marketingcloud/messages/inbox/InboxMessageManager_InboxResponseListenerImplementor")]
	internal sealed class IInboxMessageManagerInboxResponseListenerImplementor : Java.Lang.Object, IInboxMessageManagerInboxResponseListener {

		object sender;

		public EventHandler<InboxMessageManagerInboxResponseEventArgs> Handler;

		/// <summary>
		/// Builds the peer through the parameterless Java constructor ("()V"), then binds this
		/// instance to the new handle.
		/// </summary>
		public IInboxMessageManagerInboxResponseListenerImplementor (object sender) : base (
			Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/salesforce/marketingcloud/messages/inbox/InboxMessageManager_InboxResponseListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnInboxMessagesChanged (global::System.Collections.Generic.IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0)
		{
			// Copying to a local means a handler removed between the check and the call cannot
			// cause a null invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new InboxMessageManagerInboxResponseEventArgs (p0));
		}

		internal static bool __IsEmpty (IInboxMessageManagerInboxResponseListenerImplementor value)
		{
			// True when no delegate is attached.
			return value.Handler == null;
		}
	}
}
