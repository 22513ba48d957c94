using System;

namespace CallaBex.SII.Domain.Entities.COM
{
    /// <summary>
    /// Creates the instance lazily on first read, so a COM caller always gets a usable object.
    /// </summary>
    public class ObjectContainer<I, T> where T : I, new()
    {
        private bool _hasValue;

        private I _instance;

        public I Instance
        {
            get
            {
                if (!_hasValue)
                {
                    _instance = new T();
                    _hasValue = true;
                }
                return _instance;
            }
            set
            {
                // A replaced instance that is IDisposable is disposed, even if the new value is
                // the same object.
                if (_instance != null && _instance is IDisposable)
                {
                    ((IDisposable)_instance).Dispose();
                }
                _instance = value;
                if (!_hasValue)
                {
                    _hasValue = true;
                }
            }
        }

        /// <summary>
        /// True after the first read or any assignment, including an assignment of null.
        /// </summary>
        public bool HasValue
        {
            get { return _hasValue; }
        }
    }
}
