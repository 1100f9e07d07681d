/*
 * Shows a dialog-style screen where the user types a competition join code and either cancels or
 * submits it. The host supplies two callbacks through Instance: one receives the trimmed code, the
 * other closes the dialog. SetupView wires both buttons. It also hooks text changes so that
 * JoinCodeTextChanged can enable or disable the Join button as the user types.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Competitions;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using TextChangedEventArgs = Android.Text.TextChangedEventArgs;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class CompetitionJoinCodeFragment : BaseFragment
    {
        public Action<string> VerifyJoinCodeAction { get; set; }

        public Action Dismiss { get; set; }

        /// <summary>
        /// Both callbacks are stored on the new fragment as they are. Either may be null, because
        /// every call to them goes through ?.Invoke.
        /// </summary>
        public static Fragment Instance(Action<string> verifyJoinCodeAction, Action dismissDialog)
        {
            var fragment = new CompetitionJoinCodeFragment {VerifyJoinCodeAction = verifyJoinCodeAction, Dismiss = dismissDialog};

            return fragment;
        }

        /// <summary>
        /// Kept as a field because JoinCodeTextChanged restyles and toggles this button long after
        /// SetupView has returned.
        /// </summary>
        private TextView acceptBtn; 

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.CompetitionJoinCodeFragment, container, false);

            SetupView(view);

            return view;
        }


        protected void SetupView(View view)
        {
            var cancelBtn = view.FindViewById<TextView>(Resource.Id.CancelButton);
            acceptBtn = view.FindViewById<TextView>(Resource.Id.JoinButton);
            var srcMessage = view.FindViewById<TextView>(Resource.Id.TextView);
            var joinCode = view.FindViewById<EditText>(Resource.Id.JoinCodeEditText);

            // Join starts disabled because the field begins empty and TextChanged only fires once
            // the text is edited.
            acceptBtn.ApplyStyle(ControlStyle.PrimaryButtonDisabled);
            acceptBtn.Enabled = false;

            cancelBtn.ApplyStyle(ControlStyle.SecondaryButton);
            cancelBtn.Click += (o, e) => Dismiss?.Invoke();

            acceptBtn.Click += (o, e) =>
            {
                // Surrounding spaces are dropped, so "  AB12 " is passed as "AB12". A null Text
                // becomes an empty string.
                var value = (joinCode.Text?.Trim() ?? string.Empty);
                VerifyJoinCodeAction?.Invoke(value);
                // The code is handed to the verify callback first, then the dialog is closed.
                Dismiss?.Invoke();
            };

            srcMessage.Text = TextResource.JoinCompetitionJoinCodeMessage;

            joinCode.TextChanged += JoinCodeTextChanged;
        }
         
        private void JoinCodeTextChanged(object sender, TextChangedEventArgs e)
        {
            // This checks the untrimmed text. "   " leaves Join disabled, while " A" enables it
            // and is later sent as "A".
            if (string.IsNullOrWhiteSpace(e.Text.ToString()))
            {
                acceptBtn.ApplyStyle(ControlStyle.PrimaryButtonDisabled);
                acceptBtn.Enabled = false;
            }
            else
            {
                acceptBtn.ApplyStyle(ControlStyle.PrimaryButton);
                acceptBtn.Enabled = true;
            }

        }




    }

}
