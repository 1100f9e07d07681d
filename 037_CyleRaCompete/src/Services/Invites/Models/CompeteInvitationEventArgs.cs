/*
 * Event payload that carries the refreshed invitation list.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.Invites.Models
{
    public class CompeteInvitationEventArgs : EventArgs
    {
        public IReadOnlyList<InvitationBase> Invitations { get; internal set; }
        /// <summary>
        /// Reports 0 when Invitations has not been set.
        /// </summary>
        public int Count => Invitations?.Count ?? 0;
    }
}
