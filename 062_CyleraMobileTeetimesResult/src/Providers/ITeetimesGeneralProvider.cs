using System;
using System.Linq;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Teetimes general provider.
    /// </summary>
    public interface ITeetimesGeneralProvider
    {
        /// <summary>
        /// Called when the teetime summary appeared on screen.
        /// </summary>
        /// <param name="item">Item.</param>
        /// <param name="index">Index.</param>
        /// <param name="isFirstTime">If set to <c>true</c> is first time.</param>
        /// <param name="fromMap">If set to <c>true</c> from map.</param>
        void OnTeetimeSummaryAppearedOnScreen(ItemResult item, int index, bool isFirstTime, bool fromMap);
    }
}
