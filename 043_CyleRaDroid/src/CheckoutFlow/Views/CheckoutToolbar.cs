/*
 * Extends the AndroidX toolbar with a centered bold title and two side slots, each holding at most
 * one button at a time. Initialize runs from every constructor and adds a left slot, the title and
 * a right slot as children. The Set*Button methods then create a fresh view, wire its click to the
 * given action and swap it into the matching slot. The public button properties return the view
 * last created by each setter, and ResetToolbar empties the title and both slots.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using CyleRa.Droid.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Droid.CheckoutFlow.Views
{
    /// <summary>
    /// Register gives the class a fixed Java name so layout XML can refer to it by that name.
    /// </summary>
    [Register("CyleRa.Droid.CheckoutFlow.CheckoutToolbar")]
    public class CheckoutToolbar : AndroidX.AppCompat.Widget.Toolbar
    {
        TextView _leftButtonText;
        ImageView _leftButtonIcon;
        TextView _titleTextView;
        Button _rightButtonText;
        ImageView _rightButtonIcon;
        LinearLayout _leftPlaceholder;
        LinearLayout _rightPlaceholder;

        /// <summary>
        /// Reads and writes the centered custom text view, not the toolbar's own title.
        /// </summary>
        public string Title
        {
            get => _titleTextView?.Text;
            set => _titleTextView.Text = value;
        }

        /// <summary>
        /// These return the view last built by the matching setter, or null before any call. After
        /// a slot is replaced or reset, the old view is still returned even though it is no longer
        /// attached.
        /// </summary>
        public TextView LeftTextButton => _leftButtonText;

        public TextView RightTextButton => _rightButtonText;

        public ImageView LeftIconButton => _leftButtonIcon;

        public ImageView RightIconButton => _rightButtonIcon;

        public CheckoutToolbar(Context context) : base(context) => Initialize();

        /// <summary>
        /// Layout inflation uses this constructor, so Initialize also runs for toolbars declared in
        /// XML.
        /// </summary>
        public CheckoutToolbar(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize();

        public CheckoutToolbar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) => Initialize();

        void Initialize()
        {
            // The left slot is a LinearLayout so that a new button can be swapped in by clearing
            // the slot's children, without touching the toolbar's own child list.
            _leftPlaceholder = new LinearLayout(Context);
            AddView(_leftPlaceholder, new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { Gravity = (int)(GravityFlags.Left | GravityFlags.CenterVertical) });

            _titleTextView = new TextView(Context);
            _titleTextView.SetTextColor(DroidColors.TextDark);
            _titleTextView.TextSize = 16f;
            _titleTextView.SetTypeface(_titleTextView.Typeface, TypefaceStyle.Bold);
            AddView(_titleTextView, new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { Gravity = (int)GravityFlags.Center });

            _rightPlaceholder = new LinearLayout(Context);
            // MarginEnd is in pixels, not dp, so the gap from the edge varies with screen density.
            AddView(_rightPlaceholder, new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) { Gravity = (int)(GravityFlags.Right | GravityFlags.CenterVertical), MarginEnd = 20 });
        }

        /// <summary>
        /// onButtonClick is invoked without a null check on each tap, so it must not be null.
        /// </summary>
        public void SetLeftIconButton(Drawable iconResource, Action onButtonClick)
        {
            _leftButtonIcon = new ImageView(Context);
            _leftButtonIcon.SetImageDrawable(iconResource);
            _leftButtonIcon.Click += (sender, args) => onButtonClick.Invoke();
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Left | GravityFlags.CenterVertical),
            };
            // Clearing first keeps one left control at a time; an icon or text button added
            // earlier is dropped from the slot.
            _leftPlaceholder.RemoveAllViews();
            _leftPlaceholder.AddView(_leftButtonIcon, layoutParams);
        }

        /// <summary>
        /// Same as the Drawable overload, but loads the image from a resource id.
        /// </summary>
        public void SetLeftIconButton(int iconResource, Action onButtonClick)
        {
            _leftButtonIcon = new ImageView(Context);
            _leftButtonIcon.SetImageResource(iconResource);
            _leftButtonIcon.Click += (sender, args) => onButtonClick.Invoke();
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Left | GravityFlags.CenterVertical),
            };
            _leftPlaceholder.RemoveAllViews();
            _leftPlaceholder.AddView(_leftButtonIcon, layoutParams);
        }

        public void SetLeftTextButton(string text, Action onButtonClick)
        {
            _leftButtonText = new TextView(Context);
            _leftButtonText.SetPrimaryStyle();
            _leftButtonText.Text = text;
            _leftButtonText.Click += (sender, args) => onButtonClick.Invoke();
            _leftButtonText.TextSize = 16f;
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Left | GravityFlags.CenterVertical),
            };
            _leftPlaceholder.RemoveAllViews();
            _leftPlaceholder.AddView(_leftButtonText, layoutParams);
        }

        public void SetRightIconButton(Drawable iconResource, Action onButtonClick)
        {
            _rightButtonIcon = new ImageView(Context);
            _rightButtonIcon.SetImageDrawable(iconResource);
            // Right icons get the control style; left icons are left unstyled.
            _rightButtonIcon.SetControlStyle();
            _rightButtonIcon.Click += (sender, args) => onButtonClick.Invoke();
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Right | GravityFlags.CenterVertical),
            };
            _rightPlaceholder.RemoveAllViews();
            _rightPlaceholder.AddView(_rightButtonIcon, layoutParams);
        }


        public void SetRightIconButton(int iconResource, Action onButtonClick)
        {
            _rightButtonIcon = new ImageView(Context);
            _rightButtonIcon.SetImageResource(iconResource);
            _rightButtonIcon.SetControlStyle();
            _rightButtonIcon.Click += (sender, args) => onButtonClick.Invoke();
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Right | GravityFlags.CenterVertical),
            };
            _rightPlaceholder.RemoveAllViews();
            _rightPlaceholder.AddView(_rightButtonIcon, layoutParams);
        }

        public void SetRightTextButton(string text, Action onButtonClick)
        {
            _rightButtonText = new Button(Context);
            // The primary rounded style is applied, and all-caps is turned off so the label shows
            // with the casing passed in.
            _rightButtonText.SetPrimaryStyleWithRoundedBorder(20f);
            _rightButtonText.SetAllCaps(false);
            _rightButtonText.Text = text;
            _rightButtonText.Click += (sender, args) => onButtonClick.Invoke();
            _rightButtonText.TextSize = 16f;
            // Both minimum heights are zeroed so that the 30dp height set next can shrink the
            // button below its default minimum.
            _rightButtonText.SetMinHeight(0);
            _rightButtonText.SetMinimumHeight(0);
            _rightButtonText.SetHeight(DisplayUtils.DpToPx(30));
            var layoutParams = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Gravity = (int)(GravityFlags.Right | GravityFlags.CenterVertical),
            };
            _rightPlaceholder.RemoveAllViews();
            _rightPlaceholder.AddView(_rightButtonText, layoutParams);
        }

        public void ResetToolbar()
        {
            // Only the title text and the slot contents are cleared; the public button properties
            // keep referring to the removed views.
            if (_titleTextView != null)
                _titleTextView.Text = string.Empty;
            _leftPlaceholder?.RemoveAllViews();
            _rightPlaceholder?.RemoveAllViews();
        }
    }
}
