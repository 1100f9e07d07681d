/*
 * An image belonging to an application, with a type string and its Url.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications
{
    public class AppImage
    {
        public int Id { get; set; }
        public int ApplicationId { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
    }
}
