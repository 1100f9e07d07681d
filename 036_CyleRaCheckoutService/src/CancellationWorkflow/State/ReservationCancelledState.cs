/*
 * Builds the confirmation screen shown after a reservation is cancelled. The items are built once,
 * from view model data and awaited lookups, and cached in Items. The screen shows a success toast,
 * the completed step indicator, the reservation summary, the refund breakdown when the details say
 * it is refundable, and a promotion item for non-members who hold account credits. Account-credit
 * and points refund rows become tappable link items with post-submit text, and every tap handler
 * passes its item back to the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.CancellationWorkflow.State.Base;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Service.CancellationWorkflow.State
{
    public class ReservationCancelledState : FinalCancellationState
    {
        /// <summary>
        /// Supplies course, date, time, currency and refund rows. It is a different property from
        /// ViewModel.CancellationDetails, which carries the Refundable flag.
        /// </summary>
        protected virtual ReservationCancellationDetail CancellationDetail => ViewModel?.CancellationDetail;
        protected virtual IList<CancellationRefundDetailViewItem> CancellationRefundDetails => CancellationDetail?.CancellationRefundDetails;

        /// <summary>
        /// Matches a dot or comma followed by exactly two digits at the end of the string. If the
        /// formatter returns "$25.00", for example, this leaves "$25".
        /// </summary>
        protected const string CurrencyWholeNumberFormat = @"[.,]\d{2}$";

        public ReservationCancelledState(CancellationWorkflowViewModel viewModel)
            : base(viewModel)
        {
        }

        public override async Task LoadAsync()
        {
            await base.LoadAsync();
            try
            {
                // Built only on the first load; later loads show the cached list without calling
                // the credit, points or membership lookups again.
                var items = Items ?? (Items = await GetItemsAsync());

                ViewModel.Items = Items;
            }
            catch (Exception e)
            {
                ViewModel?.OnError(e);
            }
        }

        public override string GetNextButtonText()
        {
            return ViewModel?.CancellationCopy?.ReturnToReservationsButton;
        }

        protected virtual string GetConfirmationText()
        {
            var reservationId = ViewModel?.ReservationDetail?.ReservationID;

            // A missing reservation ID gives an empty confirmation line and skips the format call.
            return !reservationId.HasValue
                ? ""
                : string.Format(CancellationCopy.DetailsConfirmationText, reservationId.ToString());
        }

        protected virtual async Task<IList<BaseCancellationWorkflowViewItem>> GetItemsAsync()
        {
            if (ViewModel == null) return new List<BaseCancellationWorkflowViewItem>();

            var list = new List<BaseCancellationWorkflowViewItem>();

            AddBaseItems(list);

            // Both balances are fetched before the refund check because the promotion item also
            // uses the credits value.
            var accountCredits = await ViewModel.GetAccountCreditsAsync(true);
            var lanreDorPoints = await ViewModel.GetLanreDorPointsAsync();

            if (!IsIneligibleForRefund(ViewModel.CancellationDetails))
            {
                AddRefundDetails(list, accountCredits, lanreDorPoints);
            }

            var hasLanreDor = await ViewModel.IsLanreDorMemberAsync();

            // The promotion is added last, and only for a non-member with a positive credit
            // balance. For example, a member with 10 credits gets none, and a non-member with 0
            // credits gets none.
            if (hasLanreDor || accountCredits <= 0) return list;

            AddLanreDorItem(list, accountCredits);

            return list;
        }

        protected virtual void AddLanreDorItem(List<BaseCancellationWorkflowViewItem> list, decimal accountCredits)
        {
            if (list == null) return;

            var formattedCurrency = GetFormattedCurrency(accountCredits);

            list.Add(new CancellationLanreDorViewItem
                     {
                         Title = CancellationCopy?.LanreDorCopy?.HeaderText,

                         Description =
                             string.Format(CancellationCopy?.LanreDorCopy?.SubheaderText ?? "",
                                           formattedCurrency),

                         ButtonText = CancellationCopy?.LanreDorCopy?.ButtonText,
                         Tapped = LanreDorTapped
                     });
        }

        private string GetFormattedCurrency(decimal accountCredits)
        {
            var formattedCurrency = FormatMoneyUtil.Format(CancellationDetail.CurrencyCode, accountCredits);
            // Used only in the promotion text. The refund row in CreateAccountCreditRefundItem
            // keeps the decimals.
            formattedCurrency = Regex.Replace(formattedCurrency, CurrencyWholeNumberFormat, string.Empty);
            return formattedCurrency;
        }

        private void LanreDorTapped(CancellationLanreDorViewItem item)
        {
            ViewModel?.LanreDorTapped(item);
        }

        protected virtual void AddRefundDetails(List<BaseCancellationWorkflowViewItem> list, decimal accountCredits, decimal lanreDorPoints)
        {
            if (list == null) return;

            // A separator and a heading come before the refund rows so they read as their own
            // section.
            list.Add(new CancellationSeparatorViewItem());

            list.Add(new CancellationCourseHeaderViewItem
                     {
                         Title = CancellationCopy?.RefundDetailsTitle,
                         Description = CancellationCopy?.RefundDetailsText
                     });

            var refundItems = GetRefundDetailItems(accountCredits, lanreDorPoints);

            list.AddRange(refundItems);
        }

        protected virtual IEnumerable<BaseCancellationWorkflowViewItem> GetRefundDetailItems(decimal accountCredits, decimal lanreDorPoints)
        {
            // Select is lazy; AddRange in AddRefundDetails runs it right away, so each row is
            // built once per list.
            return CancellationRefundDetails.Select(item => GetRefundDetailItem(item, accountCredits, lanreDorPoints));
        }

        protected virtual CancellationRefundDetailViewItem GetRefundDetailItem(CancellationRefundDetailViewItem item, decimal accountCredits, decimal lanreDorPoints)
        {
            if (item == null) return null;

            // Rows of any other distribution type are returned unchanged, and a null row stays
            // null in the list.
            switch (item.DistributionType)
            {
                case DistributionType.AccountCredits:
                    item = CreateAccountCreditRefundItem(item, accountCredits);
                    break;
                case DistributionType.LanreDorPoints:
                    item = CreateLanreDorRefundItem(item, lanreDorPoints);
                    break;
            }

            return item;
        }

        protected virtual CancellationRefundDetailLinkViewItem CreateAccountCreditRefundItem(CancellationRefundDetailViewItem item, decimal accountCredits)
        {
            var linkItem = CreateRefundLinkItem(item);

            var subtext = FormatMoneyUtil.Format(CancellationDetail.CurrencyCode, accountCredits);

            // Replaces the description copied from the source row with copy that has the formatted
            // credit balance filled in.
            linkItem.Description = String.Format(CancellationCopy.DistributionCopy.AccountCreditsRefundSubtextPostSubmit, subtext);

            return linkItem;
        }

        protected virtual CancellationRefundDetailLinkViewItem CreateLanreDorRefundItem(CancellationRefundDetailViewItem item, decimal lanreDorPoints)
        {
            var linkItem = CreateRefundLinkItem(item);

            // The points value goes into the format string as a raw decimal, without currency
            // formatting.
            linkItem.Description = String.Format(CancellationCopy.DistributionCopy.LanreDorPointsRefundSubtextPostSubmit, lanreDorPoints);

            return linkItem;
        }

        protected virtual CancellationRefundDetailLinkViewItem CreateRefundLinkItem(CancellationRefundDetailViewItem item)
        {
            // Copies the display fields from the source row so the link item can take its place.
            // Description is overwritten by the caller.
            return new CancellationRefundDetailLinkViewItem
                   {
                       Title = item.Title,
                       Description = item.Description,
                       Amount = item.Amount,
                       DistributionType = item.DistributionType,
                       Tapped = RefundDetailItemTapped
                   };
        }

        protected virtual void RefundDetailItemTapped(CancellationRefundDetailViewItem item)
        {
            ViewModel?.RefundDetailItemTapped(item);
        }

        protected virtual void AddBaseItems(IList<BaseCancellationWorkflowViewItem> list)
        {
            if (list == null) return;

            // Order of the summary: success toast, step-three-complete indicator, optional
            // tee-time credits, confirmation header, course, date, time with the golfers
            // cancelled, then the reason.
            list.Add(new CancellationStatusToastViewItem
                     {
                         ToastType = CancellationStatusToast.Success,
                         Title = CancellationCopy?.SuccessStatusToast?.Title,
                         Description = CancellationCopy?.SuccessStatusToast?.Text,
                         LinkText = CancellationCopy?.SuccessStatusToast?.LinkText,
                         Tapped = StatusToastTapped
                     });

            list.Add(new CancellationStepIndicatorViewItem
                     {
                         CancellationStepIndicator = CancellationStep.StepThreeComplete
                     });

            var teeTimeCreditsViewItem = GetTeeTimeCreditsViewItem();

            if (teeTimeCreditsViewItem != null)
                list.Add(teeTimeCreditsViewItem);

            list.Add(new CancellationDetailsHeaderViewItem
                     {
                         Title = CancellationCopy?.DetailsTitle,
                         Description = GetConfirmationText()
                     });

            list.Add(new CancellationCourseHeaderViewItem
                     {
                         Title = CancellationDetail.CourseName,
                         Description = CancellationDetail.CourseAddress
                     });

            list.Add(new CancellationLabelFieldViewItem
                     {
                         LeftField = new CancellationLabelField
                                     {
                                         Label = CancellationCopy?.DateLabel,
                                         Value = CancellationDetail.Date
                                     }
                     });

            list.Add(new CancellationDoubleLabelFieldViewItem
                     {
                         LeftField = new CancellationLabelField
                                     {
                                         Label = CancellationCopy?.TimeLabel,
                                         Value = CancellationDetail.Time
                                     },
                         RightField = new CancellationLabelField
                                      {
                                          Label = CancellationCopy?.GolfersCancelledLabel,
                                          Value = ViewModel?.GolfersCancelledSelection.ToString()
                                      }
                     });

            list.Add(new CancellationLabelFieldViewItem
                     {
                         LeftField = new CancellationLabelField
                                     {
                                         Label = CancellationCopy?.ReasonLabel,
                                         Value = ViewModel?.CancellationReasonSelected?.Description
                                     }
                     });
        }

        protected virtual bool IsIneligibleForRefund(CancellationDetails details)
        {
            // Null details count as not refundable, so the refund section is left out.
            return !(details != null && details.Refundable);
        }

        private void StatusToastTapped(CancellationStatusToastViewItem item)
        {
            ViewModel?.StatusToastTapped(item);
        }
    }
}
