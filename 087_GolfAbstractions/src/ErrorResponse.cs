/*
 * Response returned by every ResponseBuilder error builder; metadata only.
 */
namespace Golf.Abstractions
{
    public class ErrorResponse : ResponseBase
    {

    }
}
