/*
 * One notification action: a DirectionType with deep-link code, URL and text; IsPrimary flags the
 * main one.
 */
namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications
{
    public class NotificationDirection
    {
        public NotificationDirectionType DirectionType { get; set; }
        public string AppDeepLinkCode { get; set; }
        public string Url { get; set; }
        public string Text { get; set; }
        public bool IsPrimary { get; set; }
    }
}
