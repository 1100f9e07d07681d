/*
 * Hosts the Xamarin.Forms scorecard detail screen inside an Android activity. OnCreate restores a
 * BaseScorecard from the saved state or, on first launch, from the intent extras. It then
 * initialises Forms, pushes brand colours into XFormColors and loads a ScorecardDetailApp built
 * around that scorecard. The scorecard travels as JSON with embedded type names, inside a
 * SerializationWrapper parcelable stored under ScorecardKey; GetScorecardBundle writes it and
 * DeserializeScorecard reads it. Subclasses supply the image and sponsor services and may override
 * OnImageView.
 */
using Android.App;
using Android.OS;
using ImageCircle.Forms.Plugin.Droid;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.CoursePlay.XForm;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.ImageService;
using Java.Lang;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace CyleRa.CoursePlay.Droid {
	[Activity]
	public abstract class GpsBaseRoundScorecardDetailActivity : FormsAppCompatActivity
	{
		/// <summary>
		/// Static, so the last sponsor image id picked on any instance is shared by all instances.
		/// </summary>
		protected static string GolfBallName;
		protected static string ScorecardKey =>  "ScorecardKey";

		protected BaseScorecard Scorecard { get; set; }

		public abstract IGolferImageService GolferImageService { get; }
		public abstract ICoursePlaySponsorConfigService SponsorConfigService { get; }

		protected override void OnCreate (Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);

			if (savedInstanceState != null && !savedInstanceState.ContainsKey (ScorecardKey)) {
				//ok so the OS killed us. There's not much sensible that we can do. Let's
				//finish since we're broken anyway.
				Finish ();
				return;
			}

			// A saved state, when present, takes priority over the intent extras; the check above
			// has already required it to hold the scorecard.
			Scorecard = DeserializeScorecard (savedInstanceState ?? Intent.Extras);
			Forms.Init (this, savedInstanceState);

			ImageCircleRenderer.Init ();

			// The colour value is cast to int and written as hex digits after a '#' so that
			// Xamarin.Forms can parse it.
			var p = Xamarin.Forms.Color.FromHex("#" + Integer.ToHexString((int)DroidColors.BrandPrimary));
			var s = Color.FromHex("#" + Integer.ToHexString((int)DroidColors.ControlNormalSecondary));

			XFormColors.Primary = p;
			XFormColors.Secondary = s;

			var application = new ScorecardDetailApp(Scorecard, () => this.GolferImageService, SponsorConfigService, OnClosePressed);
			if (application.Page is StrokePlayScorecardDetailsXFormPage) {
				((StrokePlayScorecardDetailsXFormPage)application.Page).SponsorImageSet = sponsorImageId => {
					GolfBallName = sponsorImageId;
					OnImageView(sponsorImageId);
				};
			}
			LoadApplication(application);
		}

		public virtual string OnImageView(string ballName)
		{
			return ballName;
		}
		void OnClosePressed () {
			OnBackPressed ();
		}

		protected static Bundle GetScorecardBundle(BaseScorecard scorecard) {
			var bundle = new Bundle ();

			var json = SerializeScorecard (scorecard);
		
			bundle.PutParcelable (ScorecardKey, new SerializationWrapper { SerializedObj = json });
			return bundle;
		}

		protected static string SerializeScorecard(BaseScorecard scorecard) {

			// Type names are written into the JSON so that DeserializeScorecard can rebuild the
			// concrete scorecard subclass while asking only for BaseScorecard; both sides must use
			// the same setting.
			JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All};
			var json = JsonConvert.SerializeObject(scorecard,jsonSerializerSettings);
			return json;
		}

		protected override void OnSaveInstanceState (Bundle outState) {
			outState.PutAll (GetScorecardBundle (Scorecard));
			base.OnSaveInstanceState (outState);
		}

		protected BaseScorecard DeserializeScorecard(Bundle bundle) {

			var data = bundle.GetParcelable (ScorecardKey) as SerializationWrapper;
			JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings{ TypeNameHandling = TypeNameHandling.All };
			var scorecard = JsonConvert.DeserializeObject<BaseScorecard> (data.SerializedObj, jsonSerializerSettings);
			return scorecard;	
		}
	}
}
