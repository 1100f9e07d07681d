/*
 * Shows the player list for one hole of a GPS round. The hole number comes from the arguments
 * bundle written by NewInstance and survives recreation through OnSaveInstanceState. It is used to
 * build a ScoringPlayerAdapter over the round, which is found through the parent fragment's target
 * fragment. While resumed, the fragment listens to the round's ScoringChanged event and rebinds
 * the row that changed.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.Mobile.ImageService;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class GpsRoundHoleScoringFragment : Fragment
    {
        public const string IdKey = "HoleNumber";
        RecyclerView recyclerView;
        ScoringPlayerAdapter adapter;
        int holeNumber;

        public virtual IGolferImageService ImageService => (Activity as IGolferImageServiceProvider)?.GolferImageService;

        /// <summary>
        /// Resolved on every read, and null when the parent's target is not an IGpsRound, so it
        /// only works once the fragment is attached under such a parent.
        /// </summary>
        IGpsRound Round => ParentFragment.TargetFragment as IGpsRound;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Saved state wins over the arguments bundle. Both use IdKey, written by
            // OnSaveInstanceState and NewInstance.
            holeNumber = savedInstanceState != null ?
                        savedInstanceState.GetInt(IdKey) :
                        Arguments.GetInt(IdKey);
            var view = inflater.Inflate(Resource.Layout.fragment_gps_hole_scoring, container, false);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.player_list);
            var layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
            adapter = GetViewAdapter();
            // Passing true has the RecyclerView remove and recycle any existing item views rather
            // than keep them for the new adapter.
            recyclerView.SwapAdapter(adapter, true);
            return view;
        }

        protected virtual ScoringPlayerAdapter GetViewAdapter()
        {
            return new ScoringPlayerAdapter(holeNumber, Round, this);
        }

        public virtual void OnScoringChanged(object sender, OnScoringChangedEventArgs e)
        {
            // Only the row at e.Position is rebound; all other rows are left as drawn.
            adapter.NotifyItemChanged(e.Position);
        }

        public static GpsRoundHoleScoringFragment NewInstance(int pos)
        {
            var frag = new GpsRoundHoleScoringFragment();
            var args = new Bundle();
            args.PutInt(IdKey, pos);
            frag.Arguments = args;
            return frag;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt(IdKey, holeNumber);
        }

        public override void OnResume()
        {
            // Subscribing here and unsubscribing in OnPause pairs every += with a -=, so the round
            // never calls into a paused fragment.
            Round.ScoringChanged += OnScoringChanged;
            base.OnResume();
        }

        public override void OnPause()
        {
            Round.ScoringChanged -= OnScoringChanged;
            base.OnPause();
        }
    }
}
