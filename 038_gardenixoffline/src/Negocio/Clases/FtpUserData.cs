/*
 * Holds one FTP connection setup: server, credentials, port, proxy, remote path and TLS flags. It
 * can compare two setups and build an ftp URI from the server and port.
 */
using System;

namespace gardenix.offline.Negocio.Clases
{
    internal class FtpUserData : IEquatable<FtpUserData>
    {
        public string server { get; set; } = string.Empty;
        public string user { get; set; } = string.Empty;
        public string password { get; set; } = string.Empty;
        public decimal port { get; set; } = 21;
        public string proxy { get; set; } = string.Empty;
        public bool ftp_activo { get; set; } = true;
        public string rutaserv { get; set; } = string.Empty;
        public string carpetaserv { get; set; } = string.Empty;
        public bool use_ssl_tls { get; set; }
        public bool validate_server_cert { get; set; }
        protected internal string error_message { get; set; } = string.Empty;
        /// <summary>
        /// Two setups are equal only when server, user, password, port, proxy, rutaserv,
        /// ftp_activo, use_ssl_tls and validate_server_cert all match. carpetaserv and
        /// error_message are not compared, and string matches are exact and case-sensitive.
        /// </summary>
        public bool Equals(FtpUserData other)
        {
            if (this.server.Equals(other.server) && this.user.Equals(other.user) && this.password.Equals(other.password) && this.port.Equals(other.port) && this.proxy.Equals(other.proxy) && this.rutaserv.Equals(other.rutaserv) && this.ftp_activo.Equals(other.ftp_activo))
            {
                if (this.use_ssl_tls.Equals(other.use_ssl_tls))
                    return this.validate_server_cert.Equals(other.validate_server_cert);
            }
            return false;
        }
        public string ToRemoteUri()
        {
            string str = string.Format("{0}:{1}", (object)this.server, (object)this.port);
            if (!str.StartsWith("ftp:"))
                str = "ftp://" + str;
            return str;
        }
    }
}
