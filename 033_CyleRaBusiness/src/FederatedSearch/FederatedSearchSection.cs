/*
 * When an item is selected, FederatedSearchSection pairs it with the section's type and passes the
 * pair to the section action service under a fixed key. That service is resolved through Locator
 * on each access rather than held.
 */
using System.Collections.Generic;

using CyleRa.Business.Common;
using CyleRa.Mobile.Services.FederatedSearch;

namespace CyleRa.Business.FederatedSearch
{
    public class FederatedSearchSection 
    {
        /// <summary>
        /// Evaluates to the class name, so it changes if the class is renamed.
        /// </summary>
        public static string Key { get { return nameof(FederatedSearchSection); } }

        protected IFederatedSearchSectionActionService Service { get { return Locator.Get<IFederatedSearchSectionActionService>(); } }

        public FederatedSearchSectionType Type { get; set; }
        public IList<FederatedSearchItem> Items { get; set; }

        public virtual void SelectItemInSection(FederatedSearchItem searchItem)
        {
            // The section type travels with the item, so handlers can tell which section the
            // selection came from.
            Service.ExecuteActionForKeys(new FederatedSearchItemInSection(Type, searchItem), Key);
        }
    }

    public class FederatedSearchItemInSection
    {
        public FederatedSearchSectionType SectionType { get; protected set; }
        public FederatedSearchItem Item { get; protected set; }

        public FederatedSearchItemInSection(FederatedSearchSectionType sectionType, FederatedSearchItem item)
        {
            SectionType = sectionType;
            Item = item;
        }
    }
}
