/*
 * Extension methods that paint Android views in the app's theme colors, plus a dp-to-pixel helper.
 * Colors come mostly from DroidColors. A method either tints the view's existing background, which
 * keeps its shape, or assigns a new GradientDrawable, which discards the old background. Segmented
 * groups, radio-like text views and hole markers have selected and unselected variants, and each
 * call paints only the state it sees at that moment. Many methods return silently on a null view,
 * but several use it directly and need a non-null argument.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Core.Content;
using CyleRa.Mobile.AppTheme.Core;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.ImageService;
using Google.Android.Material.FloatingActionButton;
using AndroidColor = Android.Graphics.Color;
using Color = Android.Graphics.Color;
using AndroidX.AppCompat.Widget;
using IO.Taltenix.Widget;
using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables;
using CyleRa.Droid.Views;
using Android.Views;

namespace CyleRa.CoursePlay.Droid.Util
{
    public static class UiUtils
    {
        /// <summary>
        /// Rounds to the nearest pixel by adding 0.5 before truncating: 10 dp at density 2.75 gives
        /// 27.5 + 0.5 = 28. For negative input the truncation goes toward zero, so -10 dp gives
        /// -27.5 + 0.5 = -27.
        /// </summary>
        public static int DipToPx(this Context context, int dpValue)
        {
            var scale = context.Resources.DisplayMetrics.Density;
            return (int)(dpValue * scale + 0.5f);
        }

        public static void OptionsSegmentDefault(this SegmentedGroup ops)
        {
            // When ops is null, ops?.ChildCount is null and the comparison is false, so the loop
            // is skipped. Every child must be a TextView: a failed as-cast leaves v null, and the
            // tint assignment below would then throw.
            for (int i = 0; i < ops?.ChildCount; i++)
            {
                TextView v = ops.GetChildAt(i) as TextView;
                v.SetDarkStyle();
                // The checked child gets ControlNormalTertiary and every other child light gray;
                // the result reflects CheckedRadioButtonId only at call time.
                v.BackgroundTintList = ColorStateList.ValueOf(v.Id == ops.CheckedRadioButtonId ? DroidColors.ControlNormalTertiary : AndroidColor.LightGray);
            }
        }

        public static void OptionsSegmentAccent(this SegmentedGroup ops)
        {
            // Same walk as OptionsSegmentDefault, but all text is ControlNormalTertiary and the
            // checked child is tinted Accent instead.
            for (int i = 0; i < ops?.ChildCount; i++)
            {
                TextView v = ops.GetChildAt(i) as TextView;
                v.SetTextColor(DroidColors.ControlNormalTertiary);
                v.BackgroundTintList = ColorStateList.ValueOf(v.Id == ops.CheckedRadioButtonId ? DroidColors.Accent : AndroidColor.LightGray);
            }
        }
    }

    public static class ActivityUtil
    {
        public static void SetStatusBarColor(this Activity activity, AndroidColor color)
        {
            // Status and navigation bar colors can only be set from Lollipop on, so earlier
            // versions leave the bars untouched. The window draws the given color only when
            // translucent status is cleared and system bar backgrounds are enabled, which is why
            // both flags change first.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                activity.Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                activity.Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
                activity.Window.SetStatusBarColor(color);
                activity.Window.SetNavigationBarColor(color);
            }
        }

        public static void SetToolbarColor(this AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(DroidColors.BrandPrimary);
            }
        }

        public static void SetPrimaryStylesWithToolBar(this AndroidX.AppCompat.Widget.Toolbar toolbar, Context context)
        {
            // A null context skips the bar coloring, while a non-null context is cast to Activity
            // and so is expected to be one. The toolbar is colored either way, and SetToolbarColor
            // ignores a null toolbar.
            if (context != null)
            {
                SetStatusBarColor(context as Activity, DroidColors.BrandPrimary);
            }
            SetToolbarColor(toolbar);
        }

        public static Drawable GetDrawableActionBarPrimary()
        {
            // Fill and tint are both BrandPrimary, so the rectangle shows that color whether or
            // not the tint is applied.
            GradientDrawable shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            shape.SetColor((int)DroidColors.BrandPrimary);
            shape.SetTintList(ColorStateList.ValueOf(DroidColors.BrandPrimary));
            return shape;
        }
    }

    /// <summary>
    /// Buttons either get a tint over their existing background or a new GradientDrawable; stroke
    /// widths and corner radii given to GradientDrawable are in pixels, not dp.
    /// </summary>
    public static class ButtonStyles
    {
        public static void SetPrimaryStyle(this Button button)
        {
            if (button != null)
            {
                button.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
                button.SetTextColor(DroidColors.ControlTextNormalTertiary);
            }
        }

        public static void SetInversePrimaryStyle(this Button button)
        {
            if (button != null)
            {
                button.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalTertiary);
                button.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        public static void SetGrayStyle(this Button button)
        {
            if (button != null)
            {
                button.BackgroundTintList = ColorStateList.ValueOf(Color.Gray);
                button.SetTextColor(DroidColors.ControlTextNormalTertiary);
            }
        }

        /// <summary>
        /// Replaces the background with a square-cornered rectangle: a ControlTextNormalTertiary
        /// fill and a 2 px ControlTextNormalSecondary border, with text in the border color.
        /// </summary>
        public static void SetInversePrimaryStyleWithBorder(this Button button)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetStroke(2, DroidColors.ControlTextNormalSecondary);
                shape.SetColor((int)DroidColors.ControlTextNormalTertiary);
                button.SetBackground(shape);
                button.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        /// <summary>
        /// Same as SetInversePrimaryStyleWithBorder plus a corner radius, which is 100 px unless
        /// given.
        /// </summary>
        public static void SetInversePrimaryStyleWithRoundedBorder(this Button button, float radius = 100f)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetStroke(2, DroidColors.ControlTextNormalSecondary);
                shape.SetColor((int)DroidColors.ControlTextNormalTertiary);
                shape.SetCornerRadius(radius);
                button.SetBackground(shape);
                button.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        /// <summary>
        /// The background tint applied afterwards recolors the shape's fill, so the button shows
        /// ControlNormalSecondary with rounded corners. Padding is forced to 20 px left and right
        /// and 0 top and bottom, replacing any padding from the layout.
        /// </summary>
        public static void SetPrimaryStyleWithRoundedBorder(this Button button, float radius = 100f)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetColor((int)DroidColors.ControlTextNormalTertiary);
                shape.SetCornerRadius(radius);
                button.SetPadding(20, 0, 20, 0);
                button.Background = shape;
                button.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
                button.SetTextColor(DroidColors.ControlTextNormalTertiary);
            }
        }

        public static void SetPrimaryStyleDraw(this Button button)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                // Stroke and fill share ControlTextNormalSecondary, so the border cannot be seen
                // and the button reads as a solid block with ControlTextNormalTertiary text.
                shape.SetStroke(2, DroidColors.ControlTextNormalSecondary);
                shape.SetColor((int)DroidColors.ControlTextNormalSecondary);
                button.SetBackground(shape);
                button.SetTextColor(DroidColors.ControlTextNormalTertiary);
            }
        }

        public static void SetPrimaryStyle(this FloatingActionButton button)
        {
            if (button != null)
            {
                // The icon tint is ControlTextNormalTertiary, the reverse of the
                // FloatingActionButton SetInversePrimaryStyle below.
                button.SetBackgroundColor(DroidColors.ControlNormalSecondary);
                button.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
                button.ImageTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalTertiary);
            }
        }

        public static void SetInversePrimaryStyle(this FloatingActionButton button)
        {
            if (button != null)
            {
                button.SetBackgroundColor(DroidColors.ControlTextNormalTertiary);
                button.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalTertiary);
                button.ImageTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
            }
        }
        public static void SetInversePrimaryStyleWithBorder(this FloatingActionButton button)
        {
            if (button != null)
            {
                // Without a SetShape call the drawable keeps GradientDrawable's default rectangle.
                // The border is 1 px in TextDark, and the icon tint is left unchanged.
                GradientDrawable shape = new GradientDrawable();
                shape.SetStroke(1, DroidColors.TextDark);
                shape.SetColor((int)DroidColors.ControlNormalTertiary);
                shape.SetTintList(ColorStateList.ValueOf(DroidColors.ControlNormalTertiary));
                button.SetBackground(shape);
            }
        }

        public static void SetPrimaryStyleViewGroup(this ViewGroup button)
        {
            if (button != null)
            {
                // The group must hold an ImageView at index 0. Any other view type makes the cast
                // throw, and an empty group yields null, which the next line dereferences. Only
                // that first child's image tint changes.
                ImageView imgFirstChild = (ImageView)button.GetChildAt(0);
                imgFirstChild.ImageTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
            }
        }
    }

    public static class EditTextStyles
    {
        public static void SetPrimaryStyle(this EditText editText)
        {
            // There is no null check, so editText must not be null.
            editText.SetTextColor(DroidColors.TextDark);
        }
    }

    public static class TextViewStyles
    {
        /// <summary>
        /// For a call with no arguments, C# picks this overload over the optional-parameter one
        /// below, so this tint-only version runs. The rounded version runs only when a radius is
        /// passed, for example SetPrimaryStyle(8).
        /// </summary>
        public static void SetPrimaryStyle(this TextView textView)
        {
            if (textView != null)
            {
                textView.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlNormalTertiary);
                textView.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        public static void SetPrimaryStyleCardView(this CardView card)
        {
            if (card != null)
            {
                card.BackgroundTintList = ColorStateList.ValueOf(DroidColors.BrandPrimary);
            }
        }

        public static void SetPrimaryStyle(this TextView textView, int borderRadius = 0)
        {
            if (textView == null)
                return;
            GradientDrawable shape = new GradientDrawable();
            shape.SetShape(ShapeType.Rectangle);
            // A borderRadius of 0 gives square corners. Unlike the tint-only overload, the new
            // background replaces any existing drawable.
            shape.SetCornerRadius(borderRadius);
            shape.SetColor((int)DroidColors.ControlNormalTertiary);
            textView.Background = shape;
            textView.SetTextColor(DroidColors.ControlTextNormalSecondary);
        }

        /// <summary>
        /// This and the next three TextView helpers have no null check. SetGreenStyle also tints
        /// the background, while the other three change only the text color.
        /// </summary>
        public static void SetGreenStyle(this TextView textView)
        {
            textView.BackgroundTintList = ColorStateList.ValueOf(DroidCourseAppColors.LightGreen);
            textView.SetTextColor(DroidColors.ControlNormalTertiary);
        }

        public static void SetWhiteStyle(this TextView textView)
        {
            textView.SetTextColor(Color.White);
        }

        public static void SetDarkGrayStyle(this TextView textView)
        {
            textView.SetTextColor(Color.Gray);
        }

        public static void SetGrayStyle(this TextView textView)
        {
            textView.SetTextColor(Color.Silver);
        }

        /// <summary>
        /// Tints the existing background ControlTextNormalSecondary; the Red and PrimaryColor
        /// variants below differ only in the background tint.
        /// </summary>
        public static void SetPrimaryStyleAsButton(this TextView textView)
        {
            if (textView != null)
            {
                textView.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalSecondary);
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
            }
        }

        public static void SetRedStyleAsButton(this TextView textView)
        {
            if (textView != null)
            {
                textView.BackgroundTintList = ColorStateList.ValueOf(Color.DarkRed);
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
            }
        }

        public static void SetPrimaryColorStyleAsButton(this TextView textView)
        {
            if (textView != null)
            {
                textView.BackgroundTintList = ColorStateList.ValueOf(DroidColors.BrandPrimary);
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
            }
        }

        /// <summary>
        /// Draws the same bordered rectangle as ButtonStyles.SetInversePrimaryStyleWithBorder, but
        /// accepts any TextView.
        /// </summary>
        public static void SetInversePrimaryStyleWithBorderAsButton(this TextView button)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetStroke(2, DroidColors.ControlTextNormalSecondary);
                shape.SetColor((int)DroidColors.ControlTextNormalTertiary);
                button.SetBackground(shape);
                button.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        /// <summary>
        /// As in ButtonStyles.SetPrimaryStyleDraw, stroke and fill share one color, giving a solid
        /// block.
        /// </summary>
        public static void SetPrimaryStyleDrawAsButton(this TextView button)
        {
            if (button != null)
            {
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetStroke(2, DroidColors.ControlTextNormalSecondary);
                shape.SetColor((int)DroidColors.ControlTextNormalSecondary);
                button.SetBackground(shape);
                button.SetTextColor(DroidColors.ControlTextNormalTertiary);
            }
        }

        public static void SetPrimaryStyleWithoutBackground(this TextView textView)
        {
            if (textView != null)
            {

                textView.SetTextColor(DroidColors.ControlTextNormalSecondary);
            }
        }

        public static void SetPrimaryStyleWithoutBackgroundWithImage(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetTextColor(DroidColors.ControlTextNormalSecondary);
                // Also tints the compound drawables, the icons set beside the text, to match the
                // text color.
                textView.CompoundDrawableTintList = ColorStateList.ValueOf(DroidColors.ControlTextNormalSecondary);
            }
        }

        /// <summary>
        /// The selected state is an Accent-tinted background with ControlNormalTertiary text;
        /// SetNoSelectedRadio below switches the view to a light gray background.
        /// </summary>
        public static void SetSelectedRadio(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
                textView.BackgroundTintList = ColorStateList.ValueOf(DroidColors.Accent);
            }
        }

        public static void SetNoSelectedRadio(this TextView textView, bool accentText = false)
        {
            if (textView != null)
            {
                textView.BackgroundTintList = ColorStateList.ValueOf(AndroidColor.LightGray);
                // Enabled views get Accent text when accentText is true and ControlNormalTertiary
                // otherwise; disabled views always get gray, whatever accentText is.
                textView.SetTextColor(textView.Enabled ? accentText ? DroidColors.Accent : DroidColors.ControlNormalTertiary : AndroidColor.Gray);
            }
        }

        public static void SetPrimaryStyleNoButtons(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetTextColor(DroidColors.BrandPrimary);
            }
        }

        public static void SetLinkStyle(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetTextColor(DroidColors.Accent);
            }
        }

        public static void SetDarkStyle(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetTextColor(DroidColors.TextDark);
            }
        }

        public static void SetDarkishStyle(this TextView textView)
        {
            if (textView != null)
            {
                // Uses a fixed literal color rather than a DroidColors value.
                textView.SetTextColor(AndroidColor.ParseColor("#444444"));
            }
        }

        public static void SetLinkStyleImageView(this ImageView textView)
        {
            if (textView != null)
            {
                textView.ImageTintList = ColorStateList.ValueOf(DroidColors.Accent);
            }
        }

        public static void SetSelectedHoleStyle(this TextView textView)
        {
            if (textView != null)
            {
                // A selected hole gets a filled Accent oval that replaces the background.
                // SetUnSelectedHoleStyle swaps it for a plain color, so the oval returns only when
                // this method is called again.
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Oval);
                shape.SetColor((int)DroidColors.Accent);
                shape.SetTintList(ColorStateList.ValueOf(DroidColors.Accent));
                textView.Background = shape;
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
            }
        }

        public static void SetUnSelectedHoleStyle(this TextView textView)
        {
            if (textView != null)
            {
                textView.SetBackgroundColor(DroidColors.ControlNormalTertiary);
                textView.SetTextColor(DroidColors.Accent);
            }
        }


        /// <summary>
        /// Both oval-accent helpers draw a rectangle with 25 px corners. Selected is a solid Accent
        /// fill with ControlNormalTertiary text; unselected is a ControlNormalTertiary fill with a
        /// 2 px Accent border and Accent text.
        /// </summary>
        public static void SetOvalAccentSelectedStyle(this TextView textView)
        {
            if (textView != null)
            {
                var shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetColor((int)DroidColors.Accent);
                shape.SetCornerRadius(25);
                textView.Background = shape;
                textView.SetTextColor(DroidColors.ControlNormalTertiary);
            }
        }

        public static void SetOvalAccentNoSelectedStyle(this TextView textView)
        {
            if (textView != null)
            {
                var shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetColor((int)DroidColors.ControlNormalTertiary);
                shape.SetStroke(2, DroidColors.Accent);
                shape.SetCornerRadius(25);
                textView.Background = shape;
                textView.SetTextColor(DroidColors.Accent);
            }
        }
    }

    public static class SliderStyles
    {
        public static void SetPrimaryStyle(this MultiSlider slider, bool multipleDots = false)
        {
            if (slider != null)
            {
                // The oval with a 6 px Accent stroke becomes the range drawable on thumb 1 when
                // multipleDots is true and on thumb 0 otherwise. Thumb 0 is always tinted, thumb 1
                // only with multipleDots, so the slider must have a second thumb in that case.
                GradientDrawable shape = new GradientDrawable();
                shape.SetShape(ShapeType.Oval);
                shape.SetStroke(6, DroidColors.Accent);
                shape.SetColor((int)DroidColors.Accent);
                shape.SetTintList(ColorStateList.ValueOf(DroidColors.Accent));
                slider.GetThumb(multipleDots ? 1 : 0).SetRange(shape);
                SetThumbColor(slider);
                if (multipleDots)
                {
                    SetThumbColor(slider, 1);
                }
            }
        }

        static void SetThumbColor(MultiSlider slider, int inx = 0)
        {
            Drawable thumbDrawable = slider.GetThumb(inx).GetThumb();
            thumbDrawable.SetTintList(ColorStateList.ValueOf(DroidColors.Accent));
            slider.GetThumb(inx).SetThumb(thumbDrawable);
        }
    }

    public static class ImageViewStyles
    {
        /// <summary>
        /// This and the next four helpers only set ImageTintList and do not check for null.
        /// </summary>
        public static void SetPrimaryStyle(this ImageView imageView)
        {
            imageView.ImageTintList = ColorStateList.ValueOf(DroidColors.BrandPrimary);
        }

        public static void SetControlStyle(this ImageView imageView)
        {
            imageView.ImageTintList = ColorStateList.ValueOf(DroidColors.ControlNormalSecondary);
        }

        public static void SetAccentStyle(this ImageView imageView)
        {
            imageView.ImageTintList = ColorStateList.ValueOf(DroidColors.Accent);
        }

        public static void SetGreenStyle(this ImageView imageView)
        {
            imageView.ImageTintList = ColorStateList.ValueOf(DroidCourseAppColors.LightGreen);
        }

        public static void SetInversePrimaryStyle(this ImageView imageView)
        {
            imageView.ImageTintList = ColorStateList.ValueOf(DroidColors.BrandSecondary);
        }

        //Custom Style
        public static void SetGolferPrimaryStyle(this ImageView golferImage)
        {
            // The drawable must be a LayerDrawable whose background layer is a VectorDrawable, or
            // the casts throw. If no layer has that id, FindDrawableByLayerId returns null and
            // nothing is tinted. Only that layer is recolored; the other layers keep their colors.
            if (golferImage?.Drawable != null)
            {
                var vectorDrawableCompat = (Android.Graphics.Drawables.LayerDrawable)golferImage.Drawable;
                var drawable = (Android.Graphics.Drawables.VectorDrawable)vectorDrawableCompat.FindDrawableByLayerId(Resource.Id.background);
                if (drawable != null)
                {
                    drawable.SetTintList(ColorStateList.ValueOf(DroidColors.BrandPrimary));
                    golferImage.SetImageDrawable(vectorDrawableCompat);
                }
            }
        }
    }

    public static class DatePickerStyles
    {
        public static void SetPrimaryStyle(this DatePickerDialog dialog)
        {
            // The header is found by its framework resource name through GetIdentifier. The
            // picker's layout must contain it, because header is used without a null check.
            var header = dialog.DatePicker.FindViewById(Resources.System.GetIdentifier("date_picker_header", "id", "android"));
            header.SetBackgroundColor(DroidColors.BrandPrimary);
        }
    }
}
