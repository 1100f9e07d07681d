/*
 * Generic base for a titled stat row that holds a list of items. The constructor starts the list
 * empty, so AddItem can append straight away.
 */
using System.Collections.Generic;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public abstract class StatsRowItems<T> : StatsItemBase
    {
        public IList<T> Items { get; protected set; }

        protected StatsRowItems(string title)
            : base(title)
        {
            Items = new List<T>();
        }

        public virtual void AddItem(T newItem)
        {
            Items.Add(newItem);
        }
    }
}
