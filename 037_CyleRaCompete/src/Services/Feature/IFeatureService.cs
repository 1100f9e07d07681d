/*
 * Activates feature items and announces activation through an event; GetMainFeatureIndex gives an
 * item's position among the main items.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Services.Feature
{
    public interface IFeatureService
    {
        void ActivateFeatureItem(FeatureItem featureItem);

        event EventHandler<FeatureItemEventArgs> FeatureItemActivated;

        ISet<FeatureItem> MainFeatureItems { get; }

        int GetMainFeatureIndex(FeatureItem item);
    }
}
