// The course app stand-in's SmartPlay and product invoices: /internal/vendors/... on
// api.booking.example (vendor, settings, product lines, menu, invoices kept as carts with products
// added and removed a unit at a time and read back as order details, purchase: billing, unpaid;
// orders and order search; booking info), check-in of a reservation, check-in instructions, and
// devices.smartplay.example (locations near a position and those whose fence holds it, device
// positions and details kept).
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
        /// <summary>An invoice (cart) as the app built it: its facility and lines.</summary>
        sealed class Cart
        {
            public long Id;
            public int FacilityId;
            public int Guests;
            public bool Units;
            public List<(string Id, string Name, decimal Price, int Quantity)> Lines = new List<(string, string, decimal, int)> ();
        }

        static readonly ConcurrentDictionary<long, Cart> carts = new ConcurrentDictionary<long, Cart> ();
        static readonly ConcurrentDictionary<string, JsonNode> devices = new ConcurrentDictionary<string, JsonNode> ();
        static readonly ConcurrentDictionary<long, HashSet<int>> checkedIn = new ConcurrentDictionary<long, HashSet<int>> ();
        static long nextCartId = 300001;

        /// <summary>The SmartPlay vendor of a facility, named by the facility's id or one of its courses' ids.</summary>
        static JsonNode SmartPlayOf (int facilityOrCourse) =>
            (FacilityOf (facilityOrCourse) ?? Facilities.FirstOrDefault (f => f ["courses"].AsArray ().Any (c => (int) c ["id"] == facilityOrCourse)))? ["smartPlay"];

        static IEnumerable<JsonNode> MenuProducts (int facilityId) =>
            SmartPlayOf (facilityId)? ["menu"]?.AsArray ().SelectMany (g => g ["products"].AsArray ()) ?? Enumerable.Empty<JsonNode> ();

        static void MapSmartPlay (WebApplication app)
        {
            var api = Hosts.For (app, Hosts.Booking);
            api.MapGet ("/internal/vendors/{vendor}/course/{course:int}/settings", (int course) => Json (Settings (course)));
            api.MapGet ("/internal/course/{course:int}/settings", (int course) => Json (Settings (course)));
            api.MapGet ("/internal/vendors/{vendor}/course/{course:int}", (int course) => {
                var smartPlay = SmartPlayOf (course);
                return Json (smartPlay == null ? new JsonArray () : new JsonArray (new JsonObject {
                    ["Id"] = (string) smartPlay ["vendorId"] + "-" + course, ["Name"] = (string) smartPlay ["name"],
                    ["ProductGroups"] = Nodes (smartPlay ["menu"].AsArray ().Select (g => (JsonNode) new JsonObject {
                        ["Id"] = ((int) g ["id"]).ToString (), ["Name"] = (string) g ["name"], ["Packages"] = new JsonArray (),
                        ["Products"] = Nodes (g ["products"].AsArray ().Select (p => (JsonNode) new JsonObject {
                            ["Id"] = ((int) p ["id"]).ToString (), ["ProductName"] = (string) p ["name"], ["Description"] = (string) p ["description"],
                            ["ProductVariants"] = new JsonArray (new JsonObject { ["Id"] = ((int) p ["id"]).ToString (), ["Name"] = (string) p ["name"], ["Price"] = Money ((decimal) p ["price"]) })
                        }))
                    }))
                }));
            });
            api.MapPost ("/internal/vendors/{vendor}/products/productlines", async (HttpContext context) => {
                var facility = (int?) Member (await Social.Body (context), "FacilityId") ?? 0;
                return Json (new JsonArray (new JsonObject {
                    ["Categories"] = Nodes ((SmartPlayOf (facility)? ["menu"]?.AsArray () ?? new JsonArray ()).Select (g => (JsonNode) new JsonObject {
                        ["Id"] = ((int) g ["id"]).ToString (), ["Name"] = (string) g ["name"],
                        ["Items"] = Nodes (g ["products"].AsArray ().Select (p => (JsonNode) new JsonObject {
                            ["Id"] = ((int) p ["id"]).ToString (), ["Name"] = (string) p ["name"], ["TagPrice"] = Money ((decimal) p ["price"]) }))
                    }))
                }));
            });
            api.MapPost ("/internal/vendors/{vendor}/invoice", async (HttpContext context) => {
                var body = await Social.Body (context);
                var cart = new Cart { Id = System.Threading.Interlocked.Increment (ref nextCartId), FacilityId = (int?) Member (body, "FacilityId") ?? 0, Guests = (int?) Member (body, "NumberOfGuests") ?? 0,
                    Units = Member (body, "Items")?.AsArray ().Any (i => Member (i, "ProductType") != null) == true };
                var refused = AddLines (cart, Member (body, "Items"));
                if (refused != null)
                    return Results.BadRequest (new { Message = $"The product {refused} is not sold here." });
                carts [cart.Id] = cart;
                return Json (CartJson (cart));
            });
            api.MapPut ("/internal/vendors/{vendor}/addproducts", async (HttpContext context) => {
                var body = await Social.Body (context);
                if (!carts.TryGetValue (long.TryParse ((string) Member (body, "OrderReferenceId"), out var id) ? id : 0, out var cart))
                    return Results.NotFound ();
                lock (cart) {
                    var refused = AddLines (cart, Member (body, "Items"));
                    return refused != null ? Results.BadRequest (new { Message = $"The product {refused} is not sold here." }) : Json (CartJson (cart));
                }
            });
            api.MapPut ("/internal/vendors/{vendor}/removeproducts", async (HttpContext context) => {
                var body = await Social.Body (context);
                if (!carts.TryGetValue (long.TryParse ((string) Member (body, "OrderReferenceId"), out var id) ? id : 0, out var cart))
                    return Results.NotFound ();
                lock (cart) {
                    foreach (var unit in Member (body, "OrderItems")?.AsArray ().Select (i => (string) i) ?? Enumerable.Empty<string> ()) {
                        var index = cart.Lines.FindIndex (l => l.Id == (unit.Contains ('-') ? unit.Substring (0, unit.LastIndexOf ('-')) : unit));
                        if (index >= 0 && cart.Lines [index].Quantity > 1)
                            cart.Lines [index] = cart.Lines [index] with { Quantity = cart.Lines [index].Quantity - 1 };
                        else if (index >= 0)
                            cart.Lines.RemoveAt (index);
                    }
                    return Json (CartJson (cart));
                }
            });
            api.MapPost ("/internal/vendors/{vendor}/purchase", () => Unpaid ());
            api.MapGet ("/internal/vendors/{vendor}/course/{course:int}/order/{order}", (long order) => {
                if (!carts.TryGetValue (order, out var cart))
                    return Results.NotFound ();
                lock (cart)
                    return Json (OrderJson (cart));
            });
            api.MapGet ("/internal/vendors/{vendor}/orders", () => Json (new JsonArray ()));
            api.MapPost ("/internal/vendors/{vendor}/orders-search", () => Json (new JsonArray ()));
            api.MapPost ("/internal/vendors/{vendor}/booking-info", async (HttpContext context) => {
                var body = await Social.Body (context);
                var reservation = ReservationOf (long.TryParse (Member (body, "ReservationId")?.ToString (), out var id) ? id : 0, null);
                if (reservation == null)
                    return Results.NotFound ();
                var done = checkedIn.GetOrAdd (reservation.Id, _ => new HashSet<int> ());
                lock (done)
                    return Json (new JsonObject {
                        ["BookingId"] = reservation.Id, ["CartQuantity"] = 0, ["TotalNumberOfPlayers"] = reservation.Players,
                        ["NumberOfPlayersCheckedIn"] = done.Count, ["NumberOfPlayersPaid"] = 0,
                        ["Slots"] = Nodes (Enumerable.Range (1, reservation.Players).Select (n => (JsonNode) new JsonObject {
                            ["Name"] = n == 1 ? reservation.Email : "Player " + n, ["CheckedIn"] = done.Contains (n), ["IsPaid"] = false,
                            ["OrderReference"] = n.ToString () }))
                    });
            });
            api.MapPost ("/rest/customers/{email}/reservations/{id:long}/check-in", async (string email, long id, HttpContext context) => {
                var body = await Social.Body (context);
                var reservation = ReservationOf (id, Customer (context, email));
                if (reservation == null || reservation.Cancelled)
                    return Results.NotFound ();
                var done = checkedIn.GetOrAdd (id, _ => new HashSet<int> ());
                var slots = Member (body, "AvaliableBookingSlots")?.AsArray ().Select (s => int.TryParse ((string) Member (s, "OrderReference"), out var n) ? n : 0).Where (n => n > 0).ToList ();
                lock (done)
                    foreach (var n in slots?.Count > 0 ? slots : Enumerable.Range (1, reservation.Players))
                        done.Add (n);
                return Json (new JsonObject ());
            });
            api.MapGet ("/applications/{app:int}/checkInInstructions", () => Json (Nodes (Facilities.Where (f => f ["smartPlay"] != null).Select (f => (JsonNode) new JsonObject {
                ["FacilityId"] = (int) f ["id"], ["CourseId"] = ((int) f ["courses"] [0] ["id"]).ToString (), ["CheckInInstructions"] = (string) f ["smartPlay"] ["instructions"] }))));

            var devicesHost = Hosts.For (app, Hosts.SmartPlayDevices);
            devicesHost.MapGet ("/api/v1/locations", (HttpContext context) => Json (Locations (context, false)));
            devicesHost.MapGet ("/api/v1/locations/fenced", (HttpContext context) => Json (Locations (context, true)));
            foreach (var part in new [] { "", "/positions", "/customer", "/messagingMetadata", "/orders" })
                devicesHost.MapPost ("/api/v1/devices/{device}" + part, async (string device, HttpContext context) => {
                    var body = await Social.Body (context);
                    var kept = (JsonObject) devices.GetOrAdd (device, _ => new JsonObject ());
                    lock (kept)
                        kept [part.Length == 0 ? "info" : part.Substring (1)] = body.DeepClone ();
                    return Json (new JsonObject { ["IsSuccessful"] = true });
                });
            devicesHost.MapGet ("/api/v1/orders/{order:int}", () => Json (new JsonObject { ["IsSuccessful"] = false, ["ErrorMessage"] = "No such order." }));
            devicesHost.MapPost ("/api/v1/orders/{order:int}/deliveryOptions", () => Json (new JsonObject { ["IsSuccessful"] = false, ["ErrorMessage"] = "No such order." }));
        }

        static JsonObject Settings (int facilityId)
        {
            var smartPlay = SmartPlayOf (facilityId);
            return new JsonObject {
                ["EnableSmartPlayMenu"] = smartPlay != null, ["EnablePayCheckIn"] = (bool?) smartPlay? ["checkInEnabled"] ?? false,
                ["EnableProductLines"] = smartPlay != null, ["OrderMethod"] = 0, ["VendorId"] = (string) smartPlay? ["vendorId"],
                ["Notes"] = smartPlay == null ? new JsonArray () : new JsonArray (new JsonObject { ["NoteTypeId"] = 1, ["Notes"] = (string) smartPlay ["instructions"] })
            };
        }

        /// <summary>Adds the request's items to a cart at their prices; the id of an item not sold there is answered.</summary>
        static string AddLines (Cart cart, JsonNode items)
        {
            foreach (var item in items?.AsArray () ?? new JsonArray ()) {
                var price = LinePrice (cart.FacilityId, item);
                var id = (string) Member (item, "Id");
                if (price == null)
                    return id;
                var quantity = Math.Max (1, (int?) Member (item, "Quantity") ?? 1);
                var index = cart.Lines.FindIndex (l => l.Id == id && l.Price == price.Value.Price);
                if (index >= 0)
                    cart.Lines [index] = (id, price.Value.Name, price.Value.Price, cart.Lines [index].Quantity + quantity);
                else
                    cart.Lines.Add ((id, price.Value.Name, price.Value.Price, quantity));
            }
            return null;
        }

        /// <summary>A cart as both invoice models read it: the store's a line a product, SmartPlay's (sent a unit an item) an item a unit, its own id and the product as its variant.</summary>
        static JsonObject CartJson (Cart cart)
        {
            var subtotal = cart.Lines.Sum (l => l.Price * l.Quantity);
            return new JsonObject {
                ["Id"] = cart.Id, ["OrderNumber"] = "INV" + cart.Id, ["FacilityId"] = cart.FacilityId, ["NumberOfGuests"] = cart.Guests,
                ["Items"] = Nodes (cart.Units
                    ? cart.Lines.SelectMany (l => Enumerable.Range (1, l.Quantity).Select (n => (JsonNode) new JsonObject {
                        ["Id"] = l.Id + "-" + n, ["VariantId"] = l.Id, ["ProductName"] = l.Name, ["ProductPrice"] = Money (l.Price), ["Quantity"] = 1 }))
                    : cart.Lines.Select (l => (JsonNode) new JsonObject {
                        ["Id"] = l.Id, ["ProductId"] = int.TryParse (l.Id, out var n) ? n : 0, ["ProductName"] = l.Name,
                        ["ProductPrice"] = Money (l.Price), ["Quantity"] = l.Quantity })),
                ["Subtotal"] = Money (subtotal), ["Taxes"] = Money (0), ["Fees"] = new JsonArray (), ["Discounts"] = Money (0), ["GrandTotal"] = Money (subtotal)
            };
        }

        /// <summary>A saved invoice as SmartPlay's order detail reads it.</summary>
        static JsonObject OrderJson (Cart cart)
        {
            var order = CartJson (cart);
            order ["OrderId"] = cart.Id.ToString ();
            order ["TotalTaxes"] = Money (0);
            order ["Status"] = new JsonObject { ["Id"] = 0, ["Name"] = "Invoice" };
            return order;
        }

        /// <summary>SmartPlay locations near a position (within the radius asked and at the distance answered, both in miles) or whose fence holds it.</summary>
        static JsonObject Locations (HttpContext context, bool fenced)
        {
            var lat = (double?) DecimalQuery (context, "latitude") ?? 0;
            var lon = (double?) DecimalQuery (context, "longitude") ?? 0;
            var radius = (double?) DecimalQuery (context, "radius") ?? 31;
            var found = Facilities.Where (f => f ["smartPlay"] != null).SelectMany (f => f ["smartPlay"] ["locations"].AsArray ().Select (l => {
                var miles = Miles (lat, lon, (double) l ["latitude"], (double) l ["longitude"]);
                return (Miles: miles, Fence: (double) f ["smartPlay"] ["checkInRadiusMeters"], Json: (JsonNode) new JsonObject {
                    ["Name"] = (string) l ["name"], ["Latitude"] = (double) l ["latitude"], ["Longitude"] = (double) l ["longitude"],
                    ["RadiusMeters"] = (double) f ["smartPlay"] ["checkInRadiusMeters"], ["FacilityId"] = (int) f ["id"], ["Distance"] = Math.Round (miles, 2)
                });
            })).Where (l => fenced ? l.Miles * 1609.344 <= l.Fence : l.Miles <= radius).OrderBy (l => l.Miles).Take (IntQuery (context, "limit") is int n && n > 0 ? n : 50);
            return new JsonObject { ["IsSuccessful"] = true, ["Results"] = Nodes (found.Select (l => l.Json)) };
        }
    }
}
