/*
 * Abstract base for feature entries: it holds position, type, zone, tag restrictions and an
 * optional custom title, and leaves the active check to subclasses as an asynchronous predicate.
 */
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Model;
using Cylera.Social.Model;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CyleRa.Business.Features
{
    public abstract class GnFeatureItemBase
    {
        protected string title;
        public abstract Task<bool> IsActiveAsync();

        public int Id { get; private set; }
        public int Index { get; private set; }
        public GnFeatureType Type { get; }
        public GnFeatureZone Zone { get; }
        public string Label
        {
            get
            {
                // A null, empty or whitespace title falls back to the type's description text.
                return string.IsNullOrWhiteSpace(title) ? Type.GetDescription() : title;
            }
        }
        public bool IsTagRestricted { get; }
        public List<string> RestrictedTags { get; }

        protected GnFeatureItemBase(int index, GnFeatureType type, GnFeatureZone zone,
            string title = "", int? id = null, bool isTagRestricted = false, List<string> restrictedTags = null)
        {
            Index = index;
            Type = type;
            Zone = zone;
            this.title = title;
            // Without an explicit id, the text of index, type hash and zone hash is joined and
            // parsed: index 3 with hashes 12 and 1 gives "3121", so Id is 3121.
            Id = id ?? int.Parse($"{index}{type.GetHashCode()}{zone.GetHashCode()}");
            IsTagRestricted = isTagRestricted;
            RestrictedTags = restrictedTags ?? new List<string>();
        }

        public virtual void SetLabel(string label)
        {
            title = label;
        }
    }
}
