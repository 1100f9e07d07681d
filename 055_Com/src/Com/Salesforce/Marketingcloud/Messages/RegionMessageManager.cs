/*
 * Exposes a Java manager class to .NET with one bundle-key constant, and defines two
 * event-argument types that pass either a proximity message response or an int paired with a
 * Region to handlers.
 */
using System;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.messages']/class[@name='RegionMessageManager']"
	[Register ("com/salesforce/marketingcloud/messages/RegionMessageManager", DoNotGenerateAcw=true)]
	public abstract class RegionMessageManager : Java.Lang.Object
	{
		/// <summary>
		/// The Register attribute ties this constant to the Java field of that name.
		/// </summary>
		[Register ("BUNDLE_KEY_MESSAGING_ENABLED")]
		public const string BundleKeyMessagingEnabled = "com.salesforce.marketingcloud.messaging.ENABLED";

		/// <summary>
		/// Being internal, this constructor keeps code outside this assembly from deriving the
		/// abstract class.
		/// </summary>
		internal RegionMessageManager ()
		{
		}
	}

	public class RegionMessageManagerProximityMessageResponseEventArgs : EventArgs
	{

		public RegionMessageManagerProximityMessageResponseEventArgs (Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0)
		{
			this.p0 = p0;
		}

		Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse p0;
		public Com.Salesforce.Marketingcloud.Messages.Proximity.ProximityMessageResponse P0 {
			get { return p0; }
		}
	}

	public class RegionMessageManagerRegionTransitionEventEventArgs : EventArgs
	{

		/// <summary>
		/// Both values are stored as given and exposed through get-only properties.
		/// </summary>
		public RegionMessageManagerRegionTransitionEventEventArgs (int p0, Region p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		int p0;
		public int P0 {
			get { return p0; }
		}

		Region p1;
		public Region P1 {
			get { return p1; }
		}
	}
}
