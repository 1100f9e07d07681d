/*
 * Declares the Refit contract that fetches one facility's detail for a channel, sending the
 * interface-wide JSON Accept and AdvancedErrorCodes headers.
 */
using Refit;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Service.Refit
{
    using CyleRa.Checkout.Service.Api;
    using CyleRa.Mobile.Models.DataContracts;

    [Headers("Accept: application/json", "AdvancedErrorCodes: true")]
    public interface ICyleRaFacilityApiRefit : ICyleRaFacilityApi
    {
        /// <summary>
        /// options may be left out, defaulting to null; when given it is sent under the expand
        /// query name.
        /// </summary>
        [Get("/rest/channel/{channelid}/facilities/{facilityid}")]
        new Task<CyleRa.Mobile.Models.DataContracts.FacilityDetail> GetFacility(string channelid, int facilityid, [AliasAs("expand")] CyleRa.Mobile.Models.DataContracts.ExpandRequest options = null);
    }
}
