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

        [Theory]
        [InlineData(ViewItem.DecorationStyle.Detail, ViewHolderAccessory.DisclosureIndicator)]
        [InlineData(ViewItem.DecorationStyle.Informative, ViewHolderAccessory.Informative)]
        [InlineData(ViewItem.DecorationStyle.Checked, ViewHolderAccessory.Checked)]
        [InlineData(ViewItem.DecorationStyle.Unchecked, ViewHolderAccessory.Unchecked)]
        public void ARowShowsTheAccessoryOfItsItemsDecoration(ViewItem.DecorationStyle decoration, ViewHolderAccessory accessory)
        {
            var row = new Row();
            var item = new ViewItem<string> { Decoration = decoration };

            row.Configure(item);

            Assert.Equal(accessory, row.AccessoryType);
        }
    }
}
