/*
 * Settings view-manager contract with a single initialization callback.
 */
namespace CyleRa.CoursePlay.Service.Settings {
    public interface ICoursePlaySettingsViewManager {
        void OnInitialized();
    }
}
