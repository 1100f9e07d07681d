/*
 * Plain data holder for a UI screen: an id, header text, an icon file and body text.
 */
namespace CyleRa.Business.Services.Models
{
    public class BaseUiScreen
    {
        public int Id { get; set; }
        public string HeaderText { get; set; }
        public string IconFile { get; set; }
        public string BodyText { get; set; }
    }
}
