// Stands in for FFImageLoading's TaskParameter.Transform as the request's own member, as Compete's
// course-play screens (038) call it with only the FFImageLoading namespace in scope: the request
// keeps the transformations it is given; nothing is drawn, so the loaded bitmap stays as it is.
using System.Collections.Generic;

namespace FFImageLoading.Work
{
    public partial class TaskParameter
    {
        public IList<ITransformation> Transformations { get; } = new List<ITransformation>();

        public TaskParameter Transform(ITransformation transformation)
        {
            Transformations.Add(transformation);
            return this;
        }
    }
}
