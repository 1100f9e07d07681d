using CyleRa.Business.Common.Collections;
using CyleRa.Business.Membership.Model;

namespace CyleRa.Business.Membership
{
    /// <summary>
    /// The screen that lists the golfer's memberships.
    /// </summary>
    public interface IMembershipInfoViewManager
    {
        void ShowMembershipInformation(ExtendedObservableCollection<MembershipInformation> membershipInformation);
    }
}
