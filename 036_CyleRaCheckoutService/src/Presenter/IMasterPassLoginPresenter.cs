/*
 * Raises a MasterPass authentication request with a string argument, then receives the
 * authentication data or an exception.
 */
using System;
using CyleRa.Checkout.Model;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Presenter
{
	public interface IMasterPassLoginPresenter
	{
		event EventHandler<StringEventArgs> GetMasterPassAppAuthentication;

		void UpdateLoadingUi();

		void OnMasterPassAppAuthenticationResult(MasterPassAppAuthentication data);

		void OnException(Exception e);
	}
}
