/*
 * Facility course name, address and review summary with a write-review action; AverageReview may
 * be null.
 */
using System;

namespace CyleRa.Checkout.Service.Views
{
    public interface IFacilityInfoReviewsView
    {
		string CourseName { set; }
		string CourseAddress { set; }
		string ReviewsCount { set; }
		decimal? AverageReview { set; }

		bool HasReviews();

		bool WriteReviewHidden { set; }
		Action WriteReviewAction { set; }
	}
}
