/*
 * Contract for showing login and raising an event that carries an authenticate selection.
 */
using System;

namespace CyleRa.Checkout.Service
{
    public interface IAccountPresenter
    {
        event EventHandler<AuthenticateSelectionEventArgs> OnAuthenticateSelect;

        void PresentLogin();
    }
}
