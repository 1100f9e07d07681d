using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Social.Droid.Friends
{
    /// <summary>
    /// Pop-up with a friend's photo, name and location and the two actions of the target
    /// fragment's FriendDetailPopUp; without pop-up data it closes at once.
    /// </summary>
    public class FriendProfileDialogFragment : DialogFragment
    {
        protected FriendDetailPopUp FriendDetailPopUp => (TargetFragment as IProfileDialogFragmentData)?.FriendDetailPopUp;

        public static FriendProfileDialogFragment Show(FragmentManager fragmentManager, Fragment targetFragment)
        {
            var dialogFragment = new FriendProfileDialogFragment();
            dialogFragment.SetTargetFragment(targetFragment, 0);
            fragmentManager?.BeginTransaction()
                .Add(dialogFragment, nameof(FriendProfileDialogFragment))
                .CommitAllowingStateLoss();
            return dialogFragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_friend_profile_dialog, container, false);
            var popUp = FriendDetailPopUp;
            if (popUp == null)
            {
                DismissAllowingStateLoss();
                return view;
            }

            var item = popUp.FriendItem;
            view.FindViewById<TextView>(Resource.Id.nameText).Text = item?.FullName;
            view.FindViewById<TextView>(Resource.Id.addressText).Text = item?.FormattedLocation;

            // Initials show until the photo loads and stay if it fails.
            var textCircle = view.FindViewById<TextCircleView>(Resource.Id.TextCircle);
            textCircle.SetValue(item?.FullNameInitials);
            ImageService.Instance.LoadUrl(item?.UserImageUrl)
                .Success(() => Activity?.RunOnUiThread(() => textCircle.Visibility = ViewStates.Gone))
                .Transform(new CircleTransformation())
                .Into(view.FindViewById<ImageView>(Resource.Id.imgProfile));

            var btnAction = view.FindViewById<TextView>(Resource.Id.btnAccept);
            btnAction.Text = popUp.Btn1Text;
            btnAction.Click += (sender, e) =>
            {
                item?.InvokeMainAction();
                DismissAllowingStateLoss();
            };

            var btnClose = view.FindViewById<TextView>(Resource.Id.btnCancel);
            btnClose.Text = popUp.Btn2Text;
            btnClose.Click += (sender, e) => DismissAllowingStateLoss();

            return view;
        }
    }
}
