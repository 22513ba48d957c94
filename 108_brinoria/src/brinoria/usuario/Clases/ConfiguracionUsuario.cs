/*
 * Holds a user's profile as plain read-write values: name, surnames, phone, photo, user type,
 * email, cloud identifier, security question and answer, postal address, a refresh token and a
 * no-account flag. Each underscore-prefixed property only reads and writes its matching private
 * field, with no validation or change notification.
 */
using System;

namespace brinoria.usuario.Clases
{
    public class ConfiguracionUsuario
    {
        /// <summary>
        /// The string fields start as empty strings, so a fresh instance returns "" rather than
        /// null until a value is set. TipoUsuario starts at 0 and SinCuenta at false.
        /// </summary>
        private String Nombre = "";
        private String Apellidos = "";
        private String Telefono = "";
        private String Foto = "";
        private Int32 TipoUsuario;
        private String Email = "";
        private String IdCloudId = "";
        private String Pregunta = "";
        private String Respuesta = "";
        private String Direccion = "";
        private String CodPostal = "";
        private String Poblacion = "";
        private String Provincia = "";
        private String Pais = "";
        private bool SinCuenta;


        public string _Nombre { get => Nombre; set => Nombre = value; }
        public string _Apellidos { get => Apellidos; set => Apellidos = value; }
        public string _Telefono { get => Telefono; set => Telefono = value; }
        public string _Foto { get => Foto; set => Foto = value; }
        public int _TipoUsuario { get => TipoUsuario; set => TipoUsuario = value; }

        public string _Email { get => Email; set => Email = value; }
        public string _IdCloudId { get => IdCloudId; set => IdCloudId = value; }
        /// <summary>
        /// Unlike the other strings, _RefreshToken is an auto-property with no backing field and no
        /// initializer, so it stays null until assigned.
        /// </summary>
        public string _RefreshToken { get; set; }

        public string _Pregunta { get => Pregunta; set => Pregunta = value; }
        public string _Respuesta { get => Respuesta; set => Respuesta = value; }

        public string _Direccion { get => Direccion; set => Direccion = value; }
        public string _CodPostal { get => CodPostal; set => CodPostal = value; }
        public string _Poblacion { get => Poblacion; set => Poblacion = value; }
        public string _Provincia { get => Provincia; set => Provincia = value; }
        public string _Pais { get => Pais; set => Pais = value; }

        public bool _SinCuenta { get => SinCuenta; set => SinCuenta = value; }

    }
}
