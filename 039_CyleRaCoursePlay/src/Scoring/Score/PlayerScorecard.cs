/*
 * Scorecard for individual games. It answers to-par queries from one player's hole scores matched
 * against the card's hole list by hole number. A hole counts only when its gross is above zero,
 * and unscored holes add 0 to the totals. More than one winner makes it a draw.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
    [DataContract]
    public class PlayerScorecard : Scorecard<PlayerScoring>
    {
        [IgnoreDataMember]
        public override bool IsDraw => Winners.Count > 1;

        public virtual int GetToPar(int id)
        {
            // First throws when no scoring matches the id.
            var holesScoring = GameScoring.First(s => s.Player.Id == id).HolesScoring;

            var toPar = 0;
            foreach (var hScoring in holesScoring)
                toPar += GetToParPerHole(hScoring).GetValueOrDefault();

            return toPar;
        }

        public virtual int? GetToParPerHole(HoleScoring hScoring)
        {
            // Every scored hole must appear in Holes, or First throws. With par 4, a gross of 5
            // gives +1, and a gross of 0 gives null.
            var holePar = Holes.First(h => h.HoleNumber == hScoring.HoleNumber).HolePar;
            if (hScoring.GrossScore > 0)
                return hScoring.GrossScore - holePar;
            return null;
        }

        public virtual int GetNetToPar(int id)
        {
            var holesScoring = GameScoring.First(s => s.Player.Id == id).HolesScoring;

            var netToPar = 0;
            foreach (var hScoring in holesScoring)
                netToPar += GetNetToParPerHole(hScoring).GetValueOrDefault();

            return netToPar;
        }

        public virtual int? GetNetToParPerHole(HoleScoring hScoring)
        {
            var holePar = Holes.First(h => h.HoleNumber == hScoring.HoleNumber).HolePar;
            // The check is on gross, not net. With par 4, gross 6 and net 5, the result is +1.
            if (hScoring.GrossScore > 0)
                return hScoring.NetScore - holePar;

            return null;
        }

        public virtual int GetTotalPars()
        {
            return Holes.Sum(h => h.HolePar);
        }

        public virtual int GetTotalParsOut()
        {
            // Holes 1 to 9 make the out total and holes above 9 the in total, for example 36 and
            // 36 on a par-72 course.
            return Holes.Where(h => h.HoleNumber <= 9).Sum(h => h.HolePar);
        }

        public virtual int GetTotalParsIn()
        {
            return Holes.Where(h => h.HoleNumber > 9).Sum(h => h.HolePar);
        }
    }
}
