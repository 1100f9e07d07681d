/*
 * Shows one toggleable chip per play style option, built at inflation from
 * ResourceUtil.PlayStyleList. Each chip's Tag holds the option's integer value, which is cast back
 * to PlayStyle.Option whenever selection changes. A tap on a chip, while this view is enabled,
 * flips its selection and reports it through ValueChangedHandler. SetPlayStyle sets every chip
 * from a model value without reporting anything. UpdateViewUi restyles a chip after each change,
 * so its background and text colour always match Selected.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;

using Cylera.Social.Model;

using AndroidX.Core.Content;

using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Controls
{
    public class PlayStyleOptionsView : GnHorizontalWrapView<View>
    {
        #region Constructors ==================================================

        /// <summary>
        /// This is called only for changes made with triggerValueChange true, which here means user
        /// taps. While it is null, taps change the chips but nothing is reported.
        /// </summary>
        public PlayStyleOptionsPresenter.IValueChangeHandler ValueChangedHandler { get; set; }

        public PlayStyleOptionsView(Context context) : base(context) { }

        public PlayStyleOptionsView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public PlayStyleOptionsView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        #endregion ============================================================

        #region Lifecycle handling ============================================

        protected override void OnFinishInflate()
        {
            // The base call runs the flex setup first, so wrapping is in place before the chips
            // are added.
            base.OnFinishInflate();
            InitializePlayStyleOptionsView();
        }

        protected void InitializePlayStyleOptionsView()
        {
            SetupArrangedViews();
        }

        #endregion ============================================================
        
        #region Public =============================================

        /// <summary>
        /// Selection changes here pass false for notification, so loading a model value is not
        /// echoed back to the handler as a user edit.
        /// </summary>
        public virtual void SetPlayStyle(PlayStyle? playStyle)
        {
            if(ArrangedViews == null)
            {
                return;
            }
            foreach (View view in ArrangedViews)
            {
                PlayStyle.Option option = (PlayStyle.Option)(int)view.Tag;
                // A null playStyle makes HasOption's result fall back to false, which clears every
                // chip.
                SetViewSelected(view, playStyle?.HasOption(option) ?? false, false);
            }
        }
       
        #endregion ============================================================

        #region Protected Methods =============================================

        protected virtual void SetupArrangedViews()
        {
            var views = new List<View>();
            foreach (var option in ResourceUtil.PlayStyleList)
            {
                views.Add(CreateView(option));
            }

            SetArrangedViews(views);
        }

        protected View CreateView(PlayStyle.Option option)
        {
            var text = ResourceUtil.GetPlayStyleString(option);
            var inflater = LayoutInflater.FromContext(Context);
            // Inflating with a null root means the root's layout attributes from XML are not
            // applied, and AddView gives the chip the container's default layout params.
            var view = inflater.Inflate(Resource.Layout.item_play_style_option, null);
            // The option is stored as a boxed int, so readers unbox it with an (int) cast before
            // converting it to PlayStyle.Option.
            view.Tag = (int)option;
            var textView = view.FindViewById<TextView>(Resource.Id.playStyleOptionTextView);
            textView.Text = text;
            textView.Click += (sender, e) =>
            {
                // Enabled here is this container's flag, not the chip's, so disabling the whole
                // view makes every chip ignore taps.
                if (Enabled) ToggleView(view, true);
            };
            // A freshly inflated chip is unselected, so it starts with the normal background and
            // blue text.
            UpdateViewUi(view);

            return view;
        }

        protected void ToggleView(View view, bool triggerValueChange = true)
        {
            // The flip is based on the chip's current Selected value. For example, a selected chip
            // becomes unselected, and with notification on the handler gets false.
            SetViewSelected(view, !view.Selected, triggerValueChange);
        }

        protected void SetViewSelected(View view, bool selected, bool triggerValueChange = true)
        {
            view.Selected = selected;
            UpdateViewUi(view);

            if(triggerValueChange)
            {
                var option = (PlayStyle.Option)(int)view.Tag;
                // The value reported is the one just applied to view.Selected.
                ValueChangedHandler?.OnPlayStyleOptionToggled(option, view.Selected);
            }
        }

        protected void UpdateViewUi(View view)
        {
            bool selected = view.Selected;
            // A selected chip gets the selected drawable and white text. Otherwise it gets the
            // normal drawable and the cylera_blue colour state list.
            var backgroundDrawableId = selected ? Resource.Drawable.play_style_option_selected : Resource.Drawable.play_style_option_normal;
            var textView = view.FindViewById<TextView>(Resource.Id.playStyleOptionTextView);
            textView.Background = ContextCompat.GetDrawable(textView.Context, backgroundDrawableId);
            if (selected)
            {
                textView.SetTextColor(Android.Graphics.Color.White);
            }
            else
            {
                textView.SetTextColor(ContextCompat.GetColorStateList(textView.Context, Resource.Color.cylera_blue));
            }
        }

        #endregion ============================================================
    }
}
