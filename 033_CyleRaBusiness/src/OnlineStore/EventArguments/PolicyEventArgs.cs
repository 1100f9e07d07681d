/*
 * Carries one Policy through an event as a read-only field, set once at construction.
 */
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using System;

namespace CyleRa.Business.OnlineStore.EventArguments
{
    public class PolicyEventArgs : EventArgs
    {
        public readonly Policy PolicyItem;
        public PolicyEventArgs(Policy policyItem)
        {
            PolicyItem = policyItem;
        }
    }
}
