/*
 * Maps hole numbers to the features of each hole, and gives null for a hole with no entry instead
 * of throwing.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    [DataContract]
    public class HoleFeatures : Dictionary<int, HoleFeature>
    {

        public HoleFeature GetHoleFeature(int holeNumber)
        {
            if (TryGetValue(holeNumber, out HoleFeature holeFeature))
                return holeFeature;

            return null;
        }
    }
}
