using System;

namespace CyleRa.Compete.Features.Competitions.Models
{
    /// <summary>
    /// Implementers expose a callback that refreshes their data.
    /// </summary>
    public interface UpdateDataItem
    {
        Action UpdateData { get; }
    }
}
