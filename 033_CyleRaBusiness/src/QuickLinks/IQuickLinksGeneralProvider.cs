using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.VIP;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Model;

namespace CyleRa.Business.QuickLinks
{
    public interface IQuickLinksGeneralProvider
    {
        Task<IQuickLinksConfig> GetConfigAsync();
        bool TrySerializeToJson<T>(T data, out string dataString);
        bool TryToDeserializeJson<T>(string jsonData, out T obj);
    }
}
