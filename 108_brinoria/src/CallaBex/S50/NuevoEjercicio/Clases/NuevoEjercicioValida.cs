using brinoria.db;
using brinoria.@global;
using System;
using System.Web;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Clase para control de ejecución del nuevo ejercicio
    /// </summary>
    public class NuevoEjercicioValida
    {
        /// <summary>
        /// Shape stored as JSON in the database variable; the property names are the JSON keys, so
        /// renaming them breaks reading values written earlier.
        /// </summary>
        public class NuevoEjercicioCheck
        {
            public string _Usuario { get; set; }
            public string _Terminal { get; set; }
            public DateTime _Fecha { get; set; }
        }

        /// <summary>
        /// Mensaje de aviso
        /// </summary>
        public string _Mensaje { get; set; } = string.Empty;

        /// <summary>
        /// Last lock read from the database; replaced by every ObtenerDatos call and left null when
        /// there is no lock or it cannot be read.
        /// </summary>
        private NuevoEjercicioCheck _oNuevoEj = null;
        private string _NombreVar = "NUEVOEJER_PROCES";
        /// <summary>
        /// User and terminal are read once at construction, so a change to these globals afterwards
        /// is not seen by this instance.
        /// </summary>
        private string _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
        private string _Terminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));

        public NuevoEjercicioValida()
        {

        }

        /// <summary>
        /// Comprobar error por si hubiera alguna excepción en la comprobación del lock del nuevo ejercicio
        /// En dicho caso se continuará con la ejecución
        /// </summary>
        /// <returns></returns>
        public bool _Valida()
        {
            // Cleared first so a caller never sees the message from an earlier call when this one
            // returns true.
            _Mensaje = "";

            // Si hubiera alguna excepción durante la comprobación de la variable, se continúa la ejecución
            _oNuevoEj = null;
            // A read or deserialization failure lets the process continue rather than block the
            // year opening.
            if (!ObtenerDatos())
                return true;

            // An empty variable or one without user or terminal counts as no lock.
            if (_oNuevoEj == null || string.IsNullOrWhiteSpace(_oNuevoEj._Usuario) || string.IsNullOrWhiteSpace(_oNuevoEj._Terminal))
                return true;

            // The lock lapses fifteen minutes after it was written: one written at 10:00 blocks
            // until 10:15 and is ignored after that.
            if (_oNuevoEj._Fecha.AddMinutes(15) < DateTime.Now)
                return true;

            // Falls back to the user code when the users table has no name for it.
            var lcnombre = Convert.ToString(DB.SQLValor("USUARIOS", "CODIGO", _oNuevoEj._Usuario.Trim(), "NOMBRE", "COMUNES")).Trim();
            lcnombre = string.IsNullOrWhiteSpace(lcnombre) ? _oNuevoEj._Usuario.Trim() : lcnombre;
            _Mensaje =  "Se está ejecutando un proceso de nuevo ejercicio: " + Environment.NewLine +
                                              Environment.NewLine +
                                              " - usuario: " + lcnombre + " " + Environment.NewLine +
                                              " - terminal: " + _oNuevoEj._Terminal + Environment.NewLine +
                                              string.Format(" - fecha de inicio: {0}", _oNuevoEj._Fecha);
            // In automatic mode there is nobody to answer, so the message says the process stops
            // instead of asking.
            if (!Config._Automatico)
                _Mensaje = _Mensaje + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
            else
                _Mensaje = _Mensaje + Environment.NewLine + "No se puede continuar con el proceso.";

            // False means another active opening was found; the caller decides from _Mensaje
            // whether to go on.
            return false;
        }

        /// <summary>
        /// With tlComprobar the variable is removed only when it belongs to this user and terminal;
        /// without it, it is always removed.
        /// </summary>
        public void _DeleteVariable(bool tlComprobar = false)
        {
            var lcontinua = true;

            // If the value is empty or unreadable, lcontinua stays true and the variable is
            // deleted anyway.
            if (tlComprobar && ObtenerDatos() && _oNuevoEj != null)
            {
                // Exact comparison with no trimming, so stored values must match the globals
                // character for character.
                lcontinua = _oNuevoEj._Usuario == _Usuario && _oNuevoEj._Terminal == _Terminal;
            }

            if (lcontinua)
                EW_GLOBAL._DeleteDbVariable(_NombreVar);
        }


        /// <summary>
        /// Marks this user and terminal as running the process, starting now; it overwrites any
        /// earlier lock without checking it.
        /// </summary>
        public void _InsertVariable()
        {
            var nuevoEj = new NuevoEjercicioCheck()
            {
                _Usuario = _Usuario,
                _Terminal = _Terminal,
                _Fecha = DateTime.Now
            };
            // If serialization fails an empty string is saved, which _Valida later treats as no
            // lock.
            var sSerializado = Serializar(nuevoEj);
            GuardarVariable(sSerializado);
        }


        /// <summary>
        /// Obtiene variable de base de datos y deserializa el valor recuperado de la base de datos
        /// </summary>
        /// <returns></returns>
        private bool ObtenerDatos()
        {
            // Returns true on an empty value, so callers must check _oNuevoEj for null as well.
            _oNuevoEj = null;

            var lvalor = LeerVariable();
            if (string.IsNullOrWhiteSpace(lvalor))
                return true;

            Deserializar(lvalor);

            return _oNuevoEj != null;
        }
     
        /// <summary>
        /// Serializar la clase que contiene los datos de bloqueo
        /// </summary>
        /// <param name="loNuevo"></param>
        /// <returns></returns>
        private string Serializar(NuevoEjercicioCheck loNuevo)
        {
            // Errors are logged and give an empty string, never an exception.
            string ReturnValue = string.Empty;
            var loSerializer = JavaScriptSerializer_UsrHelp();
            try
            {
                // Convierte a texto serializado.
                ReturnValue = loSerializer.Serialize(loNuevo);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception(ex.Message));
                ReturnValue = string.Empty;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Deserializa la clase que contiene los datos de bloqueo
        /// </summary>
        /// <param name="tcValor"></param>
        /// <returns></returns>
        private bool Deserializar(string tcValor)
        {
            // Reset so a failed parse cannot leave the previous lock in place.
            _oNuevoEj = null;
            var loSerializer = JavaScriptSerializer_UsrHelp();
            try
            {
                _oNuevoEj = loSerializer.Deserialize<NuevoEjercicioCheck>(tcValor);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception(ex.Message));
                _oNuevoEj = null;
            }
            return _oNuevoEj != null;
        }

        /// <summary>
        /// Guardar variable global en base de datos
        /// </summary>
        /// <param name="tcValor"></param>
        private void GuardarVariable(string tcValor)
        {
            EW_GLOBAL._SaveDbVariable(_NombreVar, tcValor, "C");
        }

        /// <summary>
        /// Leer variable global de base de datos
        /// </summary>
        /// <returns></returns>
        private string LeerVariable()
        {
            var sValor = string.Empty;
            object oValor = string.Empty;
            // Missing or null values both give an empty string.
            if ((EW_GLOBAL._GetDbVariable(_NombreVar, ref oValor)) && oValor != null)
                sValor = Convert.ToString(oValor);

            return sValor;
        }

        /// <summary>
        /// Serializador propio, añadido el convertidor propio de fechas.
        /// </summary>
        /// <returns></returns>
        private System.Web.Script.Serialization.JavaScriptSerializer JavaScriptSerializer_UsrHelp()
        {
            System.Web.Script.Serialization.JavaScriptSerializer oJsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The converter stores dates as text with second precision, so _Fecha read back loses
            // its milliseconds.
            oJsSerializer.RegisterConverters(new System.Web.Script.Serialization.JavaScriptConverter[] { new JavaScriptSerializer_DateTimeConverter() });
            return oJsSerializer;
        }
    }
}
