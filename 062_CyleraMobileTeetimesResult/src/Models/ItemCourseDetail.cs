/*
 * Models for rows of a course detail screen, where each subclass of ItemCourseDetailBase reports a
 * fixed Type number that identifies its kind of row. The base and the gallery both return 0,
 * course detail returns 1 and description returns 2. A base instance and a gallery item therefore
 * share a Type value.
 */
using System;
using System.Collections.Generic;

namespace Cylera.Mobile.TeetimesResult.Models
{
	public class ItemCourseDetailBase
	{
		public virtual int Type
		{
			get { return 0; }
		}

		public ItemCourseDetailBase ()
		{ }
	}

	public class ItemGalleryCourseDetail : ItemCourseDetailBase 
	{
		public override int Type {
			get {
				return 0;
			}
		}

		public List<string> ImagePaths {get;set;}
        public string BadgeImageUrl { get; set; }
        /// <summary>
        /// Hidden when BadgeImageUrl is null, empty or whitespace only.
        /// </summary>
        public bool IsBadgeHidden { get { return string.IsNullOrWhiteSpace(BadgeImageUrl); } }
    }
  
	public class ItemCourseDetail : ItemCourseDetailBase
	{
		public override int Type {
			get {
				return 1;
			}
		}

		public string CourseName { get; set; }

		public string Address { get; set; }

		public float Distance { get; set; }

		public decimal AverageRatings { get; set; }

		public int ReviewCount { get; set; }

		public string ImagePath { get; set; }

		public byte? Par { get; set; }

		public byte? Holes { get; set; }

		public short? Yardage { get; set; }

		public int? Slope { get; set; }

		public decimal? Rating { get; set; }
	}

	public class ItemCourseDescription : ItemCourseDetailBase 
	{
		public override int Type {
			get {
				return 2;
			}
		}

		public string Description { get; set; }
	}
}
