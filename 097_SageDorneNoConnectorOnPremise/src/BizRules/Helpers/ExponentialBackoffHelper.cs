/*
 * Produces growing waits for a retry loop. Each Delay call counts one attempt and waits
 * base*(2^n−1)/2 milliseconds, capped at the maximum: with a base of 1000 that is 500, 1500, 3500.
 * Once the attempt limit is reached, Delay throws TimeoutException, and the count is never reset.
 */
using System;
using System.Threading.Tasks;

namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    public class ExponentialBackoffHelper
    {
        private readonly int _maxRetries;
        private readonly int _delayMilliseconds;
        private readonly int _maxDelayMilliseconds;

        private int _retries = 0;
        private int _pow = 1;

        public ExponentialBackoffHelper(int maxRetries, int delayMilliseconds, int maxDelayMilliseconds)
        {
            _maxRetries = Math.Max(maxRetries, 1);
            _delayMilliseconds = Math.Max(delayMilliseconds, 1);
            _maxDelayMilliseconds = Math.Max(maxDelayMilliseconds, 1);
        }

        public Task Delay()
        {
            if (_retries == _maxRetries)
            {
                throw new TimeoutException("Max retry attempts exceeded.");
            }
            _retries++;

            if (_retries < 31)
            {
                _pow <<= 1; // 2^retries
            }

            // _pow stops doubling at 2^30 so it stays within int, and the long cast keeps the
            // product from overflowing before the cap applies.
            return Task.Delay((int)Math.Min((long)_delayMilliseconds * (_pow - 1) / 2, _maxDelayMilliseconds));
        }

 

    }
}
