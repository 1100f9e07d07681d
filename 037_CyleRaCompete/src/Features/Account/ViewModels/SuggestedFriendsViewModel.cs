/*
 * Loads the signed-in customer's friend suggestions, turns each one into a SuggestedFriend row
 * model, and handles the actions on those rows. Load and each row action start their async
 * counterparts on the thread pool without awaiting them. Each async method catches its own
 * exceptions and passes them to HandleError. Because this work runs off the UI thread, every view
 * update goes through RunOnUiThread. Sending a request or rejecting a suggestion ends with the
 * view deleting the row by its customer id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.Media;
using CyleRa.Compete.Services.GraphApi.Util;

namespace CyleRa.Compete.Features.Account.ViewModels
{
    public class SuggestedFriendsViewModel: BaseViewModel
    {
        #region Properties

        /// <summary>
        /// The cast uses as, so this is null if the base manager is not an
        /// ISuggestedFriendViewManager. The constructor only accepts that type and passes it to the
        /// base.
        /// </summary>
        protected ISuggestedFriendViewManager ViewManager
        {
            get
            {
                return BaseViewManager as ISuggestedFriendViewManager;
            }
        }

        protected IAuthenticationService AuthenticationService { get; }

        protected ICustomerFriendsService FriendsService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected ICustomerProfileService ProfileService { get; }

        #endregion

        #region Constructor

        public SuggestedFriendsViewModel(ISuggestedFriendViewManager baseViewManager,
            IAuthenticationService authenticationService,
            ICustomerFriendsService friendsService,
            ICustomerProfileService profileService,
            IBitmapPhotoRepository photoRepository): base(baseViewManager)
        {
            // Every dependency is required, and a null one throws before the instance exists.
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            FriendsService = friendsService ?? throw new ArgumentNullException(nameof(friendsService));
            ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        #endregion

        #region Methods

        public void Initialize()
        {
            
        }

        public void Load()
        {
            // The task is not awaited, so the caller returns at once; LoadAsync catches its own
            // errors.
            Task.Run(async () => await LoadAsync());
        }

        public async Task LoadAsync()
        {
            RunOnUiThread(() =>
            {
                ViewManager.SuggestedFriendIsBusy(true);
            });

            try
            {
                var isAuthenticated = await AuthenticationService.IsAuthenticated();
                // When no one is signed in, the view receives no list and only the busy state is
                // toggled.
                if (isAuthenticated)
                {
                    // Asking for page 1 with int.MaxValue as the page size fetches all suggestions
                    // in a single request.
                    var pagingResult = await FriendsService.GetSuggestedFriendsAsync(1, int.MaxValue);
                    // Rows whose build failed come back null and are dropped. A null page or a
                    // null item list yields an empty list, so the view always gets a non-null
                    // list.
                    var result = pagingResult?.Items?.Select((x) => BuildSuggestedFriendItem(x))?.Where(y => y != null)?.ToList() ?? new List<SuggestedFriend>();
                    RunOnUiThread(() =>
                    {
                        ViewManager.SuggestedFriendsResponse(result);
                    });
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

            // This comes after the catch, so the busy flag is cleared whether the load succeeded,
            // failed, or was skipped.
            RunOnUiThread(() =>
            {
                ViewManager.SuggestedFriendIsBusy(false);
            });
        }

        /// <summary>
        /// Any exception while building returns null instead of failing the whole list, and
        /// LoadAsync filters the nulls out.
        /// </summary>
        protected SuggestedFriend BuildSuggestedFriendItem(CustomerProfileSummary item)
        {
            try
            {
                List<string> addressList = new List<string>();
                if (!string.IsNullOrWhiteSpace(item.Address?.City))
                {
                    addressList.Add(item.Address?.City);
                }
                if (!string.IsNullOrWhiteSpace(item.Address?.StateProvince))
                {
                    addressList.Add(item.Address?.StateProvince);
                }
                // For example, City "Austin" with a blank StateProvince gives "Austin", both set
                // give "Austin, TX", and neither gives an empty string.
                string addressStr = string.Join(", ", addressList);

                // The lambdas capture item, so each row's actions use that row's customer id when
                // they are invoked.
                var customer = new SuggestedFriend
                {
                    CustomerId = item.CustomerId,
                    FullName = item.GetName(),
                    Initials = item.GetName()?.Initials(),
                    AvatarUrl = PhotoRepository.GetPhotoWebUrl(item?.AvatarUri),
                    Address = addressStr,
                    ActiveBtnText = TextResource.SuggestedFriendsPrimaryActionText,
                    DisableBtnText = TextResource.SuggestedFriendsDisableActionText,
                    SendFriendRequestAction = () =>
                    {
                        SendFriendRequest(item.CustomerId);
                    },
                    RemoveSuggestedFriendAction = () =>
                    {
                        RemoveSuggestedFriend(item.CustomerId);
                    },
                    ShowPublicProfileAction = () =>
                    {
                        ShowPublicProfile(item.CustomerId);
                    }
                };
                return customer;
            }
            catch (Exception)
            {

                return null;
            }
        }

        protected virtual void ShowPublicProfile(Guid customerId)
        {
            Task.Run(() => ShowPublicProfileAsync(customerId));
        }

        /// <summary>
        /// This uses the general IsBusy rather than SuggestedFriendIsBusy. The view navigates only
        /// when the fetched profile has a ProfileId; otherwise the tap shows nothing.
        /// </summary>
        protected async Task ShowPublicProfileAsync(Guid customerId)
        {
            IsBusy(true);

            try
            {
                CustomerProfileDetail customerProfile = await ProfileService.GetCustomerProfileAsync(customerId.ToString());
                int? profileId = customerProfile?.ProfileId;

                if (profileId.HasValue)
                {
                    RunOnUiThread(() =>
                    {
                        ViewManager.ShowPublicProfile(profileId.Value);
                    });
                }
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            IsBusy(false);
        }

        protected virtual void RemoveSuggestedFriend(Guid customerId)
        {
            Task.Run(() => RemoveSuggestedFriendAsync(customerId));
        }

        /// <summary>
        /// No busy indicator is shown here. The row is removed only after the reject call succeeds,
        /// so on failure it stays in the list and the error goes to HandleError.
        /// </summary>
        protected virtual async Task RemoveSuggestedFriendAsync(Guid customerId)
        {
            try
            {
                // invoke the service
                await FriendsService.RejectSuggestedFriendAsync(customerId.ToString());

                //notify view to delete item from the suggested friends list
                RunOnUiThread(() =>
                {
                    ViewManager.DeleteItemFromSuggestedFriendsList(customerId);
                });
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }

        protected virtual void SendFriendRequest(Guid? customerId)
        {
            Task.Run(() => SendFriendRequestAsync(customerId));
        }

        /// <summary>
        /// The flow matches removal but shows the suggestions busy indicator and clears it after
        /// the catch. A null id reaches the service as a null string.
        /// </summary>
        protected async Task SendFriendRequestAsync(Guid? customerId)
        {
            RunOnUiThread(() =>
            {
                ViewManager.SuggestedFriendIsBusy(true);
            });

            try
            {
                // invoke the service
                await FriendsService.AcceptOrSendFriendRequestAsync(customerId?.ToString());

                //notify view to delete item from the suggested friends list
                RunOnUiThread(() =>
                {
                    ViewManager.DeleteItemFromSuggestedFriendsList(customerId);
                });
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }

            RunOnUiThread(() =>
            {
                ViewManager.SuggestedFriendIsBusy(false);
            });
        }

        #endregion
    }

}
