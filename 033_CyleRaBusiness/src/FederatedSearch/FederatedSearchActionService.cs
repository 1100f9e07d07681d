/*
 * Specializes the shared ActionService base for FederatedSearchActionServiceResult payloads. Each
 * payload carries a chosen location and a flag saying whether the active date changed.
 */
using CyleRa.Business.Common;
using Cylera.Mobile.TeetimesResult.Models;

namespace CyleRa.Business.FederatedSearch
{
    public class FederatedSearchActionService : ActionService<FederatedSearchActionServiceResult>, IFederatedSearchActionService
    {
        public FederatedSearchActionService() { }
    }

    public class FederatedSearchActionServiceResult
    {
        public UserPreferedLocation UserPreferedLocation { get; protected set; }
        public bool HasActiveDateChanged { get; protected set; }

        /// <summary>
        /// Both values are set only here or by subclasses, because the setters are protected.
        /// </summary>
        public FederatedSearchActionServiceResult(UserPreferedLocation userPreferedLocation, bool hasActiveDateChanged)
        {
            UserPreferedLocation = userPreferedLocation;
            HasActiveDateChanged = hasActiveDateChanged;
        }
    }
}
