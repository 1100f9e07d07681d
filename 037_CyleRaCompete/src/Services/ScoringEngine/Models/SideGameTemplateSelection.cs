using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Used to identify a side game template and the variant that was selected for that template.
    /// </summary>
    public struct SideGameTemplateSelection
    {
        /// <summary>
        /// The side game.
        /// </summary>
        public SideGameTemplateSummary SideGame { get; }

        /// <summary>
        /// The variant that was selected for the side game.
        /// </summary>
        public SideGameTemplateVariantSummary SideGameVariant { get; }
    }
}
