namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    /// <summary>
    /// A form that picks a competition's game format and commits the pick to its round type row.
    /// </summary>
    public interface ISelectCompetitionFormat
    {
        void UpdateRoundType();
    }
}
