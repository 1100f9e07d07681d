/*
 * A flat display model for one gift certificate in the store list. MapFromBusinessObject copies
 * fields from a GiftCertificateInfo, takes the facility id and course name from its caller, sets a
 * fixed image URL and returns the same instance so it can be chained after construction.
 * PurchaseInfo can be set only through AddPurchaseInfo. The review fields and OpenDetailsCommand
 * are not filled by mapping.
 */
using System;
using System.Windows.Input;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Model;

namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate
{
    public class GiftCertificateInfoViewModel
    {
        public int Id { get; set; }
        
        public string Name { get; set; } 
        
        public string TermsAndConditions { get; set; }
        
        public DateTime? Expiration { get; set; }
        
        public int FacilityId { get; set; }
        
        public string CourseName { get; set; }
        
        public string FacilityAddress { get; set; }
        
        public string CurrencyCode { get; set; }

        public string ImageUrl { get; set; }
        
        public GiftCertificatePurchaseInfo PurchaseInfo { get; private set; }

        public int FacilityReviewCount { get; set; }
        
        public int FacilityReviewAverage { get; set; }

        /// <summary>
        /// Left unset by MapFromBusinessObject. The list view model assigns it after mapping.
        /// </summary>
        public ICommand OpenDetailsCommand { get; set; }
        
        public void AddPurchaseInfo(GiftCertificatePurchaseInfo purchaseInfo)
        {
            PurchaseInfo = purchaseInfo;
        }

        /// <summary>
        /// Throws when the info object is null. Facility id and course name come from the
        /// arguments, not from the info object.
        /// </summary>
        public GiftCertificateInfoViewModel MapFromBusinessObject(int facilityId, GiftCertificateInfo giftCertificateInfo, string courseName)
        {
            if (giftCertificateInfo == null) throw new ArgumentNullException(nameof(giftCertificateInfo));
            
            Id = giftCertificateInfo.Id;
            Name = giftCertificateInfo.Name;
            TermsAndConditions = giftCertificateInfo.TermsAndConditions;
            Expiration = giftCertificateInfo.Expiration;
            FacilityAddress = giftCertificateInfo.FacilityAddress;
            FacilityId = facilityId;
            CourseName = courseName;
            CurrencyCode = giftCertificateInfo.CurrencyCode;
            // Every certificate gets the same constant image URL.
            ImageUrl = OnlineStoreConstant.GiftCertificateImageUrl;
            
            return this;
        }
    }
}
