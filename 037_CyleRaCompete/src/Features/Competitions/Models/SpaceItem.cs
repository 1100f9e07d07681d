/*
 * Empty ViewItem subclass, a distinct item type with no data of its own.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class SpaceItem : ViewItem
    { }
}
