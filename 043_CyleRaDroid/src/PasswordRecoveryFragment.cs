/*
 * Password recovery screen built on PasswordRecoveryView. It sets the background and button style
 * and shows a blocking overlay while busy. It also creates a course-app view model from services
 * resolved through Locator, passing itself as that model's view.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using CyleRa.Business;
using CyleRa.Business.Authentication.Services;
using CyleRa.Business.Authentication.ViewModels;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Authentication.Droid.Views.Login;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Droid.Util;
using AndroidX.Core.View;
using Android.App;
using ActivityUtil = Cylera.Mobile.Services.Common.Droid.Util.ActivityUtil;

namespace CyleRa.Droid
{
	public class PasswordRecoveryFragment : PasswordRecoveryView
	{
		#region Properties

		/// <summary>
		/// Each read resolves the service from Locator again, so nothing is cached in the fragment.
		/// </summary>
		protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

		protected IAuthenticationCourseAppService AuthenticationCourseAppService => Locator.Get<IAuthenticationCourseAppService>();

		protected PasswordRecoverySettings Settings => Locator.Get<PasswordRecoverySettings>();
		#endregion


		#region Override methods
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// A null theme means the drawable is loaded without theme attributes.
			BackgroundImage = ResourcesCompat.GetDrawable(Resources, Resource.Drawable.gn_plain_background, null);

			ButtonStyles.SetPrimaryStyle(ContinueButton);
		}

		public override void IsBusy(bool busy)
		{
			// Views may only change on the UI thread, so the visibility update is posted there
			// whatever thread calls IsBusy.
			ActivityUtil.RunActionOnUiThread(Activity, () =>
			{
				// Gone hides the blocker and removes it from the layout.
				Blocker.Visibility = busy ? ViewStates.Visible : ViewStates.Gone;
			});
		}
		#endregion

		#region Protected methods
		protected override PasswordRecoveryViewModel InitializeViewModel() => new PasswordRecoveryCourseAppViewModel(AuthenticationCourseAppService, this, AuthenticationService, Settings);

		public override void OnSuccess(string title, string message)
		{
			base.OnSuccess(title, message);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// The style is applied again here, after the view hierarchy exists.
			ButtonStyles.SetPrimaryStyle(ContinueButton);
		}
		#endregion
	}
}
