/*
 * A DataContainerService subtype exposed as IAuthDataContainer; its constructor only hands the
 * DataPolicy to the base.
 */
using CyleRa.Compete.Droid.Features.GolfIDAuth;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.DataContainer.Services;

namespace CyleRa.Compete.Droid.Features.GolfIDAuth
{
    public class AuthDataContainer : DataContainerService, IAuthDataContainer
    {
        public AuthDataContainer(DataPolicy dataPolicy) : base(dataPolicy)
        { }
    }
}
