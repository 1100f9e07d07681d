/*
 * Reads the "$type" property and chooses the section class to instantiate. Only the exact text
 * "SponsorsSection" yields a SponsorsSection. Any other value, or no value, yields a plain
 * QuickLinkSection for the base converter to populate.
 */
using System;
using CyleRa.Mobile.QuickLinks.Models;
using Newtonsoft.Json.Linq;

namespace CyleRa.Mobile.QuickLinks.JsonConverters
{
    public class QuickLinkSectionConverter : CustomJsonConverter<QuickLinkSection>
    {
        protected override QuickLinkSection Create(Type objectType, JObject jObject)
        {
            string type = jObject["$type"]?.ToString() ?? "QuickLinkSection";

            switch (type)
            {
                case "SponsorsSection":
                    return new SponsorsSection();

                default:
                    return new QuickLinkSection();
            }
        }
    }
}
