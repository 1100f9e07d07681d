/*
 * Pairs a display label with the action that Activate runs; with a null action, Activate does
 * nothing.
 */
using System;

namespace CyleRa.Business.AppDebug
{
    public class TestFeatureItem
    {
        protected Action action;

        public string Label { get; protected set; }

        public TestFeatureItem(string label, Action action)
        {
            Label = label;
            this.action = action;
        }

        public virtual void Activate()
        {
            action?.Invoke();
        }
    }
}
