/*
 * Turns the carousel row height into pixels using the application context: 215 dp when media is
 * on, otherwise 165 dp.
 */
using Android.App;

using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public static class TeeTimeResultUtil
    {
        private const int RowImageCellHeightPhone = 215;
        private const int RowCellHeight = 165;

        public static int GetSummaryCellRowHeight(bool isMediaOn = false)
        {
            var rowHeight = isMediaOn ? RowImageCellHeightPhone : RowCellHeight;

            return UiUtils.DipToPx(Application.Context, rowHeight);
        }
    }
}
