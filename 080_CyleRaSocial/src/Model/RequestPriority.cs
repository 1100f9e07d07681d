/*
 * Orders request priority from Low (0) to High (2); the default value is Low.
 */
namespace Cylera.Social.Model
{
    public enum RequestPriority
    {
        Low,
        Medium,
        High
    }
}
