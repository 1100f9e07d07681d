/*
 * Turns saved tee-time filter choices into a query string. Each Set method stores one value in a
 * nullable field and returns the builder, so calls chain in any order and a later call overwrites
 * an earlier one. Build emits a key=value pair only for fields that were set, translating enums
 * and hours into codes, and joins the pairs with &. Build resets nothing, so calling it again
 * yields the same string until a setter changes a field.
 */
using Cylera.Mobile.TeetimesResult.Models;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.Services.SavedFilterSearches
{
    public class FilterQueryStringBuilder
    {
        /// <summary>
        /// Each field stays null until its setter runs, and null means Build leaves that key out.
        /// </summary>
        private bool? hotDealsOnly;
        private TeetimeSortingType? sortBy;
        private int? distance;
        private int? minHour;
        private int? maxHour;
        private int? minPrice;
        private int? maxPrice;
        private int? players;
        private Holes? holes;
        private bool? privateCoursesOnly;

        public string Build()
        {
            // A new dictionary on each call, so each key is added at most once and Add never meets
            // a duplicate.
            IDictionary<string, string> queryValues = new Dictionary<string, string>();

            if (hotDealsOnly != null)
            {
                // Booleans are written as yes or no, not true or false; privatecoursesonly below
                // does the same.
                queryValues.Add("hotdealsonly", (hotDealsOnly.Value ? "yes" : "no"));
            }

            if (sortBy != null)
            {
                string sortByString = string.Empty;
                // Any value not listed falls to weight, and the name is wrapped as
                // facilities.<name>.0, so Cost becomes sortby=facilities.greensfees.0.
                switch (sortBy.Value)
                {
                    case TeetimeSortingType.Name:
                        sortByString = "name";
                        break;
                    case TeetimeSortingType.Distance:
                        sortByString = "distance";
                        break;
                    case TeetimeSortingType.Date:
                        sortByString = "date";
                        break;
                    case TeetimeSortingType.Cost:
                        sortByString = "greensfees";
                        break;
                    case TeetimeSortingType.Popularity:
                        sortByString = "rating";
                        break;
                    default:
                        sortByString = "weight";
                        break;
                }

                queryValues.Add("sortby", ("facilities." + sortByString + ".0"));
            }

            if (distance != null)
            {
                queryValues.Add("radius", distance.Value.ToString());
            }

            if (minHour != null)
            {
                // Hours go through GetTimeCode first, so SetMinHour(7) gives timemin=14 and
                // SetMaxHour(18) gives timemax=36.
                queryValues.Add("timemin", GetTimeCode(minHour.Value).ToString());
            }

            if (maxHour != null)
            {
                queryValues.Add("timemax", GetTimeCode(maxHour.Value).ToString());
            }

            if (minPrice != null)
            {
                queryValues.Add("pricemin", minPrice.Value.ToString());
            }

            if (maxPrice != null)
            {
                queryValues.Add("pricemax", maxPrice.Value.ToString());
            }

            if (players != null)
            {
                queryValues.Add("players", players.Value.ToString());
            }

            if (holes != null)
            {
                int holesCode = 0;
                // Nine maps to 1, Eighteen to 2 and any other value to 0, so once holes is set the
                // key is always written.
                switch (holes.Value)
                {
                    case Holes.Nine:
                        holesCode = 1;
                        break;
                    case Holes.Eighteen:
                        holesCode = 2;
                        break;
                    default:
                        holesCode = 0;
                        break;
                }
                queryValues.Add("holes", holesCode.ToString());
            }

            if (privateCoursesOnly != null)
            {
                queryValues.Add("privatecoursesonly", (privateCoursesOnly.Value ? "yes" : "no"));
            }

            // Keys and values are joined as they are, with no URL encoding and no leading question
            // mark; if no setter was called the result is an empty string.
            var queryString = string.Join("&", queryValues.Select(keyValuePair => $"{keyValuePair.Key}={keyValuePair.Value}"));

            return queryString;
        }

        public FilterQueryStringBuilder SetHotDealsOnly(bool hotDealsOnly)
        {
            this.hotDealsOnly = hotDealsOnly;
            return this;
        }

        public FilterQueryStringBuilder SetSortBy(TeetimeSortingType sortBy)
        {
            this.sortBy = sortBy;
            return this;
        }

        public FilterQueryStringBuilder SetDistance(int distance)
        {
            this.distance = distance;
            return this;
        }

        public FilterQueryStringBuilder SetMinHour(int minHour)
        {
            this.minHour = minHour;
            return this;
        }

        public FilterQueryStringBuilder SetMaxHour(int maxHour)
        {
            this.maxHour = maxHour;
            return this;
        }

        public FilterQueryStringBuilder SetMinPrice(int minPrice)
        {
            this.minPrice = minPrice;
            return this;
        }

        public FilterQueryStringBuilder SetMaxPrice(int maxPrice)
        {
            this.maxPrice = maxPrice;
            return this;
        }

        public FilterQueryStringBuilder SetPlayers(int players)
        {
            this.players = players;
            return this;
        }

        public FilterQueryStringBuilder SetHoles(Holes holes)
        {
            this.holes = holes;
            return this;
        }

        public FilterQueryStringBuilder SetPrivateCoursesOnly(bool privateCoursesOnly)
        {
            this.privateCoursesOnly = privateCoursesOnly;
            return this;
        }

        /// <summary>
        /// Doubles the hour with no range check, so a negative hour gives a negative code; the
        /// method is not virtual, so a subclass can hide it but not override it.
        /// </summary>
        protected int GetTimeCode(int hour)
        {
            return hour * 2;
        }
    }
}
