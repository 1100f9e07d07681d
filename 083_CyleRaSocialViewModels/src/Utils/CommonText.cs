/*
 * Holds the social screens' user-facing text as static members. Most are expression-bodied
 * properties that are rebuilt on every read, so any interpolation over BrandName uses its current
 * value. A few are plain public fields that are set once when the class initializes and can be
 * overwritten by any caller. Many strings are format strings whose placeholders a later
 * string.Format fills. Many also carry HTML-style tags, so they only look right in a control that
 * renders markup.
 */
namespace CyleRa.Social.ViewModels.Utils
{
	public static class CommonText
	{		
		/// <summary>
		/// A mutable static field. Properties below that interpolate it read it on every access,
		/// while the JoinGnSms field copied it once when the class initialized.
		/// </summary>
		public static string BrandName = "CyleRa";
		/// <summary>
		/// A field rather than a property, so it is assigned once at type initialization and any
		/// code may replace it afterwards.
		/// </summary>
		public static string PrivacyPolicyDestinationUrl = "https://www.privacy.example/privacy?brandA=Golf&intake=Golf";

		public static string FindFriendTitle => "Find Friends";
		/// <summary>
		/// FindFriendTab1 repeats the brand as a literal instead of reading BrandName, so changing
		/// BrandName does not rename this tab.
		/// </summary>
		public static string FindFriendTab1 => "CyleRa";
		public static string FindFriendTab2 => "Contacts";
		public static string FindFriendTab3 => "Facebook";

		public static string FindFriendGnPlaceholder => "Search by name or email";

		/// <summary>
		/// The trailing space is part of the value, so anything appended to it or compared against
		/// it must allow for that space.
		/// </summary>
		public static string ImportContactsError => "We're sorry, in order to import your contacts you must first allow CyleRa to access your contacts. Go to your devices settings to turn on permissions. ";

		public static string ErrorNoInternet => "Internet is not available.";

		/// <summary>
		/// ErrorUnknown is reused by NotificationErrorUnknown and FriendRequestError2, so editing
		/// this text changes those messages too.
		/// </summary>
		public static string ErrorUnknown => "An unexpected error has occurred.";
		public static string ErrorReservationFull => "The reservation is already full, unable to invite additional people.";
		public static string ErrorAuthenticationRequired => "User needs authentication";
		public static string ErrorUserNotFound => "User not found";

		public static string AcknowledgeDialogAction => "OK";
		public static string ErrorActionClose => "Close";

		public static string PrivacySettingsTitle => "Privacy Settings";
		/// <summary>
		/// Reads PrivacyPolicyLinkText on each access. Declaring that property further down is
		/// fine, because properties are evaluated when read, not during class initialization.
		/// </summary>
		public static string PrivacySettingsDescription => $"Determine who can see your information and how you interact with other users. Click here to view our {PrivacyPolicyLinkText}.";
		public static string PrivacyPolicyLinkText => "Privacy Policy - New";

		public static string NoPendingFriendRequestTitle => "Golf is better with friends!";
		public static string NoPendingFriendRequestSubTitle => "You currently have no friend requests.";
		public static string NoPendingFriendRequestBtn => "Find Friends";

		public static string NotificationsTitle => "Invites";
		public static string NotificationsRemove => "Remove";
		public static string NotificationsLoginTitle => "Log in to see notifications";
		public static string NotificationsLoginSubTitle => "You must be logged in to view notifications";
		public static string NotificationsLoginBtn => "Log in";
		
		public static string FriendRequestTitle => "Friend Requests";
		/// <summary>
		/// The embedded \n breaks force the label to wrap at fixed points. The words are the same
		/// as NoPendingFriendRequestTitle, which is on one line.
		/// </summary>
		public static string FriendRequestEmptyTitle => "Golf is better\nwith friends!";
		public static string FriendRequestEmptySubtitle => "You currently have\nno friend requests.";
		public static string FriendRequestEmptyTitle2 => "Oops! Looks like you aren't connected\nto any friends.";
		public static string FriendRequestEmptySubtitle2 => "Once you have added friends\nyou will be able to send invites.";
		public static string FriendRequestEmptyTextBtn => "Find Friends";

