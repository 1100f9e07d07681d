/*
 * Holds filtered text with a match count; Passed is true only when the count is zero.
 */
namespace Cylera.Social.Model
{
    public class ObscenityFilterResult
    {
        public string Text { get; set; }
        public int Count { get; set; }
        public bool Passed => Count == 0;
    }
}
