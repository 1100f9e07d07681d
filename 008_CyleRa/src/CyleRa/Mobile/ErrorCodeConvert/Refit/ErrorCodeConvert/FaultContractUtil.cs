/*
 * Turns a Refit ApiException's response body into a FaultContract by JSON deserialization. It
 * returns null for any other exception type, a null argument, a blank body or content that fails
 * to parse.
 */
using CyleRa.Mobile.Models.DataContracts;
using Newtonsoft.Json;
using Refit;
using System;

namespace CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert {
    public static class FaultContractUtil {
        public static FaultContract ConvertException(Exception e) {
            if(e is ApiException) {
                return ConvertApiException(e as ApiException);
            }
            return null;
        }

        public static FaultContract ConvertApiException(ApiException e) {
            try {
                if (string.IsNullOrWhiteSpace(e.Content)) {
                    return null;
                }
                return JsonConvert.DeserializeObject<FaultContract>(e.Content);
            } catch {
                return null;
            }
        }

    }
}
