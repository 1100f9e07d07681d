/*
 * A dialog fragment shows one customer with optional primary and secondary buttons, a close image
 * and an action for showing more detail. The static ShowUserDetailPopup stores the data and
 * callbacks on a new instance and adds it right away.
 */
using CyleRa.Compete.Bootstrapping;
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Social.Media;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Compete.Services.GraphApi.Models;

namespace CyleRa.Compete.Droid.Common.Views
{
    public class UserDetailDialogFragment : DialogFragment
    {
        protected CustomerBase CustomerProfileData { get; set; }

        protected TextView primaryBtn;
        protected TextView secundaryBtn;
        protected ImageView closeImg;

        protected string primaryText;
        protected string secundaryText;

        /// <summary>
        /// Either action may be null. The button handlers still dismiss the dialog in that case.
        /// </summary>
        protected Action primaryAction, secundaryAction;

        protected Action showDetailAction;

        public static void ShowUserDetailPopup(FragmentManager fragmentManager, CustomerBase customerBase,
                                               Action primary = null, string primaryBtnText = null,
                                               Action secundary = null, string secundaryText = null, Action showDetail = null)
        {
            var dialog = new UserDetailDialogFragment();
            dialog.CustomerProfileData = customerBase;
            dialog.primaryAction = primary;
            dialog.primaryText = primaryBtnText;
            dialog.secundaryAction = secundary;
            dialog.secundaryText = secundaryText;
            dialog.showDetailAction = showDetail;

            // The transaction is committed synchronously and allowing state loss, so it goes
            // through even after the host's state has been saved.
            var trans = fragmentManager.BeginTransaction();
            trans.Add(dialog, "UserDetailDialogFragmentTag");
            trans.CommitNowAllowingStateLoss();
        }

        /// <summary>
        /// Resolves the photo repository from Locator on each call. A null profile passes a null
        /// AvatarUri through.
        /// </summary>
        public string GetGolferPhotoUrl(CustomerBase customerProfile)
        {
            IBitmapPhotoRepository photoRepository = Locator.Get<IBitmapPhotoRepository>();
            return photoRepository.GetPhotoWebUrl(customerProfile?.AvatarUri);
        }

        private void CloseImgClick(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        /// <summary>
        /// The callback runs before the dismiss, so it runs while the dialog is still attached.
        /// </summary>
        private void SecundaryBtnClick(object sender, EventArgs e)
        {
            secundaryAction?.Invoke();
            DismissAllowingStateLoss();
        }

        private void PrimaryBtnClick(object sender, EventArgs e)
        {
            primaryAction?.Invoke();
            DismissAllowingStateLoss();
        }

        private void ImageContainerClick(object sender, EventArgs e)
        {
            showDetailAction?.Invoke();
        }

        /// <summary>
        /// Detaches the three click handlers before the base dismiss. The button fields must
        /// already be set by then.
        /// </summary>
        public override void Dismiss()
        {
            primaryBtn.Click -= PrimaryBtnClick;
            secundaryBtn.Click -= SecundaryBtnClick;
            closeImg.Click -= CloseImgClick;

            base.Dismiss();
        }
    }
}
