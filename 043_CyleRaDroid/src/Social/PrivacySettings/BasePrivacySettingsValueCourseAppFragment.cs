/*
 * A value picker for one privacy setting that keeps the base fragment's layout and puts a
 * course-app adapter on its values list. It is built with a view manager and the chosen setting,
 * and the adapter receives both along with this fragment.
 */
using Android.Views;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.PrivacySettings;
using CyleRa.Mobile.Social.Droid.PrivacySettings;
using CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters;

namespace CyleRa.Droid.Social.PrivacySettings
{
    public class BasePrivacySettingsValueCourseAppFragment : BasePrivacySettingsValueFragment
    {
        /// <summary>
        /// Kept here as well as being passed to the base, because OnCreateView hands both to the
        /// adapter.
        /// </summary>
        private IPrivacySettingsViewManager _viewManager;
        private PrivacySetting _selectedSetting;

        /// <summary>
        /// Leaves both fields null; the adapter built in OnCreateView would then receive nulls.
        /// </summary>
        public BasePrivacySettingsValueCourseAppFragment()
        {
        }

        public BasePrivacySettingsValueCourseAppFragment(IPrivacySettingsViewManager viewManager, PrivacySetting selectedSetting): base(viewManager,selectedSetting)
        {
            _viewManager = viewManager;
            _selectedSetting = selectedSetting;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
         
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // If the base builds no view, nothing here runs and null is passed on.
            if (view == null)
                return null;
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.rv_settingsValues);
            // The values list is looked up in the view the base produced, so the base layout must
            // contain rv_settingsValues.
            recyclerView.SetAdapter(new PrivacySettingsValuesCourseAppAdapter(_viewManager, this, _selectedSetting));
            return view;
      
        }

    }
}
