/*
 * Holds the state of one facility's expanded row: its item list, a deals-only toggle and a scroll
 * position. Factory methods build single-item rows for the loading, retry and no-tee-times states.
 * Deals narrows the items to hot deals, using the row itself as the comparer so an item instance
 * listed twice is counted once. Toggling OnlyDeals calls back through FlipOnlyDealsAction so the
 * owner can redraw the row.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels {

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TeetimeExpandedRow : IEqualityComparer<BaseTeetimeExpandedItem> {

        // We use long because this is how Best Available Teetimes Service manage ids
        public long FacilityId { get; internal set; }

        public IList<BaseTeetimeExpandedItem> Items { get; internal set; }

        /// <summary>
        /// If the items are A, C, B, C, D with A, C and D hot deals, the filter yields A, C, C, D.
        /// The same C instance has the same hash and Id, so Distinct returns A, C, D.
        /// </summary>
        public IList<BaseTeetimeExpandedItem> Deals => Items?.Where(x => (x as TeetimeExpandedItem)?.IsHotDeal ?? false).Distinct(this).ToList();

        public float ScrollPosition { get; protected set; }

        // With this flag, you can request all items or just deals
        public bool OnlyDeals { get; internal set; }

        // This action helps us to avoid the dependence with TeetimesExpandedViewModel (it is an indirect dependence)
        internal Action<long> FlipOnlyDealsAction { get; set; }

        /// <summary>
        /// No FacilityId is set, so this row keeps the default id of zero.
        /// </summary>
        public static TeetimeExpandedRow CreateNoTeetimeErrorInstance()
            => new TeetimeExpandedRow {
                ScrollPosition = default,
                Items = new List<BaseTeetimeExpandedItem> {
                    new TeetimeExpandedNoTeetimeErrorItem()
                }
            };

        public static TeetimeExpandedRow CreateErrorRetryInstance(long facilityId, Action<long> onClickAction)
            => new TeetimeExpandedRow {
                FacilityId = facilityId,
                ScrollPosition = default,
                Items = new List<BaseTeetimeExpandedItem> {
                    new TeetimeExpandedErrorRetryItem {
                         // Captures facilityId, so the retry reloads the same facility the row was
                         // built for.
                         onClickAction = () => {
                             onClickAction?.Invoke(facilityId);
                         }
                    }
                }
            };

        public static TeetimeExpandedRow CreateLoadingInstance(long facilityId)
            => new TeetimeExpandedRow {
                FacilityId = facilityId,
                ScrollPosition = default,
                Items = new List<BaseTeetimeExpandedItem> { 
                    new TeetimeExpandedLoadingItem ()
                }
            };

        public bool Equals(BaseTeetimeExpandedItem x, BaseTeetimeExpandedItem y) {
            // Items match when both wrap results with the same Id. A null x never matches.
            return x != null && (x as TeetimeExpandedItem)?.Item.Id == (y as TeetimeExpandedItem)?.Item.Id;
        }

        public int GetHashCode(BaseTeetimeExpandedItem obj) {
            return obj.GetHashCode();
        }

        public virtual void FlipOnlyDeals() {
            OnlyDeals = !OnlyDeals;
            // The flag is flipped before the callback runs, so the reload sees the new mode.
            FlipOnlyDealsAction?.Invoke(FacilityId);
        }

        public virtual void SetScrollPosition(float position) {
            // While only deals are shown, a zero position is stored instead of the caller's
            // position.
            ScrollPosition = OnlyDeals ? default : position;
        }
    }
}
