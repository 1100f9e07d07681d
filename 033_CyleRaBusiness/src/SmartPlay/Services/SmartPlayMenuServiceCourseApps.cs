/*
 * Course-app menu service that keeps the base SmartPlay menu behaviour and only changes error
 * handling. Each exception is first logged through ExceptionService with this class and method
 * name, then passed on to the base handler.
 */
using CyleRa.Business.Service;
using System;

namespace CyleRa.Business.SmartPlay.Services
{
    public class SmartPlayMenuServiceCourseApps : Cylera.Smart.Play.Services.Menus.SmartPlayMenuService
    {
        public SmartPlayMenuServiceCourseApps(Cylera.Smart.Play.Model.Services.ISmartPlayMenuApiProvider menuApiProvider, Cylera.Smart.Play.Model.Services.Vendor.ISmartPlayVendorService vendorProvider, Cylera.Smart.Play.Model.Providers.IGnGeneralProvider generalProvider) : base(menuApiProvider, vendorProvider, generalProvider)
        {
        }

        public override void HandleError(Exception ex)
        {
            ExceptionService.LogException(ex, nameof(SmartPlayMenuServiceCourseApps), nameof(HandleError));
            base.HandleError(ex);
        }
    }
}
