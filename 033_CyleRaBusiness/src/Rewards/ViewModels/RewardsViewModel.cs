/*
 * Builds the rewards dashboard for the signed-in user and hands it to an IRewardsViewManager as an
 * ordered list of display items. A reload runs on a background task. A volatile flag makes
 * overlapping reloads return early. Five service fetches run in parallel and store their results
 * in shared fields, and the item builders read those fields afterward, so the builders depend on
 * the fetches having finished. Init sets the info configs and the default savings text that the
 * builders and tap handlers read later. Every view call is marshalled through
 * InvokeActionOnUiThread.
 */
using CyleRa.Checkout.Service;
using CyleRa.Business.Rewards.Model;
using CyleRa.Business.Rewards.Model.DataContracts;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Business.Rewards.ViewManagers;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards;
using CyleRa.Mobile.Rewards.Service;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Resources;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Model;
using SolreZo.AppConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Social.ViewModels;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service.Api;

namespace CyleRa.Business.Rewards.ViewModels
{
	/// <summary>
	/// Subclasses override the virtual fetch and build steps. AddLegacyDealPassRewardsSection is an
	/// empty hook for extra items.
	/// </summary>
	public class RewardsViewModel
	{
		/// <summary>
		/// These service properties resolve through Locator on every access; nothing is cached in
		/// fields.
		/// </summary>
		protected IAuthenticationService AuthService => Locator.Get<IAuthenticationService>();
		protected IRewardsService RewardsService => Locator.Get<IRewardsService>();
		protected ICyleRaInvoiceService InvoiceApi => Locator.Get<ICyleRaInvoiceService>();
		protected IStringLocalizerService LocalizerService => Locator.Get<IStringLocalizerService>();
		/// <summary>
		/// The `as` cast yields null when the registered geolocator is not a
		/// CrossGeolocatorProvider.
		/// </summary>
		protected CrossGeolocatorProvider GeolocatorProvider => Locator.Get<IGeolocatorProvider>() as CrossGeolocatorProvider;
		protected MenuAdConfig MenuAdConfig => AppConfigService.Configs.MenuAdConfig;
		/// <summary>
		/// Null when AppConfigService.Configs is null; Init then falls back to built-in defaults
		/// for every info section.
		/// </summary>
		protected RewardsConfig RewardsConfig => AppConfigService.Configs?.Rewards;
		protected RewardInfoConfigs RewardsInfo { get; set; }
		protected RewardInfoConfigs RewardsTeeTimeCreditInfo { get; set; }
		protected RewardInfoConfigs RewardsWorryFreeInfo { get; set; }
		protected RewardInfoConfigs CombinedInfo { get; set; }
		protected string TermsAndConditionHtml { get; set; }
		protected string TermsAndConditionUrl { get; set; }
		protected string TermsAndConditionTitle { get; set; }
		protected IRewardsViewManager viewManager;
		/// <summary>
		/// Volatile so that a reload running on a pool thread sees the value written by another
		/// thread.
		/// </summary>
		private volatile bool isReloadingDashboard = false;
		protected RewardsProfile rewardsProfile;
		protected List<WorryFreeCredit> worryFreeCreditList;
		protected List<TeeTimeCredit> teeTimeCreditList;
		protected string actualSavings;
		/// <summary>
		/// Assigned in GetRewardItemsAndSort and null before it runs; both tee time credit filters
		/// read it.
		/// </summary>
		protected int[] teeTimeCreditIdArray;
		protected RewardItemType teeTimeCreditImage;
		/// <summary>
		/// Stays "0" until GetWaivedFeeCreditsCount replaces it with a digit count or "∞".
		/// </summary>
		protected string waivedFeeCreditsCount = "0";

		public RewardsViewModel(IRewardsViewManager viewManager)
		{
			this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
		}

