using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace CyleRa.Business.ViewModels.CourseFavorites
{
    /// <summary>
    /// The signed-in customer's favourite facilities (the customer's token goes with each call).
    /// </summary>
    [CustomerTokenHeader]
    public interface ICyleRaFavoriteFacilityApi
    {
        [Get("/rest/channel/{channelId}/customers/favorite-facilities")]
        Task<List<int>> GetFavoriteFacilityIdsAsync(string channelId);

        [Put("/rest/channel/{channelId}/customers/favorite-facilities/{facilityId}")]
        Task AddFavoriteFacilityAsync(string channelId, int facilityId);

        [Delete("/rest/channel/{channelId}/customers/favorite-facilities/{facilityId}")]
        Task RemoveFavoriteFacilityAsync(string channelId, int facilityId);
    }

    public interface ICyleRaFavoriteFacilityApiRefit : ICyleRaFavoriteFacilityApi
    {
    }
}
