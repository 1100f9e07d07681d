/*
 * Fills an activity feed item holder from an item: title, date, action buttons, row clickability,
 * the image tap handler, and a body whose hyperlink phrases become bold clickable spans. The spans
 * are built around the holder's OnUrlClicked, so that callback must be set before Bind. When
 * tapped, HyperlinkAttributeSpan passes its attribute's destination URL to that callback.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers;
using CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Helpers
{
	public static class ViewHolderBindingHelper
	{
		public static void Bind(ActivityFeedItemViewHolder viewHolder, ActivityFeedItem item)
		{
			// Only items with a destination URL make the whole row clickable.
			bool hasPrimaryAction = !string.IsNullOrEmpty(item.DestinationUrl);
			viewHolder.SetHasPrimaryAction(hasPrimaryAction);
			viewHolder.DateLabel.Text = item?.DateText;
			viewHolder.TitleLabel.Text = item?.TitleText;
			viewHolder.Actions = item.Actions;
			SpannableString spannableString = GetSpannableString(item?.BodyText, item?.BodyTextAttributes, viewHolder.OnUrlClicked);
			viewHolder.BodyLabel.TextFormatted = spannableString;

			// The invite type is tested first, so an item matching both types gets the profile
			// handler.
			if (item is ReservationInviteActivityItem reservationInviteItem)
			{
				viewHolder.ImageViewOnClick = reservationInviteItem.ProfileOnClick;
			}
			else if (item is ReservationActivityItem reservationActivityItem)
			{
				viewHolder.ImageViewOnClick = reservationActivityItem.FacilityOnClick;
			}
		}

		private static ISpanned FromHtml(string html)
		{
			// Android N and later take the mode overload; older versions offer only the deprecated
			// one-argument call, hence the suppressed warning.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				return Html.FromHtml(html, FromHtmlOptions.ModeLegacy);
			}
			else
			{
	#pragma warning disable 618
				return Html.FromHtml(html);
	#pragma warning restore 618
			}
		}

		/// <summary>
		/// Returns null when there is no text, which leaves the body label empty; text without an
		/// attribute list is shown unstyled.
		/// </summary>
		private static SpannableString GetSpannableString(string text, System.Collections.Generic.IList<TextAttribute> textAttributes, Action<string> onUrlClicked)
		{
			if (string.IsNullOrEmpty(text))
			{
				return null;
			}

			SpannableString spannableString = new SpannableString(text);
			if (textAttributes != null)
			{
				foreach (TextAttribute attribute in textAttributes)
				{
					// Only the first case-insensitive match is styled: for the body "Join us at
					// Lane 5" and the attribute text "lane 5", start is 11 and end is 17.
					int startIndex = text.IndexOf(attribute.Text, StringComparison.CurrentCultureIgnoreCase);
					if (startIndex == -1)
					{
						continue;
					}

					// Attributes of other kinds get no span.
					if (attribute is HyperlinkTextAttribute)
					{
						int start = startIndex;
						int end = startIndex + attribute.Text.Length;
						spannableString.SetSpan(new HyperlinkAttributeSpan(attribute as HyperlinkTextAttribute, onUrlClicked), start, end, 0);
						spannableString.SetSpan(new StyleSpan(TypefaceStyle.Bold), start, end, 0);
					}
				}
			}
			return spannableString;
		}
	}

	public class HyperlinkAttributeSpan : ClickableSpan
	{
		public Action<string> OnUrlClicked { get; protected set; }
		public HyperlinkTextAttribute Attribute { get; protected set; }

		public HyperlinkAttributeSpan(HyperlinkTextAttribute attribute, Action<string> onUrlClicked)
		{
			Attribute = attribute;
			OnUrlClicked = onUrlClicked;
		}

		public override void UpdateDrawState(TextPaint ds)
		{
			base.UpdateDrawState(ds);
			// Keeps the base link drawing but drops the underline; the bold comes from the
			// separate StyleSpan.
			ds.UnderlineText = false;
		}

		public override void OnClick(Android.Views.View widget)
		{
			OnUrlClicked?.Invoke(Attribute?.DestinationUrl);
		}
	}
}
