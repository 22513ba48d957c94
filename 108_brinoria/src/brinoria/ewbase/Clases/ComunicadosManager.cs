/*
 * Sends a communication request to an external communications component by exchanging XML files in
 * a COMUNICADOS folder under the server path, and returns a response object. _EnviarComunicado
 * validates the request, runs two overridable hooks that are meant to write the data and link XML
 * files, registers the link file through _CrearComunicadoFicheroExterno, opens the communications
 * dialog and then reads the response XML it leaves behind. Validation, hook and registration
 * failures all stop the flow early with _Ejecutado false and the error text copied to both the
 * manager and the response. SolicitudComunicado and RespuestaComunicado are the plain request and
 * response carriers.
 */
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Subclasses supply the real file contents by overriding generarXmlDatos and generarXmlEnlace,
    /// and may tighten validarSolicitud; the send sequence itself is fixed in _EnviarComunicado.
    /// </summary>
    public class ComunicadosManager
    {
        /// <summary>
        /// Holds the error text of the most recent send; it is cleared at the start of each
        /// _EnviarComunicado and set on every failure path that fills the response's message.
        /// </summary>
        public string _MessageError { get; set; }

        /// <summary>
        /// Full paths of the link, data and response XML files for the current send; they share one
        /// timestamp suffix so the three files of a send can be matched.
        /// </summary>
        protected string _cXmlEnlace = "";
        protected string _cXmlDatos = "";
        protected string _cXmlResp = "";

        protected string _cRutaServ = "";
        protected string _cCarpetaDocumentosGenerados = "";

        public ComunicadosManager()
        {
            _MessageError = "";

            // The server root comes from the global variable wc_iniservidor, trimmed; every file
            // path below is built from it.
            _cRutaServ = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim());

            // The suffix is a timestamp such as 20240105_093012_123, with millisecond resolution.
            var cFileGUID = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            var cDirComunicados = Path.Combine(_cRutaServ, "COMUNICADOS");
            // The folder is created once here so that later writes into COMUNICADOS do not fail on
            // a missing directory.
            if(!Directory.Exists(cDirComunicados))
                Directory.CreateDirectory(cDirComunicados);

            _cXmlEnlace = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_enlace_" + cFileGUID + ".xml";
            _cXmlDatos = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_datos_" + cFileGUID + ".xml";
            _cXmlResp = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_resp_" + cFileGUID + ".xml";
        }

        /// <summary>
        /// Método que envía la solicitud del comunicado al sistema de comunicado.
        /// </summary>
        /// <param name="toSolicitudComunicado">Solicitud de comunicado</param>
        /// <returns>Objeto con la respuesta de la generación del comunicado</returns>
        public IRespuestaComunicado _EnviarComunicado(ISolicitudComunicado toSolicitudComunicado)
        {
			bool llEnviar = false;
            llEnviar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));

            _MessageError = "";

            // A new timestamp is taken on each send, so a manager reused for several sends does
            // not write over the files the constructor named, provided the calls are at least a
            // millisecond apart.
            var cFileGUID = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
            _cXmlEnlace = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_enlace_" + cFileGUID + ".xml";
            _cXmlDatos = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_datos_" + cFileGUID + ".xml";
            _cXmlResp = Path.Combine(_cRutaServ, "COMUNICADOS\\") + "_resp_" + cFileGUID + ".xml";

            var loRespuestaComunicado = new RespuestaComunicado();   // Iniciar el objeto respuesta

			//Validamos solicitud
			var cMensajeError = "";
            // On a failed validation no file is written and the external component is never
            // called; the response carries the validation text and an empty file list.
            if (!validarSolicitud(toSolicitudComunicado, ref cMensajeError))
            {
                loRespuestaComunicado._Ejecutado = false;               // No se ha ejecutado
                loRespuestaComunicado._MessageError = cMensajeError;    // Adjuntar mensaje de error validación
                loRespuestaComunicado._RutasFicheros = new List<string>();  //Lista de rutas iniciada
                _MessageError = cMensajeError;

                return loRespuestaComunicado;
            }

            // Pasar los datos al comunicado
            llEnviar = generarXmlDatos(toSolicitudComunicado);

            // Crear fichero de enlace
            llEnviar = llEnviar && generarXmlEnlace(toSolicitudComunicado);

            // generarXmlDatos runs first and, because of the short-circuit &&, generarXmlEnlace
            // runs only when it returned true; either returning false lands here, and those hooks
            // are expected to have set _MessageError themselves.
            if (!llEnviar)
            {
                loRespuestaComunicado._Ejecutado = false;               // No se ha ejecutado
                loRespuestaComunicado._MessageError = _MessageError;    // Adjuntar mensaje de error generar
                loRespuestaComunicado._RutasFicheros = new List<string>();  //Lista de rutas iniciada

                return loRespuestaComunicado;
            }

            // Llamar a la BBDD, grabar registro y devolver GUID
            if (File.Exists(_cXmlResp))
                File.Delete(_cXmlResp);
            // A leftover response file with the same name was deleted just above, so the
            // File.Exists check after the dialog only sees a file written during this send.
            var codigoComunicado = "";
            var cMensajeFallo = "";
            var cProcesoComunicadoProcExternoGUID = "";

            // Registers the link file with the external component, which hands back the record
            // code used below, a process GUID and a failure message.
            if (!CallaBex.S50.Comunicados.Negocio.Clases.FunctionsComu._CrearComunicadoFicheroExterno(_cXmlEnlace, out codigoComunicado, out cProcesoComunicadoProcExternoGUID, out cMensajeFallo))
            {
                loRespuestaComunicado._MessageError = cMensajeFallo;
                loRespuestaComunicado._RutasFicheros = new List<string>();
                loRespuestaComunicado._Ejecutado = false;               // No se ha ejecutado
                _MessageError = cMensajeFallo;

                // On a registration failure all three XML files are removed, since nothing will
                // read them afterwards.
                if (File.Exists(_cXmlEnlace))
                    File.Delete(_cXmlEnlace);
                if (File.Exists(_cXmlDatos))
                    File.Delete(_cXmlDatos);
                if (File.Exists(_cXmlResp))
                    File.Delete(_cXmlResp);

                return loRespuestaComunicado;
            }
            // llamarComunicados
            var comunicado = new CallaBex.S50.Comunicados.Negocio.Clases.Comunicados();
            // The code from the registration and both file paths tell the component which record
            // to open and where to write its answer.
            comunicado._Codigo = codigoComunicado; //_Codigo de la tabla
            comunicado._FicheroXmlEnlaceComunicadoProcExterno = _cXmlEnlace;
            comunicado._ComunicadoProcExterno = true;
			comunicado._FicheroXmlRespuestaComunicadoProcExterno = _cXmlResp;
            // What happened in the dialog is known only from whether the response file exists once
            // this call returns.
            comunicado._ShowDialog();    // Abrir panel comunicados
             
            // comprobar si existe el archivo de respuesta
            if (File.Exists(_cXmlResp))
            {
                // The response is loaded into a DataTable, and only its first row is read.
                System.Data.DataTable toDatos = new System.Data.DataTable();
                FUNCTIONS._Xml2Datatable(_cXmlResp, ref toDatos);
                if (toDatos != null && toDatos.Rows.Count > 0)
                {
                    // The generado column decides success; when it is false the mensaje column
                    // becomes the error text.
                    llEnviar = Convert.ToBoolean(toDatos.Rows[0]["generado"]);
                    if (!llEnviar)
                    {
                        _MessageError = Convert.ToString(toDatos.Rows[0]["mensaje"]);
                        loRespuestaComunicado._MessageError = _MessageError;
                    }
                    else
                    {
                        if (toDatos.Columns.Contains("ficheros"))
                        {
                            // File paths come back as one pipe-separated string, so "a.pdf|b.pdf"
                            // becomes a list of two entries; without a ficheros column the list
                            // stays empty.
                            string cRutaficheros = Convert.ToString(toDatos.Rows[0]["ficheros"]);
                            loRespuestaComunicado._RutasFicheros = cRutaficheros.Split('|').ToList();
                        }
                    }

                }
                else
                {
                    // A response file that is present but yields no rows is treated as a failure.
                    llEnviar = false;
                    _MessageError = "No se ha podido convertir el fichero XML de respuesta de la generación del comunicado (" + _cXmlResp + ") a DataTable." +
                        Environment.NewLine + Environment.NewLine + "Imposible obtener la respuesta del proceso de envío de comunicado.";

                    loRespuestaComunicado._MessageError = _MessageError;
                }
            }
            else
            {
                // No response file at all is reported as a failure, most likely a cancelled
                // dialog.
                llEnviar = false;
                _MessageError = "No se obtenido respuesta del proceso de generación del comunicado." +
                    Environment.NewLine + Environment.NewLine + "Posiblemente el usuario haya cancelado la operación y no haya realizado la generación del comunicado.";

                loRespuestaComunicado._MessageError = _MessageError;
            }
            // _Ejecutado is true only when the response file was parsed and its generado column
            // was true.
            loRespuestaComunicado._Ejecutado = llEnviar;

            // After a completed dialog only the link and response files are deleted; the data file
            // is left in place.
            if (File.Exists(_cXmlEnlace))
                File.Delete(_cXmlEnlace);
            if (File.Exists(_cXmlResp))
                File.Delete(_cXmlResp);

            return loRespuestaComunicado;
        }

        /// <summary>
        /// Validar la solicitud de comunicado
        /// </summary>
        /// <param name="toSolicitudComunicado">Solicitud de comunicado</param>
        /// <param name="mensajeError">Mensaje de error (en el caso de que llegue algo vacío)</param>
        /// <returns>Mensaje de respuesta a la solicitud del comunicado</returns>
        protected virtual bool validarSolicitud(ISolicitudComunicado toSolicitudComunicado, ref string mensajeError)
        {
            // Checks run in order and stop at the first failure: template code present, at least
            // one maintenance entity, then every entity implementing IEntidadComunicado.
            if (string.IsNullOrWhiteSpace(toSolicitudComunicado._CodigoPlantilla))
            {
                mensajeError = "Código de plantilla no declarado.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(toSolicitudComunicado._CodigoPlantilla) ||
                toSolicitudComunicado._Mantenimientos == null || toSolicitudComunicado._Mantenimientos.Count() == 0)
            {
                mensajeError = "Es necesario indicar las siguientes propiedades:" + Environment.NewLine + Environment.NewLine +
                    "_CodigoPlantilla: Código de plantilla de comunicados." + Environment.NewLine +
                    "_Mantenimientos: Lista de IMantes con los datos.";
                return false;
            }



            // Entities that are not IEntidadComunicado are found by subtracting the matching ones
            // from the full list; any such entity rejects the whole request.
            IEnumerable<IMante> tleMantes = toSolicitudComunicado._Mantenimientos;
            IEnumerable<IMante> tlInterfaz = tleMantes.Where(loEle => loEle is IEntidadComunicado).ToList();
            IEnumerable<IMante> tlEliminadas = tleMantes.Except(tlInterfaz);
            if (tlEliminadas != null && tlEliminadas.Count() > 0)
            {
                mensajeError = "Existen entidades que no cumplen la interfaz IEntidadComunicado.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Generar el fichero XML con los datos a rellanar en los comunicados
        /// </summary>
        /// <param name="toSolicitudComunicado">Solicitud de comunicado</param>
        /// <returns></returns>
        protected virtual bool generarXmlDatos(ISolicitudComunicado toSolicitudComunicado)
        {
            // The base hook writes nothing and returns true, so without an override the flow goes
            // straight to registering the link file.
            return true;
        }

        /// <summary>
        /// Generar el fichero XML de enlace del comunicado donde vendra la ruta del XML de datos generado anteriormente
        /// </summary>
        /// <param name="toSolicitudComunicado"></param>
        /// <returns></returns>
        protected virtual bool generarXmlEnlace(ISolicitudComunicado toSolicitudComunicado)
        {
            // Same as the data hook: the base version returns true without writing the link file.
            return true;
        }
    }

    /// <summary>
    /// Request carrier whose collections start out as empty lists, so an unset request fails
    /// validation on _Mantenimientos rather than on a null collection.
    /// </summary>
    public class SolicitudComunicado : ISolicitudComunicado
    {
        private string _cCodigoPlantilla = "";
        private string _cNombreOrigen = "";
        private Type _oTypeMante;
        private IEnumerable<IMante> _aMantenimientos = new List<IMante>();
        private IEnumerable<string> _lisRutasFicheros = new List<string>();

        public string _CodigoPlantilla { get { return _cCodigoPlantilla; } set { _cCodigoPlantilla = value; } }
        public string _NombreOrigen { get { return _cNombreOrigen; } set { _cNombreOrigen = value; } }
        public Type _TypeMante { get { return _oTypeMante; } set { _oTypeMante = value; } }
        public IEnumerable<IMante> _Mantenimientos { get { return _aMantenimientos; } set { _aMantenimientos = value; } }
        public IEnumerable<string> _RutasFicheros { get { return _lisRutasFicheros; } set { _lisRutasFicheros = value; } }

        public SolicitudComunicado()
        {

        }
        public SolicitudComunicado(IEnumerable<IMante> teIMante)
        {
            _Mantenimientos = teIMante;
            // The entity type is taken from the runtime generic argument of the collection: a
            // List<Foo> gives Foo, while an array Foo[] has no generic arguments, so _TypeMante
            // becomes null.
            _TypeMante = teIMante.GetType().GetGenericArguments().FirstOrDefault();
        }
    }


    /// <summary>
    /// Response carrier that defaults to not executed, an empty message and an empty file list, so
    /// early returns only need to set the fields they change.
    /// </summary>
    public class RespuestaComunicado : IRespuestaComunicado
    {
        private bool _lEjecutado = false;
        public bool _Ejecutado { get { return _lEjecutado; } set { _lEjecutado = value; } }
        private IEnumerable<string> _rutasFicheros = new List<string>();
        public IEnumerable<string> _RutasFicheros { get { return _rutasFicheros; } set { _rutasFicheros = value; } }
        private string _cMessageError = "";
        public string _MessageError { get { return _cMessageError; } set { _cMessageError = value; } }

        public RespuestaComunicado()
        {
            _Ejecutado = false;
            _MessageError = "";
        }
    }
}
