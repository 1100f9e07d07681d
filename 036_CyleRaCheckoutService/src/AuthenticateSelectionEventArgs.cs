/*
 * Event argument that carries one AuthenticateSelection, set once in the constructor and exposed
 * as a readonly field.
 */
using CyleRa.Checkout.Service.Model;
using System;

namespace CyleRa.Checkout.Service
{
    public class AuthenticateSelectionEventArgs : EventArgs
    {
        public readonly AuthenticateSelection AuthenticateSelection;

        public AuthenticateSelectionEventArgs(AuthenticateSelection selection)
        {
            AuthenticateSelection = selection;
        }
    }
}
