/*
 * Serializable flags for which stats to record and which scoring options apply, plus a skin value,
 * kept as public fields. They are the same toggles ScoringSettings holds, without the scoring type
 * or handicap percentage.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
	[DataContract]
	public class StatTracking
	{
		[DataMember]
		public bool IsTrackPutts;

		[DataMember]
		public bool IsTrackFairways;

		[DataMember]
		public bool IsTrackGreens;

		[DataMember]
		public bool IsTrackPenalties;

		[DataMember]
		public bool IsTrackBunkers;

		[DataMember]
		public bool IsHandicapScoring;

		[DataMember]
		public bool IsPickups;

		[DataMember]
		public bool IsCarryovers;

		[DataMember]
		public int SkinValue; //skin value may also be interpreted as skin pot amount

	}
}
