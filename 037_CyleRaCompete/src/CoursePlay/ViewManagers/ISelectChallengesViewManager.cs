/*
 * Challenge selection step in setup: refresh all challenge groups, one SideGameTemplateVariantItem
 * at an IndexPath, or the selected items, and open challenge creation.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ISelectChallengesViewManager : IRoundSetupFlowViewManager
    {
        void RefreshChallengeGroups();

        void RefreshSideGameItem(
           SideGameTemplateVariantItem sideGameItem,
           IndexPath indexPath);

        void RefreshSelectedChallengeItems();

        void ShowCreateChallengeDetail();
    }
}
