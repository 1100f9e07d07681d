/*
 * The list form of ResultResponse: a BaseResponse that carries a Results list. Results stays null
 * unless a list is passed to the third constructor.
 */
using System.Collections.Generic;

namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class ResultsResponse<T> : BaseResponse
    {
        public List<T> Results { get; set; }

        public ResultsResponse() : base(true, string.Empty)
        {
        }

        public ResultsResponse(bool isSuccessful = true, string errorMessage = null) : base(isSuccessful, errorMessage)
        {
        }

        public ResultsResponse(List<T> results, bool isSuccessful = true, string errorMessage = null)
            : base()
        {
            IsSuccessful = isSuccessful;
            ErrorMessage = errorMessage ?? string.Empty;
            Results = results;
        }
    }
}
