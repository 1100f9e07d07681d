using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;

namespace CyleRa.CoursePlay.Service.Views
{
    public static class CourseNameAddressItemViewUtil
    {
        public static void SetUi(ICourseNameAddressItemView view, IMinimalCourseInformation information)
        {
            view.NameText = information?.Name;
            view.AddressText = RoundSetupResource.CourseDetailAddress(information?.Address);
        }
    }
}
