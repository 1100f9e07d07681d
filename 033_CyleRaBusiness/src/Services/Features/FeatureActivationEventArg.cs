/*
 * Event data carrying the activated feature item. It is set by the constructor and can be changed
 * only by subclasses.
 */
using System;
using CyleRa.Business.Features;

namespace CyleRa.Business.Services.Features
{
    public class FeatureActivationEventArg : EventArgs
    {
        public GnFeatureItemBase FeatureItem { get; protected set; }

        public FeatureActivationEventArg(GnFeatureItemBase featureItem)
        {
            this.FeatureItem = featureItem;
        }
    }
}
