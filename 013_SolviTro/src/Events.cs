/*
 * Declares serializable data holders handed to callbacks. Each payload and the event args pair
 * their result with a hasException flag and the Exception itself. The event args also name the
 * event that fired from EventNamesEnum and carry a JSON property bag.
 */
using System;
using Newtonsoft.Json.Linq;

namespace SolviTro  {
	[Serializable]
	public class initOTSDKDataCallbackPayload {
		public JObject serverData;
		public JArray groupsDataForUIBinding;
		public JObject vendorList;
		public bool shouldShowBanner;
		/// <summary>
		/// Nothing here links hasException to exception, so whoever fills the payload sets both.
		/// </summary>
		public bool hasException;
		public Exception exception;
	}

	[Serializable]
	public class VendorListCallbackPayload {
		public JObject vendorList;
		public bool hasIAB2Purposes;
		public bool hasException;
		public Exception exception;
	}


	[Serializable]
	public class UploadToCMPCallbackPayload {
		public JObject serverResponse;
		public bool hasException;
		public Exception exception;
	}

	[Serializable]
	public class SaveResponsePayload {
		public bool hasException;
		public Exception exception;
	}

	[Serializable]
	public class SolviTroEvent {

		/// <summary>
		/// Members take implicit values from zero in declaration order. Inserting or reordering
		/// members shifts the numbers of the later ones, including the default used by
		/// SolviTroEventArgs.
		/// </summary>
		public enum EventNamesEnum {
			//inside banner
			banner_reject_onClick,
			banner_accept_onClick,
			banner_closeButton_onClick,

			//inside ITV2
			vendor_rejectAll_onClick,
			vendor_acceptAll_onClick,
			vendor_saveChanges_onClick,

			//prefCenter
			prefCenter_rejectAll_onClick,
			prefCenter_acceptAll_onClick,
			prefCenter_saveChanges_onClick,

			//other
			consentProfile_newValuesAvailable,

			//from CMP
			cmp_uploadReceiptAvail,
			cmp_unrecoverableError,
			cmp_vendorListDataAvail,
			cmp_gotErrorButWillRetry,
			cmp_TCFV2StringAvail,

			//2P screens
			onLandingPage2P,
			savedConsent2P,
			banner2PGeneralException,
			pc2PGeneralException
		};


	}
	

	[Serializable] //this is what we send in event callbacks to the developer
	public class SolviTroEventArgs : EventArgs {
		/// <summary>
		/// Zero is the first member, so a new instance reports banner_reject_onClick until
		/// eventName is assigned.
		/// </summary>
		public SolviTroEvent.EventNamesEnum eventName = 0;
		public JObject eventPropertybag;		
		public bool hasException;
		public Exception exception;
	}
	
}
