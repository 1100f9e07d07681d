/*
 * Empty abstract base that analytics event types derive from.
 */
namespace CyleRa.Compete.Services.Analytics.Models
{
    public abstract class Event { }
}
