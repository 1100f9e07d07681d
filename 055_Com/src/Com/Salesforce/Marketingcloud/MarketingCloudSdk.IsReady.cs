using Android.Runtime;

namespace Com.Salesforce.Marketingcloud {

	public partial class MarketingCloudSdk {

		/// <summary>
		/// True once the SDK has finished initialising.
		/// </summary>
		public static unsafe bool IsReady {
			[Register ("isReady", "()Z", "")]
			get {
				const string __id = "isReady.()Z";
				return _members.StaticMethods.InvokeBooleanMethod (__id, null);
			}
		}
	}
}
