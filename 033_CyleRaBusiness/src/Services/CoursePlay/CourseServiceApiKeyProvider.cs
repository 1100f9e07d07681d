/*
 * Supplies the course service with a fixed API key string and the application id from
 * CyleraConfigConstant.
 */
using CyleRa.CoursePlay.Service;
using CyleRa.Model;

namespace CyleRa.Business.Services.CoursePlay
{
    public class CourseServiceApiKeyProvider : ICourseServiceApiKeyProvider
    {

        /// <inheritdoc />
        public string ApiKey => "<course-apps-api-key>";

        public int ApplicationId => CyleraConfigConstant.ApplicationId;
    }
}
