/*
 * Drives a simple information screen made of an image, a title, a message, an action view and an
 * optional bottom spacer. Text views whose text is null or whitespace are hidden, and the image is
 * hidden for resource id 0. Taps on the action view raise OnActionEvent. Dispose detaches the
 * click handler added in the constructor.
 */
using System;
using Android.Views;
using Android.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class StaticInformationView : IDisposable
    {
        /// <summary>
        /// Raised with null sender and null args.
        /// </summary>
        public EventHandler OnActionEvent;

        public readonly ImageView ImageView;
        public readonly TextView TitleView;
        public readonly TextView MessageView;
        public readonly TextView MainAction;
        public readonly View BottomSpaceView;

        public virtual int ImageResId
        {
            set
            {
                // Example: 0, which Android never uses as a resource id, sets Gone and loads
                // nothing; any other id makes the image visible and loads it.
                ImageView.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
                if (ImageView.Visibility == ViewStates.Visible)
                {
                    ImageView.SetImageResource(value);
                }
            }
        }

        public virtual string Title
        {
            get
            {
                return TitleView.Text;
            }
            set => SetTextView(TitleView, value);
        }

        public virtual string Message
        {
            get
            {
                return MessageView.Text;
            }
            set => SetTextView(MessageView, value);
        }

        public virtual string Action
        {
            get
            {
                return MainAction.Text;
            }
            set => SetTextView(MainAction, value);
        }

        /// <summary>
        /// The height is in pixels; nothing happens when there is no spacer view.
        /// </summary>
        public virtual int BottomSpace
        {
            set
            {
                if (BottomSpaceView != null)
                {
                    var param = BottomSpaceView.LayoutParameters;
                    param.Height = value;
                    BottomSpaceView.LayoutParameters = param;
                    // Trigger layout update
                    BottomSpaceView.Parent.RequestLayout();
                }
            }
        }

        /// <summary>
        /// Looks the views up by fixed ids; main_action must exist because the constructor
        /// subscribes to it, while bottom_space may be missing.
        /// </summary>
        public StaticInformationView(View root) : this(
            root.FindViewById<ImageView>(Resource.Id.image),
            root.FindViewById<TextView>(Resource.Id.title),
            root.FindViewById<TextView>(Resource.Id.message),
            root.FindViewById<TextView>(Resource.Id.main_action),
            root.FindViewById(Resource.Id.bottom_space))
        {
        }

        public StaticInformationView(ImageView imageView, TextView titleView, TextView messageView, TextView mainAction, View bottomSpaceView = null)
        {
            ImageView = imageView;
            TitleView = titleView;
            MessageView = messageView;
            MainAction = mainAction;
            // This subscription ties the action view to this object until Dispose removes it.
            MainAction.Click += OnAction;
            BottomSpaceView = bottomSpaceView;
        }

        public void Dispose()
        {
            MainAction.Click -= OnAction;
        }

        protected virtual void OnAction(object sender, EventArgs args)
        {
            OnActionEvent?.Invoke(null, null);
        }

        /// <summary>
        /// Used by all three text setters; the text is stored even when the view is hidden, so the
        /// getters still return it.
        /// </summary>
        protected virtual void SetTextView(TextView textView, string s)
        {
            textView.Text = s;
            textView.Visibility = string.IsNullOrWhiteSpace(s) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
