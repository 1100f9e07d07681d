using System;

namespace CyleRa.Business.Util
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// True once the person born on dateOfBirth has had their birthday for the given age, by
        /// today's date; false without a date of birth.
        /// </summary>
        public static bool IsLegalAge(DateTime? dateOfBirth, int age)
        {
            if (dateOfBirth == null)
            {
                return false;
            }
            return dateOfBirth.Value.Date.AddYears(age) <= DateTime.Today;
        }
    }
}
