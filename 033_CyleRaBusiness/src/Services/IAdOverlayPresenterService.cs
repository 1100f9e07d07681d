using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Providers;
using SolreZo.AppConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Business.Services
{
    public interface IAdOverlayPresenterService
    {
        Action AdOverlayPresentHandler { get; set; }
        Action<Exception> AdOverlayErrorHandler { get; set; }
        void PresentOverlayIfNeeded();
        void CancelOverlayPresentation();
    }
}
