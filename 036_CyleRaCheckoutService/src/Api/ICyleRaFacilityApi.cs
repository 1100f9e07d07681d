/*
 * Contract that fetches one facility's detail by channel id and facility id; the expand options
 * default to null.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Api
{
    public interface ICyleRaFacilityApi
    {
        Task<FacilityDetail> GetFacility(
            string channelid,
            int facilityid,
            ExpandRequest options = null);
    }
}
