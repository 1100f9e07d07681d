/*
 * Adds IsMemberRate and AlternateRateId to the base tee time result; the constructor hands id,
 * facilityId and click straight to the base.
 */
using System;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class ItemTeetimeResultCourseApp : Cylera.Mobile.TeetimesResult.Models.ItemTeetimeResult
    {
        public ItemTeetimeResultCourseApp(string id, long facilityId, Action<Cylera.Mobile.TeetimesResult.Models.ItemResult> click) : base(id, facilityId, click)
        {
        }
        public bool IsMemberRate { get; set; }
        public long? AlternateRateId { get; set; }
    }
}
