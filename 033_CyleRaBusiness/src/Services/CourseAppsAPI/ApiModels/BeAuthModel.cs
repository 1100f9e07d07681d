/*
 * Holds an auth result: a session token plus a customer carrying a list of tag strings.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels
{
    public class BeAuthData
    {
        public string SessionToken { get; set; }

        public BeAuthCustomer Customer { get; set; }
    }
    public class BeAuthCustomer
    {
        public List<string> Tags { get; set; }
    }
}
