/*
 * Contract for the order history view. It supplies the services and flags for filtering and
 * toolbar display, receives the order list, and handles opening an order or showing an error.
 */
using System;
using System.Collections.Generic;

using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;

namespace Cylera.Smart.Play.ViewModels.OrderHistory
{
    public interface IOrderHistoryViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayOrderService OrderService { get; }

        ISmartPlayVendorService VendorService { get; }

        bool FilterByActiveFacility { get; }

        bool ShowToolbar { get; }

        void OnOrderHistoryResult(List<OrderHistoryItem> orders);

        void ShowOrder(string orderId, long facilityId);

        void ShowError(Exception e);
    }
}
