/*
 * Lists the course's tee boxes and reports the one tapped. Each row is bound from the tee at its
 * position and styled as selected when it is the tee passed in. A tap arrives from the view holder
 * as a position, which is looked up in the same list and raised as a TeeDetailEventArgs.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service.RoundSetup;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class TeeBoxSelectAdapter : RecyclerView.Adapter
    {
        private readonly IList<TeeDetail> _tees;
        private readonly TeeDetail _selected;

        public event EventHandler<TeeDetailEventArgs> OnSelectEvent;

        public TeeBoxSelectAdapter(IList<TeeDetail> tees, TeeDetail selected)
        {
            _tees = tees;
            _selected = selected;
        }

        #region Click Events

        /// <summary>
        /// The tapped position is looked up in the constructor's list, so rows and events stay
        /// aligned only while that list is unchanged.
        /// </summary>
        void OnPositionSelect(object sender, IntEventArgs args)
        {
            var position = args.Value;

            var teeDetail = _tees[position];
            OnSelectEvent?.Invoke(null, new TeeDetailEventArgs(teeDetail));
        }

        #endregion

        #region RecyclerView.Adapter
        /// <summary>
        /// A null tee list shows no rows.
        /// </summary>
        public override int ItemCount => _tees?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            View itemView = inflater.Inflate(Resource.Layout.item_round_setup_action_course_play, parent, false);
            
            var viewHolder = new TeeBoxSelectViewHolder(itemView);
            // Subscribed once per created holder, so recycled holders do not collect duplicate
            // handlers.
            viewHolder.AdapterPositionSelectEvent += OnPositionSelect;

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as TeeBoxSelectViewHolder;

            var teeDetail = _tees[position];
            viewHolder.Bind(teeDetail);
            // Selection uses ==, which for TeeDetail is reference equality unless the type defines
            // its own operator, so the selected tee must be the same instance as a list entry to
            // be highlighted.
            UpdateViewSelection(viewHolder, teeDetail == _selected);
        }

        /// <summary>
        /// Both branches set a style, so a recycled row is restyled rather than keeping the
        /// previous row's look.
        /// </summary>
        protected virtual void UpdateViewSelection(TeeBoxSelectViewHolder viewHolder, bool isSelected)
        {
            if (!isSelected)
            {
                TextViewStyles.SetDarkStyle(viewHolder.NameView);
            }
            else
            {
                TextViewStyles.SetPrimaryStyleNoButtons(viewHolder.NameView);
            }

        }
        #endregion
    }
}
