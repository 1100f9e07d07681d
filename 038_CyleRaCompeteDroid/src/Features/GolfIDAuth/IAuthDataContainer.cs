using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.Droid.Features.GolfIDAuth
{
    /// <summary>
    /// The auth flow's data (the success callback), kept by text key between its screens.
    /// </summary>
    public interface IAuthDataContainer : IDataContainer<string>
    {
    }
}
