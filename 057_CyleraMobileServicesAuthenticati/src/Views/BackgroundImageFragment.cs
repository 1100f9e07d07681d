/*
 * A fragment base that puts a full-size background image and a tinted overlay behind its layout.
 * After the view is created, a CenterCrop ImageView is inserted at index 0 of the root ViewGroup
 * and a semi-transparent color view at index 1, so the inflated content stays on top. The
 * BackgroundImage and BackgroundColor setters store the value and push it to whichever of these
 * views already exists. This lets subclasses set them before or after the view is built.
 */
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Cylera.Mobile.Services.Authentication.Droid.Views {
    public class BackgroundImageFragment : Android.Support.V4.App.Fragment {
        Drawable backgroundImage;
        Color backgroundColor;

        protected ImageView ImageView { get; set; }
        protected View ColorOverlayView { get; set; }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);

            // Every created view is freshly inflated, a restored one too, so each gets the image
            // and overlay.
            SetupImageView(view);
            SetupColorOverlayView(view);
        }

        /// <summary>
        /// The root view must be a ViewGroup. Index 0 places the image beneath every child the
        /// layout inflated.
        /// </summary>
        protected virtual void SetupImageView(View rootView) {
            var rootLayout = rootView as ViewGroup;
            ViewGroup.LayoutParams lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            ImageView = new ImageView(this.Activity);
            ImageView.SetAdjustViewBounds(true);
            ImageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            // Reads the stored drawable, so an image set before the view existed is applied here.
            ImageView.SetImageDrawable(BackgroundImage);

            ImageView.LayoutParameters= lp;
            rootLayout.AddView(ImageView, 0);
        }

        /// <summary>
        /// Index 1 puts the overlay above the image and beneath the layout content. An alpha of 0.8
        /// lets the image show faintly through the color.
        /// </summary>
        protected virtual void SetupColorOverlayView(View rootView) {
            var rootLayout = rootView as ViewGroup;
            var lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            ColorOverlayView = new View(this.Activity);
            ColorOverlayView.Alpha = 0.8f;
            ColorOverlayView.SetBackgroundColor(BackgroundColor);
            ColorOverlayView.LayoutParameters = lp;
            rootLayout?.AddView(ColorOverlayView, 1);
        }

        /// <summary>
        /// The null check covers a value set before the view exists. SetupImageView picks that
        /// value up later.
        /// </summary>
        protected virtual void UpdateBackgroundImage() {
            if(ImageView != null) {
                ImageView.Background = BackgroundImage;
            }
        }

        /// <summary>
        /// As with the image, a color set early is stored and applied when SetupColorOverlayView
        /// creates the overlay.
        /// </summary>
        protected virtual void UpdateBackgroundColor() {
            if (ColorOverlayView != null) {
                ColorOverlayView.SetBackgroundColor(BackgroundColor);
            }
        }

        protected Drawable BackgroundImage {
            get => this.backgroundImage;
            set {
                this.backgroundImage = value;
                this.UpdateBackgroundImage();
            }
        }

        protected Color BackgroundColor {
            get => this.backgroundColor;
            set {
                this.backgroundColor = value;
                this.UpdateBackgroundColor();
            }
        }
    }
}
