/*
 * Competition detail icon kinds; Position is 0 and the default.
 */
namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public enum CompDetailIcon
    {
        Position,
        Public,
        Private,
        Players,
        Money,
        Format,
        Info,
        Lock
    }
}
