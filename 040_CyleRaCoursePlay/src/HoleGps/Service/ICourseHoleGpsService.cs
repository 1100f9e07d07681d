using System.Threading.Tasks;
using CyleRa.CoursePlay.Service.Model;

namespace CyleRa.CoursePlay.HoleGps.Service
{
    /// <summary>
    /// The course data service's GPS points and perimeters of every hole.
    /// </summary>
    public interface ICourseHoleGpsService
    {
        Task<GpsResponse> GetCourseGpsAsync(CourseIdRequest request, string apiKey, string apiSecret = "", string timestamp = "");

        Task<GpsVectorResponse> GetCourseGpsVectorAsync(CourseIdRequest request, string apiKey, string apiSecret = "", string timestamp = "");
    }
}
