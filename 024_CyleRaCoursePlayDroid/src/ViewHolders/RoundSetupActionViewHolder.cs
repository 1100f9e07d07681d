/*
 * Row holder for a round-setup action with start and end texts. When the row has a non-blank
 * ActionKey, a click raises OnActionEvent carrying that key. With no key the row does not raise
 * the event.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class RoundSetupActionViewHolder : RecyclerView.ViewHolder
    {
        private string _actionKey;

        public EventHandler<StringEventArgs> OnActionEvent;

        private readonly TextView _startView;
        private readonly TextView _endView;

        /// <summary>
        /// The handler is always detached before it might be reattached. Reassigning the key on a
        /// recycled row therefore keeps at most one subscription, and a blank key leaves none.
        /// </summary>
        public string ActionKey
        {
            get => _actionKey;
            set
            {
                _actionKey = value;
                ItemView.Click -= OnItemClick;
                if (!string.IsNullOrWhiteSpace(_actionKey))
                {
                    ItemView.Click += OnItemClick;
                }
            }
        }

        public RoundSetupActionViewHolder(View view) : base(view)
        {
            _startView = view.FindViewById<TextView>(Resource.Id.start_view);
            _endView = view.FindViewById<TextView>(Resource.Id.end_view);

            SetStyles();
        }

        /// <summary>
        /// Styles are applied once at construction: dark for the start text and primary for the end
        /// text.
        /// </summary>
        void SetStyles()
        {
            Util.TextViewStyles.SetDarkStyle(_startView);
            Util.TextViewStyles.SetPrimaryStyleNoButtons(_endView);
        }

        /// <summary>
        /// Sends the key current at click time, with a null sender.
        /// </summary>
        protected void OnItemClick(object sender, EventArgs args)
        {
            OnActionEvent?.Invoke(null, new StringEventArgs(ActionKey));
        }

        public string StartText
        {
            set => _startView.Text = value;
        }

        public string EndText
        {
            set => _endView.Text = value;
        }
    }
}
