using System;
using System.IO;
using brinoria.@global;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones generales de la aplicación, llamadas desde todas las librerías como
    /// <c>FUNCTIONS._Nombre(...)</c>. Las partes de esta clase están agrupadas por temas en los
    /// ficheros FUNCTIONS.&lt;Tema&gt;.cs. Otras librerías la cargan por reflexión
    /// ("brinoria.functions.FUNCTIONS"), por eso sus miembros son públicos y estáticos.
    /// </summary>
    public static partial class FUNCTIONS
    {
        /// <summary>Número de registros de una consulta vacía.</summary>
        public const int RECORDS_0 = 0;

        /// <summary>Código de la tecla Intro, para comparar con KeyPressEventArgs.KeyChar.</summary>
        public const int _GetReturn = 13;

        /// <summary>Mensaje que se muestra al superar los límites de la versión de evaluación.</summary>
        public static string _Mensaje_Evaluacion
        {
            get { return "Ha superado el número máximo de registros permitidos en la versión de evaluación."; }
        }

        /// <summary>Tipos visuales de los controles de código con etiqueta.</summary>
        public static class Tipo_Visual
        {
            /// <summary>El control se muestra como una etiqueta (no es ninguno de los tipos editables).</summary>
            public const brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales Etiqueta = (brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(-1);
        }

        /// <summary>Datos de la tabla de tipos de IVA.</summary>
        public class _TipoIVA
        {
            /// <summary>Nombre de la tabla de tipos de IVA en la base de datos de gestión.</summary>
            public string _Table { get { return "tipo_iva"; } }
        }

        #region config.ini

        /// <summary>
        /// Lee el valor de una etiqueta (por ejemplo "[EMPRESA]") del config.ini. La lectura la hace
        /// <see cref="ConfigINI"/>; sin ruta se usa la carpeta de inicio (wc_pathinicio) o, si aún no
        /// se conoce, la del ejecutable. Devuelve "" si la etiqueta no existe.
        /// </summary>
        public static string LeerConfigIni(string tcEtiqueta, string tcRutaIni = "", string tcFicheroIni = "")
        {
            if (string.IsNullOrWhiteSpace(tcEtiqueta))
                return "";

            ConfigINI loConfig = new ConfigINI();
            loConfig._Load(_RutaConfigIni(tcRutaIni), tcFicheroIni);
            return loConfig._Propiedad(tcEtiqueta.Trim()) ?? "";
        }

        /// <summary>
        /// Guarda el valor de una etiqueta en el config.ini (la cambia si existe o la añade al final).
        /// La escritura la hace <see cref="ConfigINI"/>, por lo que lo guardado se lee con
        /// <see cref="LeerConfigIni"/>.
        /// </summary>
        public static bool _GuardarConfigIni(string tcEtiqueta, string tcValor, string tcRutaIni = "", string tcFicheroIni = "")
        {
            ConfigINI loConfig = new ConfigINI();
            return loConfig._Save(tcEtiqueta, tcValor, _RutaConfigIni(tcRutaIni), tcFicheroIni);
        }

        /// <summary>
        /// Carpeta del config.ini: la indicada, la de inicio de la aplicación o la del ejecutable.
        /// </summary>
        private static string _RutaConfigIni(string tcRutaIni)
        {
            if (!string.IsNullOrWhiteSpace(tcRutaIni))
                return tcRutaIni;

            string lcRuta = "";
            try
            {
                lcRuta = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            }
            catch
            {
                lcRuta = "";
            }
            return string.IsNullOrWhiteSpace(lcRuta) ? AppDomain.CurrentDomain.BaseDirectory : lcRuta;
        }

        #endregion config.ini
    }
}
