/*
 * Landing-page cell for the latest order: order number, status, view-order label, and an action
 * that runs when the cell is touched. Status and ViewOrderAction are fixed at construction; the
 * other text stays settable.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class LatestOrderCellItem : LandingPageItem
    {
        public string Status { get; }
        public string OrderNumber { get; set; }
        public string ViewOrderText { get; set; }
        public Action ViewOrderAction { get; }

        public LatestOrderCellItem(string orderNumber, string status, Color textColor, string viewOrderText, Action viewOrderAction) : base(textColor)
        {
            Status = status;
            OrderNumber = orderNumber;
            ViewOrderText = viewOrderText;
            ViewOrderAction = viewOrderAction;
        }

        public override void TouchLandingPageItem()
        {
            // The null-conditional invoke means a cell built without an action ignores touches.
            ViewOrderAction?.Invoke();
        }
    }
}
