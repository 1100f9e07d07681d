/*
 * Dialog for changing the number of players on a reservation. The factory stores the starting
 * player count in the arguments. Once the view exists, the player segmented group and the
 * platform's first dialog button are styled. A check-change handler restyles every segment on each
 * change and is detached again in OnDestroy.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid.ReservationHistory;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views;

namespace CyleRa.Droid.CheckoutFlow
{
    public class ModifyReservationCourseAppFragment : ModifyReservationFragment
    {
        private SegmentedGroup golfers;
        private TextView modifyButton;

        private const string INITIAL_NUMBER_OF_PLAYERS_KEY = "INITIAL_NUMBER_OF_PLAYERS_KEY";

        public static ModifyReservationFragment NewInstance(int initialNumberOfPlayers)
        {
            var frag = new ModifyReservationCourseAppFragment();
            var args = new Bundle();
            args.PutInt(INITIAL_NUMBER_OF_PLAYERS_KEY, initialNumberOfPlayers);
            frag.Arguments = args;
            return frag;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            golfers = view.FindViewById<SegmentedGroup>(Resource.Id.modifyReservationNumberOfPlayersGroup);
            modifyButton = view.FindViewById<TextView>(Android.Resource.Id.Button1);

            // Set the button styles
            SetStyles();
        }

        private void SetStyles()
        {
            golfers.CheckedChange += SetStyleChecks;
            // Called once with null event args to style the current check state; after that, every
            // check change restyles all children.
            SetStyleChecks(golfers, null);
            TextViewStyles.SetPrimaryStyleAsButton(modifyButton);
        }

        public override void OnDestroy()
        {
            // Detaches the handler that SetStyles attached.
            golfers.CheckedChange -= SetStyleChecks;
            base.OnDestroy();
        }

        private void SetStyleChecks(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            var grp = (SegmentedGroup)sender;
            // Every child is cast to RadioButton and TextView, so the group must hold only radio
            // buttons. The checked one gets the selected style and the rest get the unselected
            // style.
            for (int i = 0; i < grp.ChildCount; i++)
                if (((RadioButton)grp.GetChildAt(i)).Checked)
                    TextViewStyles.SetSelectedRadio((TextView)grp.GetChildAt(i));
                else
                    TextViewStyles.SetNoSelectedRadio((TextView)grp.GetChildAt(i), true);
        }
    }
}
