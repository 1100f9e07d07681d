/*
 * Event data for a search result: the query text, the matching profiles and an optional customer
 * profile id.
 */
using System;
using System.Collections.Generic;
using Cylera.Social.Model;

namespace Cylera.Social.Services
{
    public class SearchQueryResultResponseEventArgs : EventArgs
    {
        #region auto-generated properties, fields
        public IList<ProfileDetails> Items { get; protected set; }
        public string Query { get; protected set; }
        public long? CustomerSocialProfileId { get; protected set; }
        #endregion

        #region constructor
        /// <summary>
        /// Stores the three values as passed, with no checks or copying.
        /// </summary>
        public SearchQueryResultResponseEventArgs(
            string query,
            IList<ProfileDetails> items,
            long? customerSocialProfileId)
        {
            this.Items = items;
            this.Query = query;
            this.CustomerSocialProfileId = customerSocialProfileId;
        }
        #endregion
    }
}
