/*
 * Plain search input, validated through DataAnnotations rather than marked as a data contract. It
 * holds a centre point, a radius with its length unit, and optional price, date, creator,
 * membership and sort filters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Golf.Helpers.UnitsOfMeasure.Units;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Generic
{
    public class GeoCoordinateSearch
    {
        /// <summary>
        /// Range bounds are inclusive: latitude runs from -90 to 90 here, and longitude from -180
        /// to 180 below.
        /// </summary>
        [Required]
        [Range(-90, 90)]
        public decimal Latitude { get; set; }
        
        [Required]
        [Range(-180, 180)]
        public decimal Longitude { get; set; }
        
        [Required]
        public LengthUnit DistanceUnit { get; set; }
        
        [Required]
        // In whatever units of length you want
        public decimal Radius { get; set; }
        
        public double? MinPrice { get; set; }
        
        public double? MaxPrice { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string ScoringMethodology { get; set; }

        public Guid? ExcludeJoinedBy { get; set; }

        public Guid? ExcludeCreatedBy { get; set; }

        public int? ExcludeFull { get; set; }

        public string Sort { get; set; }
    }
}
