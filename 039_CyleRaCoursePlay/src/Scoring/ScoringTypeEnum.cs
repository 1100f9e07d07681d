namespace CyleRa.CoursePlay.Scoring
{
    /// <summary>
    /// The numbers are explicit, so they can be persisted and must never be renumbered.
    /// </summary>
    public enum ScoringTypeEnum
    {
        StrokePlay = 0,

        MatchPlay = 1,

        TeamFourball = 2,

        TeamFoursome = 3,

        TeamGreensome = 4,

        IndividualSkins = 5,

        TeamSkins = 6,

        StandardStableford = 7,

        ModifiedStableford = 8,

        // The name the round history uses for a stroke-play round's scorecard.
        PlayerScorecard = StrokePlay
    }
}
