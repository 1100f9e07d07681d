using System;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.GolfIDAuth
{
    /// <summary>
    /// The sign-in screen GolfIDAuthActivity hosts; the activity hands it the success callback.
    /// </summary>
    public class GolfIDAuthFragment : BaseFragment
    {
        public Action OnSuccessAction { get; set; }

        public static GolfIDAuthFragment NewInstance()
        {
            return new GolfIDAuthFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_golf_id_auth, container, false);
        }

        public void BackBtnClick(object sender, EventArgs e)
        {
            Activity?.Finish();
        }
    }
}