		/// <summary>
		/// Default source for BaseSearchFriendViewModel.ShareText and InviteDescriptionText. Those
		/// copy the value when a view model is constructed, so a later BrandName change only
		/// reaches new instances.
		/// </summary>
		public static string AppInviteShareText => $"Join me on {BrandName} and get into the competition! Download the app and create an account so we can make the most of our next tee time.";
		public static string AppInviteDescriptionText => $"Send your friends an invitation to {BrandName}";
		/// <summary>
		/// The $ prefix has no holes here or in LoadMoreText, so both yield their literal text.
		/// </summary>
		public static string NoResultsText => $"No results found. Launch a new search or Invite Friends.";
		public static string InvitePlayRequestTitle => "Invites";
		public static string LoadMoreText => $"See more...";
		/// <summary>
		/// Concatenates ErrorUnknown with a retry hint on a second line, giving "An unexpected
		/// error has occurred.\nPlease pull to retry.".
		/// </summary>
		public static string NotificationErrorUnknown => ErrorUnknown + "\nPlease pull to retry.";
		public static string FriendSearchPanelTitle => "Golf is better with friends!";
		public static string FriendSearchPanelSubTitle => "To find and connect with friends type their name or email address into the search bar above.";
		/// <summary>
		/// Differs from ErrorUnknown only by the missing final period, so the two are not equal in
		/// string comparisons.
		/// </summary>
		public static string FriendStatusErrorMessage => "An unexpected error has occurred";
		public static string LoginNeeded => "Log in required";

		public static string ReservationTitlePlay => "Invite Friends To Join This Round";
		public static string ReservationTitlePlayMax => "Invites Sent";
		
		/// <summary>
		/// Unlike its sibling titles, this one is wrapped in &lt;b&gt; tags, so it only shows bold
		/// where the title is rendered as markup.
		/// </summary>
		public static string ReservationTitleSplit => "<b>Split This Round With Friends</b>";
		public static string ReservationTitleSplitMax => "Invites Sent";
		
		public static string ReservationTitleFull => "Grab your clubs! Your group is ready to go.";

		public static string ReservationTitlePast => "How was your round?";
		public static string ReservationTitlePastSplit => "How about a mulligan?";
		public static string ReservationTitlePastPlay => "How about a mulligan?";

		public static string ReservationTitleDefault => "Next Time Invite Your Friends!";
		public static string ReservationTitleInviteeRoundInvite => "Grab your clubs! Your spot is reserved.";
		public static string ReservationTitleInviteeSplit => "Grab your clubs! Your spot is reserved.";
		
		/// <summary>
		/// These four are plain fields without $, so {0} stays a live single-brace placeholder. For
		/// example, string.Format(ReservationTitleInviteToPlay, "Sam") gives "Sam has invited you
		/// to play a round at". The text ends with "at", so the caller supplies what follows.
		/// </summary>
		public static string ReservationTitleInviteToPlay = "{0} has invited you to play a round at";
		public static string ReservationTitleInviteToPay = "{0} has invited you to play and split the cost for this round at";
		public static string ReservationActionAcceptInviteToPlay = "Accept";
		public static string ReservationActionAcceptInviteToPay = "Accept & Pay";
		
		public static string ReservationDescriptionPastSplit =>"You played a round with friends and split the cost.";
		public static string ReservationDescriptionPastSplit2 =>$"Looks like no one accepted your invite to play and split the cost for this round. Next time remind your friends to accept your invite so they can get easy access to tee time info, earn rewards and more!";

		public static string ReservationDescriptionPastPlay => $"You played a round with friends.";
		public static string ReservationDescriptionPastPlay2 => $"Looks like no one accepted your invite to play for this round. Next time remind your friends to accept your invite to get easy access to tee time info, directions and more!";

		/// <summary>
		/// Inside an interpolated string, {{0}} escapes to a literal {0}, so this property yields a
		/// format string. For example, string.Format(ReservationDescriptionFull, "foursome") gives
		/// "You have filled your &lt;b&gt;foursome&lt;/b&gt;. Enjoy your round!".
		/// </summary>
		public static string ReservationDescriptionFull => $"You have filled your <b>{{0}}</b>. Enjoy your round!";
		public static string ReservationDescriptionInvite2 => $"Looks like you didn't invite any friends to join this round. Next time invite your friends to split the cost or just invite them to play and share round information.";
		/// <summary>
		/// Matching texts for zero remaining invites (Single0), one remaining ("friend"), and
		/// several ("friends"). The count goes into {0} of the Single and Plural versions.
		/// </summary>
		public static string ReservationDescriptionSplit2Single0 => $"You have sent the maximum amount of invites, to invite more golfers please remove a pending invite first. Each golfer will be able to accept on a first come, first serve basis. Once they accept the reservation will show up on their account.";
		public static string ReservationDescriptionSplit2Single => $"Invite up to <b>{{0}} friend</b> to play and split the cost of your round. Each golfer will have the ability to accept on a first come, first serve basis. Once they accept and pay the reservation will show up on their account. You will be charged for any remaining spots shortly before your tee time.";
		public static string ReservationDescriptionSplit2Plural => $"Invite up to <b>{{0}} friends</b> to play and split the cost of your round. Each golfer will have the ability to accept on a first come, first serve basis. Once they accept and pay the reservation will show up on their account. You will be charged for any remaining spots shortly before your tee time.";

