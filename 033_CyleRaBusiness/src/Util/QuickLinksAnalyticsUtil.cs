/*
 * Logs quick link taps and sponsor events, and collects a capped, comma-joined trail of tapped
 * non-sponsor links. Each tap first appends a tag to the static dataElements list. It then sends
 * either a sponsorship click or a quick link tap event. TrackingMetadata joins the list lazily and
 * caches the result until the next append or clear.
 */
using System;
using System.Collections.Generic;
using CyleRa.Business.Service;
using CyleRa.Mobile.QuickLinks.Models;

namespace CyleRa.Business.Util
{
	public static class QuickLinksAnalyticsUtil
	{
		const string delim = ",";
		/// <summary>
		/// At most 15 tags are kept; taps beyond that are not recorded until ClearTrackingMetadata
		/// runs.
		/// </summary>
		static int TrackingMetadataMaxCount = 15;
		static int StringMaxSize = 36;

		static string _trackingMetadata = null;
		static IList<string> dataElements = new List<string>();
		static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

		#region Curated Event

		public static void OnQuickLinkTap(QuickLinkItem item)
		{
			AppendTrackingMetadata(item);

			if(item is SponsorItem)
			{
				OnSponsorClick(item as SponsorItem);
				return;
			}

			LogQuickLinkEvent("Tap", GetQuickLinkItemLabel(item));
		}

		#endregion

		#region Sponsor Events

		public static void OnSponsorImpression(SponsorItem sponsor)
		{
			LogSponsorEvent("Impression", GetSponsorItemLabel(sponsor));
		}

		public static void OnSponsorClick(SponsorItem sponsor)
		{
			LogSponsorEvent("Click", GetSponsorItemLabel(sponsor));
		}

		#endregion

		#region Tracking Metadata

		public static string TrackingMetadata
		{
			get
			{
				if ( _trackingMetadata == null )
				{
					// An empty list leaves the cache null, so an empty string is returned and the
					// join is tried again on the next read.
					if (dataElements?.Count > 0)
					{
						_trackingMetadata = string.Join(delim, dataElements);
					}
				}
				return _trackingMetadata ?? string.Empty;
			}
		}

		public static void AppendTrackingMetadata(QuickLinkItem item)
		{
			if (item is SponsorItem) return;

			try
			{
				var encodedId = EscapeString(GetId(item));
				var encodedTitle = EscapeString(GetTitle(item));
				// The tag is the escaped id and title joined by a dot, e.g. id "12" and title "Tee
				// Times" give "12.Tee%20Times".
				var tag = $"{encodedId}.{encodedTitle}";

				if (dataElements?.Count < TrackingMetadataMaxCount)
				{
					dataElements?.Add(tag);

					_trackingMetadata = null;
				}
			}
			catch (Exception) { }
		}

		public static void ClearTrackingMetadata()
		{
			dataElements?.Clear();

			_trackingMetadata = null;
		}

		static string EscapeString(string s)
		{
			// Truncation to 36 characters happens before escaping, so the escaped text can be
			// longer than 36.
			if (s.Length > StringMaxSize)
			{
				s = s.Substring(0, StringMaxSize);
			}
			return Uri.EscapeDataString(s);
		}

		#endregion

		#region Helper Methods

		static string GetId(QuickLinkItem item) => item?.Id ?? "0";

		static string GetTitle(QuickLinkItem item) => item?.Title ?? "Unknown Item";

		/// <summary>
		/// A null item makes the whole chain null, which gives the fallback text.
		/// </summary>
		static string GetRowSpan(QuickLinkItem item) => item?.WidthSpan.ToString() ?? "Unknown Row Span";

    private static string GetQuickLinkItemLabel(QuickLinkItem item) => $"{GetTitle(item)} {GetId(item)} {GetRowSpan(item)}";

		private static string GetSponsorItemLabel(SponsorItem item) => $"{item.Subtitle ?? "Unknown Sponsor"} - Quick Links";

    private static void LogQuickLinkEvent(string action, string label) => Analytics.OnEvent("quickLinks", "Quick Links", action, label);

    private static void LogSponsorEvent(string action, string label) => Analytics.OnEvent("sponsorship", "Sponsorship", action, label);

    #endregion
  }
}
