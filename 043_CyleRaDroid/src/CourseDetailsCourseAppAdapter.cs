/*
 * Restyles course-detail list rows after the inherited adapter binds them. Each row is first bound
 * by the base adapter, then matched against three view-holder types in turn, and its rating
 * widgets and text views get the primary rating or text style. Rows of any other holder type keep
 * only what the base binding gives them.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Text;
using Java.Lang;
using Android.Text.Style;
using CyleRa.CoursePlay.Droid.Util;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using AndroidX.Core.Content;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content.Resources;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails.Adapter;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.Services.Common;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Droid.Util;

namespace CyleRa.Droid
{
	public class CourseDetailsCourseAppAdapter : CourseDetailsAdapter
	{
		/// <summary>
		/// Passes the fragment and item list straight to the base adapter and adds no state of its
		/// own.
		/// </summary>
		public CourseDetailsCourseAppAdapter(CourseDetailsView fragment, List<ItemCourseDetailBase> items) : base(fragment, items)
		{
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// The base binding runs first, so any styling it applies to the same views is
			// overridden by the calls below.
			base.OnBindViewHolder(holder, position);
			// Only the first matching holder type is styled. A holder of any other type falls
			// through with base binding only.
			if (holder is CourseDetailViewHolder courseDetailViewHolder)
			{				
				RatingStyles.SetPrimaryStyle(courseDetailViewHolder.CourseRatings);
				TextViewStyles.SetPrimaryStyleWithoutBackground(courseDetailViewHolder.CourseReviews);
				TextViewStyles.SetPrimaryStyleWithoutBackground(courseDetailViewHolder.WriteReviewsAction);
			}
			else if (holder is CourseDetailReviewViewHolder courseDetailReviewViewHolder)
			{
				RatingStyles.SetPrimaryStyle(courseDetailReviewViewHolder.Rating);
				// The cast throws at run time if Recomended is not actually a TextView.
				TextViewStyles.SetPrimaryStyleWithoutBackgroundWithImage((TextView)courseDetailReviewViewHolder.Recomended);
				// Verified goes through the same cast and image-aware style as Recomended.
				TextViewStyles.SetPrimaryStyleWithoutBackgroundWithImage((TextView)courseDetailReviewViewHolder.Verified);
			}
			else if (holder is CourseDetailReviewSummaryViewHolder courseDetailReviewSummaryViewHolder)
			{
				// The summary row gets text styling on its total and action view, and rating
				// styling on each of its seven rating widgets.
				TextViewStyles.SetPrimaryStyleWithoutBackground(courseDetailReviewSummaryViewHolder.ReviewTotal);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.Ave);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.CourseAme);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.Value);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.PlacePlay);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.StaffFriend);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.CourseLy);
				RatingStyles.SetPrimaryStyle(courseDetailReviewSummaryViewHolder.CourseConditions);
				TextViewStyles.SetPrimaryStyleWithoutBackground(courseDetailReviewSummaryViewHolder.ActionView);
			}
		}
	}
}
