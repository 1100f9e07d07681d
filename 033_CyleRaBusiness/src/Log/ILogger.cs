using System.Linq;

namespace CyleRa.Business.Log
{
    public interface ILogger
    {
        void Debug(params object[] os);
    }
}
