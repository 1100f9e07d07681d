/*
 * A composite landing view for course play. It inflates its own layout as a single full-size child
 * and exposes the inner labels, buttons and photo views as properties for a binder such as
 * ViewBindingHelper.Bind to fill. Every constructor runs Initialize, which adds the inflated
 * layout before SetupView looks up the children, because FindViewById only searches views already
 * attached under this one. The two buttons call the PrimaryAction and SecondaryAction delegates,
 * which can be set or replaced at any time after construction.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using System;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Views
{
    public class CoursePlayLandingView : FrameLayout
    {
        public ImageView UserPhotoView { get; set; }
        /// <summary>
        /// Only this view and its subclasses can replace the initials view; the other parts have
        /// public setters.
        /// </summary>
        public TextCircleView UserInitialsView { get; protected set; }
        public ViewGroup HandicapView { get; set; }
        public TextView HandicapLabel { get; set; }
        public TextView UserNameLabel { get; set; }
        public TextView Field1NameLabel { get; set; }
        public TextView Field2NameLabel { get; set; }
        public TextView Field3NameLabel { get; set; }
        public TextView Field1ValueLabel { get; set; }
        public TextView Field2ValueLabel { get; set; }
        public TextView Field3ValueLabel { get; set; }
        public TextView TitleTextLabel { get; set; }
        public TextView SubtitleTextLabel { get; set; }
        public Button PrimaryActionButton { get; set; }
        public Button SecondaryActionButton { get; set; }

        /// <summary>
        /// Read at click time; while a delegate is null, a tap on its button does nothing.
        /// </summary>
        public Action PrimaryAction { get; set; }
        public Action SecondaryAction { get; set; }

        public CoursePlayLandingView(Context context) : base(context)
        {
            Initialize();
        }

        public CoursePlayLandingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public CoursePlayLandingView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        protected void Initialize()
        {
            var lp = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            // Inflating with a null parent drops the XML root's layout params, so MatchParent
            // params are set by hand to fill this FrameLayout.
            var view = View.Inflate(Context, Resource.Layout.CoursePlayLandingView, null);

            view.LayoutParameters = lp;

            this.AddView(view);

            this.SetupView(view);
        }

        protected void SetupView(View view)
        {
            // These lookups go through this view, so they find ids inside the inflated child; the
            // view argument is used only for its background.
            UserInitialsView = FindViewById<TextCircleView>(Resource.Id.userInitialsView);
            UserPhotoView = FindViewById<ImageView>(Resource.Id.userPhotoView);
            UserNameLabel = FindViewById<TextView>(Resource.Id.nameTextLabel);
            HandicapView = FindViewById<ViewGroup>(Resource.Id.handicapView);
            HandicapLabel = FindViewById<TextView>(Resource.Id.handicapLabel);
            Field1NameLabel = FindViewById<TextView>(Resource.Id.field1NameLabel);
            Field2NameLabel = FindViewById<TextView>(Resource.Id.field2NameLabel);
            Field3NameLabel = FindViewById<TextView>(Resource.Id.field3NameLabel);
            Field1ValueLabel = FindViewById<TextView>(Resource.Id.field1ValueLabel);
            Field2ValueLabel = FindViewById<TextView>(Resource.Id.field2ValueLabel);
            Field3ValueLabel = FindViewById<TextView>(Resource.Id.field3ValueLabel);
            TitleTextLabel = FindViewById<TextView>(Resource.Id.titleTextLabel);
            SubtitleTextLabel = FindViewById<TextView>(Resource.Id.subtitleTextLabel);
            PrimaryActionButton = FindViewById<Button>(Resource.Id.primaryActionButton);
            SecondaryActionButton = FindViewById<Button>(Resource.Id.secondaryActionButton);

            // Clearing the inflated root's background lets whatever sits behind this FrameLayout
            // show through, while the handicap area gets the secondary brand color.
            view.SetBackgroundColor(Color.Transparent);
            HandicapView.SetBackgroundColor(DroidColors.BrandSecondary);

            ThemingUtil.ApplyStyle(PrimaryActionButton, CyleRa.Compete.Util.ControlStyle.SecondaryDefault, CyleRa.Compete.Util.TextStyle.Button);
            PrimaryActionButton.Clickable = true;
            // The lambdas read the delegate properties when they run instead of capturing a
            // delegate, so later assignments to PrimaryAction or SecondaryAction take effect
            // without re-subscribing to Click.
            PrimaryActionButton.Click += (sender, e) => {
                this.PrimaryAction?.Invoke();
            };
            ThemingUtil.ApplyStyle(SecondaryActionButton, CyleRa.Compete.Util.ControlStyle.PrimaryActionOutline, CyleRa.Compete.Util.TextStyle.Button);
            SecondaryActionButton.Clickable = true;
            SecondaryActionButton.Click += (sender, e) => {
                this.SecondaryAction?.Invoke();
            };
        }
    }
}
