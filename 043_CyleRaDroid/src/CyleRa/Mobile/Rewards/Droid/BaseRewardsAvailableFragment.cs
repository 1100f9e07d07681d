using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Rewards.ViewManagers;
using CyleRa.Mobile.Rewards.ViewModels;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace CyleRa.Mobile.Rewards.Droid
{
    /// <summary>
    /// Lists the available reward codes. Tapping one opens a dialog, and confirming that dialog
    /// copies the code to the clipboard.
    /// </summary>
    public class BaseRewardsAvailableFragment : Android.Support.V4.App.Fragment,
        IDialogActionListener
    {

        /// <summary>
        /// Code for item selected dialog alert.
        /// </summary>
        public static int OnItemSelectedDialogCode = 1;

        /// <summary>
        /// Gets the adapter.
        /// </summary>
        /// <value>The adapter.</value>
        public RewardsAvailableAdapter Adapter { get; private set; }

        /// <summary>
        /// A subclass or the creator must set ViewModel before OnViewCreated, because the adapter
        /// is built from it there.
        /// </summary>
        protected RewardsAvailableViewModel ViewModel { get; set; }

        /// <summary>
        /// The recycler view.
        /// </summary>
        RecyclerView recyclerView;

        /// <summary>
        /// Selected rewards item.
        /// Used to help us copy this rewards code to clip board if
        /// dialog action positive button is tap.
        /// </summary>
        RewardsItem selectedRewardsItem;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_rewards_available, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            //  Get recycler view and setup adapter
            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.rewardsAvailableRecyclerView);
            // The adapter reads the list from the view model on each count and bind.
            Adapter = new RewardsAvailableAdapter(ViewModel);
            Adapter.RewardsItemSelected = OnRewardsItemSelected;

            //  Setup recycler view
            recyclerView.SetAdapter(Adapter);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
            recyclerView.AddItemDecoration(new DividerItemDecoration(this.Activity, DividerItemDecoration.Vertical));
        }

        /// <summary>
        /// Called when an rewards item within the recycler view is selected.
        /// </summary>
        /// <param name="rewardsItem">Rewards item.</param>
        protected virtual void OnRewardsItemSelected(RewardsItem rewardsItem)
        {
            var runAction = new Action(() =>
            {
                // The item is kept until the dialog reports back, because the listener callbacks
                // receive only a dialog code and a button type.
                this.selectedRewardsItem = rewardsItem;
                var dialog = ActionDialogFragment.NewInstance(
                    RewardsModuleResource.RewardEarned,
                    string.Format("{0}\n{1}", rewardsItem.RewardName, rewardsItem.RewardCode),
                    OnItemSelectedDialogCode,
                    RewardsModuleResource.CopyRewardsCode);
                // The target fragment lets the dialog deliver OnDialogAction and OnDialogCancel to
                // this fragment.
                dialog.SetTargetFragment(this, 0);
                dialog.Show(this.FragmentManager, "RewardsOnRewardsItemSelected");
            });
            ActivityUtil.RunActionOnUiThread(this.Activity, runAction);
        }

        protected virtual void CopyRewardCodeToClipBoard(string rewardCode)
        {
            var clipBoardManager = (ClipboardManager)Activity.GetSystemService(Context.ClipboardService);
            // The label "Rewards Code" is only a description shown by the system. The clipboard
            // text is the code itself.
            var clipData = ClipData.NewPlainText("Rewards Code", rewardCode);
            clipBoardManager.PrimaryClip = clipData;
        }

        #region IDialogActionListener
        /// <summary>
        /// Called when a dialog action has been successfully executed.
        /// </summary>
        /// <param name="dialogCode">The dialog's code.</param>
        /// <param name="buttonType">Dialog button type.</param>
        public void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
            // Only the positive button of the item dialog copies the code. Any other dialog code
            // or button just clears the selection.
            if (dialogCode == OnItemSelectedDialogCode && buttonType == DialogButtonType.Positive)
            {
                if (selectedRewardsItem != null)
                {
                    CopyRewardCodeToClipBoard(selectedRewardsItem.RewardCode);
                }
            }

            // The selection is cleared after every action, so a later dialog cannot copy a stale
            // code.
            selectedRewardsItem = null;
        }

        /// <summary>
        /// Called when a dialog has been cancelled.
        /// </summary>
        /// <param name="dialogCode">Dialog code.</param>
        public void OnDialogCancel(int dialogCode)
        {
            selectedRewardsItem = null;
        }
        #endregion
    }
}
