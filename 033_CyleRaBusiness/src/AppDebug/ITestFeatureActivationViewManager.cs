/*
 * Extends the base view contract with refreshing the test feature list and closing the view.
 */
using CyleRa.Business.Common;
using System.Collections.Generic;

namespace CyleRa.Business.AppDebug
{
    public interface ITestFeatureActivationViewManager : IBaseViewManager
    {
        void RefreshList(List<TestFeatureItem> list);

        void CloseView();
    }
}
