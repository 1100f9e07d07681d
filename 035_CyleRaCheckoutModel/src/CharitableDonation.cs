/*
 * Data contract for one charity donation attached to a checkout: the charity id and amount,
 * display details and the chosen support type, plus a copy method.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class CharitableDonation
    {
        /// <summary>
        /// The support type that IsRounded compares SelectedCharitySupportType against.
        /// </summary>
        public const CharitySupportType RoundType = CharitySupportType.NearestDollarRounding;

        /// <summary>
        /// The donation choice picked on the charity row of the checkout.
        /// </summary>
        public enum SelectedDonation
        {
            None,
            RoundUp,
            One,
            Five,
            Custom
        }

        #region Data Members

        [DataMember(Name = "CharityID")]
        public int CharityId { get; set; }

        [DataMember]
        public decimal DonationAmount { get; set; }

        #endregion

        #region Ignore Data Members

        [DataMember]
        public string CharityName { get; set; }

        [DataMember]
        public string EmployerIdentificationNumber { get; set; }

        [DataMember]
        public int? SelectedCharitySupportType { get; set; }

        /// <summary>
        /// True only when the stored integer equals the cast value of RoundType, so null gives
        /// false; it is computed and is left out of serialization.
        /// </summary>
        [IgnoreDataMember]
        public bool IsRounded => SelectedCharitySupportType == (int) RoundType;

        #endregion

        #region Public methods

        /// <summary>
        /// Assigns all five stored members to a new instance, and IsRounded follows from the copied
        /// support type. Virtual, so a subclass can return its own type.
        /// </summary>
        public virtual CharitableDonation Clone()
        {
            return new CharitableDonation()
            {
                CharityId = this.CharityId,
                DonationAmount = this.DonationAmount,
                CharityName = this.CharityName,
                EmployerIdentificationNumber = this.EmployerIdentificationNumber,
                SelectedCharitySupportType = this.SelectedCharitySupportType
            };
        }

        #endregion
    }
}
