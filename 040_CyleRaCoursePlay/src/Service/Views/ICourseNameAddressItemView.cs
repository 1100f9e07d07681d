/*
 * Write-only view taking course name and address text.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface ICourseNameAddressItemView {
        string NameText { set; }
        string AddressText { set; }
    }
}
