/*
 * Shows a sign-in prompt over a screen's content and removes it again. The Fragment overloads post
 * their work to the UI thread, ignore an ObjectDisposedException, and pass the fragment's root
 * ViewGroup to the ViewGroup overloads. The ViewGroup overloads do the work and use the
 * ContentViewTag value to tell whether the prompt is already there. CreateOverlayView inflates the
 * prompt and picks its icon and texts from the FeatureItem. It sets a blurred snapshot of the
 * covered view as the background, and its button opens LoginActivity. GetBitmapFromView and
 * CreateBlurredImage produce that background: the view is drawn into a bitmap, which is scaled
 * down and blurred with RenderScript.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.Authentication.Views
{
    public static class LoginOverlayView
    {
        /// <summary>
        /// The same tag is set on the inflated overlay and passed to the content-view lookup, add
        /// and remove calls, so changing it in one place alone would break the already-presented
        /// check.
        /// </summary>
        static readonly int ContentViewTag = 918;

        /// <summary>
        /// The view is read inside the posted action, not at call time, so a fragment whose view is
        /// gone by then gets no overlay.
        /// </summary>
        public static void PresentLoginOverlay(this Fragment fragment, FeatureItem item)
        {
            CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(() => 
            {
                try
                {
                    var detached = fragment.IsDetached;

                    // Only a ViewGroup root can host the overlay; a null or non-ViewGroup view is
                    // skipped without error.
                    if(fragment?.View is ViewGroup targetView && targetView != null){ 
                        targetView.PresentLoginOverlay(item);
                    }
                }
                catch(ObjectDisposedException)
                {

                }
            });
        }

        public static void PresentLoginOverlay(this ViewGroup targetView, FeatureItem item)
        {
            // Returning early when the tagged view is already present keeps repeated calls from
            // stacking a second overlay.
            if(targetView != null && targetView.IsLoginOverlayPresented())
            {
                return;
            }

			var overlayView = targetView.CreateOverlayView(item);

            if(targetView != null){
				// The tag passed here is the one IsLoginOverlayPresented looks up, which is what
				// makes the early return above work.
				targetView.SetContentView(overlayView, true, 0.3f, ContentViewTag);
            }
        }

		/// <summary>
		/// Mirrors the Fragment overload of PresentLoginOverlay: it is posted to the UI thread,
		/// ignores a disposed fragment, and works only on a ViewGroup root.
		/// </summary>
		public static void DismissLoginOverlay(this Fragment fragment)
		{
            CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(() => 
            {
				try
				{
                    if (fragment?.View is ViewGroup targetView && targetView != null)
                    {
                        targetView.DismissLoginOverlay();
                    }
				}
                catch (ObjectDisposedException)
                {

                }
            });
        }


		public static void DismissLoginOverlay(this ViewGroup targetView)
		{
			// The view is removed only when the tagged overlay is found, so dismissing twice or
			// before presenting does nothing.
			if (targetView != null && targetView.IsLoginOverlayPresented() && targetView != null)
			{
				targetView.RemoveContentView(true, 0.3f, ContentViewTag);
			}
		}

		public static bool IsLoginOverlayPresented(this ViewGroup targetView)
		{
			// A null targetView yields false through the null-conditional call rather than
			// throwing.
			return targetView?.GetContentView(ContentViewTag) != null;
		}

		public static Android.Views.View CreateOverlayView(this ViewGroup targetView, FeatureItem item)
		{
            var context = targetView.Context;
            // Passing attachToRoot false keeps the overlay detached from targetView, so it is
            // added only through SetContentView.
            var overlayView = LayoutInflater.From(context).Inflate(Resource.Layout.View_LoginOverlay, targetView, false);
            overlayView.Tag = ContentViewTag;

            var backgroundImageView = overlayView.FindViewById<ImageView>(Resource.Id.background_image);
            var iconImage = overlayView.FindViewById<ImageView>(Resource.Id.icon_image);
            var titleText = overlayView.FindViewById<TextView>(Resource.Id.title);
            var descriptionText = overlayView.FindViewById<TextView>(Resource.Id.description_text);
            var loginButton = overlayView.FindViewById<Button>(Resource.Id.login_btn);

            var iconImageResId = Resource.Drawable.icon_content_logo;
 
			// Items not handled by the switch keep these placeholder texts and the logo icon set
			// above.
			var titleTextValue = "<<TITLE>>";
			var descriptionTextValue = "<<Message>>";

			// Several items share a prompt: Play and PlayRound share one, the three statistics
			// items share another, and the two invitation items share a third.
			switch (item)
			{
                case FeatureItem.Play:
                case FeatureItem.PlayRound:
				iconImageResId = Resource.Drawable.icon_round_signin_playround;
                titleTextValue = TextResource.SignInPlayRoundTitle;
                descriptionTextValue = TextResource.SignInPlayRoundDescription;
				break;
				case FeatureItem.StatsRound:
				case FeatureItem.CoursePlayStatistics:
				case FeatureItem.RoundHistory:
				iconImageResId = Resource.Drawable.icon_round_signin_statsround;
                titleTextValue = TextResource.SignInRoundStatsTitle;
                descriptionTextValue = TextResource.SignInRoundStatsDescription;
				break;
				case FeatureItem.Profile:
				iconImageResId = Resource.Drawable.icon_content_logo;
                titleTextValue = TextResource.SignInRoundProfileTitle;
				descriptionTextValue = TextResource.SignInRoundProfileDescription;
				break;
				case FeatureItem.Invitation:
				case FeatureItem.Invites:
                iconImageResId = Resource.Drawable.icon_round_signin_invitations;
                titleTextValue = TextResource.SignInRoundInvitationsTitle;
                descriptionTextValue = TextResource.SignInRoundInvitationsDescription;
				break;
			}


			titleText.Text = titleTextValue;
            descriptionText.Text = descriptionTextValue;
			iconImage.SetImageResource(iconImageResId);
            // Every icon, whichever branch chose it, is tinted with key_blue.
            iconImage.SetColorFilter(ColorUtil.GetColorFromResource(context, Resource.Color.key_blue));
            try
            { 
                // Any exception from the snapshot or blur is swallowed, leaving the background
                // image empty; for example, a view not yet measured has zero size, and
                // Bitmap.CreateBitmap rejects that size.
                var inputScreenshot = targetView.GetBitmapFromView();
                // With radius 25, one pass and scale 0.1, a 1080x1920 snapshot is blurred at
                // 108x192, and the ImageView's scaling then enlarges it.
                var blurScreenShot = inputScreenshot.CreateBlurredImage(context, 25, 1, 0.1f);
                backgroundImageView.SetImageBitmap(blurScreenShot);
            }
            catch 
            { 
            }

			loginButton.ApplyStyle(ControlStyle.TealTextGhost);
			// The handler captures the overlay's Context, so the login screen starts from the
			// hosting view's context.
			loginButton.Click += (s, e) => 
            {
                LoginActivity.Show(context, false);
            };

			return overlayView;
		}

		public static Bitmap GetBitmapFromView(this Android.Views.View view)
		{
			// The bitmap matches the view's current size in ARGB_8888; a width or height of zero
			// makes CreateBitmap throw.
			Bitmap bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bitmap);
			// The view is laid out again at its existing bounds before Draw, so the drawing uses
			// its current position and size.
			view.Layout(view.Left, view.Top, view.Right, view.Bottom);
			view.Draw(canvas);
			return bitmap;
		}

        /// <summary>
        /// Scale is made positive and capped at 1, and the height follows the source aspect ratio.
        /// For example, 1000x500 at scale 0.1 gives ratio 0.5 and a 100x50 output. The int casts
        /// truncate, so a very small scale can produce a zero size, which CreateScaledBitmap
        /// rejects.
        /// </summary>
        public static Bitmap CreateBlurredImage(this Bitmap originalBitmap, Context context, int radius = 25, int repeat = 3, float scale = 1)
        {
            scale = Math.Abs(scale);

            if (scale > 1)
            {
                scale = 1;
            }
            double newWidth = ((double)originalBitmap.Width) * scale;
            double ratio = ((double)originalBitmap.Height) / ((double)originalBitmap.Width);
            double newHeight = newWidth * ratio;
            int newIntWidth = (int)newWidth;
            int newIntHeight = (int)newHeight;
            Bitmap outputBitmap = Bitmap.CreateScaledBitmap(originalBitmap, newIntWidth, newIntHeight, false);
            RenderScript rs = RenderScript.Create(context);
            ScriptIntrinsicBlur theIntrinsic = ScriptIntrinsicBlur.Create(rs, Android.Renderscripts.Element.U8_4(rs));
            // The blur runs on RGBA8888 data (U8_4), read from an allocation of the scaled copy;
            // the output allocation reuses the input's type so that the two are the same size.
            Allocation tmpIn = Android.Renderscripts.Allocation.CreateFromBitmap(rs, outputBitmap, Android.Renderscripts.Allocation.MipmapControl.MipmapFull, AllocationUsage.Script);
            theIntrinsic.SetInput(tmpIn);
            // ScriptIntrinsicBlur accepts radii above 0 and up to 25, so the default radius is the
            // largest allowed.
            theIntrinsic.SetRadius(radius);
            Allocation tmpOut = Allocation.CreateTyped(rs, tmpIn.Type);

            // Repeat is made non-negative and capped at 5 passes.
            repeat = Math.Abs(repeat);
            if (repeat > 5)
            {
                repeat = 5;
            }
            for (int i = 0; i < repeat; i += 1)
            {
                theIntrinsic.ForEach(tmpOut);
            }

            // The blurred pixels are copied back into the scaled bitmap, which is returned, and
            // the RenderScript objects are then destroyed.
            tmpOut.CopyTo(outputBitmap);
            tmpOut.Destroy();
            tmpIn.Destroy();
            theIntrinsic.Destroy();
            rs.Destroy();
            // The input bitmap is recycled, so callers must not use it afterwards; here it is the
            // snapshot made for this call.
            originalBitmap.Recycle();
            return outputBitmap;
        }
    }
}
