using System;
using System.Threading.Tasks;

namespace WelreVo.NetStandard20.Utilities
{
    /// <summary>
    /// Waits between polls, doubling the wait from delayMilliseconds up to maxDelayMilliseconds,
    /// and gives up with a TimeoutException once maxRetries waits have been spent.
    /// </summary>
    public class ExponentialBackoff
    {
        private readonly int _maxRetries;
        private readonly int _delayMilliseconds;
        private readonly int _maxDelayMilliseconds;
        private int _retries;

        public ExponentialBackoff(int maxRetries, int delayMilliseconds, int maxDelayMilliseconds)
        {
            _maxRetries = maxRetries;
            _delayMilliseconds = delayMilliseconds;
            _maxDelayMilliseconds = maxDelayMilliseconds;
        }

        public Task Delay()
        {
            if (_retries >= _maxRetries)
                throw new TimeoutException("Max retry attempts exceeded.");
            var delay = Math.Min((long)_delayMilliseconds << Math.Min(_retries, 30), _maxDelayMilliseconds);
            _retries++;
            return Task.Delay((int)delay);
        }
    }
}
