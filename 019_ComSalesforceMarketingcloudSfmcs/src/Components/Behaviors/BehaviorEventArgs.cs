using System;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors
{
    /// <summary>
    /// Carries the behavior that a BehaviorListener callback reports to the C# event.
    /// </summary>
    public partial class BehaviorEventArgs : global::System.EventArgs
    {
        public BehaviorEventArgs (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior behavior)
        {
            this.behavior = behavior;
        }

        global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior behavior;
        public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior Behavior {
            get { return behavior; }
        }
    }
}
