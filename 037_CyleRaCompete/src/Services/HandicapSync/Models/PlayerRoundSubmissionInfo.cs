namespace CyleRa.Compete.Services.HandicapSync.Models
{
    /// <summary>
    /// What the post-score sheet shows of a finished round before it is posted.
    /// </summary>
    public class PlayerRoundSubmissionInfo
    {
        public string Name { get; set; }

        public string Initials { get; set; }

        public string ProfileImageUri { get; set; }

        public string CourseName { get; set; }

        public int FrontScore { get; set; }

        public int BackScore { get; set; }

        public int TotalScore { get; set; }

        public string TeeMarker { get; set; }

        public float CourseRating { get; set; }

        public int CourseSlope { get; set; }
    }
}
