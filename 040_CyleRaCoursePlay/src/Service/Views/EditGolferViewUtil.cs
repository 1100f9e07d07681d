namespace CyleRa.CoursePlay.Service.Views
{
    public static class EditGolferViewUtil
    {
        public static void SetStaticUi(IEditGolferView view)
        {
            view.InformationHeaderText = EditGolferResource.InformationHeader;
            view.GenderHeaderText = EditGolferResource.GenderHeader;
            view.HandicapHeaderText = EditGolferResource.HandicapIndex;
            view.NameHint = EditGolferResource.NameHint;
            view.EmailHint = EditGolferResource.EmailHint;
            view.MaleOptionText = EditGolferResource.MaleOption;
            view.FemaleOptionText = EditGolferResource.FemaleOption;
        }
    }
}
