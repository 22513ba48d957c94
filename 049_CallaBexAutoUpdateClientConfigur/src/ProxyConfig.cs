/*
 * Holds the proxy settings: whether to use one, plus address, port, domain, user and password. Two
 * instances are compared by value over all six fields, and copies are made with MemberwiseClone.
 */
using System;

namespace CallaBex.AutoUpdateClient.Configuration
{
    /// <summary>
    /// Gestión de los datos del Proxy.
    /// </summary>
    public class ProxyConfig : IEquatable<ProxyConfig>, ICloneable
    {

        #region Constructores

        /// <summary>
        /// Sets the same starting values as the field initialisers: no proxy, empty strings and
        /// port 0.
        /// </summary>
        public ProxyConfig()
        {
            _useProxy = false;
            _proxyAddress = string.Empty;
            _proxyPort = 0;
            _domain = string.Empty;
            _user = string.Empty;
            _password = string.Empty;
            
        }

        /// <summary>
        /// Values are stored as passed. A null string here makes Equals throw when it is called on
        /// this instance.
        /// </summary>
        public ProxyConfig(bool useProxy, string proxyAddress, int proxyPort, string domain, string user, string password)
        {
            this._useProxy = useProxy;
            this._proxyAddress = proxyAddress;
            this._proxyPort = proxyPort;
            this._domain = domain;
            this._user = user;
            this._password = password;
        }

        #endregion

        #region Miembros de IEquatable<ProxyConfig>

        /// <summary>
        /// Compares all six fields. Strings are compared ordinally and case-sensitively, so "Proxy"
        /// and "proxy" differ. A null other gives false.
        /// </summary>
        public bool Equals(ProxyConfig other)
        {
            bool result = false;
            if (other != null)
                result = this._useProxy.Equals(other._useProxy) &&
                            this._proxyAddress.Equals(other._proxyAddress) &&
                            this._proxyPort.Equals(other._proxyPort) &&
                            this._domain.Equals(other._domain) &&
                            this._user.Equals(other._user) &&
                            this._password.Equals(other._password);

            return result;
        }

        #endregion

        #region Miembros de ICloneable

        public object Clone()
        {
            // Makes a shallow copy. The fields are a bool, an int and strings, and strings can't
            // be changed in place, so setting the copy's properties leaves the original untouched.
            return this.MemberwiseClone();
        }

        #endregion

        #region Propiedades

        private bool _useProxy;
        public bool useProxy
        {
            get { return _useProxy; }
            set { _useProxy = value; }
        }


        private string _proxyAddress = string.Empty;
        public string proxyAddress
        {
            get { return _proxyAddress; }
            set { _proxyAddress = value; }
        }

        private int _proxyPort;
        public int proxyPort
        {
            get { return _proxyPort; }
            set { _proxyPort = value; }
        }

        private string _domain = string.Empty;
        public string domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        private string _user = string.Empty;
        public string user
        {
            get { return _user; }
            set { _user = value; }
        }

        private string _password = string.Empty;
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }
        #endregion
    }
}
