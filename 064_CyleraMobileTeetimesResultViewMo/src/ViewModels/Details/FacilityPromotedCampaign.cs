/*
 * Holds the display text of one promoted campaign: promo code title, description, valid date and
 * time headers and values, applicability and stacking messages, and blackout dates as HTML. It
 * also holds a flag and an action to run when the item is clicked. Every property is virtual and
 * settable, so values passed to the constructor can be replaced or overridden later.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details
{
    public class FacilityPromotedCampaign
    {
        /// <summary>
        /// Protected, so subclasses can run or replace the click behaviour without going through
        /// ItemClick.
        /// </summary>
        protected Action copyCodeAction;
        public virtual string PromoCodeTitle { get; set; }
        public virtual string PromoDescripton { get; set; }
        public virtual string ValidDatesHeader { get; set; }
        public virtual string ValidDates { get; set; }
        public virtual string ValidTimesHeader { get; set; }
        public virtual string ValidTimes { get; set; }
        public virtual string ApplicableForMessage { get; set; }
        public virtual string IsNotStackableMessage { get; set; }
        public virtual string BlackOutDatesHtml { get; set; }
        public virtual bool IsLanreDorOnly { get; set; }

        /// <summary>
        /// The flag for lanredor only comes last, after the copy action, so callers must keep that
        /// argument order.
        /// </summary>
        public FacilityPromotedCampaign(string promoCodeTitle, string promoDescripton, string validDatesHeader, string validDates, string validTimesHeader, string validTimes,
            string applicableForMessage, string isNotStackableMessage,  string blackOutDatesHtml, Action copyCodeAction, bool isGPOnly)
        {
            PromoCodeTitle = promoCodeTitle;
            PromoDescripton = promoDescripton;
            ValidDatesHeader = validDatesHeader;
            ValidDates = validDates;
            ValidTimesHeader = validTimesHeader;
            ValidTimes = validTimes;
            ApplicableForMessage = applicableForMessage;
            IsNotStackableMessage = isNotStackableMessage;
            BlackOutDatesHtml = blackOutDatesHtml;
            // The isGPOnly argument is stored in IsLanreDorOnly, so the parameter and the property
            // carry the same value under different names.
            IsLanreDorOnly = isGPOnly;
            this.copyCodeAction = copyCodeAction;
        }

        public virtual void ItemClick()
        {
            // A click does nothing when no action was passed, because the invoke is
            // null-conditional.
            copyCodeAction?.Invoke();
        }
    }
}
