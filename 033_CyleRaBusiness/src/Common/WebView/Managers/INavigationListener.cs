/*
 * Declares callbacks for a failed navigation and for approving a navigation start.
 */
using System;

namespace CyleRa.Business.Common.WebView.Managers
{
	public interface INavigationListener
	{
		void OnNavigationFailed (Exception error);

		bool ShouldStartNavigation(string url, bool handeled);
	}
}
