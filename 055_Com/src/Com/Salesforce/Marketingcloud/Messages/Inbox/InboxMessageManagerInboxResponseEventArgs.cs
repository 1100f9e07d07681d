using System;
using System.Collections.Generic;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox {

	/// <summary>
	/// Carries the inbox messages that an InboxResponseListener callback reports to the C# event.
	/// </summary>
	public partial class InboxMessageManagerInboxResponseEventArgs : EventArgs {

		public InboxMessageManagerInboxResponseEventArgs (IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0)
		{
			this.p0 = p0;
		}

		IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> p0;
		public IList<global::Com.Salesforce.Marketingcloud.Messages.Inbox.InboxMessage> P0 {
			get { return p0; }
		}
	}
}
