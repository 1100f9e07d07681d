/*
 * Adds bulk insert and bulk removal to ObservableCollection that change the inner list directly
 * and raise fewer notifications than one-at-a-time changes. InsertRange raises one Add event for
 * the whole batch. RemoveAll raises one Remove event per run of adjacent matching items, then
 * Count and indexer notices once at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace CyleRa.Business.Common.Collections
{
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        public ExtendedObservableCollection()
            : base()
        {
        }

        public ExtendedObservableCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public ExtendedObservableCollection(List<T> list)
            : base(list)
        {
        }

        /// <summary>
        /// Appending is inserting at index Count.
        /// </summary>
        public void AddRange(IEnumerable<T> items) => InsertRange(Count, items);

        public void InsertRange(int index, IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            // An index equal to Count is allowed and means append.
            if (index < 0 || index > Count)
                throw new ArgumentOutOfRangeException(nameof(index));

            // A sequence that is not a list is copied once, so it can be counted and passed as the
            // event's item list.
            if (!(items is IList<T> list))
                list = new List<T>(items);

            // An empty batch changes nothing and raises no events.
            if (list.Count == 0)
                return;

            // Throws if a CollectionChanged handler is already modifying this collection.
            CheckReentrancy();

            ((List<T>)Items).InsertRange(index, list);

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            // "Item[]" is the property name that bindings watch for indexer changes.
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, (IList)list, index));
        }

        public int RemoveAll(Predicate<T> match)
        {
            if (match == null) throw new ArgumentNullException(nameof(match));

            int count = 0;
            using (BlockReentrancy())
            {
                int i = 0;
                // Items.Count is read again on each pass because removals shrink the list.
                while (i < Items.Count)
                {
                    T item = Items[i];
                    if (!match(item))
                    {
                        i++;
                        continue;
                    }

                    // Collects the run of consecutive matches that starts at i, so they go out as
                    // one Remove event with start index i.
                    List<T> removed = new List<T>() { item };
                    int j = i + 1;
                    for (; j < Items.Count; j++)
                    {
                        T next = Items[j];
                        if (!match(next))
                            break;
                        removed.Add(next);
                    }

                    ((List<T>)Items).RemoveRange(i, j - i);
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, (IList)removed, i));
                    count += removed.Count;
                    // After RemoveRange, Items[i] is the element that ended the run and is known
                    // not to match, so it is skipped. Example: removing 2s from [1,2,2,3,2] raises
                    // Remove at index 1 with two items, then at index 2 with one, and returns 3.
                    i++;
                }
            }
            // Count and indexer notices are raised only if something was removed.
            if (count > 0)
            {
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            }

            return count;
        }

        public int RemoveAll()
        {
            // Matching every item empties the collection with a single Remove event that holds all
            // items.
            var count = RemoveAll((item) => true);
            return count;
        }
    }
}
