using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Newtonsoft.Json;
using Akavache;
using CyleRa.Business.Service;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Providers;
using CyleRa.Mobile.QuickLinks.JsonConverters;
using Cylera.Mobile.Services.Common.Providers;
using System.Net.Http;
using System.Collections.Generic;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Services.QuickLinks
{
	/// <summary>
	/// A data provider implementation for QuickLinks datasources.
	/// </summary>
	public class QuickLinksDataProvider : IQuickLinksDataProvider
	{
		/// <summary>
		/// The quick links data cache key.
		/// </summary>
		const string QuickLinksDataCacheKey = "QuickLinksDataProvider.QuickLinksData.v2";

		/// <summary>
		/// The timeout used for serving requests made to this api.
		/// </summary>
		public static int RequestTimeout = 10;

		/// <summary>
		/// The cache provider.
		/// </summary>
		readonly ISecureCacheProvider cacheProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:CyleRa.Business.Services.QuickLinks.QuickLinksDataProvider"/> class.
		/// </summary>
		public QuickLinksDataProvider(ISecureCacheProvider cacheProvider)
		{
			// A null cache provider fails here at construction rather than later; the field is
			// kept but the cache calls below go through BlobCache.InMemory directly.
			this.cacheProvider = cacheProvider ?? throw new ArgumentNullException(nameof(cacheProvider));
		}

		#region Caching

		/// <summary>
		/// Gets the quick links data.
		/// </summary>
		/// <returns>The quick links data.</returns>
		public async Task<QuickLinksData> GetQuickLinksData()
		{
			// A missing or expired key surfaces from Akavache as KeyNotFoundException, which is
			// mapped to null so the caller treats it as "not cached".
			try
			{
				return await BlobCache.InMemory.GetObject<QuickLinksData>(QuickLinksDataCacheKey);
			}
			catch (KeyNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// Sets the quick links data.
		/// </summary>
		/// <returns>The quick links data.</returns>
		async Task SetQuickLinksData(QuickLinksData data)
		{
			// The old entry is invalidated before inserting so the ten minute expiry always
			// restarts from this write.
			await BlobCache.InMemory.Invalidate(QuickLinksDataCacheKey);
			await BlobCache.InMemory.InsertObject(QuickLinksDataCacheKey, data, TimeSpan.FromMinutes(10));
		}

		#endregion

		/// <summary>
		/// Gets the quick links.
		/// </summary>
		/// <returns>The quick links.</returns>
		public async Task<IList<QuickLinkSection>> GetQuickLinks()
		{
			QuickLinksData data = null;

			try
			{
				// The config must be loaded first, because its Version decides whether cached data
				// is stale and its DataUrl is where fresh data comes from.
				await AppConfigService.Shared.WaitForConfigLoad();

				var quickLinksConfig = AppConfigService.Configs.QuickLinks;
				var configDataVersion = quickLinksConfig.Version;

				// Get the data from cache if available
				data = await GetQuickLinksData();

				// If no data in cache or data in cache is outdated...
				if (data == null || data?.Version < configDataVersion)
				{
					// Configure a client request to get the new data
					var url = quickLinksConfig.DataUrl;
					// DisableCaching stops the native handler from serving a stale HTTP response,
					// so a version bump always reaches the server.
					var http = new HttpClient(new ModernHttpClient.NativeMessageHandler { DisableCaching = true });
					// RequestTimeout is in seconds; the default 10 gives a ten second limit for
					// the whole request.
					http.Timeout = new TimeSpan(0, 0, RequestTimeout);

					// Get the resource and process the response
					var response = await http.GetAsync(url);
					// A non-success status throws here and is handled by the catch below, so an
					// error page is never parsed as data.
					response.EnsureSuccessStatusCode();
					var responseContent = await response.Content.ReadAsStringAsync();

					// The custom converters are needed to read section and item entries from the
					// JSON.
					data = JsonConvert.DeserializeObject<QuickLinksData>(responseContent, new QuickLinkSectionConverter(), new QuickLinkItemConverter());
					// The version is stamped from the config, not the payload, so the next call
					// compares the cache against the same config value; with config 3 and cached 2
					// the data is fetched again.
					data.Version = configDataVersion;

					// Cache this latest data
					await SetQuickLinksData(data);
				}
			}
			catch(Exception ex)
			{
				// Any failure, whether config, network, parsing or caching, is logged and
				// swallowed; data then holds whatever was last assigned, possibly null.
				ExceptionService
					.LogException(ex, $"{nameof(QuickLinksDataProvider)}", $"{nameof(GetQuickLinks)}");
			}

			// If we still don't have data then use the default data
			if (data == null)
			{
				// Defaults are not cached, so every call that falls back here tries the remote
				// fetch again next time.
				data = GetDefaultData();
			}

			// Sections may be null if the remote JSON omitted them; only a null data object is
			// replaced by defaults.
			return data.Sections;
		}

		/// <summary>
		/// The default data to use for quicklinks.
		/// </summary>
		/// <returns>The default data.</returns>
		public static QuickLinksData GetDefaultData()
		{
			// These built-in sections are shown when there is neither cached nor remote data, and
			// they carry no Version.
			var quickLinks = new List<QuickLinkSection>
			{
				// First row of "hotdeals" images
				new QuickLinkSection()
				{
					Title = "Explore these deals",
					RowHeight = 128,
					RowHeightTablet = 144,
					ItemTintColor = "#000000",
					ItemTintAlpha = 0.35f,
					Items = new List<QuickLinkItem>()
					{
						new QuickLinkItem
						{
							Id = "AwABCQgEBAMCBwEJBAYMBw",
							WidthSpan = GridItemWidth.Half,
							Title = "Today's Hot Deals",
							Subtitle = "Hot Deal Tee Times",
							ImageUrl = "http://cdn.teetimes.example/2017DEC19/en-US/img/vip/viperks-1.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&hotdealsonly=true"
						},
						new QuickLinkItem
						{
							Id = "DgcCDQ8NBwkPCwgOBAwGDw",
							WidthSpan = GridItemWidth.Half,
							Title = "Saturday's Tee Times",
							Subtitle = "Weekend plans start here",
							ImageUrl = "http://cdn.teetimes.example/2017DEC19/en-US/img/vip/viperks-2.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&q=saturday+tee+times"
						},
						new QuickLinkItem
						{
							Id = "Cg4KDAgEAQEACQ0DBAEBBg",
							WidthSpan = GridItemWidth.Half,
							Title = "Top Rated Courses",
							Subtitle = "Rated by golfers like you",
							ImageUrl = "http://cdn.teetimes.example/2017DEC19/en-US/img/vip/viperks-4.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&sortby=Facilities.Rating.1"
						},
						new QuickLinkItem
						{
							Id = "AQIIAgkODAIKBQACBAkJAg",
							WidthSpan = GridItemWidth.Half,
							Title = "Courses Nearby",
							Subtitle = "Courses only a drive away",
							ImageUrl = "http://cdn.teetimes.example/2017DEC19/en-US/img/vip/viperks-3.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25"
						}
					}
				},
				// Second row of "hotdeals" images
				new QuickLinkSection()
				{
					RowHeight = 144,
					RowHeightTablet = 162,
					Items = new List<QuickLinkItem>()
					{
						new QuickLinkItem
						{
							Id = "Bg8ECw4JBwwBCQoPBAcKBg",
							WidthSpan = GridItemWidth.WideSingleItems,
							ImageUrl = "http://assets.teetimes.example/gn3/images/quick_links/vip_ad_wide_2x.png",
							DestinationUrl = "https://www.teetimes.example/vip"
						},
					}
				},
				// Golf destinations side by side
				new QuickLinkSection()
				{
					Title = "Traveling? Great golf destinations",
					RowHeight = 96,
					RowHeightTablet = 112,
					ItemTintColor = "#000000",
					ItemTintAlpha = 0.5f,
					Items = new List<QuickLinkItem>()
					{
						new QuickLinkItem
						{
							Id = "BQ0HBg0IDQ4ACQAFBAMJCw",
							WidthSpan = GridItemWidth.Half,
							Title = "Orlando, FL",
							Subtitle = "Courses",
							ImageUrl = "http://www.teetimes.example/Content/images/orlando.jpg",
							DestinationUrl = $"https://www.teetimes.example/tee-times/search#radius=25&latitude=28.538336&longitude=-81.379234&q=Orlando%2C+FL"
						},
						new QuickLinkItem
						{
							Id = "AQUBAA0HBg0ABwoJBAAOCQ",
							WidthSpan = GridItemWidth.Half,
							Title = "Las Vegas, NV",
							Subtitle = "Courses",
							ImageUrl = "http://www.teetimes.example/Content/images/vegas.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&latitude=36.114647&longitude=-115.172813&q=Las+Vegas%2C+NV"
						},
						new QuickLinkItem
						{
							Id = "CwADAQ0IBQELDw8GBAgNBg",
							WidthSpan = GridItemWidth.Half,
							Title = "Phoenix, AZ",
							Subtitle = "Courses",
							ImageUrl = "http://www.teetimes.example/Content/images/phoenix.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&latitude=33.448376&longitude=-112.074036&q=Phoenix%2C+AZ"
						},
						new QuickLinkItem
						{
							Id = "CwENBggKCQoICAkJBAAFCw",
							WidthSpan = GridItemWidth.Half,
							Title = "Palm Springs, CA",
							Subtitle = "Courses",
							ImageUrl = "http://www.teetimes.example/Content/images/palmsprings.jpg",
							DestinationUrl = "https://www.teetimes.example/tee-times/search#radius=25&latitude=33.830296&longitude=-116.545292&q=Palm+Springs%2C+CA"
						}
					}
				}
			};

			// Version is left at its default here, and this object is never written to the cache.
			return new QuickLinksData
			{
				Sections = quickLinks
			};
		}
	}
}
