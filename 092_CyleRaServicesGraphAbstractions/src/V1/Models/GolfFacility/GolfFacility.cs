/*
 * Pairs a facility name with an integer course info id.
 */
namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfFacility
{
    public class GolfFacility
    {
        public string Name { get; set; }
        public int CourseInfoId { get; set; }
    }
}
