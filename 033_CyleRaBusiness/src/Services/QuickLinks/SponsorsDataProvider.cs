using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Providers;

namespace CyleRa.Business.Services.QuickLinks
{
	/// <summary>
	/// A data provider for Sponsor Data from the app configuration.
	/// Falls back to hardcoded data in the App if the configuration is not available
	/// </summary>
	public class SponsorsDataProvider : ISponsorsDataProvider
	{
		#region Datasource

		/// <summary>
		/// Returns a completed task; the config is read synchronously and, unlike quick links, this
		/// does not wait for the config to finish loading.
		/// </summary>
		public Task<IList<SponsorItem>> GetSponsors()
		{			
			IList<SponsorItem> items = null;
			
			try
			{
				var sponsorsConfig = AppConfigService.Configs.Sponsors;
				// A disabled config gives an empty list, which suppresses sponsors entirely
				// instead of falling back to defaults.
				if(sponsorsConfig.IsEnabled == false)
				{
					items = new List<SponsorItem>();
					return Task.FromResult(items);
				}

				// A null Sponsors list from an enabled config leads to the default data below; an
				// empty list is returned as it is.
				items = sponsorsConfig.Sponsors;
			}
			catch(Exception ex)
			{
				// Failures such as config not being available yet are logged, and then the
				// defaults are used.
				ExceptionService
					.LogException(ex, $"{nameof(SponsorsDataProvider)}", $"{nameof(GetSponsors)}");
			}

			// If we don't have any data, then use default data.
			if (items == null)
			{
				items = GetDefaultData();
			}

			// Return the items
			return Task.FromResult(items);
		}

		/// <summary>
		/// Gets the default sponsor data.
		/// </summary>
		/// <returns>The default data.</returns>
		public static IList<SponsorItem> GetDefaultData()
		{
			// The second entry has no DestinationUrl, so consumers have to allow a null link.
			return new List<SponsorItem>()
			{
				new SponsorItem
				{
					Title = "Official Rental Car Sponsor",
					Subtitle = "Avis",
					ImageUrl = "http://assets.teetimes.example/gn3/images/sponsors/Sponsor_Avis_3x.png",
					DestinationUrl = "https://www.avis.com/cylera",
				},
				new SponsorItem
				{
					Title = "Book your next round with Mastercard",
					Subtitle = "MasterCard",
					ImageUrl = "http://assets.teetimes.example/gn3/images/sponsors/Sponsor_Mastercard_3x.png"
				}
			};
		}

		#endregion
	}
}
