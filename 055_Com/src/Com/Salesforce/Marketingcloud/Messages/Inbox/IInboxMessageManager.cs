/*
 * Binds a Java inbox-manager interface and two of its nested listener interfaces for use from C#.
 * The manager offers four read-only pairs of a count and a list of InboxMessage: all, read, unread
 * and deleted. It also has calls that mark one or all messages read or deleted, a refresh call
 * that reports back through one listener type, and register and unregister calls for the other
 * listener type. The connector string in each Register attribute names a static handler on the
 * invoker type, which wires Java calls to managed implementations.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker")]
	public interface IInboxMessageManager : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		int DeletedMessageCount {
			[global::Android.Runtime.Register ("getDeletedMessageCount", "()I", "GetGetDeletedMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// A java.util.List from getDeletedMessages surfaces as IList&lt;InboxMessage&gt;. This
		/// interface declares no setters; its mutating members are DeleteMessage,
		/// MarkAllMessagesDeleted, SetMessageRead and MarkAllMessagesRead.
		/// </summary>
		IList<Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> DeletedMessages {
			[global::Android.Runtime.Register ("getDeletedMessages", "()Ljava/util/List;", "GetGetDeletedMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		int MessageCount {
			[global::Android.Runtime.Register ("getMessageCount", "()I", "GetGetMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// Each count and its list are separate JNI calls, and nothing in this interface ties a
		/// count call to the matching list call.
		/// </summary>
		IList<Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> Messages {
			[global::Android.Runtime.Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		int ReadMessageCount {
			[global::Android.Runtime.Register ("getReadMessageCount", "()I", "GetGetReadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		IList<Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> ReadMessages {
			[global::Android.Runtime.Register ("getReadMessages", "()Ljava/util/List;", "GetGetReadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		int UnreadMessageCount {
			[global::Android.Runtime.Register ("getUnreadMessageCount", "()I", "GetGetUnreadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		IList<Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> UnreadMessages {
			[global::Android.Runtime.Register ("getUnreadMessages", "()Ljava/util/List;", "GetGetUnreadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// This overload and DeleteMessage(string) both bind the Java method deleteMessage. They
		/// differ only in JNI signature and handler name (_InboxMessage_ versus _String_), which is
		/// how the runtime picks the right one.
		/// </summary>
		[global::Android.Runtime.Register ("deleteMessage", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetDeleteMessage_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void DeleteMessage (Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage p0);

		/// <summary>
		/// The string overload has the JNI signature (Ljava/lang/String;)V and, like the object
		/// overload, returns nothing to the caller.
		/// </summary>
		[global::Android.Runtime.Register ("deleteMessage", "(Ljava/lang/String;)V", "GetDeleteMessage_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void DeleteMessage (string p0);

		/// <summary>
		/// The signature ()V means no arguments and no result, so the caller gets no per-message
		/// outcome. To see the effect, read the count or list properties again.
		/// </summary>
		[global::Android.Runtime.Register ("markAllMessagesDeleted", "()V", "GetMarkAllMessagesDeletedHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void MarkAllMessagesDeleted ();

		[global::Android.Runtime.Register ("markAllMessagesRead", "()V", "GetMarkAllMessagesReadHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void MarkAllMessagesRead ();

		/// <summary>
		/// The argument is the nested InboxRefreshListener declared below. RefreshInbox returns
		/// void, so that listener's OnRefreshComplete(bool) is the only result path.
		/// </summary>
		[global::Android.Runtime.Register ("refreshInbox", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener;)V", "GetRefreshInbox_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxRefreshListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void RefreshInbox (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListener p0);

		/// <summary>
		/// The argument is an InboxResponseListener, whose OnInboxMessagesChanged receives a list
		/// of InboxMessage. UnregisterInboxResponseListener takes the same listener type.
		/// </summary>
		[global::Android.Runtime.Register ("registerInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetRegisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void RegisterInboxResponseListener (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListener p0);

		/// <summary>
		/// This overload pairs with SetMessageRead(string) the same way the two DeleteMessage
		/// overloads pair: same Java name, different JNI signature and handler.
		/// </summary>
		[global::Android.Runtime.Register ("setMessageRead", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetSetMessageRead_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void SetMessageRead (Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage p0);

		[global::Android.Runtime.Register ("setMessageRead", "(Ljava/lang/String;)V", "GetSetMessageRead_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void SetMessageRead (string p0);

		/// <summary>
		/// Counterpart of RegisterInboxResponseListener; its JNI signature takes the same nested
		/// InboxResponseListener type and returns void.
		/// </summary>
		[global::Android.Runtime.Register ("unregisterInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetUnregisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void UnregisterInboxResponseListener (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListener p0);
	}

	/// <summary>
	/// The nested Java type InboxMessageManager$InboxRefreshListener is bound as a separate
	/// top-level C# interface, with its own invoker for Java-side implementations.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListenerInvoker")]
	public interface IInboxMessageManagerInboxRefreshListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// The signature (Z)V means Java passes one boolean and expects nothing back.
		/// </summary>
		[global::Android.Runtime.Register ("onRefreshComplete", "(Z)V", "GetOnRefreshComplete_ZHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void OnRefreshComplete (bool p0);
	}

	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListenerInvoker")]
	public interface IInboxMessageManagerInboxResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// The Java List argument arrives as IList&lt;InboxMessage&gt; after the invoker's handler
		/// converts it, before the managed implementation runs.
		/// </summary>
		[global::Android.Runtime.Register ("onInboxMessagesChanged", "(Ljava/util/List;)V", "GetOnInboxMessagesChanged_Ljava_util_List_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void OnInboxMessagesChanged (System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0);
	}
}
