/*
 * Empty ViewItem subclass that the create-competition items derive from.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class CompetitionItemBase : ViewItem
    { }
}
