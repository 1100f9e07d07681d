using System;
using System.Linq;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Social.Models
{
    /// <summary>
    /// A golfer row: name, initials, photo and, for profiles that carry an address, the place.
    /// </summary>
    public class CustomerProfileViewItem : ViewItem<CustomerBase>
    {
        public string UserPhotoUrl { get; set; }

        public string NameText => Data?.GetName();

        public string ShortNameText => Data?.GetShortName();

        public string InitialsText => Data?.GetInitials();

        /// <summary>
        /// "City, State" from the profile's address; null when it has none.
        /// </summary>
        public string LocationText
        {
            get
            {
                var address = (Data as CustomerProfileSummary)?.Address;
                var parts = new[] { address?.City, address?.StateProvince }.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
                return parts.Count == 0 ? null : string.Join(", ", parts);
            }
        }
    }

    /// <summary>
    /// A golfer row in the competition invite list, with the golfer's state there ("Entered",
    /// "Invited").
    /// </summary>
    public class CompInviteProfileViewItem : CustomerProfileViewItem
    {
        public string State { get; set; }
    }

    /// <summary>
    /// A golfer shown in a detail popup, with up to two actions (e.g. "Profile" and "Delete").
    /// </summary>
    public class CustomerProfileDetailViewItem : CustomerProfileViewItem
    {
        public string PrimaryText { get; set; }

        public Action PrimaryAction { get; set; }

        public string SecundaryText { get; set; }

        public Action SecundaryAction { get; set; }

        public Action ShowCustomerProfileAction { get; set; }
    }
}
