using System.Collections.Generic;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    /// <summary>
    /// The invite-by-email form: its texts and genders, checking what is typed and adding or
    /// changing a guest invite.
    /// </summary>
    public interface IAddInviteByEmail
    {
        bool IsExtraDataRequiered { get; }

        string GuestInviteSectionDescription { get; }

        string GuestInviteSectionActionTitle { get; }

        IList<SelectableItem<Gender>> GenderList { get; }

        void AddNewInviteByEmail(string email, string name = null, string lastName = null, float hcp = 0, Gender? gender = null);

        void ModifiedInviteByEmail(GuestProfileSummary item);

        /// <summary>
        /// Without a guest, checks a new invite's address.
        /// </summary>
        bool VerifyEmail(string email, GuestProfileSummary guest = null);

        bool VerifyName(string name, GuestProfileSummary guest = null);
    }
}
