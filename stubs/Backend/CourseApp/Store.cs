// The course app stand-in's store on api.booking.example: memberships, gift certificates and
// the membership products (VIP) of the data file, product prices and invoices computed from
// them, the membership offered at a tee-time checkout and its interstitial page on
// apps.teebooking.example (the template of the data folder that the app fills with the offer),
// the customer's memberships and subscriptions (none: nothing can be bought), and purchases,
// which are billing: unpaid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class CourseApp
    {
        static void MapStore (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            foreach (var route in new [] { "/applications/{app:int}/memberships", "/memberships/mobile/{app:int}" })
                api.MapPost (route, async System.Threading.Tasks.Task<IResult> (HttpContext context) => Json (Memberships (await FacilityIds (context))));
            foreach (var route in new [] { "/applications/{app:int}/gift-certificates", "/gc/mobile/{app:int}/gifts_cards" })
                api.MapMethods (route, new [] { "GET", "POST" }, async System.Threading.Tasks.Task<IResult> (HttpContext context) => Json (GiftCertificates (await FacilityIds (context))));
            api.MapGet ("/applications/{app:int}/memberships", () => Json (new JsonArray ()));
            api.MapGet ("/memberships/mobile/{app:int}/user_memberships", () => Json (new JsonArray ()));
            api.MapGet ("/applications/{app:int}/featured-products", () => Json (new JsonArray ()));

            api.MapGet ("/rest/channel/{channel}/products/get", (HttpContext context) => {
                var type = IntQuery (context, "productTypeId");
                return Json (Nodes (data ["vipProducts"].AsArray ().Where (p => type == null || (int) p ["productTypeId"] == type).Select (ProductJson)));
            });
            api.MapGet ("/rest/channel/{channel}/products/{id:int}/get", (int id) => {
                var product = data ["vipProducts"].AsArray ().FirstOrDefault (p => (int) p ["productId"] == id);
                return product == null ? Results.NotFound () : Json (ProductJson (product));
            });
            api.MapGet ("/rest/customers/{email}/channel/{channel}/productprice/{price:int}/invoice", (int price) => {
                var found = VipPrice (price);
                if (found == null)
                    return Results.NotFound ();
                var amount = (decimal) found ["price"];
                var total = new JsonObject { ["AdditionalTax"] = 0, ["Subtotal"] = amount, ["TotalDue"] = amount };
                return Json (new JsonObject {
                    ["AdditionalTax"] = 0, ["CurrencyCode"] = Currency, ["Subtotal"] = amount, ["TotalDue"] = amount,
                    ["Items"] = new JsonArray (new JsonObject { ["ProductPricingId"] = price, ["Subtotal"] = amount, ["AdditionalTax"] = 0 }),
                    ["OriginalPrice"] = total, ["DiscountedPrice"] = total.DeepClone ()
                });
            });
            api.MapPost ("/rest/channel/{channel}/customers/product-offers", async System.Threading.Tasks.Task<IResult> (HttpContext context) => Json (ProductOffer (await Social.Body (context))));
            Hosts.For (app, Hosts.AppPages).MapGet ("/gn3/app_webview/interstitial-v3/gn-us/{version}.html", (string version) => {
                var page = Hosts.DataPath ("interstitial-" + version + ".html");
                return File.Exists (page) ? Results.Content (File.ReadAllText (page), "text/html") : Results.NotFound ();
            });
            api.MapPost ("/rest/customers/{email}/channel/{channel}/subscription/{price:int}/wallet/{wallet:int}/subscribe", () => Unpaid ());
            api.MapGet ("/rest/channel/{channel}/customers/{email}/subscriptions", () => Json (new JsonArray ()));
            api.MapPost ("/rest/channel/{channel}/subscription/{id}/autorenewal/{renew}/set", () => Results.NotFound ());
            api.MapGet ("/rest/channel/{channel}/subscription/cancellation/reasons", () => Json (new JsonObject {
                ["ProductCancellationReasons"] = Nodes (data ["subscriptionCancellationReasons"].AsArray ()
                    .Select (r => (JsonNode) new JsonObject { ["CancellationReasonId"] = (int) r ["id"], ["Description"] = (string) r ["text"] }))
            }));
        }

        /// <summary>
        /// The membership offered at a checkout: of the products of the type asked (all for none), the one that saves most on
        /// the tee-time invoice sent (a product that waives fees saves the invoice's transaction fees), then the cheapest; with the version
        /// of the interstitial page that shows it.
        /// </summary>
        static JsonObject ProductOffer (JsonNode request)
        {
            var type = (int?) Member (request, "ProductTypeId") ?? 0;
            var fees = (Member (Member (Member (request, "TeeTimeInvoice"), "TotalDue"), "Items")?.AsArray () ?? new JsonArray ())
                .Where (i => (string) Member (i, "Key") == "TRNFEE").Sum (i => (decimal?) Member (i, "Total") ?? 0);
            var offer = data ["vipProducts"].AsArray ().Where (p => type == 0 || (int) p ["productTypeId"] == type)
                .Select (p => (Product: p, Price: p ["prices"] [0], Savings: (bool?) p ["waivesFees"] == true ? fees : 0))
                .OrderByDescending (o => o.Savings).ThenBy (o => (decimal) o.Price ["price"]).First ();
            var amount = (decimal) offer.Price ["price"];
            var culture = CultureInfo.GetCultureInfo ("en-US");
            return new JsonObject {
                ["productId"] = (int) offer.Product ["productId"], ["productPriceId"] = (int) offer.Price ["productPriceId"],
                ["productName"] = (string) offer.Product ["name"], ["interstitialVersion"] = (string) data ["vipInterstitialVersion"], ["instantSavings"] = offer.Savings, ["instantSavingsRounded"] = Math.Round (offer.Savings),
                ["productPrice"] = new JsonObject {
                    ["culture"] = culture.Name, ["currencyCode"] = Currency, ["value"] = amount, ["formattedValue"] = amount.ToString ("C", culture),
                    ["currencySymbol"] = culture.NumberFormat.CurrencySymbol
                },
                ["sideCartPromoCodes"] = new JsonArray ()
            };
        }

        /// <summary>Billing's answer to any charge: the stand-in never takes money.</summary>
        static IResult Unpaid () => Results.Json (new { Message = "The payment was declined by the payment processor.", Code = 402 }, statusCode: 402);

        static JsonNode VipPrice (int priceId) =>
            data ["vipProducts"].AsArray ().SelectMany (p => p ["prices"].AsArray ()).FirstOrDefault (p => (int) p ["productPriceId"] == priceId);

        static JsonNode ProductJson (JsonNode p) => new JsonObject {
            ["ProductID"] = (int) p ["productId"], ["ProductTypeID"] = (int) p ["productTypeId"], ["ProductName"] = (string) p ["name"],
            ["Description"] = (string) p ["description"], ["ProductIsActive"] = true, ["ProductTypeIsActive"] = true,
            ["PriceList"] = Nodes (p ["prices"].AsArray ().Select (price => (JsonNode) new JsonObject {
                ["ProductID"] = (int) p ["productId"], ["ProductPriceID"] = (int) price ["productPriceId"], ["Price"] = (decimal) price ["price"],
                ["Description"] = (string) price ["description"], ["IsActive"] = true, ["IsTaxIncluded"] = false, ["RenewalProductPricingID"] = (int) price ["productPriceId"]
            }))
        };

        /// <summary>The facility ids a store request names (its body's FacilityIds or the query), all when none.</summary>
        static async System.Threading.Tasks.Task<List<int>> FacilityIds (HttpContext context)
        {
            var body = context.Request.ContentLength > 0 || context.Request.Method == "POST" ? await Social.Body (context) : null;
            var ids = Member (body, "FacilityIds")?.AsArray ().Select (i => (int) i).ToList ();
            return ids?.Count > 0 ? ids : Facilities.Select (f => (int) f ["id"]).ToList ();
        }

        static JsonArray Memberships (List<int> facilityIds)
        {
            return Nodes (data ["memberships"].AsArray ().Where (m => facilityIds.Contains ((int) m ["facilityId"])).GroupBy (m => (int) m ["facilityId"])
                .Select (g => (JsonNode) new JsonObject {
                    ["FacilityId"] = g.Key, ["FacilityName"] = (string) FacilityOf (g.Key) ["name"], ["CurrencyCode"] = Currency,
                    ["Memberships"] = Nodes (g.Select (m => (JsonNode) new JsonObject {
                        ["Id"] = (int) m ["id"], ["Name"] = (string) m ["name"], ["Description"] = (string) m ["description"],
                        ["PaymentPlans"] = Nodes (m ["plans"].AsArray ().Select ((p, i) => (JsonNode) new JsonObject {
                            ["Id"] = (int) p ["id"], ["Name"] = (string) p ["name"], ["Priority"] = i + 1, ["InitiationFee"] = 0,
                            ["TagPrice"] = (decimal) p ["price"], ["FrequencyType"] = (string) p ["frequency"], ["BeginDate"] = Iso (DateTime.Today),
                            ["MembershipDescription"] = (string) m ["description"], ["TermsAndConditions"] = "Memberships are not refundable.",
                            ["CancellationPolicy"] = "Cancel any time before the next payment."
                        }))
                    }))
                }));
        }

        static JsonArray GiftCertificates (List<int> facilityIds)
        {
            return Nodes (data ["giftCertificates"].AsArray ().Where (g => facilityIds.Contains ((int) g ["facilityId"])).Select (g => {
                var facility = FacilityOf ((int) g ["facilityId"]);
                var address = facility ["address"];
                return (JsonNode) new JsonObject {
                    ["Id"] = (int) g ["id"], ["Name"] = (string) g ["name"], ["Expiration"] = Iso (DateTime.Today.AddYears (1)),
                    ["TermsAndConditions"] = "Redeemable for green fees and merchandise.", ["FacilityId"] = (int) g ["facilityId"],
                    ["FacilityName"] = (string) facility ["name"], ["CurrencyCode"] = Currency,
                    ["FacilityAddress"] = $"{(string) address ["line1"]}, {(string) address ["city"]}, {(string) address ["stateCode"]}"
                };
            }));
        }

        /// <summary>The price of one invoice line: a membership plan (type 6), a gift certificate's amount (7) or a SmartPlay menu product.</summary>
        static (string Name, decimal Price)? LinePrice (int facilityId, JsonNode item)
        {
            var id = (string) Member (item, "Id") ?? Member (item, "ProductId")?.ToString () ?? (string) Member (item, "ItemId");
            var type = (int?) Member (item, "ProductType") ?? 0;
            if (type == 6) {
                var plan = data ["memberships"].AsArray ().SelectMany (m => m ["plans"].AsArray ().Select (p => (m, p))).FirstOrDefault (x => ((int) x.p ["id"]).ToString () == id);
                return plan.p == null ? null : ((string) plan.m ["name"] + " (" + (string) plan.p ["name"] + ")", (decimal) plan.p ["price"]);
            }
            if (type == 7) {
                var certificate = data ["giftCertificates"].AsArray ().FirstOrDefault (g => ((int) g ["id"]).ToString () == id);
                var amount = Member (item, "MetadataItems")?.AsArray ().FirstOrDefault (m => (string) Member (m, "Key") == "Amount");
                var value = decimal.TryParse ((string) Member (amount, "Value"), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v : (decimal?) certificate? ["amount"];
                return certificate == null || value == null ? null : ((string) certificate ["name"], value.Value);
            }
            var product = MenuProducts (facilityId).FirstOrDefault (p => ((int) p ["id"]).ToString () == id);
            return product == null ? null : ((string) product ["name"], (decimal) product ["price"]);
        }
    }
}
