using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Services.SavedFilterSearches;
using CyleRa.Mobile.Services.FederatedSearch;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using CyleRa.Mobile.Util.DeepLinks;

namespace CyleRa.Business.FederatedSearch
{
    public interface ICurrentFilterTagService
    {
        void Initialize();
        void ClearSearchResults();
    }
}
