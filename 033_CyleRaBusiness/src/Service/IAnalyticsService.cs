/*
 * Contract for reporting analytics. Screen views and generic events take plain strings such as the
 * AnalyticsConstant values, while commerce calls take TransactionItem lists, a checkout step
 * number or one TransactionData.
 */
using System.Collections.Generic;

using CyleRa.Model;

namespace CyleRa.Business.Service
{
    public interface IAnalyticsService
    {
        void OnScreenView(string screenName);
        void OnEvent(string eventName, string category, string action,
            string label);
        void OnCampaignHit(string campaignUrl);
        void OnProductDetailView(IList<TransactionItem> items);
        void OnAddToCart(IList<TransactionItem> items);
        void OnRemoveFromCart(IList<TransactionItem> items);
        void OnCheckoutStep(IList<TransactionItem> items, int step);
        void OnPurchase(TransactionData transaction);
    }
}
