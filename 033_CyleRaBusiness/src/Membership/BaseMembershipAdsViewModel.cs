/*
 * Loads a membership product and its price, then tries to show a Fluid-templated interstitial HTML
 * page in a web view, and otherwise loads a plain product URL that has the formatted price put
 * into it. Load runs LoadUrlAsync on the thread pool. It fetches the product and price, reports
 * the presentation, and reads the current offer from the shared NorsaNexGeneralProvider. A missing
 * offer, a failed download or an empty render sends it to ShowInterstitialv2. On success it stores
 * the offer's promo code and savings on that provider and shows the rendered page with itself as
 * navigation listener. ShouldStartNavigation then turns page links ending in #join, #later or
 * #close into popup actions and dismisses the popup.
 */
using Akavache;
using Fluid;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.Common.WebView.Managers;
using CyleRa.Business.Service;
using CyleRa.Business.Services.Membership;
using CyleRa.Business.Util;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.VIP;
using IMembershipPopUpService = CyleRa.Business.Services.Membership.IMembershipPopUpService;
using MembershipPopUpAction = CyleRa.Business.Services.Membership.MembershipPopUpAction;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Cylera.Mobile.Services.Common.MessageHandler;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using VipProductType = CyleRa.Checkout.VIP.VipProductType;
using CustomerProductOffer = CyleRa.Business.Membership.Service.CustomerProductOffer;

namespace CyleRa.Business.Membership
{
    /// <summary>
    /// Subclasses supply the product provider, popup service, URLs and colour. The rest of the flow
    /// lives here and can be overridden.
    /// </summary>
    public abstract class BaseMembershipAdsViewModel : IDisposable, Common.WebView.Managers.INavigationListener
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null, and the UI helpers check for null before
        /// use.
        /// </summary>
        protected IBaseMembershipAdsViewManager viewManager;
        protected readonly VipProductType productType;
        /// <summary>
        /// Filled by LoadUrlAsync before the page is shown. GetMembershipInfo and
        /// ShouldStartNavigation read it later.
        /// </summary>
        protected VipProduct productInfo;
        protected ProductInformationPrice priceInfo;
        /// <summary>
        /// Stays null when the provider has no offer. ShouldStartNavigation then falls back to the
        /// product's own ids.
        /// </summary>
        protected CustomerProductOffer productOffer;

        protected abstract IVipProductProvider ProductProvider { get; }
        protected abstract IMembershipPopUpService VipPopUpService { get; }

        public abstract string GetProductUrl();
        public abstract string GetInterstitialBaseUrl();
        public abstract string GetProductBackgroundColor();

        /// <summary>
        /// Akavache's machine-wide local blob cache.
        /// </summary>
        protected IBlobCache Cache => BlobCache.LocalMachine;
        protected virtual bool UseRenewalPrice { get; }

