// The course app stand-in's checkout on api.booking.example: payment types, the tee-time quote
// (rate, golfers, holes, fee and an eligible promo code), eligible promo codes, charities, email
// opt-in statuses, staged and final orders, what cancelling a reservation gives back. An order
// whose payments charge nothing (a facility paid at the course) makes a reservation; a charge goes
// to billing, which answers declined.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static partial class CourseApp
    {
        public const string TeeTimeResultType = "TeeTimeOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results";
        public const string ProductResultType = "ProductOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results";

        static readonly ConcurrentDictionary<string, JsonNode> optIns = new ConcurrentDictionary<string, JsonNode> ();

        /// <summary>A quote: the slot's rate for the players less an eligible promo code, with the fee of a charge online.</summary>
        public sealed class Quote
        {
            public Slot Slot;
            public int Players;
            public string PromoCode;
            public decimal Discount;
            public decimal Fee;
            public bool PaidAtCourse;
            public string RefusedCode;

            public decimal GreensFees => Slot.Price * Players;
            public decimal Total => GreensFees - Discount + Fee;
        }

        /// <summary>The facility's promo code that applies to this many players, if any.</summary>
        static JsonNode EligibleCode (JsonNode facility, string code, int players) =>
            facility ["promoCodes"].AsArray ().FirstOrDefault (p => string.Equals ((string) p ["code"], code?.Trim (), StringComparison.OrdinalIgnoreCase)
                && players >= ((int?) p ["minPlayers"] ?? 1));

        /// <summary>The quote of a rate for some players with the codes asked; a code that does not apply is refused.</summary>
        public static Quote Price (Slot slot, int players, IEnumerable<string> codes)
        {
            var facility = FacilityOf (slot.FacilityId);
            players = Math.Max (1, Math.Min (players, slot.Available));
            var quote = new Quote { Slot = slot, Players = players, PaidAtCourse = (string) facility ["payment"] == "PayAtCourse" };
            foreach (var code in (codes ?? Enumerable.Empty<string> ()).Where (c => !string.IsNullOrWhiteSpace (c))) {
                var promo = EligibleCode (facility, code, players);
                if (promo == null) {
                    quote.RefusedCode = code;
                    continue;
                }
                quote.PromoCode = (string) promo ["code"];
                quote.Discount = Math.Min (quote.GreensFees, (decimal?) promo ["percent"] is decimal percent
                    ? Math.Round (quote.GreensFees * percent / 100, 2)
                    : ((decimal?) promo ["perPlayer"] ?? 0) * players);
            }
            quote.Fee = quote.PaidAtCourse ? 0 : (decimal) data ["transactionFee"] * players;
            return quote;
        }

        static void MapCheckout (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            api.MapGet ("/rest/channel/{channel}/paymenttypes", (HttpContext context) => Json (new JsonArray (PaymentTypes (FacilityOf (IntQuery (context, "facilityid") ?? 0)))));
            api.MapGet ("/applications/{app:int}/teetimes/invoice", (HttpContext context) => {
                var slot = SlotOf (long.TryParse (Query (context, "rateId"), out var rate) ? rate : 0);
                return slot == null ? Json (new JsonObject { ["IsSuccessful"] = false })
                    : Json (new JsonObject { ["IsSuccessful"] = true, ["MainInvoice"] = InvoiceJson (Price (slot, IntQuery (context, "mainRateCount") ?? 1, null)) });
            });
            api.MapPost ("/applications/{app:int}/teetimes/invoice", async (HttpContext context) => {
                var request = await Social.Body (context);
                var slot = SlotOf ((long?) Member (request, "RateId") ?? 0);
                var codes = Member (request, "PromoCodes")?.AsArray ().Select (c => (string) c);
                var quote = slot == null ? null : Price (slot, (int?) Member (request, "MainRateCount") ?? 1, codes);
                if (quote == null || quote.RefusedCode != null)
                    return Json (new JsonObject { ["IsSuccessful"] = false });
                return Json (OrderInvoiceJson (quote, true));
            });
            api.MapGet ("/rest/channel/{channel}/facilities/{facility:int}/tee-times/{rate:long}/invoice", (long rate, HttpContext context) => {
                var slot = SlotOf (rate);
                return slot == null ? Results.NotFound () : Json (InvoiceJson (Price (slot, IntQuery (context, "player-count") ?? 1, null)));
            });
            api.MapGet ("/rest/channel/{channel}/facilities/{facility:int}/tee-times/{rate:long}/invoice/customer-invoice", (long rate, HttpContext context) => {
                var slot = SlotOf (rate);
                var quote = slot == null ? null : Price (slot, IntQuery (context, "player-count") ?? 1, (Query (context, "promo-code") ?? "").Split ('|'));
                return quote == null ? Results.NotFound () : quote.RefusedCode != null ? Results.BadRequest (new { Message = "The promo code does not apply." }) : Json (OrderInvoiceJson (quote, false));
            });
            api.MapGet ("/rest/channel/{channel}/customers/{email}/get-eligible-promo-codes", (HttpContext context) => {
                var slot = SlotOf (long.TryParse (Query (context, "teeTimeRateId"), out var rate) ? rate : 0);
                var players = IntQuery (context, "playerCount") ?? 1;
                var codes = slot == null ? new List<JsonNode> () : FacilityOf (slot.FacilityId) ["promoCodes"].AsArray ()
                    .Where (p => players >= ((int?) p ["minPlayers"] ?? 1))
                    .Select (p => (JsonNode) new JsonObject {
                        ["Code"] = (string) p ["code"], ["ShortDescription"] = (string) p ["description"], ["IsPromotedCampaign"] = false,
                        ["StackableType"] = 0, ["ExpirationDate"] = Iso (DateTime.Today.AddMonths (3))
                    }).ToList ();
                return Json (Nodes (codes));
            });
            api.MapGet ("/rest/channel/{channel}/charities", (HttpContext context) => {
                var facility = FacilityOf (IntQuery (context, "facilityid") ?? 0);
                return Json (Nodes ((facility? ["charities"]?.AsArray () ?? new JsonArray ()).Select (c => (JsonNode) new JsonObject {
                    ["CharityID"] = (int) c ["id"], ["Name"] = (string) c ["name"], ["Description"] = (string) c ["description"],
                    ["SuggestedContributionAmounts"] = new JsonArray (1, 2, 5), ["CharitySupportType"] = new JsonArray (1)
                })));
            });
            api.MapGet ("/charities.mapping.json", () => Json (new JsonArray ()));
            // The checkout's reporting pings (the page and facility travel in headers).
            api.MapGet ("/rest/system/statuses/is-alive", () => Results.Ok ());
            api.MapPost ("/rest/channel/{channel}/customers/{email}/orders", async (string email, HttpContext context) => Json (PlaceOrder (Customer (context, email), await Social.Body (context))));
            api.MapPost ("/rest/channel/{channel}/customers/{email}/orders/staged", () => Json (Declined ("The staged order was not found.")));
            api.MapPost ("/rest/customers/{email}/reservations/{id:long}/cancellation-info", async (string email, long id, HttpContext context) => {
                var keep = (int?) Member (await Social.Body (context), "Players") ?? 0;
                var r = ReservationOf (id, Customer (context, email));
                if (r == null)
                    return Results.NotFound ();
                // Nothing of a tee time paid at the course was charged, so nothing is refunded; the points of the cancelled players go.
                return Json (new JsonObject {
                    ["Cancellable"] = !r.Cancelled && r.Time > DateTime.Now && keep >= 0 && keep < r.Players, ["Refundable"] = false,
                    ["RefundableDetails"] = new JsonObject { ["Distributions"] = new JsonArray () },
                    ["LoyaltyRefundableDetail"] = new JsonObject { ["PointsRefundable"] = Math.Max (0, r.Players - keep) * (int) data ["rewardsRule"] ["pointsPerPlayer"] }
                });
            });
            api.MapGet ("/rest/customers/{email}/email-opt-in", (string email) => Json (optIns.TryGetValue (email, out var kept) ? kept ["list"].DeepClone () : new JsonArray ()));
            api.MapPost ("/rest/customers/{email}/email-opt-in", async (string email, HttpContext context) => {
                var body = await Social.Body (context);
                optIns [email] = new JsonObject { ["list"] = body is JsonArray list ? list.DeepClone () : new JsonArray (body.DeepClone ()) };
                return Results.Ok ();
            });
            api.MapPost ("/applications/{app:int}/users/currentOptSatatuses", async (HttpContext context) => {
                var body = await Social.Body (context);
                var email = (string) Member (body, "Email") ?? (string) Member (body, "EmailAddress") ?? Customer (context);
                return Json (email != null && optIns.TryGetValue ("app:" + email, out var kept) ? kept.DeepClone () : body);
            });
            api.MapPost ("/applications/{app:int}/users/saveOptSatatuses", async (HttpContext context) => {
                var body = await Social.Body (context);
                var email = (string) Member (body, "Email") ?? (string) Member (body, "EmailAddress") ?? Customer (context);
                if (email != null)
                    optIns ["app:" + email] = body.DeepClone ();
                return Json (body);
            });
        }

        static JsonObject PaymentTypes (JsonNode facility)
        {
            var types = new JsonArray ();
            if ((string) facility? ["payment"] == "PayAtCourse")
                types.Add (new JsonObject { ["PaymentTypeId"] = 9, ["Name"] = "Pay at course" });
            types.Add (new JsonObject { ["PaymentTypeId"] = 2, ["Name"] = "Credit card" });
            return new JsonObject { ["ChannelID"] = 0, ["CurrencyCode"] = Currency, ["TextFormat"] = "{0}", ["PaymentTypes"] = types };
        }

        static JsonObject OrderInvoiceJson (Quote quote, bool courseApp)
        {
            var invoice = new JsonObject {
                ["TeeTimeInvoice"] = InvoiceJson (quote),
                ["PaymentType"] = new JsonArray (PaymentTypes (FacilityOf (quote.Slot.FacilityId))),
                ["PromoCodeResults"] = quote.PromoCode == null ? new JsonArray () : new JsonArray (new JsonObject {
                    ["PromoCode"] = quote.PromoCode, ["Status"] = 1, ["StackableType"] = 0, ["Message"] = "Promo code applied." })
            };
            if (courseApp)
                invoice ["IsSuccessful"] = true;
            return invoice;
        }

        static JsonObject Summary (decimal original, decimal discount, decimal total) => new JsonObject {
            ["Original"] = original, ["Discount"] = discount, ["SalesTax"] = 0, ["SubTotal"] = total, ["Total"] = total
        };

        static JsonObject Item (string key, int type, string text, decimal original, decimal discount) => new JsonObject {
            ["Key"] = key, ["Type"] = type, ["DisplayText"] = text, ["IsTaxIncluded"] = false,
            ["Original"] = original, ["Discount"] = discount, ["SalesTax"] = 0, ["SubTotal"] = original - discount, ["Total"] = original - discount
        };

        /// <summary>The tee-time invoice of a quote: due online when charged, else due at the course.</summary>
        static JsonObject InvoiceJson (Quote q)
        {
            var items = new JsonArray (Item ("GRNFEE", 1, "Green fees", q.GreensFees, q.Discount));
            if (q.Fee > 0)
                items.Add (Item ("TRNFEE", 2, "Transaction fee", q.Fee, 0));
            var charged = new JsonObject { ["Items"] = items, ["Summary"] = Summary (q.GreensFees + q.Fee, q.Discount, q.Total) };
            var nothing = new JsonObject { ["Items"] = new JsonArray (), ["Summary"] = Summary (0, 0, 0) };
            var online = q.PaidAtCourse ? 0 : q.Total;
            var pricing = new JsonObject {
                ["GreensFees"] = Money (q.GreensFees - q.Discount), ["DueOnline"] = Money (online), ["DueAtCourse"] = Money (q.Total - online),
                ["TaxesAndFees"] = Money (q.Fee), ["SalesTaxTotal"] = Money (0), ["TransactionFeesTotal"] = Money (q.Fee), ["TotalDue"] = Money (q.Total)
            };
            var before = pricing.DeepClone ();
            before ["GreensFees"] = Money (q.GreensFees);
            return new JsonObject {
                ["FacilityID"] = q.Slot.FacilityId, ["Time"] = Iso (q.Slot.Time), ["TeeTimeRateID"] = q.Slot.RateId, ["RateName"] = q.Slot.RateName,
                ["PromoCodeApplied"] = q.PromoCode, ["PlayerCount"] = q.Players, ["GroupSizeLimit"] = q.Slot.Available,
                ["TotalReservationPrice"] = Money (q.Total), ["TransactionFeeWaived"] = q.Fee == 0,
                ["DiscountsApplied"] = q.Discount == 0 ? new JsonArray () : new JsonArray (new JsonObject {
                    ["DiscountName"] = "PromoCode", ["Amount"] = Money (q.Discount), ["DiscountType"] = 1 }),
                ["PromoCodeResults"] = new JsonArray (), ["PlayerRule"] = q.Slot.PlayerRule, ["HoleCount"] = q.Slot.Holes,
                ["RateTagCodes"] = Array (q.Slot.Tags), ["PolicyItems"] = Policies (q), ["IsHotDeal"] = false,
                ["TermsAndConditions"] = "Cancel up to 24 hours before the tee time.", ["TeeTimeNotes"] = q.PaidAtCourse ? "Pay at the course." : null,
                ["CurrencyCode"] = Currency, ["DueOnline"] = q.PaidAtCourse ? nothing : charged, ["DueAtCourse"] = q.PaidAtCourse ? charged : nothing.DeepClone (),
                ["TotalDue"] = charged.DeepClone (), ["Pricing"] = pricing, ["PreDiscountPricing"] = before,
                ["PricingByNumberOfPlayers"] = Nodes (Enumerable.Range (1, q.Slot.Available).Select (n => (JsonNode) new JsonObject {
                    ["NumberOfPlayers"] = n, ["Pricing"] = new JsonObject { ["GreensFees"] = Money (q.Slot.Price * n) } })),
                ["Transportation"] = q.Slot.Tags.Contains ("CART") ? "Cart" : "Walking"
            };
        }

        /// <summary>The invoice's policies: the tee-time and cancellation policies, and the notes of a tee time paid at the course.</summary>
        static JsonArray Policies (Quote q)
        {
            var policies = new JsonArray (new JsonObject { ["Key"] = "TEE_TIME_POLICY", ["Details"] = "Arrive 15 minutes before the tee time." },
                new JsonObject { ["Key"] = "CANCELLATION_POLICY", ["Details"] = "Cancel up to 24 hours before the tee time." });
            if (q.PaidAtCourse)
                policies.Add (new JsonObject { ["Key"] = "TEE_TIME_NOTES", ["Details"] = "Pay at the course." });
            return policies;
        }

        /// <summary>An order billing did not accept (or could not find).</summary>
        static JsonObject Declined (string message, string type = TeeTimeResultType) => new JsonObject {
            ["Results"] = new JsonArray (new JsonObject {
                ["__type"] = type, ["IsSuccessful"] = false,
                ["Errors"] = new JsonArray (new JsonObject { ["Code"] = 402, ["Message"] = message }) }),
            ["Errors"] = new JsonArray (new JsonObject { ["Code"] = 402, ["Message"] = message })
        };

        /// <summary>Whether a payment of an order would charge anything (a card, a gift card): billing is a stand-in that never takes money.</summary>
        static bool Charges (JsonNode payment) =>
            ((decimal?) Member (payment, "Amount") ?? 0) > 0 || Member (payment, "PaymentOptionID") != null || Member (payment, "CreditCardNumber") != null
            || ((string) Member (payment, "__type") ?? "").Contains ("Gift", StringComparison.OrdinalIgnoreCase);

        /// <summary>Books the order's tee time when nothing is to be charged; billing declines any charge.</summary>
        public static JsonObject PlaceOrder (string email, JsonNode order)
        {
            var payments = Member (order, "PaymentInformation")?.AsArray () ?? new JsonArray ();
            if (payments.Any (Charges))
                return Declined ("The card was declined by the payment processor.");
            var detail = Member (order, "Details")?.AsArray ().FirstOrDefault (d => ((string) Member (d, "__type") ?? "").StartsWith ("TeeTimeOrderItemDetail"));
            if (detail == null)
                return Declined ("Products can only be bought with a card.", ProductResultType);
            var invoice = Member (detail, "Invoice");
            var codes = Member (order, "PromotionalCodes")?.AsArray ().Select (c => (string) c);
            Reservation reservation;
            lock (gate) {
                var slot = SlotOf ((long?) Member (detail, "TeeTimeRateId") ?? 0);
                var players = (int?) Member (invoice, "PlayerCount") ?? 1;
                if (slot == null || slot.Available < players)
                    return Declined ("This tee time is no longer available.");
                var quote = Price (slot, players, codes);
                if (!quote.PaidAtCourse)
                    return Declined ("The card was declined by the payment processor.");
                reservation = new Reservation {
                    Id = nextReservationId++, Email = email, FacilityId = slot.FacilityId, Time = slot.Time, Holes = slot.Holes, Players = quote.Players,
                    RateId = slot.RateId, RateName = slot.RateName, PerPlayer = slot.Price, Discount = quote.Discount, Fee = quote.Fee,
                    PromoCode = quote.PromoCode, Payment = "Pay at course", Booked = DateTime.Now, Notes = (string) Member (detail, "Notes")
                };
                reservations.Add (reservation);
            }
            ReservationActivity (reservation, 8);
            return new JsonObject {
                ["Results"] = new JsonArray (new JsonObject { ["__type"] = TeeTimeResultType, ["IsSuccessful"] = true, ["ReferenceId"] = "teeTimeOrder",
                    ["ReservationConfirmation"] = ReservationJson (reservation) }),
                ["Errors"] = new JsonArray ()
            };
        }
    }
}
