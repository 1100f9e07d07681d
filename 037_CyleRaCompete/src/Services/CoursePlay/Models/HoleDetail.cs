/*
 * Course data for one hole: number, par and handicap, which round scorecards use for par sums.
 */
using Newtonsoft.Json.Linq;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    public class HoleDetail
    {
        public int HoleNumber { get; set; }

        public int HolePar { get; set; }

        public int HoleHandicap { get; set; }
    }
}
