using System;
using System.Collections.Generic;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Social.Models;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public interface IBaseFriendListViewManager : IProgressViewManager, IBaseViewManager
    {
        /// <summary>
        /// Receives the selected golfers when the selection is confirmed.
        /// </summary>
        Action<IList<CustomerBase>> SelectedItemsCallback { get; }

        void ShowLoginView();

        void NavigateBack();

        void LoadItems(List<ViewItem> items);

        void LoadMoreItems(List<ViewItem> items);

        void ShowAddNewInviteByEmail();

        void OnSelectedItemsFull();

        void ShowModifyInviteByEmail(GuestProfileSummary guest);

        void ShowPopupFriendDetail(CustomerProfileDetailViewItem item);

        void UnselectedItem(CustomerBase customer);

        void RefreshFooterView();

        void RefreshSelectionLabel();

        void UpdateItemRow(CustomerProfileViewItem item);

        void RefreshSelectedGender(Gender gender);
    }
}
