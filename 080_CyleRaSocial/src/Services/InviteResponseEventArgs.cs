/*
 * Event data carrying the reservation invite that a response concerns.
 */
using System;
using Cylera.Social.Model;

namespace Cylera.Social.Services
{
    public class InviteResponseEventArgs : EventArgs
    {
        #region auto-generated properties, fields
        /// <summary>
        /// Read-only and set only by the constructor, so the parameterless constructor leaves it
        /// null.
        /// </summary>
        public ReservationInviteDetail InviteDetail { get; }
        #endregion

        #region constructor
        public InviteResponseEventArgs() { }
        
        public InviteResponseEventArgs(ReservationInviteDetail inviteDetail)
        {
            this.InviteDetail = inviteDetail;
        }
        #endregion
    }
}
