/*
 * Single-step exponential filters; with alpha 0.25, previous 4 and input 8, the low-pass gives 5
 * and the high-pass gives 8 minus that, which is 3.
 */
namespace CyleRa.Compete.Library.Filters
{
    public static class Filters
    {
        public static double LowPassFilter(double previous_output, double new_input, double alpha)
        {
            return new_input * alpha + previous_output * (1.0 - alpha);
        }

        public static double HighPassFilter(double previous_output, double new_input, double alpha)
        {
            return new_input - (new_input * alpha + previous_output * (1 - alpha));
        }
    }
}
