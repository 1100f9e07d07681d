/*
 * Base for platform classes that show an app rating prompt; subclasses implement
 * PlatformPresentRateApp and may override the empty Dispose.
 */
using System;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Common;

namespace CyleRa.Compete.Alerts.Services
{
    /// <summary>
    /// Base class to present ratings and reviews
    /// </summary>
    public abstract class BaseReviewAppPresenter : IReviewAppPresenter, IDisposable
    {
        public abstract void PlatformPresentRateApp();
        #region Lifecycle
        public virtual void Dispose()
        {
        }
        #endregion
    }
}