        /// <summary>
        /// Throws ArgumentNullException for a null viewManager, so the view manager can be relied
        /// on during loading.
        /// </summary>
        protected BaseMembershipAdsViewModel(IBaseMembershipAdsViewManager viewManager, VipProductType productType)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.productType = productType;
        }

        /// <summary>
        /// Starts the load without awaiting it and returns at once. LoadUrlAsync catches its own
        /// exceptions.
        /// </summary>
        public virtual void Load() => Task.Run(LoadUrlAsync);

        /// <summary>
        /// Every early return clears the busy flag itself, because those returns skip the final
        /// IsBusy(false).
        /// </summary>
        protected virtual async Task LoadUrlAsync()
        {
            IsBusy(true);

            try
            {
                (VipProduct product, ProductInformationPrice price) = await ProductProvider.FetchProductAndProductPriceAsync(productType);
                productInfo = product;
                priceInfo = price;

                // Runs before the offer lookup, so the presentation is reported whether the v3
                // page or the fallback is shown. Failures here are only logged.
                ReportPopUpPresentation();

                // The `as` cast gives null when the registered provider is another implementation,
                // and that also leads to the fallback.
                productOffer = (Locator.Get<INorsaNexGeneralProvider>() as NorsaNexGeneralProvider)?.ProductOffer;
                if (productOffer == null)
                {
                    await this.ShowInterstitialv2();
                    IsBusy(false);
                    return;
                }

                // A base B and an InterstitialVersion of 3 give the address B/3.html.
                string interstitialUrl = $"{GetInterstitialBaseUrl()}/{productOffer.InterstitialVersion}.html";
                // Returns null on a non-success status or an exception, and the check below
                // catches both.
                string html = await GetInterstitialHTMLAsync(interstitialUrl);

                if (string.IsNullOrWhiteSpace(html))
                {
                    await this.ShowInterstitialv2();
                    IsBusy(false);
                    return;
                }

                // Renders the page with the offer as the template model. A template that fails to
                // parse comes back as an empty string, so the result is checked again.
                html = ApplyFluidTemplate(productOffer, html);

                if (string.IsNullOrWhiteSpace(html))
                {
                    await this.ShowInterstitialv2();
                    IsBusy(false);
                    return;
                }

                // Kept on the shared provider for other code to read. ShowInterstitialv2 resets
                // them to null and 0.
                this.SaveSideCartPromoCode(productOffer?.SideCartPromoCode);
                this.SaveInstantSavingsValue(
                    productOffer?.FormattedInstantSavings,
                    (int)productOffer?.InstantSavings);

                // The listener is set before the page is shown so that links clicked on it reach
                // ShouldStartNavigation.
                this.viewManager.WebViewManager.SetNavigationListener(this);
                // Passing the interstitial base URL lets relative references in the HTML resolve
                // against it.
                this.viewManager.WebViewManager.WebView.DisplayHTMLPage(html, GetInterstitialBaseUrl());
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("[DEBUG] Error in interstitial logic " + ex.Message + "\n" + ex.StackTrace + "\n" + ex.Source);
                OnError(ex);
                await this.ShowInterstitialv2();
            }

            IsBusy(false);
        }

        /// <summary>
        /// Unlike the `as` cast in LoadUrlAsync, this direct cast needs the registered provider to
        /// be a NorsaNexGeneralProvider.
        /// </summary>
        public virtual void SaveSideCartPromoCode(string promoCode)
        {
            var norsaNexGeneralProvider = (NorsaNexGeneralProvider)Locator.Get<INorsaNexGeneralProvider>();
            norsaNexGeneralProvider.SideCartPromoCode = promoCode;
        }

        public virtual void SaveInstantSavingsValue(string instantSavingsString, int instantSavingsValue)
        {
            var norsaNexGeneralProvider = (NorsaNexGeneralProvider)Locator.Get<INorsaNexGeneralProvider>();
            norsaNexGeneralProvider.InstantSavingsValue = instantSavingsValue;
            norsaNexGeneralProvider.InstantSavingsString = instantSavingsString;
        }

        /// <summary>
        /// Clears the offer data, then formats the price and URL-encodes it into the {0} slot of
        /// GetProductUrl. For example, "$9.99" becomes "%249.99". Errors go to OnError rather than
        /// being thrown.
        /// </summary>
        protected virtual async Task ShowInterstitialv2()
        {
            Console.WriteLine("Falling back to Interstitialv2, might need to upload a new .html for v3");

            try
            {
                this.SaveSideCartPromoCode(null);
                this.SaveInstantSavingsValue(null, 0);

                string priceText = CheckoutUiUtil.FormatMoney(priceInfo?.Price);
                string encodedPrice = HttpUtility.UrlEncode(priceText);

                string productUrl = GetProductUrl();
                string url = string.Format(productUrl, encodedPrice);
                await this.viewManager.WebViewManager.LoadUrlRequestAsync(url, this, true);
            }
            catch (Exception ex)
            {
                this.OnError(ex);
            }
        }

        /// <summary>
        /// Returns blank input unchanged. Otherwise it returns the rendered text, or an empty
        /// string when Fluid cannot parse the template, after writing the parse error to the
        /// console.
        /// </summary>
        protected static string ApplyFluidTemplate(object model, string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return html;
            }

            var parser = new FluidParser();
            string rendered = string.Empty;

            if (parser.TryParse(html, out var template, out var error))
            {
                var context = new TemplateContext(model);
                rendered = template.Render(context);
                Console.WriteLine(rendered);
            }
            else
            {
                Console.WriteLine($"Error: {error}");
            }

            return rendered;
        }

        /// <summary>
        /// Uses a new client on a BaseGnMessageHandler with decompression turned off. It returns
        /// the body text, or null on a non-success status or any exception.
        /// </summary>
        protected async Task<string> GetInterstitialHTMLAsync(string url)
        {
            try
            {
                var handler = new BaseGnMessageHandler(DecompressionMethods.None);

                var client = new HttpClient(handler);

                var response = await client.GetAsync(url);

                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                var content = response.Content;
                // GetAsync buffers the whole body by default, so the content can still be read
                // after the client is disposed.
                client.Dispose();

                return await content.ReadAsStringAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine($"Exception getting the interstitial HTML: {e.Message}");
            }

            return null;
        }

        /// <summary>
        /// Exceptions, such as GetMembershipInfo finding no product or price, are logged and not
        /// rethrown, so loading goes on.
        /// </summary>
        protected virtual void ReportPopUpPresentation()
        {
            try
            {
                MembershipInfo membershipInfo = GetMembershipInfo();
                VipPopUpService.ReportPopUpPresentation(membershipInfo);
            }
            catch (Exception exception)
            {
                ExceptionService.LogException(exception, nameof(BaseMembershipAdsViewModel), nameof(this.ReportPopUpPresentation));
            }
        }

        /// <summary>
        /// Dereferences productInfo and priceInfo directly, so it throws when either is null. Both
        /// callers catch that.
        /// </summary>
        protected virtual MembershipInfo GetMembershipInfo()
        {
            Console.WriteLine($"priceInfo == null {(priceInfo == null)}");
            int productId = productInfo.ProductId;
            int productPriceId = priceInfo.ProductPriceId;
            int productTypeId = productInfo.ProductTypeId;
            decimal priceValue = priceInfo.Price;
            string description;
            // LanreDorPlus is labelled "LANREDOR+"; every other product type is labelled
            // "LANREDOR".
            switch (this.productType)
            {
                case VipProductType.LanreDorPlus:
                    description = "LANREDOR+";
                    break;
                default:
                    description = "LANREDOR";
                    break;
            }

            return new MembershipInfo
            {
                FromScreen = MembershipInfoScreen.Interstitital,
                ProductId = productId,
                ProductPriceId = productPriceId,
                ProductTypeId = productTypeId,
                PriceValue = priceValue,
                Description = description,
            };
        }

        /// <summary>
        /// Dismissal is sent to the UI thread through the view manager.
        /// </summary>
        protected virtual void DissmissPopUp()
        {
            viewManager.ExecuteActionOnUiThread(viewManager.DismissPopUp);
        }

        /// <summary>
        /// Does nothing once Dispose has cleared viewManager.
        /// </summary>
        protected virtual void RunOnUiThread(Action action)
        {
            this.viewManager?.ExecuteActionOnUiThread(action);
        }

        protected virtual void IsBusy(bool isBusy) => RunOnUiThread(() =>
        {
            this.viewManager?.IsBusy(isBusy);
        });

        /// <summary>
        /// Turns the exception into a user message with ErrorUtil, logs it, and passes it to the
        /// view manager's default error handling on the UI thread.
        /// </summary>
        protected virtual void OnError(Exception ex) => RunOnUiThread(() =>
        {
            string message = ErrorUtil.GetMessage(ex);
            Console.WriteLine($"BaseMembershipAdsViewModel error: {message}\n{ex.Source}\n{ex.StackTrace}");
            this.viewManager?.OnErrorDefault(message, ex);
        });

        /// <summary>
        /// Disposes the web view manager, then drops the reference so later UI calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            this.viewManager?.WebViewManager?.Dispose();
            viewManager = null;
        }

        public virtual void OnNavigationFailed(Exception error) => this.OnError(error);

        /// <summary>
        /// Returns true when it has consumed the navigation. An input that is already handled is
        /// returned unchanged without any processing.
        /// </summary>
        public virtual bool ShouldStartNavigation(string url, bool handled)
        {
            if (handled == false)
            {
                handled = true;
                try
                {
                    // When an offer exists, the offer's ids win. For example, a product with ids
                    // 10 and 20 and an offer with 11 and 21 is reported as "11 | 21 | typeId".
                    int productId = productInfo?.ProductId ?? 0;
                    int priceId = productInfo?.ProductPriceId ?? 0;
                    if (productOffer != null)
                    {
                        productId = productOffer?.ProductId ?? 0;
                        priceId = productOffer?.ProductPriceId ?? 0;
                    }

                    var analytics = $"{productId} | {priceId} | {productInfo?.ProductTypeId}";
                    // Built before the suffix checks, so a missing product or price throws here.
                    // That ends in the catch and returns false, even for #join.
                    MembershipInfo membershipInfo = GetMembershipInfo();

                    if (url.EndsWith("#join", StringComparison.OrdinalIgnoreCase))
                    {
                        AppAnalytics.ReportInterstitialEvent(MembershipPopUpAction.PrimaryAction, analytics);
                        VipPopUpService.OnVipPopUpAction(MembershipPopUpAction.PrimaryAction, membershipInfo);
                    }
                    else if (url.EndsWith("#later", StringComparison.OrdinalIgnoreCase))
                    {
                        AppAnalytics.ReportInterstitialEvent(MembershipPopUpAction.RemindLater, analytics);
                        VipPopUpService.OnVipPopUpAction(MembershipPopUpAction.RemindLater, membershipInfo);
                    }
                    else if (url.EndsWith("#close", StringComparison.OrdinalIgnoreCase))
                    {
                        // Cancel reports the product's own ids even when an offer is present.
                        AppAnalytics.ReportInterstitialEvent(MembershipPopUpAction.Cancel, $"{productInfo?.ProductId} | { productInfo?.ProductPriceId} | {productInfo?.ProductTypeId}");
                        VipPopUpService.OnVipPopUpAction(MembershipPopUpAction.Cancel, membershipInfo);
                    }
                    else
                    {
                        // Any other URL is left to the caller by returning false.
                        handled = false;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine($"URL == null == {url == null}\tVipPopUpService == null == {VipPopUpService == null}");
                    Console.WriteLine($"Exception in BaseMembershipAdsViewModel.ShouldStartNavigation {e.Message}\n{e.StackTrace}");
                    handled = false;
                    ExceptionService.LogException(e, nameof(BaseMembershipAdsViewModel), nameof(this.ShouldStartNavigation));
                }

                // The popup is dismissed only for a recognised action that completed without an
                // exception.
                if (handled)
                {
                    DissmissPopUp();
                }
            }

            return handled;
        }
    }
}
