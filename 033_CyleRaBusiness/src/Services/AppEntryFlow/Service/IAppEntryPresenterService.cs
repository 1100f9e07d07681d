using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace CyleRa.Business.Services.AppEntryFlow.Service
{
    public interface IAppEntryPresenterService
    {
        Action AppEntryPresentHandler { get; set; }
        Action AppEntryNotPresentHandler { get; set; }
        Action<Exception> AppEntryErrorHandler { get; set; }
        void PresentAppEntryIfNeeded();
    }
}
