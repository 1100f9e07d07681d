/*
 * Generic and non-generic forms of one contract for views that expose a cancellation workflow item
 * and render it through SetUi.
 */
namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    public interface ICancellationWorkflowItem<T> where T : BaseCancellationWorkflowViewItem
    {
        T Item { get; }

        void SetUi(T item);
    }

    public interface ICancellationWorkflowItem
    {
        BaseCancellationWorkflowViewItem Item { get; }

        void SetUi(BaseCancellationWorkflowViewItem item);
    }
}
