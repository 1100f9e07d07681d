/*
 * A BaseResponse that carries one typed Result. Every constructor sets the success flag and the
 * message, and a null message becomes empty.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class ResultResponse<T> : BaseResponse
    {
        public T Result { get; set; }

        public ResultResponse() : base(true, string.Empty)
        {
        }

        public ResultResponse(bool isSuccessful = true, string errorMessage = null) : base(isSuccessful, errorMessage)
        {
        }

        public ResultResponse(T result, bool isSuccessful = true, string errorMessage = null)
            : base()
        {
            IsSuccessful = isSuccessful;
            ErrorMessage = errorMessage ?? string.Empty;
            Result = result;
        }
    }
}
