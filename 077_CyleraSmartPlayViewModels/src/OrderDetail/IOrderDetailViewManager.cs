/*
 * Contract for the order detail view. It supplies the order and vendor services and the order id
 * and facility id to load, then receives the order detail with its title, facility details, or a
 * missing-argument error.
 */
using System;

using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.OrderDetail.Data;

namespace Cylera.Smart.Play.ViewModels.OrderDetail
{
    public interface IOrderDetailViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayOrderService orderService { get; }

        ISmartPlayVendorService vendorService { get; }

        bool Confirmation { get; }

        string OrderId { get; }

        long FacilityId { get; }

        void ShowError(ArgumentNullException argumentNullException);

        void OrderDetailResult(Data.OrderDetail orderDetail, string title);

        void UpdateFacilityDetail(FacilityDetail facilityDetail);
    }
}
