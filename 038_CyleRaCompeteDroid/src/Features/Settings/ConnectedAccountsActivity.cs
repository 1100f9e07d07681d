/*
 * Hosts the connected-accounts screen. OnCreate inflates the layout, sets the status bar colour
 * twice (first from a colour resource, then from a fixed hex through the edge-to-edge helper), and
 * places a ConnectedAccountsFragment into parentFrameLayout. The fragment receives the launching
 * intent's extras as its arguments. Show is the entry point that starts the activity from any
 * Context. The inset callback paints the given view with the same hex colour and passes the insets
 * on unchanged.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using Splat;

namespace CyleRa.Compete.Droid.Features.Settings;

[Activity(Label = "ConnectedAccountsActivity", Theme = "@style/BaseEdgeToEdge")]
public class ConnectedAccountsActivity : BaseXActivity, Android.Views.View.IOnApplyWindowInsetsListener
{
	#region OnCreate

	protected override void OnCreate(Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);

		this.SetContentView(Resource.Layout.ConnectedAccounts);

		ActivityUtil.SetStatusBarColor(this, Util.ColorUtil.GetColorFromResource(this, Resource.Color.gn3_theme_dark_blue));
		this.SetStatusBarColor();

		// Without a fragment manager the failure is reported and the activity keeps only its bare
		// layout, with no fragment added.
		if (this.SupportFragmentManager is null)
		{
			ReportingUtil.ReportException(new Exception("SupportFragmentManager null in ConnectedAccountsActivity.OnCreate"));
			return;
		}

		var fragment = ConnectedAccountsFragment.NewInstance();
		// Whatever extras the caller put on the intent reach the fragment here; Show adds none, so
		// launches through it pass null.
		fragment.Arguments = this.Intent?.Extras;
		this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.parentFrameLayout, fragment).Commit();
	}

	#endregion

	#region Helpers

	public static void Show(Context context)
	{
		var intent = new Android.Content.Intent(context, typeof(ConnectedAccountsActivity));
		context.StartActivity(intent);
	}

	/// <summary>
	/// Virtual, so subclasses can change the colour; OnCreate calls it after the resource-based
	/// colour call.
	/// </summary>
	public virtual void SetStatusBarColor()
	{
		ActivityUtil.SetStatusBarColorEdgeSupport(this, this.Window, "#002F47");
	}

	#endregion

	#region IOnApplyWindowInsetsListener

	/// <summary>
	/// Returns the same insets object, so nothing is consumed here.
	/// </summary>
	public WindowInsets? OnApplyWindowInsets(View? v, WindowInsets? insets)
	{
		v?.SetBackgroundColor(CyleRa.Compete.Droid.Util.ColorUtil.GetColorFromHex("#002F47").ToNative());

		return insets;
	}

	#endregion
}
