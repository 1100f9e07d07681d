/*
 * Fills the friend-suggestion panel row. It sets a fixed title and builds a subtitle in which the
 * words "name" and "email" are bold and coloured grey_800. It hides the suggestion header when the
 * suggestion list is empty. The three text views are looked up again each time a property is read.
 */
using System;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.Utils;


namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
  public class FriendsSuggestionPanelViewHolder : BaseClickableViewHolder
  {

    #region public properties and fields
    TextView Title => ItemView.FindViewById<TextView>(Resource.Id.textView);
    TextView SubTitle => ItemView.FindViewById<TextView>(Resource.Id.textView2);
    TextView SuggestionHeader => ItemView.FindViewById<TextView>(Resource.Id.textView3);
    #endregion

    #region Constructors
    public FriendsSuggestionPanelViewHolder(View itemView)
      : base(Resource.Id.selectable, itemView)
    {
    }
    #endregion

    #region Public Methods
    public virtual void SetUi(bool suggestionListIsEmpty)
    {
      Title.Text = CommonText.FriendSearchPanelTitle;

      var subTitleSpannableStringBuilder = new SpannableStringBuilder(CommonText.FriendSearchPanelSubTitle);

      var boldColor = new Color(ItemView.Context.GetColor(Resource.Color.grey_800));

      // A span object can be attached only once per text, and setting it again moves it, so each
      // word needs its own colour span.
      var boldTextForegroundSpan = new ForegroundColorSpan(boldColor);
      var boldTextForegroundSpan2 = new ForegroundColorSpan(boldColor);


      var nameString = "name";
      var emailString = "email";

      // The search ignores case, so "Name" or "EMAIL" also matches. For a subtitle such as "Search
      // by name or email", name spans 10 to 14 and email spans 18 to 23. Only the first occurrence
      // of each word is styled, and the subtitle must contain both words; otherwise IndexOf
      // returns -1 and the span would start before the text.
      var indexOfName = CommonText.FriendSearchPanelSubTitle.IndexOf(nameString, StringComparison.OrdinalIgnoreCase);
      var indexOfEmail = CommonText.FriendSearchPanelSubTitle.IndexOf(emailString, StringComparison.OrdinalIgnoreCase);

      // Exclusive-exclusive spans do not stretch over text inserted at either edge.
      subTitleSpannableStringBuilder.SetSpan(new StyleSpan(TypefaceStyle.Bold), indexOfName, indexOfName + nameString.Length, SpanTypes.ExclusiveExclusive);
      subTitleSpannableStringBuilder.SetSpan(new StyleSpan(TypefaceStyle.Bold), indexOfEmail, indexOfEmail + emailString.Length, SpanTypes.ExclusiveExclusive);


      subTitleSpannableStringBuilder.SetSpan(boldTextForegroundSpan, indexOfName, indexOfName + nameString.Length, SpanTypes.ExclusiveExclusive);
      subTitleSpannableStringBuilder.SetSpan(boldTextForegroundSpan2, indexOfEmail, indexOfEmail + emailString.Length, SpanTypes.ExclusiveExclusive);

      
      SubTitle.TextFormatted = subTitleSpannableStringBuilder;
      // Invisible keeps the header's space in the layout, so the panel height stays the same
      // whether the list is empty or not.
      SuggestionHeader.Visibility = suggestionListIsEmpty ? ViewStates.Invisible : ViewStates.Visible;
    }

    #endregion
  }

}
