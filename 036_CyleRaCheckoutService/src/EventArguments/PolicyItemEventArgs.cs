/*
 * Event arguments that carry one PolicyItem in a public readonly field, which only the constructor
 * sets.
 */
using System;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.EventArguments
{
    public class PolicyItemEventArgs : EventArgs
    {
        public readonly PolicyItem PolicyItem;

        public PolicyItemEventArgs(PolicyItem policyItem)
        {
            PolicyItem = policyItem;
        }
    }
}
