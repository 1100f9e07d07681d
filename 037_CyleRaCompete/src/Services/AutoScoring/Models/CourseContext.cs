/*
 * Holds per-hole geometry keyed by an int and lets callers visit each entry; each HoleContext
 * pairs a hole number with its polygon and its tee and green centre coordinates.
 */
using CyleRa.Compete.Library;
using System;
using System.Collections.Generic;

namespace CyleRa.Compete.Services.AutoScoring.Models
{
    public class CourseContext
    {
        public IDictionary<int, HoleContext> HoleFeatures { get; set; }

        public void EnumerateHoleFeatures(Action<int, HoleContext> handler)
        {
            // A null dictionary or a null handler yields no calls and no exception.
            if (HoleFeatures != null)
            {
                foreach (int key in HoleFeatures.Keys)
                {
                    handler?.Invoke(key, HoleFeatures[key]);
                }
            }
        }
    }

    /// <summary>
    /// Hole Data converted to something Geometric 
    /// </summary>
    public class HoleContext
    {
        public int HoleNumber { get; set; }

        public Polygon2D HolePolygon { get; set; }
        public Coordinate GreensCenter { get; set; }
        public Coordinate TeesCenter { get; set; }
    }
}