		public static string ReservationDescriptionInvite2Single0 => $"You have sent the maximum amount of invites, to invite more golfers please remove a pending invite first. Each golfer will be able to accept on a first come, first serve basis. Once they accept the reservation will show up on their account.";
		public static string ReservationDescriptionInvite2Single => $"Invite up to <b>{{0}} more friend</b> to play this round. Each golfer will be able to accept on a first come, first serve basis. Once they accept the reservation will show up on their account.";
		public static string ReservationDescriptionInvite2Plural => $"Invite up to <b>{{0}} more friends</b> to play this round. Each golfer will be able to accept on a first come, first serve basis. Once they accept the reservation will show up on their account.";
		/// <summary>
		/// Identical to ReservationDescriptionInvite2Plural except that the word "more" is left
		/// out.
		/// </summary>
		public static string ReservationDescriptionInvite2Plural2 => $"Invite up to <b>{{0}} friends</b> to play this round. Each golfer will be able to accept on a first come, first serve basis. Once they accept the reservation will show up on their account.";
		
		/// <summary>
		/// Names are coloured with inline &lt;font color&gt; markup, and {0} receives the other
		/// golfer's name as the sentence reads.
		/// </summary>
		public static string ReservationInviteeDescriptionPast => $"You played a round with <b><font color='#0076BB'>{{0}}</font></b>.";
		public static string ReservationInviteeDescriptionPastSplit =>$"You played a round with <b><font color='#0076BB'>{{0}}</font></b> and split the cost.";

		public static string ReservationInviteeDescriptionInvite => $"You accepted <b><font color='#0076BB'>{{0}}'s</font></b> invitation to play.";
		/// <summary>
		/// {0} is followed by a literal 's, so pass the bare name rather than ToPossessive output.
		/// {1} and {2} fill the date and time slots of "charged on ... at ...".
		/// </summary>
		public static string ReservationInviteeDescriptionSplit =>$"You accepted <b><font color='#0076BB'>{{0}}'s</font></b> invitation to play and split the cost for this round.</br>You will be charged on <b><font color='#0076BB'>{{1}}</font></b> at <b><font color='#0076BB'>{{2}}</font></b>.";
		
		public static string ReservationSubDescriptionPast =>"Write a review";
		public static string ReservationSubDescriptionInvite =>"How does this work?";

		public static string ReservationBtnTxtInvite1 =>"Invite Friends";
		public static string ReservationBtnTxtInvite2 =>"View & Modify Invites";

		public static string ReservationBtnTxtSplit =>"Invite Friends";
		
		public static string ReservationBtnTxtDefault =>"Find Friends";

		/// <summary>
		/// The golfer count is fixed at 1 in the text. Only the date goes into {0} and the time
		/// into {1}.
		/// </summary>
		public static string ReservationDetailsFull => $"You will be charged for <b>1 golfer</b> on <b>{{0}}</b> at <b>{{1}}</b>.";
		/// <summary>
		/// Split2, Split2NoGolfers and Split2Plural cover one, zero and several accepted golfers.
		/// The placeholder indices shift between them: Split2Plural puts the count in {0} and the
		/// date and time in {1} and {2}, while the other two use {0} and {1} for date and time.
		/// </summary>
		public static string ReservationDetailsSplit2 =>$"<b><font color='#0076BB'>1 golfer</font></b> has accepted, you will be charged for any remaining spots on <b><font color='#0076BB'>{{0}}</font></b> at <b><font color='#0076BB'>{{1}}</font></b>.";
		public static string ReservationDetailsSplit2NoGolfers => $"Currently no one has accepted your invite, you will be charged for any remaining spots on <b><font color='#0076BB'>{{0}}</font></b> at <b><font color='#0076BB'>{{1}}</font></b>.";
		public static string ReservationDetailsSplit2Plural => $"<b><font color='#0076BB'>{{0}} golfers</font></b> have accepted, you will be charged for any remaining spots on <b><font color='#0076BB'>{{1}}</font></b> at <b><font color='#0076BB'>{{2}}</font></b>.";
	
