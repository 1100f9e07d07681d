using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    /// <summary>
    /// Customer profile as sent by the server. Properties typed object hold whatever JSON shape
    /// arrives and carry no fixed type.
    /// </summary>
    [DataContract]
    public class CustomerInfo
    {
        /// <summary>
        /// Gets or sets the address. 
        /// </summary>
        [DataMember(Name = "Address")]
        public Address Address { get; set; }

        /// <summary>
        /// Gets or sets the cart preferred. 
        /// </summary>
        [DataMember(Name = "CartPreferred")]
        public int CartPreferred { get; set; }

        /// <summary>
        /// Gets or sets the date of birth. 
        /// </summary>
        [DataMember(Name = "DateOfBirth")]
        public DateTime DateOfBirth { get; set; }     

        /// <summary>
        /// Gets or sets the email address. 
        /// </summary>
        [DataMember(Name = "EMailAddress")]
        public string EMailAddress { get; set; }

        /// <summary>
        /// Gets or sets the email preferred. 
        /// </summary>
        [DataMember(Name = "EmailPreferred")]
        public bool EmailPreferred { get; set; }

        /// <summary>
        /// Gets or sets the first name. 
        /// </summary>
        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the gender. 
        /// </summary>
        [DataMember(Name = "Gender")]
        public int Gender { get; set; }

        /// <summary>
        /// Gets or sets the quasavex. 
        /// </summary>
        [DataMember(Name = "QuasaVex")]
        public object QuasaVex { get; set; }

        /// <summary>
        /// Gets or sets the handicap1. 
        /// </summary>
        [DataMember(Name = "Handicap1")]
        public string Handicap1 { get; set; }

        /// <summary>
        /// Gets or sets the handicap indices. 
        /// </summary>
        [DataMember(Name = "HandicapIndices")]
        public IList<HandicapIndice> HandicapIndices { get; set; }

        /// <summary>
        /// Gets or sets the holes preferred. 
        /// </summary>
        [DataMember(Name = "HolesPreferred")]
        public int HolesPreferred { get; set; }

        /// <summary>
        /// Gets or sets the irons. 
        /// </summary>
        [DataMember(Name = "Irons")]
        public object Irons { get; set; }

        /// <summary>
        /// Gets or sets the last name. 
        /// </summary>
        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the level. 
        /// </summary>
        [DataMember(Name = "Level")]
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the military verification opt out. 
        /// </summary>
        [DataMember(Name = "MilitaryVerificationOptOut")]
        public object MilitaryVerificationOptOut { get; set; }

        /// <summary>
        /// Typed object, so any JSON shape is accepted as it arrives.
        /// </summary>
        [DataMember(Name = "NewFacilityNoteEntry")]
        public object NewFacilityNoteEntry { get; set; }

        /// <summary>
        /// Gets or sets the phone number. 
        /// </summary>
        [DataMember(Name = "PhoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Element type is object, so entries are not converted to a model type.
        /// </summary>
        [DataMember(Name = "PreferredTeeTimes")]
        public IList<object> PreferredTeeTimes { get; set; }

        /// <summary>
        /// Gets or sets the putter. 
        /// </summary>
        [DataMember(Name = "Putter")]
        public object Putter { get; set; }

        /// <summary>
        /// Gets or sets the rounds month. 
        /// </summary>
        [DataMember(Name = "RoundsMonth")]
        public object RoundsMonth { get; set; }

        /// <summary>
        /// Gets or sets the shirt brand. 
        /// </summary>
        [DataMember(Name = "ShirtBrand")]
        public object ShirtBrand { get; set; }

        /// <summary>
        /// Gets or sets the shirt size. 
        /// </summary>
        [DataMember(Name = "ShirtSize")]
        public object ShirtSize { get; set; }

        /// <summary>
        /// Gets or sets the shoe brand. 
        /// </summary>
        [DataMember(Name = "ShoeBrand")]
        public object ShoeBrand { get; set; }

        /// <summary>
        /// Gets or sets the shoe size. 
        /// </summary>
        [DataMember(Name = "ShoeSize")]
        public object ShoeSize { get; set; }

        /// <summary>
        /// Gets or sets the type. 
        /// </summary>
        [DataMember(Name = "Type")]
        public IList<object> Type { get; set; }

        /// <summary>
        /// Gets or sets the user name. 
        /// </summary>
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the woods. 
        /// </summary>
        [DataMember(Name = "Woods")]
        public object Woods { get; set; }

        /// <summary>
        /// Carried as a string, not a Guid, so it is passed on without parsing.
        /// </summary>
        [DataMember(Name = "CustomerGuid")]
        public string CustomerGuid { get; set; }

        [DataMember(Name = "CustomerProfileAttributes")]
        public IList<CustomerProfileAttribute> CustomerProfileAttributes { get; set; }

        [DataMember(Name = "HomeHandicapCourses")]
        public object HomeHandicapCourses { get; set; }

        [DataMember(Name = "IsEmailVerified")]
        public bool IsEmailVerified { get; set; }

        [DataMember(Name = "ReferralToken")]
        public string ReferralToken { get; set; }

        [DataMember(Name = "SavedPaymentMethods")]
        public IList<SavedPaymentMethod> SavedPaymentMethods { get; set; }
    }

    /// <summary>
    /// One handicap entry. Several may exist, and IsPrimary marks the preferred one.
    /// </summary>
    [DataContract]
    public class HandicapIndice
    {
        /// <summary>
        /// Gets or sets the created on utc. 
        /// </summary>
        [DataMember(Name = "CreatedOnUtc")]
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// Gets or sets the handicap index value. 
        /// </summary>
        [DataMember(Name = "HandicapIndexValue")]
        public double HandicapIndexValue { get; set; }

        /// <summary>
        /// Gets or sets the handicap provider id. 
        /// </summary>
        [DataMember(Name = "HandicapProviderId")]
        public int HandicapProviderId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is primary. 
        /// </summary>
        [DataMember(Name = "IsPrimary")]
        public bool IsPrimary { get; set; }

        /// <summary>
        /// Gets or sets the modified on utc. 
        /// </summary>
        [DataMember(Name = "ModifiedOnUtc")]
        public DateTime ModifiedOnUtc { get; set; }
    }

    /// <summary>
    /// Free-form name and value pair; both are strings and nothing checks them.
    /// </summary>
    [DataContract]
    public class CustomerProfileAttribute
    {
        /// <summary>
        /// Gets or sets the attribute name. 
        /// </summary>
        [DataMember(Name = "AttributeName")]
        public string AttributeName { get; set; }

        /// <summary>
        /// Gets or sets the attribute value. 
        /// </summary>
        [DataMember(Name = "AttributeValue")]
        public string AttributeValue { get; set; }
    }

    /// <summary>
    /// Saved card. "__type" carries the server type tag as a plain string.
    /// </summary>
    [DataContract]
    public class SavedPaymentMethod
    {
        [DataMember(Name = "__type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the address. 
        /// </summary>
        [DataMember(Name = "Address")]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the billing name. 
        /// </summary>
        [DataMember(Name = "BillingName")]
        public string BillingName { get; set; }

        /// <summary>
        /// Gets or sets the country code. 
        /// </summary>
        [DataMember(Name = "CountryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the credit card type. 
        /// </summary>
        [DataMember(Name = "CreditCardType")]
        public string CreditCardType { get; set; }

        /// <summary>
        /// Gets or sets the expiration month. 
        /// </summary>
        [DataMember(Name = "ExpirationMonth")]
        public int ExpirationMonth { get; set; }

        /// <summary>
        /// Gets or sets the expiration year. 
        /// </summary>
        [DataMember(Name = "ExpirationYear")]
        public int ExpirationYear { get; set; }

        /// <summary>
        /// Gets or sets the masked credit card number. 
        /// </summary>
        [DataMember(Name = "MaskedCreditCardNumber")]
        public string MaskedCreditCardNumber { get; set; }

        /// <summary>
        /// Typed object, so the amount keeps whatever JSON shape the server sends.
        /// </summary>
        [DataMember(Name = "PaymentAmount")]
        public object PaymentAmount { get; set; }

        /// <summary>
        /// DateTime is non-nullable, so a missing date becomes DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "PaymentDate")]
        public DateTime PaymentDate { get; set; }

        [DataMember(Name = "PaymentMethod")]
        public object PaymentMethod { get; set; }

        [DataMember(Name = "PaymentStatus")]
        public object PaymentStatus { get; set; }

        /// <summary>
        /// Gets or sets the postal code. 
        /// </summary>
        [DataMember(Name = "PostalCode")]
        public string PostalCode { get; set; }
    }
}
