using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Threading.Tasks;
using cmpSDK;
using Xamarin.Essentials;

namespace CyleRa.Business.Services.AppEntryFlow.Service
{
    public interface IAppEntryPresenterService
    {
        int Version { get; set; }
        Action AppEntryPresentHandler { get; set; }
        Action AppEntryNotPresentHandler { get; set; }
        Action<Exception> AppEntryErrorHandler { get; set; }
        void PresentAppEntryIfNeeded();
    }
}
