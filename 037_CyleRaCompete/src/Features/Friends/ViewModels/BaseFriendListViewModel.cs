/*
 * Drives a friend-picker screen that lists the user's friends page by page, lets them tick friends
 * or add email guests, and keeps every pick in the shared SelectedItems list. Initialize must run
 * before Load, LoadMore or any photo lookup, because it creates the services those calls use.
 * LoadAsync checks sign-in, resets to page one and sends header, email-invite, friend and "more"
 * rows to the view manager, and LoadMoreAsync appends later pages. Row clicks, guest additions and
 * popup deletions add to or remove from SelectedItems within SelectionLimit, and most view updates
 * are posted through RunOnUiThread because loading runs on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Social.Models;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Features.Friends.ViewModels
{

    public class BaseFriendListViewModel : BaseViewModel, IAddInviteByEmail
    {
        /// <summary>
        /// The `as` cast yields null when BaseViewManager does not implement
        /// IBaseFriendListViewManager, and every ViewManager call below would then throw.
        /// </summary>
        protected IBaseFriendListViewManager ViewManager => BaseViewManager as IBaseFriendListViewManager;
        /// <summary>
        /// Toggles between unauthenticated loads: the first one shows the login view, and the next
        /// one, normally after returning from login still signed out, navigates back and clears the
        /// flag.
        /// </summary>
        protected bool backFromLogin;
        protected FriendsSearchService friendSearchService;
        protected ICustomerFriendsService customerFriendsService;
        protected IAuthenticationService authenticationService;
        protected IBitmapPhotoRepository bitmapPhotoRepository;

        /// <summary>
        /// Null means no limit. Otherwise an addition is allowed only while the count is below the
        /// limit: with a limit of 4, a count of 3 accepts one more and a count of 4 triggers
        /// OnSelectedItemsFull.
        /// </summary>
        public int? SelectionLimit { get; set; }

        public bool ShowAddFriendByEmail { get; set; }

        public IList<CustomerBase> SelectedItems { get; private set; }
        /// <summary>
        /// Builds fresh view items on every read, so the rows carry the current selection but are
        /// not the same objects as before; a null selection gives an empty list.
        /// </summary>
        public IList<CustomerProfileViewItem> SelectedViewItems => SelectedItems?.Select(x => BuildCustomerProfileViewItem(x)).ToList() ?? new List<CustomerProfileViewItem>();

        public String Title { get; set; }

        public string PrimaryActionText { get; set; }

        public bool ShowSearchOption { get; set; }

        /// <summary>
        /// One-based page index: LoadAsync resets it to 1 and LoadMoreAsync increments it before
        /// each fetch.
        /// </summary>
        protected int currentPage = 1;
        public int ItemsPerPage { get; set; } = 20;

        public BaseFriendListViewModel(IBaseFriendListViewManager viewManager) : base(viewManager)
        {
            // The two gender choices for the guest form; clicking one only asks the view to show
            // it as selected through SetGenderSelected.
            GenderList = new List<SelectableItem<global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender>> {
                new SelectableItem<global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender> {
                    Data = global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender.Male,
                    Clickable = true,
                    Enabled = true,
                    Click = () => SetGenderSelected(global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender.Male)
                },
                new SelectableItem<global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender> {
                    Data = global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender.Female,
                    Clickable = true,
                    Enabled = true,
                    Click = () => SetGenderSelected(global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender.Female)
                }
            };
        }

        /// <summary>
        /// Hands the live SelectedItems list to the callback, so later edits to the selection are
        /// visible through the same reference.
        /// </summary>
        public virtual void SendFriendSelection()
        {
            RunOnUiThread(() =>
            {
                ViewManager.SelectedItemsCallback?.Invoke(SelectedItems);
            });
        }

        /// <summary>
        /// Creates a caching search service and resolves the remaining services from the locator;
        /// nothing else in this class assigns these fields.
        /// </summary>
        public virtual void Initialize()
        {
            friendSearchService = new FriendsSearchService { CacheResults = true };
            customerFriendsService = Locator.Get<ICustomerFriendsService>();
            authenticationService = Locator.Get<IAuthenticationService>();
            bitmapPhotoRepository = Locator.Get<IBitmapPhotoRepository>();
        }

        public string GetGolferPhotoUrl(CustomerBase customerProfile)
        {
            // A null customer passes a null avatar URI to the repository.
            return bitmapPhotoRepository.GetPhotoWebUrl(customerProfile?.AvatarUri);
        }

        /// <summary>
        /// Always replaces the selection with a new list, which stays empty for null or empty
        /// input.
        /// </summary>
        public void SetSelectedItems(IList<CustomerBase> values)
        {
            SelectedItems = new List<CustomerBase>();

            if (values != null && values.Count > 0)
            {
                foreach (var item in values)
                {
                    if (item is GuestProfileSummary guest)
                    {
                        // Guests are stored as the copy returned by CloneBySerialization rather
                        // than the caller's instance, and other customers are kept by reference.
                        var guestClone = CloneUtil.CloneBySerialization(guest);
                        SelectedItems.Add(guestClone);
                    }
                    else
                    {
                        SelectedItems.Add(item);
                    }
                }
            }
        }

        public virtual void Load()
        {
            // Fire-and-forget on the thread pool; LoadAsync catches its own exceptions, so none
            // surface from the discarded task.
            _ = Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            IsLoading = true;

            try
            {
                // Keeps any selection set earlier, so BuildFriendItem can show those friends as
                // checked, and a list exists for later additions.
                SelectedItems = SelectedItems ?? new List<CustomerBase>();
                var authenticated = await authenticationService.IsAuthenticated();
                if (!authenticated)
                {
                    if (!backFromLogin)
                    {
                        backFromLogin = true;
                        RunOnUiThread(ViewManager.ShowLoginView);
                    }
                    else
                    {
                        backFromLogin = false;
                        RunOnUiThread(ViewManager.NavigateBack);
                    }
                    // The return leaves the try block, which skips the IsLoading reset after the
                    // catch, so the flag is cleared here.
                    IsLoading = false;
                    return;
                }
                currentPage = 1;
                var loadResult = await customerFriendsService.GetFriendsAsync(currentPage, ItemsPerPage);

                var friends = loadResult?.Items?.Select(x => BuildFriendItem(x)).ToList() ?? new List<CustomerProfileViewItem>();
                var result = new List<CyleRa.Compete.Base.Models.ViewItem>();
                // Both rows use the email wording when this instance is a
                // CompInvitesFriendListViewModel and the guest wording in every other case.
                if (ShowAddFriendByEmail)
                {
                    result.Add(new HeaderFriendListItem
                    {
                        TitleLabel = this is CompInvitesFriendListViewModel ? global::CyleRa.Compete.Util.TextResource.FriendSelectionEmailHeader : global::CyleRa.Compete.Util.TextResource.FriendSelectionGuestHeader,
                        Clickable = false,
                        Enabled = false
                    });

                    AddEmailItem addEmailItem = new AddEmailItem
                    {
                        CardTitle = this is CompInvitesFriendListViewModel ? global::CyleRa.Compete.Util.TextResource.FriendSelectionEmailCardTitle : global::CyleRa.Compete.Util.TextResource.FriendSelectionGuestCardTitle,
                        TitleLabel = this is CompInvitesFriendListViewModel ? global::CyleRa.Compete.Util.TextResource.FriendSelectionEmailItemTitle : global::CyleRa.Compete.Util.TextResource.FriendSelectionGuestItemTitle,
                        ActionLabel = this is CompInvitesFriendListViewModel ? global::CyleRa.Compete.Util.TextResource.FriendSelectionEmailActionItemTitle : global::CyleRa.Compete.Util.TextResource.FriendSelectionGuestActionItemTitle,
                        Clickable = true,
                        Enabled = true,
                        Click = () => AddFriendByEmail()
                    };
                    result.Add(addEmailItem);
                }

                if (friends.Count > 0)
                {
                    result.Add(new HeaderFriendListItem
                    {
                        TitleLabel = global::CyleRa.Compete.Util.TextResource.FriendSelectionCyleRaHeader,
                        Clickable = false,
                        Enabled = false
                    });
                    result.AddRange(friends);
                    // A full page suggests more friends may exist. With 20 per page, 20 results
                    // add the "more" row and 13 do not; if the total is exactly 20, the next page
                    // comes back empty.
                    if (friends.Count == ItemsPerPage)
                    {
                        result.Add(new ViewItemMore
                        {
                            Clickable = false,
                            Enabled = false
                        });
                    }
                }
                else
                {
                    // With no friends the list shows an empty-state message instead, after the
                    // email rows when those are enabled.
                    result.Add(new EmptyFriendListMessageItem
                    {
                        Title = global::CyleRa.Compete.Util.TextResource.FriendSelectionEmptyItemTitle,
                        SubTitle = global::CyleRa.Compete.Util.TextResource.FriendSelectionEmptyItemMessage,
                        ActionLabel = global::CyleRa.Compete.Util.TextResource.FriendSelectionFindFriendButtonTitle
                    });
                }

                RunOnUiThread(() => ViewManager.LoadItems(result));
            }
            catch (Exception ex)
            {
                // Any failure, including one from the view manager call, goes to HandleError, and
                // IsLoading is still cleared below.
                HandleError(ex);
            }

            IsLoading = false;
        }

        public void LoadMore()
        {
            _ = Task.Run(LoadMoreAsync);
        }

        protected async Task LoadMoreAsync()
        {
            IsLoading = true;

            try
            {
                currentPage += 1;
                var loadResult = await customerFriendsService.GetFriendsAsync(currentPage, ItemsPerPage);

                var friends = loadResult?.Items?.Select(x => BuildFriendItem(x)).ToList() ?? new List<CustomerProfileViewItem>();
                var result = new List<CyleRa.Compete.Base.Models.ViewItem>();
                // Unlike the first load, no headers are added: only friend rows and a possible
                // "more" row are appended through LoadMoreItems.
                result.AddRange(friends);
                if (friends.Count == ItemsPerPage)
                {
                    result.Add(new ViewItemMore());
                }

                RunOnUiThread(() => ViewManager.LoadMoreItems(result));
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            IsLoading = false;
        }

        public void Search(string searchText)
        {
            // Runs SearchAsync on the thread pool; the base version does nothing, so searching
            // only has an effect in subclasses that override it.
            _ = Task.Run(() => SearchAsync(searchText));
        }

        protected virtual void SearchAsync(string searchText)
        {

        }

        public void ClearSearch()
        {

        }

        protected virtual void AddFriendByEmail()
        {
            // Applies the same limit check as friend selection before the email form opens,
            // because AddNewInviteByEmail adds without checking the limit.
            var limit = SelectionLimit;
            if (limit == null || SelectedItems.Count < limit)
            {
                RunOnUiThread(() =>
                {
                    ViewManager.ShowAddNewInviteByEmail();
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    ViewManager.OnSelectedItemsFull();
                });
            }
        }

        /// <summary>
        /// Rows for items already selected: clicking one opens the detail popup rather than
        /// toggling selection.
        /// </summary>
        CustomerProfileViewItem BuildCustomerProfileViewItem(CustomerBase customer)
        {
            var item = new CustomerProfileViewItem
            {
                UserPhotoUrl = GetGolferPhotoUrl(customer),
                Data = customer,
                Clickable = true,
                Enabled = true,
                Click = () => ShowCustomerProfileDialog(customer)
            };
            return item;
        }

        void ShowCustomerProfileDialog(CustomerBase customer)
        {
            // Delete is always the secondary action; the primary action depends on the type, and a
            // customer that is neither a profile summary nor a guest gets none.
            var viewItem = new CustomerProfileDetailViewItem
            {
                UserPhotoUrl = GetGolferPhotoUrl(customer),
                Data = customer,
                SecundaryAction = () => DeleteItemSelected(customer),
                SecundaryText = "Delete"
            };

            if (customer is CustomerProfileSummary)
            {
                viewItem.PrimaryAction = () => ShowProfileDetail(customer);
                viewItem.PrimaryText = "Profile";
            }
            else if (customer is GuestProfileSummary guest)
            {
                // This callback calls the view manager directly instead of through RunOnUiThread.
                viewItem.PrimaryAction = () => ViewManager.ShowModifyInviteByEmail(guest);
                viewItem.PrimaryText = "Modify";
            }

            RunOnUiThread(() =>
            {
                ViewManager.ShowPopupFriendDetail(viewItem);
            });
        }

        void ShowProfileDetail(CustomerBase customer)
        {

        }

        void DeleteItemSelected(CustomerBase customer)
        {
            // Removes by reference equality with the list's Equals, then tells the view to untick
            // the row and refresh the footer.
            SelectedItems.Remove(customer);
            RunOnUiThread(() =>
            {
                ViewManager.UnselectedItem(customer);
            });
            RunOnUiThread(ViewManager.RefreshFooterView);
        }

        protected virtual CustomerProfileViewItem BuildFriendItem(CustomerBase profileSummary)
        {
            // Matches by CustomerId rather than by reference, so a row from a new page shows as
            // checked when an equal customer was selected earlier.
            var isSelected = SelectedItems?.Any(x => x.CustomerId == profileSummary.CustomerId) ?? false;
            CyleRa.Compete.Base.Models.ViewItem.DecorationStyle decoration = isSelected ? CyleRa.Compete.Base.Models.ViewItem.DecorationStyle.Checked : CyleRa.Compete.Base.Models.ViewItem.DecorationStyle.Unchecked;

            var item = new CustomerProfileViewItem
            {
                UserPhotoUrl = GetGolferPhotoUrl(profileSummary),
                Data = profileSummary,
                Clickable = true,
                Enabled = true,
                Decoration = decoration
            };
            // Click is assigned after construction because the lambda has to capture the item it
            // belongs to.
            item.Click = () => SelectedFriendClick(item);
            return item;
        }

        protected virtual void SelectedFriendClick(CustomerProfileViewItem item)
        {
            // Looks up the stored object by CustomerId so that removal takes out the instance
            // actually held in SelectedItems, which may differ from item.Data.
            var itemSelected = SelectedItems?.FirstOrDefault(x => x.CustomerId.Equals(item.Data.CustomerId));

            if (itemSelected is null)
            {
                var limit = SelectionLimit;
                if (limit == null || SelectedItems.Count < limit)
                {
                    item.SetCheckedDecoration(true);
                    var customerItem = new CustomerProfileViewItem
                    {
                        UserPhotoUrl = GetGolferPhotoUrl(item.Data),
                        Data = item.Data,
                        Clickable = true,
                        Enabled = true,
                        Click = () => ShowCustomerProfileDialog(item.Data)
                    };
                    // Only the customer data is stored; the selection holds CustomerBase objects,
                    // not view items.
                    SelectedItems.Add(customerItem.Data);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        ViewManager.OnSelectedItemsFull();
                    });
                }
            }
            else
            {
                SelectedItems.Remove(itemSelected);
                item.SetCheckedDecoration(false);
            }

            // These updates run on every path, so when the limit is reached the row is redrawn in
            // its unchanged, unchecked state.
            RunOnUiThread(ViewManager.RefreshSelectionLabel);
            RunOnUiThread(() =>
            {
                ViewManager.UpdateItemRow(item);
            });
        }

        /// <summary>
        /// When a subclass returns false, a guest's FirstName is set to the email address, both on
        /// creation and on modification.
        /// </summary>
        public virtual bool IsExtraDataRequiered => true;

        public virtual string GuestInviteSectionTitle => TextResource.GuestInviteSectionTitle;

        public virtual string GuestInviteSectionModifyTitle => TextResource.GuestInviteSectionModifyTitle;

        public virtual string GuestInviteSectionDescription => TextResource.GuestInviteSectionDescription;

        public virtual string GuestInviteSectionActionTitle => TextResource.GuestInviteSectionActionTitle;

        public virtual IList<SelectableItem<global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender>> GenderList { get; set; }

        /// <summary>
        /// Adds the guest with no limit or duplicate check. VerifyEmail and VerifyName, which it
        /// does not call, handle duplicates; the handicap defaults to 0 and the gender keeps its
        /// default when none is given.
        /// </summary>
        public void AddNewInviteByEmail(string email, string name = null, string lastName = null, float hcp = 0, global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender? gender = null)
        {
            var guestProfile = new GuestProfileSummary();
            guestProfile.EmailAddress = email;
            guestProfile.FirstName = name;
            guestProfile.LastName = lastName;
            guestProfile.HandicapValue = hcp;
            if (gender.HasValue)
            {
                guestProfile.Gender = gender.Value;
            }

            if (!IsExtraDataRequiered)
            {
                guestProfile.FirstName = guestProfile.EmailAddress;
            }

            // Clicking this row opens the same popup as other selected items, where the guest can
            // be modified or deleted.
            var guestItem = new CustomerProfileViewItem
            {
                Data = guestProfile,
                Clickable = true,
                Click = () => ShowCustomerProfileDialog(guestProfile)
            };

            SelectedItems.Add(guestItem.Data);
            RunOnUiThread(ViewManager.RefreshSelectionLabel);

            RunOnUiThread(() =>
            {
                ViewManager.UpdateItemRow(guestItem);
            });
        }

        public void ModifiedInviteByEmail(GuestProfileSummary item)
        {
            // Edits the guest object in place, so the instance already in SelectedItems changes
            // directly and only the footer needs refreshing.
            if (!IsExtraDataRequiered)
            {
                item.FirstName = item.EmailAddress;
            }
            RunOnUiThread(() =>
            {
                ViewManager.RefreshFooterView();
            });
        }

        public void SetGenderSelected(global::CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Gender gender)
        {
            RunOnUiThread(() =>
            {
                ViewManager.RefreshSelectedGender(gender);
            });
        }

        public bool VerifyEmail(string email, GuestProfileSummary guest)
        {
            // True for a blank email or when no other selected guest has the same email, compared
            // in lower case. The guest being edited is skipped, so it may keep its own email; a
            // second guest with the same email in any casing returns false.
            return string.IsNullOrWhiteSpace(email) || !SelectedItems.Any(x => x is GuestProfileSummary && (x as GuestProfileSummary).EmailAddress.ToLower().Equals(email.ToLower()) && x != guest);
        }

        public bool VerifyName(string name, GuestProfileSummary guest) 
        {
            // Same rule as VerifyEmail but applied to GetName, and with no exception for a blank
            // name.
            return !SelectedItems.Any(x => x is GuestProfileSummary && (x as GuestProfileSummary).GetName().ToLower().Equals(name.ToLower()) && x != guest);
        }
    }
}
