/*
 * Binds favorite facilities into rows and forwards each row's delete and select events outward
 * through the adapter's own handlers. Each view holder is wired once when created, and the adapter
 * re-raises its events with itself as the sender. Binding fills the row from FavoritesData and
 * then runs the position-based animation.
 */
using System.Collections.Generic;
using Android.Animation;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Extensions;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.Mobile.ImageService;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    using System;
    using System.Collections.Generic;
    using Android.Views;
    using Android.Widget;
    using AndroidX.RecyclerView.Widget;
    using Business.ViewModels.CourseFavorites;
    using CyleRa.Mobile.AppStyle.Droid;
    using CyleRa.Mobile.ImageService;
    using CyleRa.Mobile.Models.DataContracts;

    public class CourseFavoritesAdapter : RecyclerView.Adapter
    {
        readonly IBitmapImageService _bitmapImageService;

        public IList<FacilityDetail> FavoritesData { get; set; }
        /// <summary>
        /// These are settable delegate properties rather than events, so assigning one replaces any
        /// earlier handler.
        /// </summary>
        public EventHandler<ListIndexFacilityIdEventArgs> RemoveFavoriteCourseEvent { get; set; }
        public EventHandler<FacilityDetailsEventArgs> OnSelectCourseEvent { get; set; }
        readonly ViewAnimationManager _animationManager = new ViewAnimationManager();

        public CourseFavoritesAdapter(IBitmapImageService bitmapImageService)
        {
            _bitmapImageService = bitmapImageService;
        }

        protected virtual void OnRemoveFavoriteCourse(object sender, ListIndexFacilityIdEventArgs args)
        {
            RemoveFavoriteCourseEvent?.Invoke(this, args);
        }

        protected virtual void OnSelectCourse(object sender, FacilityDetailsEventArgs args)
        {
            OnSelectCourseEvent?.Invoke(this, args);
        }

        /// <summary>
        /// A null FavoritesData counts as zero rows.
        /// </summary>
        public override int ItemCount => FavoritesData?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.course_favorite_item_layout, parent, false);
            var viewHolder = new CourseFavoritesViewHolder(itemView, _bitmapImageService);
            // Subscribing here rather than in OnBindViewHolder adds each handler once per holder,
            // even though holders are rebound many times.
            viewHolder.OnDeleteCourse += OnRemoveFavoriteCourse;
            viewHolder.OnSelectCourse += OnSelectCourse;
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = FavoritesData[position];
            // Every holder this adapter creates is a CourseFavoritesViewHolder, so the as-cast
            // matches.
            CourseFavoriteViewUtil.SetUi(holder as CourseFavoritesViewHolder, item);
            _animationManager.AnimateByPosition(holder,position, null );
        }
    }
}
