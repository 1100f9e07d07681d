namespace CyleRa.Compete.Alerts.Util
{
	/// <summary>
	/// Values are explicit. Keep existing numbers unchanged when adding members.
	/// </summary>
	public enum PlatformAlert
	{
		/// <summary>
		/// <para> This alert is triggered when an attempt to retrieve user details has
		/// failed revealing the session may no longer be valid. The platform should
		/// attempt to log the user out.</para>
		/// </summary>
		SessionExpired = 100
	}
}
