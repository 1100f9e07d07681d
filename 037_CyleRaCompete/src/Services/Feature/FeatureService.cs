using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Services.Feature
{
    /// <summary>
    /// Holds the main (tab) features in the order they were set and tells listeners which
    /// feature was activated.
    /// </summary>
    public class FeatureService : IFeatureService
    {
        private List<FeatureItem> mainFeatureOrder = new List<FeatureItem>();

        public event EventHandler<FeatureItemEventArgs> FeatureItemActivated;

        public ISet<FeatureItem> MainFeatureItems { get; private set; } = new HashSet<FeatureItem>();

        public void SetMainFeatures(ISet<FeatureItem> featureItems)
        {
            MainFeatureItems = featureItems ?? new HashSet<FeatureItem>();
            mainFeatureOrder = MainFeatureItems.ToList();
        }

        public void ActivateFeatureItem(FeatureItem featureItem)
        {
            FeatureItemActivated?.Invoke(this, new FeatureItemEventArgs(featureItem));
        }

        /// <summary>
        /// -1 for a feature that is not a main feature.
        /// </summary>
        public int GetMainFeatureIndex(FeatureItem item)
        {
            return mainFeatureOrder.IndexOf(item);
        }
    }
}
