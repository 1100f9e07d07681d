/*
 * Declares feature activation: a feature can be activated by item or by type and looked up by
 * type. Activation is reported through four events that share FeatureActivationEventArg, and
 * RefreshBadgeCountAction is a settable callback that takes a feature type.
 */
using System;
using CyleRa.Business.Features;

namespace CyleRa.Business.Services.Features
{
    public interface IFeatureService
    {
        event EventHandler<FeatureActivationEventArg> FeatureActivated;

        event EventHandler<FeatureActivationEventArg> FeatureMenuActivated;

        event EventHandler<FeatureActivationEventArg> FeatureTabActivated;

        event EventHandler<FeatureActivationEventArg> FeatureBottomNavigationActivated;

        void ActivateFeature(GnFeatureItemBase feature);

        void ActivateFeature(GnFeatureType type);

        GnFeatureItemBase GetFeatureByType(GnFeatureType type);

        Action<GnFeatureType> RefreshBadgeCountAction { get; set; }
    }
}
