/*
 * Dialog that lists the selectable scoring types through SelectScoringTypeAdapter. A pick
 * dismisses the dialog, stores the type in RoundSetupManager.SelectedScoring and then notifies the
 * dismiss listener. It also shows a scoring summary's HTML in a web view dialog.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using Newtonsoft.Json.Linq;
using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using Android.Widget;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SelectScoringTypeFragment : HeaderRecyclerViewFragment
    {
        /// <summary>
        /// The hosting activity must implement IRoundSetupLocator; otherwise the cast yields null
        /// and the access throws NullReferenceException.
        /// </summary>
        internal virtual RoundSetupManager RoundSetupManager => 
            (Activity as IRoundSetupLocator).RoundSetupManager;

        /// <summary>
        /// A null friends list counts as zero friends.
        /// </summary>
        internal int FriendsInPlayCount => RoundSetupManager.FriendsInPlay?.Count ?? 0;

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = RoundSetupResource.ScoringType;
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            var adapter = new SelectScoringTypeAdapter(this);
            recyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// The selection is stored before TriggerOnDismissListener, so a listener that redraws on
        /// dismissal reads the new type.
        /// </summary>
        internal void OnScoringTypeSelect(ScoringTypeEnum typeEnum)
        {
            Dismiss();
            RoundSetupManager.SelectedScoring = typeEnum;
            TriggerOnDismissListener();
        }

        internal virtual void ShowScoringSummary(string html)
        {
            // Wraps the summary in a padded div before handing it to the web view dialog.
            html = $"<div style='padding:4px 8px'>{html}</div>";
            var fragment = WebViewDialogFragment.NewInstance("", html, 0, CoursePlayModuleResource.AcknowledgeDialogAction);
            fragment.Show(FragmentManager, "scoringSummary");
        }
    }
}
