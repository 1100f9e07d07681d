/*
 * Outcome categories; Success, listed first, is the zero default.
 */
namespace Golf.Abstractions
{
    public enum ResponseType
    {
        Success,
        Information,
        Warning,
        ValidationException,
        BusinessException,
        UnhandledException,
    }
}
