/*
 * Lists memberships for a set of facilities. InitializeAsync stores the facility ids, subscribes
 * to collection changes and loads through the cache, while ForceRefreshAsync reloads straight from
 * the service. Each facility's memberships are flattened into MembershipInfoViewModel items, and
 * each item gets a command that opens its details. Opening an item first starts a new purchase
 * flow in the checkout manager, then asks the view to show the details. The view's no-memberships
 * message follows the collection's changes, and it is also shown directly when the service returns
 * nothing.
 */
using CyleRa.Business.Common;
using CyleRa.Business.Common.Collections;
using CyleRa.Business.Common.Commands;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Store;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CyleRa.Business.OnlineStore.ViewModels.Membership
{
    public class MembershipsViewModel : BaseViewModel<IMembershipsViewManager>
    {
        private readonly IMembershipsStoreService _memberhipsStoreService;
        /// <summary>
        /// Set by InitializeAsync and reused by every later load, including forced refreshes.
        /// </summary>
        private IEnumerable<int> _facilityIds;
        private MembershipCheckoutManager _membershipCheckoutManager;

        public ExtendedObservableCollection<MembershipInfoViewModel> Memberships { get; protected set; }

        public string NoMembershipsMessage => CourseAppsResources.OnlineStoreNoMembershipsMessage;


        public MembershipsViewModel(
            IMembershipsViewManager membershipsViewManager,
            IMembershipsStoreService memberhipStoreService,
            MembershipCheckoutManager membershipCheckoutManager)
            : base(membershipsViewManager)
        {
            _memberhipsStoreService = memberhipStoreService ?? throw new ArgumentNullException(nameof(memberhipStoreService));
            _membershipCheckoutManager = membershipCheckoutManager ?? throw new ArgumentNullException(nameof(membershipCheckoutManager));

            Memberships = new ExtendedObservableCollection<MembershipInfoViewModel>();
        }

        public async Task InitializeAsync(IEnumerable<int> facilityIds)
        {
            _facilityIds = facilityIds;
            // Subscribing before the first load lets that load's changes drive the no-memberships
            // message.
            Memberships.CollectionChanged += OnMembershipsCollectionChanged;

            await LoadMemberships(shouldForceRefresh: false);
        }

        public async Task ForceRefreshAsync()
        {
            await LoadMemberships(shouldForceRefresh: true);
        }

        /// <summary>
        /// The checkout manager gets the new purchase data before the view is asked to open
        /// details.
        /// </summary>
        public virtual void OpenMembershipDetails(MembershipInfoViewModel itemClicked)
        {
            var productCheckoutData = new Model.ProductCheckoutData(itemClicked);
            _membershipCheckoutManager.StartNewPurchaseFlow(productCheckoutData);

            ViewManager.OpenDetails(itemClicked);
        }

        /// <summary>
        /// Ordering by random keys shuffles the items, and Take caps the count. A count larger than
        /// the list returns every item, and zero or less returns an empty collection.
        /// </summary>
        public virtual ExtendedObservableCollection<MembershipInfoViewModel> GetRandomMembershipInfoViewModels(int elementsCount)
        {
            var randomCollection = new ExtendedObservableCollection<MembershipInfoViewModel>();
            var rnd = new Random();

            var elements = Memberships
                .OrderBy(x => rnd.Next())
                .Take(elementsCount)
                .Cast<MembershipInfoViewModel>();
            randomCollection.AddRange(elements);

            return randomCollection;
        }

        /// <summary>
        /// Errors are passed to OnError, and busy is cleared after the try/catch so it resets on
        /// failure too.
        /// </summary>
        private async Task LoadMemberships(bool shouldForceRefresh)
        {
            try
            {
                IsBusy(true);
                var facilityIds = _facilityIds;
                IEnumerable<FacilityMemberships> memberships = shouldForceRefresh
                    ? await _memberhipsStoreService.GetMembershipsAsync(facilityIds)
                    : await _memberhipsStoreService.GetMembershipsFromCacheOrLoadAsync(facilityIds);
                // On an empty result the collection is not cleared, so earlier items remain. No
                // change event fires, which is why the message is toggled here directly.
                var membershipsAvailable = memberships.Any();
                if (membershipsAvailable)
                {
                    var facilityIdsFromMemberhips = memberships.Select(m => m.FacilityId).ToArray();
                    var vms = MapToViewModels(memberships);
                    // Mapping runs on the calling thread; only the changes to the bound collection
                    // are sent to the UI thread.
                    InvokeActionOnUiThread(() => {
                        Memberships.Clear();
                        Memberships.AddRange(vms);
                    });
                }
                else
                {
                    ViewManager.ToggleNoMembershipsMessage(showMessage: !membershipsAvailable);
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
            IsBusy(false);
        }

        /// <summary>
        /// Runs after every change, so the message is shown exactly when the list is empty.
        /// </summary>
        private void OnMembershipsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var showNoMembershipsMessage = !Memberships.Any();
            ViewManager.ToggleNoMembershipsMessage(showNoMembershipsMessage);
        }

        private IEnumerable<MembershipInfoViewModel> MapToViewModels(IEnumerable<FacilityMemberships> dtos)
        {
            // Null or empty input gives an empty array.
            if (dtos == null || !dtos.Any()) return new MembershipInfoViewModel[] { };
            var vms = new List<MembershipInfoViewModel>();
            // Flattens in input order: two facilities with 2 and 3 memberships give 5 items, the
            // first facility's items coming first.
            foreach (var dto in dtos)
            {
                foreach (var membership in dto.Memberships)
                {
                    var vm = new MembershipInfoViewModel().MapFromBusinessObject(dto.FacilityId, membership, dto.FacilityName);
                    vm.OpenDetailsCommand = GetOpenDetailsCommand(vm);
                    vms.Add(vm);
                }
            }
            return vms;
        }

        private ICommand GetOpenDetailsCommand(MembershipInfoViewModel membershipInfoVm)
        {
            if (membershipInfoVm == null) throw new ArgumentNullException(nameof(membershipInfoVm));
            // Captures the item, so each command opens its own membership. Its can-execute always
            // returns true.
            return new Command(o => OpenMembershipDetails(membershipInfoVm), o => true);
        }
    }
}
