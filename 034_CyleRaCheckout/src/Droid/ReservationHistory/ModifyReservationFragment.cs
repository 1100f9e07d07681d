using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ReservationHistory
{
    /// <summary>
    /// Dialog to choose the new number of golfers of a reservation; the n-th option stands for n
    /// golfers. The choice goes to the target fragment, which must be an IModifyReservationListener.
    /// </summary>
    public class ModifyReservationFragment : AppCompatDialogFragment
    {
        private const string INITIAL_NUMBER_OF_PLAYERS_KEY = "INITIAL_NUMBER_OF_PLAYERS_KEY";

        private RadioGroup numberOfPlayersGroup;

        public static ModifyReservationFragment NewInstance(int initialNumberOfPlayers)
        {
            var frag = new ModifyReservationFragment();
            var args = new Bundle();
            args.PutInt(INITIAL_NUMBER_OF_PLAYERS_KEY, initialNumberOfPlayers);
            frag.Arguments = args;
            return frag;
        }

        protected int InitialNumberOfPlayers => Arguments?.GetInt(INITIAL_NUMBER_OF_PLAYERS_KEY) ?? 0;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            => inflater.Inflate(Resource.Layout.fragment_modify_reservation, container, false);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            view.FindViewById<TextView>(Resource.Id.title).Text = ReservationHistoryDetailResource.ModifyReservationTitle;
            view.FindViewById<TextView>(Resource.Id.message).Text = ReservationHistoryDetailResource.ModifyReservationsCopy(InitialNumberOfPlayers);

            numberOfPlayersGroup = view.FindViewById<RadioGroup>(Resource.Id.modifyReservationNumberOfPlayersGroup);
            for (int i = 0; i < numberOfPlayersGroup.ChildCount; i++)
            {
                var option = (RadioButton)numberOfPlayersGroup.GetChildAt(i);
                option.Text = (i + 1).ToString();
                option.Checked = i + 1 == InitialNumberOfPlayers;
            }

            var modifyButton = view.FindViewById<TextView>(Android.Resource.Id.Button1);
            modifyButton.Text = ReservationHistoryDetailResource.ModifyAction;
            modifyButton.Click += OnModifyClick;
        }

        private void OnModifyClick(object sender, EventArgs args)
        {
            for (int i = 0; i < numberOfPlayersGroup.ChildCount; i++)
            {
                if (((RadioButton)numberOfPlayersGroup.GetChildAt(i)).Checked)
                {
                    (TargetFragment as IModifyReservationListener)?.OnModifyReservation(i + 1);
                    break;
                }
            }
            Dismiss();
        }
    }
}