		public static string FriendListTitlePlay=>"Invite to play";
		public static string FriendListTitlePay =>"Invite to pay";
		public static string FriendListTitle => "Friends";
		public static string FriendListTitleMyFriends => "My Friends";
		/// <summary>
		/// Adds no possessive itself: string.Format(FriendListTitleTheirFriendsFormat, "Sam's")
		/// gives "Sam's Friends". A caller can build that argument with ToPossessive.
		/// </summary>
		public static string FriendListTitleTheirFriendsFormat => "{0} Friends";

		public static string InviteFriendsSuccessMessage => "Well done!";

		public static string InviteFriendsConfirmTitle => "Confirm";
		public static string InviteFriendsConfirmMessage => "Are you sure you want to modify your invites?";
		public static string InviteFriendsConfirmBtn1 => "Yes";
		public static string InviteFriendsConfirmBtn2 => "Cancel";

		public static string InviteFriendsCantSelectError1 => "You have reached the maximum number of invites.";
		public static string InviteFriendsCantSelectError2 => "You cannot remove this person.";
	
		public static string StatusRejected => "Rejected";
		public static string StatusAccepted => "Accepted";
		public static string StatusPending => "Pending";
		public static string StatusNewInvite => "New Invite";

		public static string ViewProfile => "View Profile";
		public static string Remove => "Remove Invite";
		public static string Close => "Close";

		/// <summary>
		/// Not interpolated, so the single-brace {0} to {3} are live placeholders: a name, a place,
		/// and two date parts, as the sentence reads.
		/// </summary>
		public static string AcceptInviteMessage => "You accepted <b>{0}'s</b> invite to play at <b>{1}</b> on <b>{2}, {3}</b>.";

		public static string InviteByEmail => "Friend's email";
		public static string InviteEmailTitle => "Email Invite";
		/// <summary>
		/// The escaped quotes and &lt;b&gt; tags are part of the text, and the quoted label matches
		/// InviteEmailActionBtn.
		/// </summary>
		public static string InviteEmailDescription => "Enter a valid email address below and select <b>\"Add To Invites\"</b> to send an invite to your friend's <b>email</b>.";
		public static string InviteEmailActionBtn => "Add To Invites";

		public static string InviteFriendsConfirmCloseTitle => "Are you sure?";
		public static string InviteFriendsConfirmCloseMessage => "You will lose recent changes by navigating away";
		public static string InviteFriendsConfirmCloseBtn1 => "Yes, I'm sure";
		public static string InviteFriendsConfirmCloseBtn2 => "Cancel";
	
		public static string ModifyBtn => "Apply Changes";
		public static string SaveBtn => "Invite Friends";
		public static string ModifyInvitePlayBtn => "Modify Invites";
		public static string InvitePlayBtn => "Invite to Play";


		/// <summary>
		/// A field, so BrandName is read once when the class initializes. Static field initializers
		/// run in textual order and BrandName is declared earlier, so its value is already set at
		/// that point; later changes to BrandName do not show up here.
		/// </summary>
		public static string JoinGnSms =
			$"Join {BrandName} and book tee times 24/7 🏌\uFE0F www.cylera.example/account/create";
		
		public static string FriendAccepted => "Friend Request Accepted!";
		public static string FriendRejected => "Friend Request Declined";
		public static string FriendError  => "Friend Request Error";

		public static string FriendRequestError1 => "At this time you are not able to send a friend request to this user.";
		/// <summary>
		/// Expression-bodied, so it always returns ErrorUnknown's text as it is at the time of the
		/// read.
		/// </summary>
		public static string FriendRequestError2 => ErrorUnknown;

		public static string HandicapFiledTitle => "Handicap Index";
		public static string HandicapFieldPlusOptionTitle=>"Plus (+) HCP";
		/// <summary>
		/// {0} takes the upper bound of the allowed range. The plus variant below writes its range
		/// literally.
		/// </summary>
		public static string HandicapFieldMessage => "Enter a value between 0 to {0}";
		public static string HandicapFieldPlusMessage => "Enter a value between +10.0 to +0.1";
		public static string HandicapErrorMessage => "Enter a valid Handicap Index.";
	}
}
