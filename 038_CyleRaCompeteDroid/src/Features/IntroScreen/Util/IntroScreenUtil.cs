/*
 * Provides view extension helpers for the intro screens.
 */
using System;
using Android.Animation;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using AndroidColor = Android.Graphics.Color;

namespace CyleRa.Compete.Droid.Features.IntroScreen.Util
{
    public static class IntroScreenUtil
    {

		public static void AnimateFadeIn(this View view, Action onCompletion = null, double? delay = null)
		{
			// Makes the view fully transparent; the method does nothing else.
			view.Alpha = 0.0f;
		}

		/// <summary>
		/// The body is empty, so calling it leaves the view unchanged.
		/// </summary>
		public static void AnimateFromBottom(this View view, int value)
        {
		}
	}
}
