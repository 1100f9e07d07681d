/*
 * A view item that pairs a numeric id and a label with an action run on selection.
 */
using System;
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class SelectableItem<T> : ViewItem<T>
    {
        public int Id { get; set; }
        public string Label { get; set; }
        public Action SelectItemAction { get; set; }
    }
}
