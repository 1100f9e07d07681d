using System.Collections.Generic;
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    /// <summary>
    /// Row of round action buttons, shown in list order.
    /// </summary>
    public class AddButtonRow : ViewItem
    {
        public List<ViewItem> Items { get; set; } = new List<ViewItem>();
    }
}
