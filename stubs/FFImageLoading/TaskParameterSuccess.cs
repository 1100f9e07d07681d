// Stands in for FFImageLoading's TaskParameter.Success(Action): the success callback without the
// image's information, as the social screens (079) use it.
using System;

namespace FFImageLoading.Work
{
    public partial class TaskParameter
    {
        public TaskParameter Success(Action action)
        {
            return Success((information, result) => action?.Invoke());
        }
    }
}
