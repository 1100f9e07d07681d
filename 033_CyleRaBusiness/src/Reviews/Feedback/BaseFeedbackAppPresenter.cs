/*
 * Leaves presenting the feedback app to each platform subclass; disposal does nothing unless
 * overridden.
 */
using System;

namespace CyleRa.Business.Reviews.Feedback
{
    public abstract class BaseFeedbackAppPresenter : IFeedbackAppPresenter, IDisposable
    {
        public abstract void PlatformPresentFeedbackApp();
        public virtual void Dispose() { }
    }
}
