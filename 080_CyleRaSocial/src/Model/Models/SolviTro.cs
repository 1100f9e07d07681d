/*
 * Plain data holders for consent entries: a title and a description, plus either a fixed "Always
 * Active" label or a group id with an on/off flag.
 */
namespace Cylera.Social.Model.Models
{
    public class SolviTro
    {
        public string Title { get; set; }
        public string DescriptionText { get; set; }
        public bool IsHTMLString { get; set; } = false;
    }

    public class SolviTroAlwaysStatus : SolviTro
    {
        public virtual string Status
        {
            get
            {
                return "Always Active";
            }
        }
    }

    public class SolviTroStatus : SolviTro
    {
        public string GroupId { get; set; }
        public bool Status { get; set; }
    }
}
