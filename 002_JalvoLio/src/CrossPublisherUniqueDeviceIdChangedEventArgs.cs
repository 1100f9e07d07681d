/*
 * Event data carrying the new cross-publisher unique id, stored unchanged from the constructor
 * argument.
 */
using System;

namespace JalvoLio
{
	public sealed class CrossPublisherUniqueDeviceIdChangedEventArgs : EventArgs {

		public string CrossPublisherUniqueId { get; }

		public CrossPublisherUniqueDeviceIdChangedEventArgs (string crosspublisherId)
		{
			CrossPublisherUniqueId = crosspublisherId;
		}
	}
}
