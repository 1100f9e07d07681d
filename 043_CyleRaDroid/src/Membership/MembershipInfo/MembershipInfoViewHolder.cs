/*
 * Holds one membership card's views and fills them from a MembershipInformation: name, type,
 * facility, id, start and expiry dates, and a QR code of the customer id drawn with ZXing.
 */
using Android.Graphics;
using Android.Media;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Membership.Model;
using CyleRa.Business.Resources;
using ZXing.Common;
using ZXing.Mobile;

namespace CyleRa.Droid.Membership.MembershipInfo
{
    public class MembershipInfoViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Width and height in pixels of the QR bitmap, which is generated on every bind.
        /// </summary>
        private const int QRCodeSize = 1000;

        public TextView MembershipInfoName;
        public TextView MembershipInfoEndDate;
        public TextView MembershipInfoSectionTitle;
        public TextView MembershipInfoType;
        public TextView MembershipInfoStartDate;
        public TextView MembershipInfoId;
        public TextView MembershipInfoFacility;
        private ImageView MembershipInfoQRCode;

        public MembershipInfoViewHolder(View itemView) : base(itemView)
        {
            // The item layout must contain all eight ids; a missing one leaves its field null, and
            // SetUi would then fail on it.
            MembershipInfoName = itemView.FindViewById<TextView>(Resource.Id.membershipInfoName);
            MembershipInfoEndDate = itemView.FindViewById<TextView>(Resource.Id.membershipInfoEndDate);
            MembershipInfoQRCode = itemView.FindViewById<ImageView>(Resource.Id.membershipInfoQRCode);
            MembershipInfoSectionTitle = itemView.FindViewById<TextView>(Resource.Id.membershipInfoSectionTitle);
            MembershipInfoType = itemView.FindViewById<TextView>(Resource.Id.membershipInfoType);
            MembershipInfoStartDate = itemView.FindViewById<TextView>(Resource.Id.membershipInfoStartDate);
            MembershipInfoId = itemView.FindViewById<TextView>(Resource.Id.membershipInfoId);
            MembershipInfoFacility = itemView.FindViewById<TextView>(Resource.Id.membershipInfoFacility);
        }

        public void SetUi(MembershipInformation membershipInformation)
        {
            MembershipInfoName.Text = membershipInformation.MemberName;
            // A missing end date puts the not-available label into the expiration format. A
            // present date uses the current culture's short date pattern.
            MembershipInfoEndDate.Text = string.Format(CourseAppsResources.MembershipInfoExpiration, membershipInformation.EndDate != null ? membershipInformation.EndDate.Value.ToShortDateString() : CourseAppsResources.FormFieldNotAvailableLabel);
            // The QR code carries CustomerId, while the id text shows MembershipId. A new bitmap
            // is encoded on the UI thread each time a card is bound.
            MembershipInfoQRCode.SetImageBitmap(EncodeQRCode(membershipInformation.CustomerId));
            MembershipInfoSectionTitle.Text = CourseAppsResources.MembershipInfoSectionTitle;
            MembershipInfoType.Text = membershipInformation.MembershipName;
            MembershipInfoFacility.Text = membershipInformation.FacilityName;
            // Same not-available fallback as the end date.
            MembershipInfoStartDate.Text = string.Format(CourseAppsResources.MembershipInfoStartDate, membershipInformation.StartDate != null ? membershipInformation.StartDate.Value.ToShortDateString() : CourseAppsResources.FormFieldNotAvailableLabel);
            MembershipInfoId.Text = string.Format(CourseAppsResources.MembershipInfoID, membershipInformation.MembershipId);
        }

        /// <summary>
        /// Encodes the string as a square QR code, QRCodeSize pixels on each side, with no margin
        /// around the modules.
        /// </summary>
        private Bitmap EncodeQRCode(string code)
        {
            var writer = new BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = QRCodeSize,
                    Height = QRCodeSize,
                    Margin = 0
                }
            };

            return writer.Write(code);
        }
    }
}