		public virtual void Init()
		{
			// Each info section uses its configured value when present and otherwise a default
			// with its own URL, height and title.
			RewardsInfo = RewardsConfig?.RewardsInfo ?? new RewardInfoConfigs()
			{
				Url = RewardsConstants.RewardsInfoURL,
				Height = 450,
				Title = "Rewards"
			};
			RewardsTeeTimeCreditInfo = RewardsConfig?.TeeTimeCreditInfo ?? new RewardInfoConfigs()
			{
				Url = RewardsConstants.RewardsTeeTimeCreditInfoURL,
				Height = 425,
				Title = "Tee Time Credits"
			};
			RewardsWorryFreeInfo = RewardsConfig?.WorryFreeInfo ?? new RewardInfoConfigs()
			{
				Url = RewardsConstants.RewardsWorryFreeInfoURL,
				Height = 450,
				Title = "Worry Free Credits"
			};
			CombinedInfo = RewardsConfig?.CombinedInfo ?? new RewardInfoConfigs()
			{
				Url = RewardsConstants.CombinedInfoURL,
				Height = 450,
				Title = "Rewards Info"
			};
			TermsAndConditionHtml = RewardsConfig?.TermsAndConditionHtml ?? RewardsModuleResource.TermsAndCondition;
			TermsAndConditionUrl = RewardsConfig?.TermsAndConditionUrl ?? "https://www.golfsite.example/my-legacy-dealpass-rewards";
			TermsAndConditionTitle = RewardsConfig?.TermsAndConditionTitle ?? RewardsModuleResource.TermsAndConditionTitle;

			var currency = LocalizerService["defaultCurrencySymbol"];
			// Normalises a null or blank symbol to empty. For example, "$" gives "$0" and a
			// missing symbol gives "0".
			currency = string.IsNullOrWhiteSpace(currency) ? string.Empty : currency;
			// Default savings text, kept when GetActualSavingsAsync finds no savings attribute.
			actualSavings = currency + "0";

			viewManager.SetLoginText(RewardsModuleResource.LoginTitle, RewardsModuleResource.LoginMessage, RewardsModuleResource.LoginBtnLabel);
			
			AppAnalytics.ReportRewardsScreen();
		}

		/// <summary>
		/// Fire-and-forget: ReloadRewardsAsync catches its own errors, so the returned task is not
		/// awaited.
		/// </summary>
		public virtual void ReloadRewards() => Task.Run(ReloadRewardsAsync);

