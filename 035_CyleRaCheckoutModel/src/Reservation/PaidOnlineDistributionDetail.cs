using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    /// <summary>
    /// Paid-online amounts split between the course and CyleRa, each with green fees or
    /// convenience and deposit amounts, taxes and a total. The totals are sent as they are and are
    /// not computed here.
    /// </summary>
    [DataContract]
    public class PaidOnlineDistributionDetail
    {
        #region Data members

        [DataMember(Name = nameof(CourseGreenFees))]
        public decimal CourseGreenFees { get; set; }

        [DataMember(Name = nameof(CourseTaxes))]
        public decimal CourseTaxes { get; set; }

        [DataMember(Name = nameof(CourseTotal))]
        public decimal CourseTotal { get; set; }

        [DataMember(Name = nameof(CyleRaConvenienceFee))]
        public decimal CyleRaConvenienceFee { get; set; }

        [DataMember(Name = nameof(CyleRaDeposit))]
        public decimal CyleRaDeposit { get; set; }

        [DataMember(Name = nameof(CyleRaTaxes))]
        public decimal CyleRaTaxes { get; set; }

        [DataMember(Name = nameof(CyleRaTotal))]
        public decimal CyleRaTotal { get; set; }
        #endregion
    }
}
