using System;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml.Serialization;
using EWGlobal = brinoria.@global.EW_GLOBAL;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Datos del servidor SMTP
    /// </summary>
    public class SmtpConfig
    {
        /// <summary>
        /// Cuenta de Email de Salida
        /// </summary>
        public string EmailFrom = string.Empty;
        /// <summary>
        /// Nombre del Email de Salida. (Opcional)
        /// </summary>
        public string NombreMail = string.Empty;
        /// <summary>
        /// Usuario de la cuenta de marcador.
        /// </summary>
        public string UserMail = string.Empty;
        /// <summary>
        /// Contraseña cifrada
        /// </summary>
        public string ClaveMailCrypt = string.Empty;

        /// <summary>
        /// Descifrado de la Contraseña
        /// </summary>
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ClaveMail
        {
            get
            {
                // Decrypts on every read; the trailing padding is trimmed, so a password that
                // really ends in spaces loses them.
                return _oCifrado.DesencriptaSimetricaAES(ClaveMailCrypt).TrimEnd();
            }
            set
            {
                // Only the encrypted form is stored; ClaveMail is excluded from XML and JSON, so
                // the stored text never holds the plain password.
                ClaveMailCrypt = _oCifrado.EncriptaSimetricaAES(value);
            }
        }
        /// <summary>
        /// Smtp server
        /// </summary>
        public string Smtp = string.Empty;
        /// <summary>
        /// Puerto del Smtp server
        /// </summary>
        public int Port = 587;
        /// <summary>
        /// Parámetro para la activación del cifrado SSL.
        /// </summary>
        public bool CifradoSSL = false;
        /// <summary>
        /// Parámetro para indicar que será necesario autenticarse en el servidor de correo hasta el envio del mensaje.
        /// </summary>
        public bool RequiereAutenticacion = false;

        /// <summary>
        /// Firma del correo
        /// </summary>
        public string Firma = string.Empty;

        /// <summary>
        /// Objeto con el método que descifra
        /// </summary>
        private brinoria.functions.Clases.Criptografia _oCifrado = new brinoria.functions.Clases.Criptografia();
    }
}
