/*
 * Presenter contract for editing scoring friends: it raises add/update and delete events and
 * receives validation, result, completion or exception callbacks.
 */
using System;
using CyleRa.CoursePlay.Service.EventArguments;
using Cylera.Mobile.Services.Common.EventArguments;
namespace CyleRa.CoursePlay.Service.ScoringFriend {
    public interface IEditScoringFriendPresenter {
        event EventHandler<FriendEventArgs> AddUpdateFriendEvent;
        event EventHandler<IntEventArgs> DeleteScoringFriendEvent;

        void UpdateLoadingUi();

        /// <summary>
        /// Pairs the failing field with its own error message.
        /// </summary>
        void OnInvalidInput(EditGolferInputField errorField, string errorMessage);
        void OnAddUpdateScoringFriendResult(Friend friend);
        void OnAddUpdateScoringFriendException(Exception e);

        void OnDeleteScoringFriendsComplete();
        void OnDeleteScoringFriendException(Exception e);
    }
}