		protected virtual async Task ReloadRewardsAsync()
		{
			// A reload that is already in progress makes later calls return without doing
			// anything.
			if(isReloadingDashboard)
			{
				return;
			}
			isReloadingDashboard = true;
			IsBusy(true);
			try
			{
				// An unauthenticated user only gets the login view; no data is fetched.
				bool isAuthenticated = await AuthService.IsAuthenticated();
				if(!isAuthenticated)
				{
					ShowLoginView(true);
				}
				else
				{
					ShowLoginView(false);
					string userEmail = await GetUserProfileEmailAsync();
					// Each fetch writes its own field. If any of them throws, WhenAll rethrows,
					// the catch reports it, and the list is not rebuilt.
					await Task.WhenAll(GetRewardsProfileAsync(userEmail),
						GetWorryFreeCreditsAsync(userEmail),
						GetActualSavingsAsync(userEmail),
						GetCustomersTeeTimeCreditsAsync(userEmail),
						GetWaivedFeeCreditsCount(userEmail));

					// The sponsor item is null when ads are disabled or not allowed, and the
					// builder then skips it.
					var sponsorItem = await GetSponsorItemAsync();

					var rewardList = GetRewardItemsAndSort(sponsorItem);

					ReloadRewardItems(rewardList);
				}
			}
			catch (Exception ex)
			{
				OnError(ex);
			}
			// Runs after both the success path and the catch path, so the spinner and the flag are
			// always reset.
			IsBusy(false);
			isReloadingDashboard = false;
		}
		protected virtual async Task<RewardSponsorItem> GetSponsorItemAsync()
		{
			if (await ShouldAddAdsAsync())
			{
				return new RewardSponsorItem()
				{
					ImageUrl = MenuAdConfig.CreativeURL,
					Url = MenuAdConfig.DestinationURL,
					clickAction = () => OpenUrl(MenuAdConfig.DestinationURL)
				};
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Marshals opening the ad destination onto the UI thread for the sponsor item's click
		/// action.
		/// </summary>
		protected virtual void OpenUrl(string destinationURL) => InvokeActionOnUiThread(() => viewManager.OpenUrl(MenuAdConfig.DestinationURL));

		protected virtual async Task<bool> ShouldAddAdsAsync()
		{
			try
			{
				// Any exception, such as a failed geolocation lookup, counts as not allowed and
				// hides the ad.
				return MenuAdConfig.Enabled && await IsAllowedAsync();
			}
			catch (Exception)
			{
				return false;
			}
		}

		protected virtual async Task<bool> IsAllowedAsync()
		{
			// Location is only checked when the ad is geo-specific; otherwise the ad is always
			// allowed.
			return !MenuAdConfig.IsGeoSpecific || (MenuAdConfig.IsGeoSpecific && await GeolocatorProvider.CheckIfAllowedByGeoAsync(MenuAdConfig.GeoAvailability));
		}

		protected virtual async Task<string> GetUserProfileEmailAsync()
		{
			UserProfile userProfile = await AuthService.GetUserProfileAsync(false);
			if(userProfile == null)
			{
				// OnError only logs this exception to the console and does not show it in the
				// view.
				throw new UserProfileNullException();
			}
			return userProfile.EmailAddress;
		}

		protected virtual async Task<RewardsProfile> GetRewardsProfileAsync(string UserEmail)
		{
			// Stored in a field that the gauge and side-by-side cards read; a null profile aborts
			// the reload.
			rewardsProfile = await RewardsService.GetCustomerRewardsProfileAsync(UserEmail);
			if (rewardsProfile == null)
			{
				throw new RewardsProfileNullException();
			}
			return rewardsProfile;
		}

		protected virtual async Task<string> GetActualSavingsAsync(string UserEmail)
		{
			var invoice = await InvoiceApi.GetCustomerInfoAsync(UserEmail);
			// Takes the first attribute whose name matches case-insensitively and prefixes its
			// value with the currency symbol, for example "$" + "125" gives "$125".
			foreach (CustomerProfileAttribute customerProfileAttribute in invoice.CustomerProfileAttributes)
			{
				if (customerProfileAttribute.AttributeName.Equals("LanreDor_SavingsActual", StringComparison.InvariantCultureIgnoreCase))
				{
					actualSavings = LocalizerService["defaultCurrencySymbol"] + customerProfileAttribute.AttributeValue;
					return actualSavings;
				}
			}
			return actualSavings;
		}

		protected virtual async Task<List<WorryFreeCredit>> GetWorryFreeCreditsAsync(string UserEmail)
		{
			// A null list is reported with the same exception type as a missing rewards profile.
			worryFreeCreditList = await RewardsService.GetWorryFreeCeditsAsync(UserEmail);
			if (worryFreeCreditList == null) 
			{
				throw new RewardsProfileNullException();
			}
			return worryFreeCreditList;
		}

		protected virtual async Task<List<TeeTimeCredit>> GetCustomersTeeTimeCreditsAsync(string UserEmail)
		{
			teeTimeCreditList = await RewardsService.GetCustomersTeeTimeCreditsAsync(UserEmail);
			if (teeTimeCreditList == null)
			{
				throw new RewardsProfileNullException();
			}
			return teeTimeCreditList;
		}

		protected virtual List<RewardItemBase> GetRewardItemsAndSort(RewardSponsorItem sponsorItem)
		{
			// Allow-list of coupon ids; only tee time credits whose CouponId appears here are
			// shown.
			teeTimeCreditIdArray = new int[] { 5915, 5808, 6375 };
			teeTimeCreditImage = RewardItemType.TeeTimeCredit;
			
			// Item order: gauge, optional sponsor, Rewards header, rewards cards, earned header
			// with up to three rewards, tee time header, the cards for the ShowWaivedFee branch,
			// credits header with up to three credits, then the hook.
			var rewardItems = new List<RewardItemBase>();
			var platformSpecificRewards = GetPlatformSpecificRewardsList();
			var platformSpecificTeeTimeCredits = GetPlatformSpecificTeeTimeCreditsList();
			
			rewardItems.Add(GetGaugeItem());
			if (sponsorItem != null)
			{
				rewardItems.Add(sponsorItem);
			}

			rewardItems.Add(GetHeaderItem(RewardsModuleResource.Rewards));
			rewardItems.Add(GetRewardsSideBySideCards());
			rewardItems.Add(GetHeaderItem(RewardsModuleResource.RewardEarned, platformSpecificRewards));
			rewardItems.AddRange(GetXNumberOfRewards(platformSpecificRewards));
			rewardItems.Add(GetHeaderItem(RewardsModuleResource.TeeTimeCredits));
			// With waived fees on, a Learn More item is left out and savings appears beside waived
			// fees. Otherwise, savings sits in the three-card row.
			if (RewardsConstants.ShowWaivedFee)
			{
				rewardItems.Add(GetAmountSavedAndWaivedFeeCards());
				rewardItems.Add(GetTeeTimeAndWorryFreeCards(platformSpecificTeeTimeCredits.Count));
			}
			else
			{
				rewardItems.Add(GetLearnMoreItem());
				rewardItems.Add(GetTeeTimeWorryFreeAndAmountSavedCards(platformSpecificTeeTimeCredits.Count));
			}
			rewardItems.Add(GetHeaderItem(RewardsModuleResource.AvailableCredits, platformSpecificTeeTimeCredits));
			rewardItems.AddRange(GetXNumberOfTeeTimeCredits(platformSpecificTeeTimeCredits));
			AddLegacyDealPassRewardsSection(rewardItems);

			return rewardItems;
		}

		protected virtual RewardLearnMoreItem GetLearnMoreItem()
		{
			var tabList = new List<RewardInfoConfigs>();
			tabList.Add(RewardsTeeTimeCreditInfo);
			tabList.Add(RewardsWorryFreeInfo);
			// Tapping Learn More opens the combined info modal.
			return new RewardLearnMoreItem(RewardsModuleResource.LearnMoreText, () => viewManager.ShowRewardsInfoModal(CombinedInfo));
		}

		protected virtual void AddLegacyDealPassRewardsSection(List<RewardItemBase> rewardItems)
		{
		}

		protected virtual RewardHeaderItem GetHeaderItem(string headerTitle, List<RewardItemBase> viewAllItemList = null)
		{
			// "View all" appears only for more than three items, matching the three-item cap in
			// CheckCountOfList; five items show three plus "View all".
			var showViewAll = viewAllItemList != null ? viewAllItemList.Count > 3 : false;
			// True only for a null list, which plain section headers pass. A null rewards or
			// credits list from the profile also gives true here.
			var showingAvailableCredits = viewAllItemList == null ? true : false;
			return new RewardHeaderItem(headerTitle, showViewAll, showingAvailableCredits, () => viewManager.ShowAvailableRewards(headerTitle, viewAllItemList), RewardsModuleResource.ViewAll);
		}

		protected virtual RewardGaugeItem GetGaugeItem()
		{
			// A null profile shows 0. For 42 points the display is "42", the info is "42 / 100",
			// and the gauge value is 42f.
			var pointsEarned = (float)(rewardsProfile?.RewardsPoints ?? 0);
			var pointsDisplay = pointsEarned.ToString() ?? "0";
			var pointsEarnedInfo = pointsDisplay + " / 100";
			return new RewardGaugeItem(pointsDisplay, pointsEarnedInfo, pointsEarned);
		}

		protected virtual RewardSideBySideCardsDisplayItem GetRewardsSideBySideCards()
		{
			// With a null profile both value strings are null.
			return new RewardSideBySideCardsDisplayItem(
				RewardsModuleResource.Rewards,
				rewardsProfile?.RewardsAvailable.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsInfo),
				RewardsModuleResource.LifeTimePointsEarned,
				rewardsProfile?.LifetimePoints.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsInfo),
				true
				);
		}

