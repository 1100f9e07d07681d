/*
 * Response with only result metadata and no data payload.
 */
namespace Golf.Abstractions
{
    public sealed class EmptyResponse : ResponseBase
    {

    }
}
