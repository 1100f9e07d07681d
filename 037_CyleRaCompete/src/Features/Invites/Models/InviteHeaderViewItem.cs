/*
 * Base for section headers: each subclass supplies a fixed title and a priority that is used to
 * sort the invitation list.
 */
namespace CyleRa.Compete.Features.Invites.Models
{
    public abstract class InviteHeaderViewItem : Compete.Base.Models.ViewItem, IInvitePriority
    {
        #region Props

        public abstract string Title { get; }
        public abstract int Priority { get; }

        #endregion
    }
}
