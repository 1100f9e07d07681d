/*
 * Declares what a course details view provides beyond IBaseViewManager: a days-in-cache count,
 * delivery of course detail items with a flag marking a sort, and image URL lookup by image id
 * that defaults to X180 resolution.
 */
using System.Collections.Generic;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.Services.Common.Managers;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public interface ICourseDetailsViewManager : IBaseViewManager
    {
        int DaysInCache { get; }
        void OnCourseDetailsReceived(List<ItemCourseDetailBase> items, bool isSorting);
        string GetImageUrl(int imgId, ListingsOrCourses listingsOrCourses, ImageResolution quality = ImageResolution.X180);
    }
}
