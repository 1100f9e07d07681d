/*
 * Holds a scorecard's per-hole handicap and par lists and derives front-nine, back-nine and total
 * par. Each nine's sum is cached on its first read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
	[DataContract]
	public class ScorecardDetail
	{
		private int? parIn;
		private int? parOut;

		[DataMember(Name = "hcpHole")]
		public IList<int> Handicaps { get; set; }

		[DataMember(Name = "parHole")]
		public IList<int> Pars { get; set; }

		public int ParIn
		{
			// Sums the pars at indexes 0 to 8 and stores the sum in parIn, so later reads skip the
			// query; for example, nine par-4s give 36. The cached value stays even if Pars is
			// replaced later.
			get =>
				(int)(parIn ?? (parIn = Pars.Select((p, i) => new { score = p, index = i }).Where(d => d.index < 9).Sum(c => c.score)));
		}

		public int ParOut
		{
			// The back nine takes index 9 and up, so a nine-hole card gives 0 here and ParTotal
			// equals ParIn.
			get =>
				(int)(parOut ?? (parOut = Pars.Select((p, i) => new { score = p, index = i }).Where(d => d.index >= 9).Sum(c => c.score)));
		}

		public int ParTotal => ParIn + ParOut;
	}
}
