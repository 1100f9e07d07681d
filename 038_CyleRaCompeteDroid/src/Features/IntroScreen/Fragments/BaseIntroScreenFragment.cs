/*
 * Shared base for the intro pages that all use one layout: a page-indicator image, an
 * illustration, a full-bleed background, a title, a subtitle and two buttons. Subclasses supply
 * the content by overriding the virtual text and drawable properties. OnCreateView reads those
 * properties once while binding the views, so their values must be in place before the view is
 * created. The Next button routes to NavigateNext and the enable button to OnEnableBtnClick, and
 * each subclass decides what those do.
 */
using System;

using Android.OS;
using Android.Views;
using ViewGroup = Android.Views.ViewGroup;
using Android.Widget;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Features.IntroScreen.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;

using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Fragments
{
    public abstract class BaseIntroScreenFragment : Fragment
    {
		protected bool showEnableButton;

      
		protected virtual string TitleText {get;set;} 
		protected virtual string SubTitleText { get; set; } 
		protected virtual string EnableBtnText { get; set; } 
		protected virtual string NextBtnText { get; set; } 

		protected virtual int BgImageResource { get; set; }
		protected virtual int IntroImageResource { get; set; }
		protected virtual int DotsImageResource { get; set; }

		/// <summary>
		/// These are assigned in OnCreateView and are null until then, so a subclass that touches
		/// these views must do so after base.OnCreateView returns.
		/// </summary>
		protected virtual ImageView DotsImageView { get; set; }
		protected virtual ImageView introScreenStartBg { get; set; }
		protected virtual ImageView introScreenImg { get; set; }
		protected virtual Button EnableButton { get; set; }
		protected virtual Button NextButton { get; set; }
		protected virtual TextView SubTitleTextView { get; set; }
        protected virtual TextView TitleTextView { get; set; }


        public BaseIntroScreenFragment(bool showEnableButton = true)
        {
			this.showEnableButton = showEnableButton;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.IntroScreenFragmentLayout, container, false);

			DotsImageView = view.FindViewById<ImageView>(Resource.Id.dotsImageView);
			DotsImageView.SetImageResource(DotsImageResource);


			introScreenImg = view.FindViewById<ImageView>(Resource.Id.introScreenImg);
			introScreenImg.SetImageResource(IntroImageResource);

			introScreenStartBg = view.FindViewById<ImageView>(Resource.Id.introScreenStartBg);
			// FitXy stretches the background to fill the view without keeping its aspect ratio.
			introScreenStartBg.SetScaleType(ImageView.ScaleType.FitXy);
			introScreenStartBg.SetImageResource(BgImageResource);

			EnableButton = view.FindViewById<Button>(Resource.Id.EnableButton);
			EnableButton.Text = EnableBtnText;

			ThemingUtil.ApplyStyle(EnableButton, CyleRa.Compete.Util.ControlStyle.Secondary, TextStyle.Button);

			NextButton = view.FindViewById<Button>(Resource.Id.NextButton);
			NextButton.Text = NextBtnText;
			ThemingUtil.ApplyStyle(NextButton, CyleRa.Compete.Util.ControlStyle.Secondary, TextStyle.Button);

			SubTitleTextView = view.FindViewById<TextView>(Resource.Id.SubTitleTextView);
			SubTitleTextView.Text = SubTitleText;


			TitleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
			TitleTextView.Text = TitleText;

            // Handlers are attached to the freshly inflated buttons, so a recreated view gets
            // exactly one subscription per button.
            NextButton.Click += OnContinueBtnClick;
            EnableButton.Click += OnEnableBtnClick;

            return view;
		}

		/// <summary>
		/// Virtual so a page can intercept Next; by default it simply advances.
		/// </summary>
		protected virtual void OnContinueBtnClick(object sender, EventArgs e)
		{
			NavigateNext();
		}

		protected abstract void OnEnableBtnClick(object sender, EventArgs e);

		/// <summary>
		/// Public so code outside the fragment can advance the flow; each concrete page replaces
		/// itself with the next one.
		/// </summary>
		public abstract void NavigateNext();
	}
}
