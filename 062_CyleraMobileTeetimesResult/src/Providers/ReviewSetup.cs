/*
 * Settings for a review web page: API user, password and customer details, a timeout and page URL,
 * whether scripts run, and the element ids and class names to hide.
 */
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimesResult.Providers
{
	public class ReviewSetup
	{
		public string ApiUser { get; set; }
		public string ApiPassword { get; set; }
		public string CustomerToken { get; set; }
		public string EmailAddress { get; set; }

		public int Timeout { get; set; }
		public string WebUrl { get; set; }

		public bool IsScriptEnabled { get; set; }
		public IList<string> HideElementsByIds { get; set; }
		public IList<string> HideElementsByClassName { get; set; }
	}
}
