/*
 * Output sink that Logger sends each finished line to.
 */
namespace CallaBex.RegulatoryReporting.Utils
{
    public interface ILogWriter
    {
        void Write(string message);
    }
}
