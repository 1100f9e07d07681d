using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CyleRa.Checkout.Service.Common;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Checkout.Service.Util
{
    /// <summary>
    /// Promo codes are kept as one string joined by '|', e.g. "A|B"; these helpers add to it and
    /// test membership without splitting it.
    /// </summary>
    public static class PromoCodeUtil
    {
        private static INorsaNexGeneralProvider generalProvider =>
            ServiceLocator.Get<INorsaNexGeneralProvider>();

        public static bool IsNewPromoContained(string existing, string singlePromoCode)
        {
            // An empty or blank new code counts as already contained, so callers append nothing.
            var result = string.IsNullOrWhiteSpace(singlePromoCode); // Stop here if no promo code is applied

            if (!result && !string.IsNullOrWhiteSpace(existing))
            {
                // https://en.wikipedia.org/wiki/Regular_expression
                const string pattern = "(?:^|\\|)" + "{0}" + "(?:\\||$)";
                // The code is escaped so characters like '.' or '+' match literally, and the
                // anchors require a whole '|'-bounded entry: "AB" is not found in "XAB|C".
                var regex = pattern.Replace("{0}", Regex.Escape(singlePromoCode));
                result = Regex.IsMatch(existing, regex);
            }

            return result;
        }

        /// <summary>
        /// Adds a code to a '|'-joined list once. Both inputs blank returns singlePromoCode as
        /// given, which may be null or whitespace.
        /// </summary>
        public static string GetAppendedPromoCode(string existing, string singlePromoCode)
        {
            var result = string.Empty;

            if (string.IsNullOrWhiteSpace(existing))
            {
                // Apply the new promo code when none existing;
                result = singlePromoCode;
            }
            else if (string.IsNullOrWhiteSpace(singlePromoCode))
            {
                // No new promo code to append
                result = existing;
            }
            else
            {
                // Before append, check for duplicates
                result = IsNewPromoContained(existing, singlePromoCode)
                    ? existing
                    : existing + '|' + singlePromoCode;
            }

            return result;
        }
        
        /// <summary>
        /// Method for applying promo code depending on side cart monetization
        /// </summary>
        /// <param name="existingPromoCodes">existing promo codes list</param>
        /// <param name="isPurchasingVip">is user set to purchase vip subscription or not</param>
        /// <returns>promo code list with side cart promo code or without</returns>
        public static List<string> ApplySideCartPromoCode(List<string> existingPromoCodes, bool isPurchasingVip)
        {
            // Failures are passed to the debugging hook and the list is returned as it stood at
            // that point, so the caller always gets a list back (or null).
            try
            {
                var sideCartPromoCode = generalProvider.SideCartPromoCode;

                if (!string.IsNullOrWhiteSpace(sideCartPromoCode))
                {
                    //1. if not purchasing vip & promocodes contains sidecart pc (side cart monetization disabled)
                    //either when vip purchase success or when user backs from vip checkout page without purchasing
                    if (!isPurchasingVip && existingPromoCodes?.Contains(sideCartPromoCode) == true)
                    {
                        // The list is changed in place and also returned, so the caller's list
                        // changes too.
                        existingPromoCodes.Remove(sideCartPromoCode);
                    }
                    //2. if user purchasing vip but vip sku does not contain the sidecart pc (side cart monetization enabled by adding sidecart pc on backend, will be used when we want to monetize)
                    else if (isPurchasingVip && existingPromoCodes?.Contains(sideCartPromoCode) != true)
                    {
                        if (existingPromoCodes == null)
                        {
                            existingPromoCodes = new List<string>();
                        }
                        existingPromoCodes.Add(sideCartPromoCode);
                    }
                }
            }
            catch (Exception ex)
            {
                generalProvider.DebuggingFunction(nameof(ApplySideCartPromoCode), existingPromoCodes, ex);
            }
            return existingPromoCodes;
        }

        /// <summary>
        /// This method will remove the promo code from the list.
        /// </summary>
        /// <param name="codes">Actual codes in the list.</param>
        /// <param name="codesToRemove">Codes we want to remove</param>
        /// <returns></returns>
        public static List<string> RemovePromoCode(List<string> codes, List<string> codesToRemove)
        {
            // Both lists must be non-null. Each pass removes only the first match, so a code that
            // appears twice in codes keeps one copy per matching entry in codesToRemove.
            foreach (var item in codesToRemove)
            {
                codes.Remove(item);
            }

            return codes;
        }

        /// <summary>
        /// A failure counts only when there is an exception and a non-blank diff; no exception
        /// always gives false.
        /// </summary>
        public static Func<Exception, string, bool> IsAddFail = (exception, diff) =>
        {
            var result = false;
            if (exception != null)
            {
                result = !string.IsNullOrWhiteSpace(diff);
            }

            return result;
        };

        /// <summary>
        /// Every exception maps to the same invalid-promo message.
        /// </summary>
        public static Func<Exception, string> GetAddFailMessage = exception => PaymentManagerResource.ErrorInvalidPromoCode;
    }
}
