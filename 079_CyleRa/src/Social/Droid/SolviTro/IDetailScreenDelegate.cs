/*
 * Argument-less notification hook, called when detail-screen values have been updated.
 */
namespace CyleRa.Social.Droid.SolviTro
{
    public interface IDetailScreenDelegate
    {
        void ValuesUpdated();
    }
}
