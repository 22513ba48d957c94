/*
 * Holds an alternative bank identifier; reading OtherId replaces a null value with an empty string
 * and stores it, so readers never get null.
 */
using System;

namespace CallaBex.ERP.SEPA
{
    [Serializable]
    public class OtherBICFI:IOtherBICFI
    {
        private string _OtherId;
        public string OtherId
        {
            get
            {
                if (_OtherId == null) {
                    _OtherId = string.Empty;
                }
                return _OtherId;
            }
            set { _OtherId = value; }
        }
    }
}
