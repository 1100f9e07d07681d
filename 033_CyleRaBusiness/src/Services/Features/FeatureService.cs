/*
 * Raises activation events for app features. Every non-null feature raises FeatureActivated first,
 * then one event chosen by its zone. Menu features raise FeatureMenuActivated. Tab features raise
 * FeatureTabActivated and then FeatureBottomNavigationActivated, which reports the home feature
 * instead of the tab. Other bottom-navigation features report themselves, and any other zone
 * raises only FeatureActivated. Lookup by type returns the first match in
 * CyleraFeaturesConstant.AllFeatures, or null.
 */
using System;
using System.Linq;
using CyleRa.Business.Features;
using CyleRa.Model;

namespace CyleRa.Business.Services.Features
{
    public class FeatureService : IFeatureService
    {
        protected GnFeatureItemBase homeFeature;
        public event EventHandler<FeatureActivationEventArg> FeatureActivated;
        public event EventHandler<FeatureActivationEventArg> FeatureMenuActivated;
        public event EventHandler<FeatureActivationEventArg> FeatureTabActivated;
        public event EventHandler<FeatureActivationEventArg> FeatureBottomNavigationActivated;
        public Action<GnFeatureType> RefreshBadgeCountAction { get; set; }

        public virtual void ActivateFeature(GnFeatureItemBase feature)
        {
            if (feature == null) return;
            // The home feature is looked up lazily and kept. If no home feature exists, it stays
            // null and the lookup is retried on the next activation.
            if (homeFeature == null) homeFeature = this.GetFeatureByType(CyleraFeaturesConstant.HomeFeatureType);

            this.FeatureActivated?.Invoke(this, new FeatureActivationEventArg(feature));

            var isTabFeature = feature.Zone == GnFeatureZone.TabZone;
            // Tab features go through the bottom-navigation branch below.
            var zone = isTabFeature ? GnFeatureZone.BottomNavigationZone : feature.Zone;

            switch (zone)
            {
                case GnFeatureZone.MenuZone:
                    this.FeatureMenuActivated?.Invoke(this, new FeatureActivationEventArg(feature));
                    break;
                case GnFeatureZone.BottomNavigationZone:
                    if (isTabFeature)
                    {
                        this.FeatureTabActivated?.Invoke(this, new FeatureActivationEventArg(feature));
                        // For a tab, the bottom-navigation event carries the home feature, which
                        // can be null.
                        feature = homeFeature;
                    }

                    this.FeatureBottomNavigationActivated?.Invoke(this, new FeatureActivationEventArg(feature));
                    break;
            }
        }

        public virtual void ActivateFeature(GnFeatureType type)
        {
            var feature = this.GetFeatureByType(type);
            // An unknown type gives null, so nothing is raised.
            this.ActivateFeature(feature);
        }

        public virtual GnFeatureItemBase GetFeatureByType(GnFeatureType type)
        {
            return CyleraFeaturesConstant.AllFeatures.FirstOrDefault(x => x.Type == type);
        }
    }
}
