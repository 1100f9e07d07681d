/*
 * Fills shared checkout view parts: course name, address and reviews, tee time date and time, rate
 * name with tags, and the membership logo URL. The course and rate setters read the view's prior
 * state before writing, so the optional animation callbacks run only the first time reviews or
 * tags appear.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.Services.IoC;
using static CyleRa.Checkout.Service.TeeTimeCheckoutFlowResource;

namespace CyleRa.Checkout.Service.Util
{
    public static class ModuleUiUtil
    {
        public static string GetMembershipLogoImageUrl(VIP.VipProductType productType)
        {
            // Any failure to resolve the provider or to get the URL is turned into null, so
            // callers must handle a missing logo.
            try {
                var service = ServiceLocator.Get<CyleRa.Checkout.Service.Common.INorsaNexGeneralProvider>();
                return service.GetMembershipLogoImageUrl(productType);
            } catch {
                return null;
            }
        }

        /// <summary>Reservation screen course name, address, review, and animations for showing review if needed.</summary>
        public static void SetReservationCourseDetails(
            Views.IFacilityInfoReviewsView view, Model.FacilitySummary data,
            Action<Views.IFacilityInfoReviewsView> animationAction = null,
            Action writeReviewAction = null)
        {
            // SetCourseDetails always hides the write-review control, so the review action must be
            // set after it; calling it again would hide the control once more.
            SetCourseDetails(view, data, animationAction);
            view.WriteReviewHidden = (writeReviewAction == null);
            view.WriteReviewAction = writeReviewAction;
        } 

        /// <summary>Screen course name, address, review, and animations for showing review if needed.</summary>
        public static void SetCourseDetails(
            Views.IFacilityInfoReviewsView view, Model.FacilitySummary data, Action<Views.IFacilityInfoReviewsView> animationAction = null)
        {
            view.CourseName = data?.FacilityName;
            var address = data?.Address;
            // A ready-made address string wins; otherwise the address object is formatted.
            view.CourseAddress = string.IsNullOrWhiteSpace(data?.AddressString) ? FacilityAddress(address) : data.AddressString;

            // Read before new review values are written, so that the animation can tell a first
            // appearance from a refresh.
            var priorReviews = view.HasReviews();
            var reviewCount = data?.ReviewCount ?? 0;
            view.AverageReview = data?.ReviewAverage;
            view.ReviewsCount = FacilityReviews(data);
            // Animates only when the view had no reviews before and the new data has an average.
            if (!priorReviews && data != null && data.ReviewAverage != null && animationAction != null) {
                animationAction(view);
            }

            view.WriteReviewHidden = true;
            view.WriteReviewAction = null;
        }

        public static void SetTeeTimeDateTime(Views.ITeeTimeDateView view, DateTime dateTime)
        {
            view.Date = TeeTimeDateText(dateTime);
            view.Time = TeeTimeTimeText(dateTime);
            view.DayOfWeek = TeeTimeDayOfWeek(dateTime);
        }

        public static void SetRateNameTags(
            Views.IRateNameTagView view, string rateName, IList<CyleRa.Mobile.Models.DataContracts.RateTag> rateTags,
            Action<Views.IRateNameTagView> animateAction = null , string restrictedMessage = "")
        {
            // Captured before the tags are replaced, so the animation runs only when tags go from
            // none to at least one.
            var priorTags = view.HasRateTags();
            view.RateName = Cylera.Mobile.Services.Common.Resources.ModuleResources.ToLocalBrand(rateName);
            view.RestrictedRateMessage = restrictedMessage;
            view.RateTags = rateTags;
            if (!priorTags && rateTags != null && rateTags.Count > 0 && animateAction != null) {
                animateAction(view);
            }
        }
    }
}
