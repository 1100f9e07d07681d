/*
 * Holds the challenge rows for the setup list as one item, each row a SetupChallengeItem.
 */
using CyleRa.Compete.Base.Models;
using System.Collections.Generic;

namespace CyleRa.Compete.CoursePlay.Models {
  public class SetupChallengeInvitesItem : ViewItem {
    public IList<SetupChallengeItem> ChallengeItems { get; set; }

    #region Initializers

    public SetupChallengeInvitesItem() {
    }

    #endregion
  }
}
