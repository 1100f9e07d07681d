/*
 * Base activity for a card-management flow that shows one fragment at a time in
 * ManageCardFlowFragmentContainerId. It lets the fragment currently in that container handle the
 * back press first. EndManageFlow reports the outcome as the activity result (Ok when a change was
 * made, Canceled otherwise) and clears the card manager's data. OnDestroy calls it when the
 * activity is finishing, so the flow is still closed if no subclass ended it.
 */
using System;

using Android.App;

using AndroidX.Fragment.App;

using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;

using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid {
    public abstract class BaseManagePaymentCardFlowActivity : BaseCheckoutModuleActivity, IManageCardFlowCoordinator {
        public static int ManageCardFlowFragmentContainerId = DefaultFragmentContainerId;

        public abstract PaymentCardManager GetPaymentCardManager();

        protected bool IsManageFlowEnded { get; set; }

        /// <summary>
        /// The fragment is added only when the container is empty. After the activity is recreated,
        /// the fragment Android restored is kept instead of being replaced, and makeFragment is not
        /// invoked.
        /// </summary>
        protected void CheckSetInitialFragment(Func<Fragment> makeFragment) {
            int containerId = ManageCardFlowFragmentContainerId;
            Fragment fragment = SupportFragmentManager.FindFragmentById(containerId);
            if (fragment == null) {
                SupportFragmentManager.BeginTransaction().Replace(containerId, makeFragment.Invoke()).Commit();
            }
        }

        protected override void OnDestroy() {
            if (IsFinishing) {
                EndManageFlow();
            }
            base.OnDestroy();
        }

        public override void OnBackPressed() {
            Fragment fragment = SupportFragmentManager.FindFragmentById(ManageCardFlowFragmentContainerId);
            if (fragment is IOnBackListener) {
                if ((fragment as IOnBackListener).OnBack()) {
                    return;
                }
            }

            base.OnBackPressed();
        }

        public virtual void EndManageFlow(bool isChange = false) {
            // Guarded so that a subclass call followed by OnDestroy sets the result and clears
            // data only once; the isChange of the first call wins.
            if (IsManageFlowEnded) {
                return;
            }

            IsManageFlowEnded = true;
            SetResult(isChange ? Result.Ok : Result.Canceled);
            GetPaymentCardManager().ClearData();
        }
    }
}
