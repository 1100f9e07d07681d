/*
 * Formats NumberPicker values according to the picker id it was built for. A score picker shows a
 * not-played label for 0, a fairway picker shows the FairwayValues entry at that index, and any
 * other picker shows the plain number.
 */
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
using CyleRa.CoursePlay.Service;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class ScoringNumberPickerFormatter : Object, NumberPicker.IFormatter
    {
        public int id;
        public IList<string> FairwayValues { get; set; }

        public ScoringNumberPickerFormatter(int id)
        {
            this.id = id;
        }
		
        public string Format(int value)
        {
            var format = value.ToString();

            if (id == Resource.Id.scoreNp)
			{
				if(value == 0)
				{
					format = GpsScoringResource.StrokeNotPlayedValue;
				}
			}
            else if (id == Resource.Id.fairwayNp)
            {
                // FairwayValues must be set and hold an entry for every picker value; for example,
                // value 2 needs at least three entries.
                format = FairwayValues[value];
            }       

            return format;
        }
    }
}
