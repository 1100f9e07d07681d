/*
 * Loads the gift certificates for a set of facilities and maps each one to a
 * GiftCertificateInfoViewModel with an open-details command. It then replaces the observable
 * list's contents on the UI thread. InitializeAsync stores the facility ids and subscribes to list
 * changes, so any change shows or hides the empty-list message. InitializeAsync must run before
 * ForceRefreshAsync, because every load reads those stored ids. Opening an item first starts a new
 * purchase flow in the shared checkout manager and then asks the view manager to navigate.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CyleRa.Business.Common;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.OnlineStore.Model;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;

namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate
{
    public class GiftCertificatesViewModel : BaseViewModel<IGiftCertificatesViewManager>
    {
        private readonly IGiftCertificatesStoreService _giftCertificatesStoreService;
        /// <summary>
        /// Set only in InitializeAsync and passed unchanged to the store service on every load.
        /// </summary>
        private IEnumerable<int> _facilityIds;
        private GiftCertificateCheckoutManager _giftCertificateCheckoutManager;
        
        public ExtendedObservableCollection<GiftCertificateInfoViewModel> GiftCertificates { get; protected set; }

        public string NoGiftCertificatesMessage => CourseAppsResources.OnlineStoreNoGiftCertificatesMessage;
        
        public GiftCertificatesViewModel(IGiftCertificatesViewManager giftCertificatesViewManager, IGiftCertificatesStoreService giftCertificatesStoreService, GiftCertificateCheckoutManager giftCertificateCheckoutManager)
            : base(giftCertificatesViewManager)
        {
            _giftCertificatesStoreService = giftCertificatesStoreService ?? throw new ArgumentNullException(nameof(giftCertificatesStoreService));
            _giftCertificateCheckoutManager = giftCertificateCheckoutManager ?? throw new ArgumentNullException(nameof(giftCertificateCheckoutManager));
            
            GiftCertificates = new ExtendedObservableCollection<GiftCertificateInfoViewModel>();
        }

        public async Task InitializeAsync(IEnumerable<int> facilityIds)
        {
            _facilityIds = facilityIds;
            // Subscribed before the first load, so the Clear and AddRange done by loading also
            // update the empty-list message.
            GiftCertificates.CollectionChanged += OnGiftCertificatesCollectionChanged;

            await LoadGiftCertificates(false);
        }

        /// <summary>
        /// Same as the initial load, except it calls the service directly instead of the
        /// cache-or-load method.
        /// </summary>
        public  async Task ForceRefreshAsync() => await LoadGiftCertificates(true);

        public virtual void OpenGiftCertificateDetails(GiftCertificateInfoViewModel itemClicked)
        {
            var productData = new ProductCheckoutData(itemClicked);

            // The purchase flow starts before the details view opens, so the checkout manager
            // already holds this item's product data when navigation happens.
            _giftCertificateCheckoutManager.StartNewPurchaseFlow(productData);
            ViewManager.OpenDetails(itemClicked);
        }
        
        private async Task LoadGiftCertificates(bool shouldForceRefresh)
        {
            try
            {
                IsBusy(true);
                
                var facilitiesIds = _facilityIds;
                
                var giftCertificates = shouldForceRefresh ? 
                    await _giftCertificatesStoreService.GetGiftCertificatesAsync(facilitiesIds) : 
                    await _giftCertificatesStoreService.GetGiftCertificatesFromCacheOrLoadAsync(facilitiesIds); 
                
                // A non-empty result takes the mapping path. An empty one clears the list and
                // shows the message.
                var membershipsAvailable = giftCertificates.Any();
			
                if (membershipsAvailable)
                {
                    // Mapping runs on the calling thread. Only the collection changes are
                    // marshalled to the UI thread.
                    var vms = MapToViewModels(giftCertificates);
                    InvokeActionOnUiThread(() =>
                    {
                        // Clear followed by AddRange replaces all items, so repeated loads never
                        // duplicate entries.
                        GiftCertificates.Clear();
                        GiftCertificates.AddRange(vms);
                    });
                }
                else
                {
                    InvokeActionOnUiThread(() => GiftCertificates.Clear());
                    // Shows the empty message directly, in addition to the collection-changed
                    // handler.
                    ViewManager.ToggleNoGiftCertificatesMessage(!membershipsAvailable);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to OnError. Execution then continues, so busy is still cleared
                // below.
                OnError(ex);
            }
            
            // Reached after both a successful load and a caught failure.
            IsBusy(false);
        }

        private void OnGiftCertificatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every collection change. It shows the message when the list is empty and
            // hides it otherwise.
            var membershipsAvailable = GiftCertificates.Any();
            ViewManager.ToggleNoGiftCertificatesMessage(!membershipsAvailable);
        }
        
        private IEnumerable<GiftCertificateInfoViewModel> MapToViewModels(IEnumerable<GiftCertificateInfo> dtos)
        {
            // A null or empty input returns an empty array instead of a list.
            if (dtos == null || !dtos.Any()) return new GiftCertificateInfoViewModel[0];
            
            var giftCertificateList = new List<GiftCertificateInfoViewModel>();
            foreach (var dto in dtos)
            {
                // Each item takes its facility id and course name from its own DTO, so one list
                // can mix facilities.
                var vm = new GiftCertificateInfoViewModel().MapFromBusinessObject(dto.FacilityId, dto, dto.FacilityName);
                vm.OpenDetailsCommand = GetOpenDetailsCommand(vm);
                giftCertificateList.Add(vm);
            }
            
            return giftCertificateList;
        }

        /// <summary>
        /// The command captures this item and can always execute. Running it opens the details for
        /// that item.
        /// </summary>
        private ICommand GetOpenDetailsCommand(GiftCertificateInfoViewModel giftCertificatesInfoVm)
        {
            if (giftCertificatesInfoVm == null) throw new ArgumentNullException(nameof(giftCertificatesInfoVm));
            
            return new Command(o =>
            {
                OpenGiftCertificateDetails(giftCertificatesInfoVm);
            }, o => true);
        }
    }
}
