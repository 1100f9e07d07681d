using System.Linq;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;

namespace CyleRa.Compete.Features.Invites.Models
{
    public abstract class InviteViewItem : ViewItem<InviteBase>, IInvitePriority
    {
        #region Props

        /// <summary>
        /// Fetches the image url for the competition host in cases of competition invites, or friend request senders.
        /// </summary>
        public string SenderPhotoUrl { get; set; }
        /// <summary>
        /// Uses the same eligible-sender rule as GetInviteSender. Returns an empty string when no
        /// sender qualifies.
        /// </summary>
        public string SenderFullName => Value?.SentBy?.FirstOrDefault(x => !x.Suppressed && !x.Revoked)?.Customer?.GetName() ?? string.Empty;
        public string SenderInitials => Value?.SentBy?.FirstOrDefault(x => !x.Suppressed && !x.Revoked)?.Customer?.GetInitials() ?? string.Empty;

        /// <summary>
        /// Defines our priority to order our lists.
        /// </summary>
        public virtual int Priority { get; }

        #endregion

        #region Public methods

        public abstract void PrimaryAction();
        public abstract void SecundaryAction();

        #endregion
    }
}
