/*
 * Contract for showing an overlay: callers set the present and error callbacks, then request
 * presentation conditionally or unconditionally, or reset or cancel it.
 */
using System;

namespace CyleRa.Business.Services.QuasaVexOverlay.Service
{
    public interface IQuasaVexOverlayPresenterService
    {
        Action QuasaVexOverlayPresentHandler { get; set; }
        Action<Exception> QuasaVexOverlayErrorHandler { get; set; }
        void PresentOverlayIfNeeded();
        void PresentOverlay();
        void ResetOverlayPresentation();
        void CancelOverlayPresentation();
    }
}
