using System;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;

namespace CyleRa.Compete.Features.HandicapLinking
{
    public static class LinkedHandicapUtil
    {
        public const string HandicapIndexLabel = "Handicap Index";

        /// <summary>
        /// "Handicap Index" (with the registered mark when asked) for a customer whose handicap
        /// index is linked; "Handicap" otherwise, or when the link cannot be read.
        /// </summary>
        public static async Task<string> GetHandicapLabelAsync(bool registeredMark)
        {
            try
            {
                var accessGolfer = await Locator.Get<IHandicapSyncService>().GetAccessGolferAsync();
                if (accessGolfer?.AccessStatus == AccessStatus.Active)
                {
                    return registeredMark ? HandicapIndexLabel + "®" : HandicapIndexLabel;
                }
            }
            catch (Exception)
            {
            }

            return TextResource.Handicap;
        }
    }
}
