/*
 * Holds one player's leaderboard summary: position, to-par, holes played and total. Each value is
 * paired with a label that defaults to fixed uppercase text and can be replaced by setters.
 */
namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public class PlayerInfo
    {
        public string Position { get; set; }
        public string PositionLabel { get; set; } = "POSITION";
        public int ToPar { get; set; }
        public string ToParLabel { get; set; } = "TO PAR";
        public string Thru { get; set; }
        public string ThruLabel { get; set; } = "THRU";
        public string Total { get; set; }
        public string TotalLabel { get; set; } = "SCORE";

        public PlayerInfo()
        {
        }
    }
}
