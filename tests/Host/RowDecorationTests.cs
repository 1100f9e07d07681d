using System;
using Android.Views;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using Xunit;

namespace Tests.Host
{
    /// <summary>
    /// A list row shows the accessory that its view model item's decoration names.
    /// </summary>
    public class RowDecorationTests
    {
        private class Row : IBasicViewHolder
        {
            public bool Enabled { get; set; }
            public Action Click { get; set; }
            public bool Clickable { get; set; }
            public View AccessoryView { get; set; }
            public ViewHolderAccessory AccessoryType { get; set; }
            public void PrepareForReuse() { }
            public void RefreshLayout() { }
        }

        [Fact]
        public void ARowShowsTheAccessoryOfItsItemsDecoration()
        {
            var row = new Row();
            var item = new ViewItem<string> { Decoration = ViewItem.DecorationStyle.Detail };

            row.Configure(item);

            Assert.Equal(ViewHolderAccessory.DisclosureIndicator, row.AccessoryType);
        }
    }
}