		protected virtual RewardSideBySideCardsDisplayItem GetTeeTimeAndWorryFreeCards(int avaliableTeeTimeCreditsCount)
		{
			int worryFreeCredits = 0;
			// Sums credits expiring strictly after today. Example: 2 credits expiring tomorrow and
			// 1 expiring today give "2".
			foreach (var item in worryFreeCreditList.Where(item => item.ExpiresOn.Date > DateTime.Today.Date))
			{
				worryFreeCredits += item.Credits;
			}
			var card = new RewardSideBySideCardsDisplayItem(
				RewardsModuleResource.TeeTimeCredits,
				avaliableTeeTimeCreditsCount.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsTeeTimeCreditInfo),
				RewardsModuleResource.WorryFreeCredits,
				worryFreeCredits.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsWorryFreeInfo),
				true
				);
			return card;
		}

		protected virtual RewardSideBySideCardsDisplayItem GetTeeTimeWorryFreeAndAmountSavedCards(int avaliableTeeTimeCreditsCount)
		{
			int worryFreeCredits = 0;
			// Same worry-free sum as GetTeeTimeAndWorryFreeCards, shown here as the third card
			// beside savings and tee time credits.
			foreach (var item in worryFreeCreditList.Where(item => item.ExpiresOn.Date > DateTime.Today.Date))
			{
				worryFreeCredits += item.Credits;
			}
			var card = new RewardSideBySideCardsDisplayItem(
				RewardsModuleResource.ActualSavings,
				actualSavings,
				() => viewManager.ShowRewardsInfoModal(RewardsModuleResource.ActualSavingsInfo, RewardsModuleResource.ActualSavings, 100),
				RewardsModuleResource.TeeTimeCredits,
				avaliableTeeTimeCreditsCount.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsTeeTimeCreditInfo),
				false,
				RewardsModuleResource.WorryFreeCredits,
				worryFreeCredits.ToString(),
				() => viewManager.ShowRewardsInfoModal(RewardsWorryFreeInfo)
				);
			return card;
		}

		protected virtual RewardSideBySideCardsDisplayItem GetAmountSavedAndWaivedFeeCards()
		{
			var displayingWaivedFee = RewardsModuleResource.WaivedFeeInfo.ToLocalBrand();
			// Savings and the waived-fee count, each with its own info modal at height 100.
			var card = new RewardSideBySideCardsDisplayItem(
				RewardsModuleResource.ActualSavings,
				actualSavings,
				() => viewManager.ShowRewardsInfoModal(RewardsModuleResource.ActualSavingsInfo, RewardsModuleResource.ActualSavings, 100),
				RewardsModuleResource.WaivedFeeCredits,
				waivedFeeCreditsCount,
				() => viewManager.ShowRewardsInfoModal(RewardsModuleResource.WaivedFeeInfo, RewardsModuleResource.WaivedFeeCredits, 100),
				true
				);
			return card;
		}

		protected virtual async Task<bool> UserHasWaivedCreditsPerk(string customerEmail)
		{
			// Reads the active subscription's product type, loads the customer's products of that
			// type, and returns true when any product benefit has BenefitID 2.
			var vam = Locator.Get<IVipAccountManager>();

			var passFail = await vam.GetActiveProductSubscription(customerEmail, false);
			var resp = passFail;
			var api = Locator.Get<ICyleRaProductApi>();
			var channelId = Locator.Get<IChannelIdProvider>().ChannelId;

			// Int32.MinValue stands for "no subscription product", which returns false without a
			// product lookup.
			var productTypeId = resp?.Data?.Product?.ProductTypeId != null ? resp.Data.Product.ProductTypeId : Int32.MinValue;
			if(productTypeId == Int32.MinValue)
			{
				return false;
			}

			var customerProducts = await api.GetCustomerProductsInfoByProductTypeIdAsync(channelId, customerEmail, productTypeId);
			foreach (var customerProduct in customerProducts)
			{
				foreach (var benefit in customerProduct.Product.Benefits)
				{
					if (benefit.BenefitID == 2)
					{
						return true;
					}
				}
			}
			return false;
		}

		protected virtual async Task<string> GetWaivedFeeCreditsCount(string customerEmail)
		{
			// Runs outside the try below, so its exceptions reach the WhenAll in
			// ReloadRewardsAsync.
			bool hasWaivedFeePerk = await UserHasWaivedCreditsPerk(customerEmail);
			if (hasWaivedFeePerk)
			{
				// Shown in place of a count when the perk is present.
				waivedFeeCreditsCount = "∞";
				return waivedFeeCreditsCount;
			}

			try
			{
				var waivedFeeProfile = await RewardsService.GetCustomerWaivedFeeCreditsAsync(customerEmail);
				// A null profile or an empty credit list both show "0".
				if (waivedFeeProfile == null || waivedFeeProfile.WaivedFeeCreditList?.Count <= 0)
				{
					waivedFeeCreditsCount = "0";
					return waivedFeeCreditsCount;
				}
				int currentWaivedFeeCredits = 0;
				foreach (var item in waivedFeeProfile.WaivedFeeCreditList)
				{
					// Counts only active, positive credits whose expiry is now or later in local
					// time. Example: 3 active future credits and 2 inactive ones give "3".
					if (item.IsActive && item.CurrentCredits > 0 && item.ExpiresOn.CompareTo(System.DateTime.Now) >= 0)
					{
						currentWaivedFeeCredits += item.CurrentCredits;
					}
				}
				waivedFeeCreditsCount = string.Format("{0}", currentWaivedFeeCredits);
				return waivedFeeCreditsCount;
			}
			catch (Exception ex)
			{
				// An error is reported, and the count then falls back to "0" below.
				OnError(ex);
			}
			waivedFeeCreditsCount = "0";
			return waivedFeeCreditsCount;
		}

		protected virtual bool FilterTeeTimeCredits(TeeTimeCredit item)
		{
			// Same availability and coupon-id test that GetPlatformSpecificTeeTimeCreditsList
			// applies inline, without the expiry check.
			return (item.IsAvailable && teeTimeCreditIdArray.Contains(item.CouponId));
		}

		protected virtual List<RewardItemBase> GetPlatformSpecificRewardsList()
		{

			//in order to show list elements in order, cannot do single select statement, must use .Where().Select().Where()
			var referencedRewardsItemSorted = rewardsProfile?.Rewards?.OrderBy(x => x.ExpirationDate?.ToUniversalTime());
			var filteredRewardsSorted = referencedRewardsItemSorted?.Where(x => x.ExpirationDate?.ToUniversalTime() > DateTime.UtcNow && !x.WasUsed);
			var rewardItems = filteredRewardsSorted?.Select(ToRewardItem);
			var nonNullRewardItems = rewardItems?.Where(x => x != null);
			
			return nonNullRewardItems?.ToList();
		}

		protected virtual RewardItemBase ToRewardItem(RewardsItem reward)
		{
			// A missing expiration becomes DateTime.MinValue, which always counts as expired and
			// yields null.
			var expDate = (reward.ExpirationDate != null ? reward.ExpirationDate.Value.ToUniversalTime() : DateTime.MinValue);
			//Check to see if expDate has passed
			if (DateTime.UtcNow > expDate)
			{
				return null;
			}
			var dateStr = RewardsModuleResource.ExpirationDateCopy(expDate.Month, expDate.Day, expDate.Year);
			var rewardName = GetRewardName(reward);
			var code = reward?.RewardCode;
			// Tapping the item copies its code through CopyCode.
			return new RewardItem(rewardName, dateStr, code, RewardItemType.Reward, (rewardCode) => CopyCode(rewardCode));
		}

		protected virtual RewardItemBase ToRewardItem(TeeTimeCredit credit)
		{
			var expDate = credit.ExpirationDate.ToUniversalTime();
			if (DateTime.UtcNow > expDate)
			{
				return null;
			}
			var name = credit.Description;
			var dateStr = RewardsModuleResource.ExpirationDateCopy(expDate.Month, expDate.Day, expDate.Year);
			// The image type comes from teeTimeCreditImage, which is set in GetRewardItemsAndSort.
			return new RewardItem(name, dateStr, credit?.Code, teeTimeCreditImage, (teeTimeCreditCode) => CopyCode(teeTimeCreditCode));
		}
		protected virtual string GetRewardName(RewardsItem reward)
		{
			return reward?.RewardName;
		}

		protected virtual List<RewardItemBase> GetPlatformSpecificTeeTimeCreditsList()
		{
			//This selects all existing credits and filters out expired items
			// in order to show list elements in order, cannot do single select statement, must use .Where().Select().Where()
			var referencedTeeTimeCreditsItemSorted = teeTimeCreditList?.OrderBy(x => x.ExpirationDate.ToUniversalTime());
			// Keeps credits with a future expiry that are available and whose coupon id is in
			// teeTimeCreditIdArray, in expiry order.
			var filteredTeeTimeCreditsItemsSorted = referencedTeeTimeCreditsItemSorted?.Where(x => (x.ExpirationDate.ToUniversalTime() > DateTime.UtcNow) && x.IsAvailable && teeTimeCreditIdArray.Contains(x.CouponId));
			var creditItems = filteredTeeTimeCreditsItemsSorted?.Select(ToRewardItem);
			var nonNullCreditItems = creditItems?.Where(x => x != null).ToList();
		
			return nonNullCreditItems;
		}

		protected virtual List<RewardItemBase> GetXNumberOfTeeTimeCredits(List<RewardItemBase> platformSpecificRewards)
		{
			return CheckCountOfList(platformSpecificRewards, RewardsModuleResource.NoAvailableCredits);
		}

		protected virtual List<RewardItemBase> GetXNumberOfRewards(List<RewardItemBase> platformSpecificRewards)
		{
			return CheckCountOfList(platformSpecificRewards, RewardsModuleResource.NoAvailableRewards);
		}

		/// <summary>
		/// Returns the first three items at most. A null or empty list gives one plain-text item
		/// with noItemsString, so every section shows something.
		/// </summary>
		protected virtual List<RewardItemBase> CheckCountOfList(List<RewardItemBase> platformSpecificRewards,string noItemsString)
		{
			var listOfItems = new List<RewardItemBase>();
			if (platformSpecificRewards?.Count > 0)
			{
				for (int count = 0; (count < 3 && count < platformSpecificRewards.Count); count++)
				{
					listOfItems.Add(platformSpecificRewards[count]);
				}
			}
			else
			{
				listOfItems.Add(new RewardPlainText(noItemsString));
			}
			return listOfItems;
		}

		protected virtual void CopyCode(string copy)
		{
			try
			{
				// The clipboard write is queued on the UI thread; the confirmation message is
				// queued right after it.
				InvokeActionOnUiThread(() =>
				{
					viewManager?.CopyToClipboard(copy);
				});
				ShowMessage(copy + " \ncopied to the clipboard");
			}
			catch (Exception ex)
			{
				OnError(ex);
			}
		}

		protected virtual void InvokeActionOnUiThread(Action action)
		{
			// A null action is ignored, and nothing runs when viewManager is null.
			if (action == null) return;
			viewManager?.InvokeActionOnUiThread(action);
		}

		protected virtual void ReloadRewardItems(List<RewardItemBase> rewardItems) => 
			InvokeActionOnUiThread(() => viewManager.ReloadRewardItems(rewardItems));

		protected virtual void OnError(Exception ex)
		{
			// A null user profile is only logged; every other error goes to the view on the UI
			// thread.
			if(ex is UserProfileNullException)
			{
				System.Console.WriteLine("[RewardsViewModel] AuthService returned a null user profile");
			}
			else
			{
				InvokeActionOnUiThread(() => 
				{
					viewManager?.OnError(ex);
				});
			}
		}

		protected virtual void ShowMessage(string message) => 
			InvokeActionOnUiThread(() => 
			{
				viewManager?.ShowMessage(message);
			});

		/// <summary>
		/// Shows or hides the busy indicator; ReloadRewardsAsync sets it at the start and clears it
		/// at the end.
		/// </summary>
		protected virtual void IsBusy(bool busy) => 
			InvokeActionOnUiThread(() => 
			{
				viewManager?.IsBusy(busy);
			});

		protected virtual void ShowLoginView(bool show) => InvokeActionOnUiThread(() => viewManager.ShowLoginView(show));

		/// <summary>
		/// Both private helpers open the general rewards info modal.
		/// </summary>
		private void ShowNeedHelpGetStarted() => viewManager.ShowRewardsInfoModal(RewardsInfo);

		private void ConnectFacebook() => viewManager.ShowRewardsInfoModal(RewardsInfo);

		/// <summary>
		/// Marks a null user profile so that OnError can tell it apart from other failures.
		/// </summary>
		public class UserProfileNullException : Exception
		{
			public UserProfileNullException() { }
		}
		
		/// <summary>
		/// Thrown for a null rewards profile and for null credit lists.
		/// </summary>
		public class RewardsProfileNullException : Exception
		{
			public RewardsProfileNullException() { }
		}
	}
}
