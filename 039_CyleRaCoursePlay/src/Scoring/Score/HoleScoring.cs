/*
 * One hole's scores as a data contract. StrokeDiff is gross minus net and is excluded from
 * serialization, so it is never stored and is recomputed from those two.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace CyleRa.CoursePlay.Scoring.Score
{
	[DataContract]
	public class HoleScoring
	{
		[DataMember]
		public virtual int HoleNumber { get; set; }

		[DataMember]
		public virtual int StrokeScore { get; set; }

		[DataMember]
		public virtual int GrossScore { get; set; }

		[DataMember]
		public virtual int NetScore { get; set; }

		[IgnoreDataMember]
		public virtual int StrokeDiff => GrossScore - NetScore;

		[DataMember]
		public virtual StrokeType StrokeType { get; set; }
	}
}
