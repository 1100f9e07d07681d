/*
 * Reads the "$type" property and chooses the item class to instantiate. Only the exact text
 * "SponsorItem" yields a SponsorItem. Any other value, or no value, yields a plain QuickLinkItem
 * for the base converter to populate.
 */
using System;
using CyleRa.Mobile.QuickLinks.Models;
using Newtonsoft.Json.Linq;

namespace CyleRa.Mobile.QuickLinks.JsonConverters
{
    public class QuickLinkItemConverter : CustomJsonConverter<QuickLinkItem>
    {
        protected override QuickLinkItem Create(Type objectType, JObject jObject)
        {
            string type = jObject["$type"]?.ToString() ?? "QuickLinkItem";

            switch (type)
            {
                case "SponsorItem":
                    return new SponsorItem();

                default:
                    return new QuickLinkItem();
            }
        }
    }
}
