/*
 * Records the outcome of an installation run in the actresult table and, when the run failed or
 * left warnings, posts a JSON summary to a web service. _Enviar reads the warnings log first.
 * ActualizarResultado then loads the row for the current comunes and installed version, raises the
 * attempt count on failure and writes the row back through ActualizarRegistro. Only after that
 * does it decide whether to send: a clean run with no warnings stops there, and internal or demo
 * licences stop unless the forced-send label says SI. CrearJson hands its output to
 * EnviarResultado through _jsonResul, and the post runs on a started Task that is never awaited.
 */
using Instalador.Clases;
using System;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using System.IO;
using System.Threading.Tasks;

namespace Instalador.Clases
{
    public class GestionResultados
    {
        /// <summary>
        /// Outcome passed to _Enviar; it drives the CORRECTA column, whether the attempt count
        /// grows, and the inverted Abortar flag in the JSON.
        /// </summary>
        private bool _lOk;
        private Actualizar _oActualizar;
        /// <summary>
        /// Attempt count loaded from the stored row and written back to it; it is not reset on
        /// success, so a good run keeps the previous count.
        /// </summary>
        private int _Intentos;
        private string _Url = string.Empty;
        /// <summary>
        /// Serialized Resultado; an empty value means nothing is posted.
        /// </summary>
        private string _jsonResul = string.Empty;
        private string _TextWarnings = string.Empty;
        /// <summary>
        /// Cleared after the first CrearTabla call, so the table-creation routine runs at most once
        /// per instance.
        /// </summary>
        private bool _CrearTabla = true;
        private string _Mensaje = string.Empty;        

        public GestionResultados()
        {
            // Runs the table-creation call before any select, insert or update on actresult made
            // by this instance.
            CrearTabla();
        }

        /// <summary>
        /// The database row is updated before any send check, so failed attempts are counted even
        /// for internal or demo licences that never post. When tlOk is false and the count reaches
        /// 10, loActualizar is read for _MsgError and _listaNotifica.
        /// </summary>
        public void _Enviar(bool tlOk, Actualizar loActualizar)
        {
            _TextWarnings = Functions._ReadFile(Params._LogFileError);
            _lOk = tlOk;
            _oActualizar = loActualizar;
            ActualizarResultado();

            // Success with an empty warnings log is not reported; success that left warnings is
            // still sent.
            if (tlOk && string.IsNullOrWhiteSpace(_TextWarnings))
                return;

            // A forced send skips the internal-user and demo-licence exclusions below.
            if (!ForzarEnvio())
            {
                if (main_s50._LicenciaInternalUser == main_s50.EstadoLicInternalUser.Interna || Params._Licencia == "**DEMO**")
                    return;
            }

            CrearJson();
            // CrearJson leaves this empty when serialization throws, so no request is made in that
            // case.
            if (string.IsNullOrWhiteSpace(_jsonResul))
                return;

            EnviarResultado();
        }

        /// <summary>
        /// Returns the stored attempt count for the current comunes and installed-version row, or 0
        /// when no row matches; only the first row is read.
        /// </summary>
        public int _ObtenerIntentos()
        {
            int lnContador = 0;
            DataTable ldResult = new DataTable();
            ObtenerRegistro(ref ldResult);
            if (ldResult != null && ldResult.Rows.Count > 0)
            {
                lnContador = Convert.ToInt32( ldResult.Rows[0]["intentos"] );
            }
            return lnContador;
        }

        /// <summary>
        /// Deletes any row for the given comunes and setup version, then inserts a fresh row marked
        /// correct with an empty message, so repeating the call replaces the row rather than adding
        /// another. The version comes from the file version of the setup executable under
        /// LIBRERIAS_NET, mapped by _GetVersionLicencia, and fills both VERSION and VERDESTINO.
        /// </summary>
        public void InsertarRegistroActResult( string tcComunes )
        {
            string lcVersionSetup = Functions._GetFileVersion( Path.Combine(Params._Rutainstall, "LIBRERIAS_NET" , Params._FileExe ) );
            DB.SQLExec(
                             " \r\n                              delete from " + DB.SQLDatabaseReal("ZALLAVIASYS", "actresult") + " \r\n                              where comunes = " + DB.SQLString(tcComunes) + " and\r\n" +
                              "                                    version = " + DB.SQLString(Functions._GetVersionLicencia(lcVersionSetup))  );
            string lcMasterReal = "MASTER";
            string lcTipoAct = string.Empty;
            string lcUsuario = string.Empty;
            string lcTerminal = string.Empty;
            // If the user or machine lookup throws, the remaining values stay empty and the insert
            // still runs.
            try
            {
                lcTipoAct = "Install";
                lcUsuario = Functions._GetNameUser();
                lcTerminal = Functions._GetNameMachine();
            }
            catch { }
            DB.SQLExec(" \r\n                    insert into " + DB.SQLDatabaseReal("ZALLAVIASYS", "actresult") + " \r\n                    (COMUNES, VERSION, VERDESTINO, TIPOACT, USERWIN, TERMINAL, MASREAL, CORRECTA, MENSAJE)\r\n" +
                             "                    values (" + DB.SQLString(tcComunes) + ", \r\n                            " + DB.SQLString(Functions._GetVersionLicencia(lcVersionSetup)) + ",                                \r\n" +
                             "                            " + DB.SQLString(Functions._GetVersionLicencia(lcVersionSetup)) + ",\r\n                            " + DB.SQLString(lcTipoAct) + ",\r\n                            " + DB.SQLString(lcUsuario) + ",\r\n                            " + DB.SQLString(lcTerminal) + ",\r\n                            " + DB.SQLString(lcMasterReal) + ",\r\n" +
                             "                            " + DB.SQLTrue() + ",\r\n                            " + DB.SQLString("") + "\r\n                            )" 
                             );
        }

        //Metodos privados
        private bool ForzarEnvio()
        {
            // True only when the label value, trimmed and upper-cased, equals SI; for example " si
            // " qualifies and "S" does not.
            string lcForzarEnvio = Functions._GetFileLabelIntern("[ENVIO_RESULT]");
            return !string.IsNullOrWhiteSpace( lcForzarEnvio ) && lcForzarEnvio.ToUpper().Trim() == "SI";
        }

        private void CrearJson()
        {
            Resultado objResultado = new Resultado();
            objResultado.Licencia = Params._Licencia;
            // Drops the last dot-separated part: "2023.10.5" becomes "2023.10". A value with no
            // dot, or whose only dot is at index 0, is used unchanged.
            objResultado.Version = Params._versionCd.LastIndexOf(".") > 0 ? Params._versionCd.Substring(0, Params._versionCd.LastIndexOf(".")) : Params._versionCd; ;
            objResultado.VersionActualiza = Params._AssemblyVersion;
            objResultado.FileLog = Functions._ReadFile(Params._LogFile);
            objResultado.FileWarning = _TextWarnings;
            objResultado.Abortar = !_lOk;
            objResultado.VersionAnterior = Params._versionInstalacion;
            
            _jsonResul = string.Empty;
            // Any serializer exception ends with an empty _jsonResul, which _Enviar treats as
            // nothing to send.
            try 
            {
                var json = new JavaScriptSerializer();
                _jsonResul = json.Serialize(objResultado);
            }
            catch ( Exception e )
            {
                string lcError = e.Message;
                _jsonResul = string.Empty;
            }
        }
        
        private void EnviarResultado()
        {
            // The endpoint is the global service base value with EnviarDatosActualizacion/
            // appended, so the base is expected to end in a slash.
            _Url = Params._GetValueGlobal("wc_ServicesSage50_WS").ToString() + "EnviarDatosActualizacion/";
            // The lambda reads _Url and _jsonResul when the task runs, not when it is created. The
            // result and message outputs are discarded, and the caller never waits, so a failed
            // post is not visible here.
            var asyncTask = new Task( () =>
            {
                string lcResult = string.Empty;
                string lcMensaje = string.Empty;
                Functions._WebServicePost(_Url, _jsonResul, out lcResult, out lcMensaje, true );
            } );
            asyncTask.Start();
        }

        #region tabla resultado
        private void CrearTabla()
        {
            if ( _CrearTabla )
            {
                DB._Crear_Tabla_ActResult();
            }
            _CrearTabla = false;
        }

        /// <summary>
        /// Loads the current row, applies the attempt and message rules for this outcome, and then
        /// inserts or updates the row. _Intentos and _Mensaje are reset first so that values from a
        /// previous call cannot leak into the new row.
        /// </summary>
        private void ActualizarResultado()
        {
            DataTable ldResult = new DataTable();
            ObtenerRegistro(ref ldResult);
            bool lExiste = false;
            _Intentos = 0;
            _Mensaje = string.Empty;
            if (ldResult != null && ldResult.Rows.Count > 0)
            {
                lExiste = true;
                _Intentos = Convert.ToInt32(ldResult.Rows[0]["intentos"]);
                _Mensaje = Convert.ToString( ldResult.Rows[0]["mensaje"] );
            }
            // The table is disposed once the values are copied out; only lExiste and the two
            // fields are used afterwards.
            Functions._DisposeDatatable(ldResult);
            if ( !_lOk )
            {
                // Example: stored 9 and a failure gives 10, which builds the support message and
                // adds a notification. Counts 11 to 19 only refresh the message, and 20 adds a
                // notification again.
                _Intentos++;
                if (_Intentos >= 10)
                {
                    _Mensaje = "Te informamos que el proceso de actualización de " + Params._NombreProducto + " se ha intentado ejecutar " + _Intentos.ToString().Trim() + " veces sin éxito debido a que " + Environment.NewLine +
                                _oActualizar._MsgError + "." + Environment.NewLine + Environment.NewLine + "Por favor ponte en contacto con tu Soporte Técnico habitual para revisarlo.";

                    //Cada 10 intentos se añade una notificación con el mensaje de error
                    if ((_Intentos % 10 == 0) && _oActualizar._listaNotifica.Any())
                    {
                        // The new notification is a clone of the first list entry with its
                        // description replaced by the message; Any() guarantees that entry exists.
                        Notificacion lNotificacion = new Notificacion();
                        lNotificacion._Clonar(_oActualizar._listaNotifica[0]);
                        lNotificacion._Descrip = _Mensaje;
                        _oActualizar._listaNotifica.Add(lNotificacion);
                    }
                }
            }
            ActualizarRegistro(lExiste);


        }

        /// <summary>
        /// Inserts when no row matched, otherwise updates the row. VERSION and the where clause use
        /// the installed version, while VERDESTINO uses the CD version, so the key is the version
        /// being updated from. Only the update path stamps modified.
        /// </summary>
        private void ActualizarRegistro(bool tlExiste)
        {
            string lcSql = string.Empty;
            string lcMasterReal = "MASTER";
            string lcTipoAct = string.Empty;
            string lcUsuario = string.Empty;
            string lcTerminal = string.Empty;
            try
            {
                // Lookup failures leave empty strings and the statement is still built and run.
                lcTipoAct = Functions._GetEnumDescription(Params._ViaActualizacion);
                lcUsuario = Functions._GetNameUser();
                lcTerminal = Functions._GetNameMachine();
            }
            catch { }

            if (!tlExiste)
            {
                lcSql = " \r\n                        insert into " + DB.SQLDatabaseReal("ZALLAVIASYS", "actresult") + " \r\n                        (COMUNES, VERSION, INTENTOS, MENSAJE, VERDESTINO, TIPOACT, USERWIN, TERMINAL, MASREAL, CORRECTA)\r\n" +
                             "                        values (" + DB.SQLString(Params._ComunesPripal) + ", \r\n                                " + DB.SQLString(Functions._GetVersionLicencia(Params._versionInstalacion)) + ",\r\n" +
                             "                                " + DB.SQLString(_Intentos) + ",\r\n                                " + DB.SQLString(_Mensaje) + ",\r\n" +
                             "                                " + DB.SQLString(Functions._GetVersionLicencia(Params._versionCd)) + ",\r\n                                " + DB.SQLString(lcTipoAct) + ",\r\n" +
                             "                                " + DB.SQLString(lcUsuario) + ",\r\n                                " + DB.SQLString(lcTerminal) + ",\r\n                                " + DB.SQLString(lcMasterReal) + ",\r\n" +
                             "                                " + (_lOk ? DB.SQLTrue() : DB.SQLFalse()) + "\r\n                                )";
            }
            else
            {
                lcSql = " \r\n                        update " + DB.SQLDatabaseReal("ZALLAVIASYS", "actresult") + " \r\n                        set intentos = " + DB.SQLString(_Intentos) + ",\r\n" +
                            "                            mensaje = " + DB.SQLString(_Mensaje) + ",\r\n                            modified = " + DB.SQLString(DateTime.Now) + ",\r\n" +
                            "                            VERDESTINO = " + DB.SQLString(Functions._GetVersionLicencia(Params._versionCd)) + ",\r\n" +
                            "                            TIPOACT = " + DB.SQLString(lcTipoAct) + ",\r\n                            USERWIN = " + DB.SQLString(lcUsuario) + ",\r\n                            " +
                            "TERMINAL = " + DB.SQLString(lcTerminal) + ",\r\n" + "                            MASREAL = " + DB.SQLString(lcMasterReal) + ",\r\n                            " +
                            "CORRECTA = " + (_lOk ? DB.SQLTrue() : DB.SQLFalse()) + "\r\n" + "                        where comunes = " + DB.SQLString(Params._ComunesPripal) + " and\r\n                            " +
                            "version = " + DB.SQLString(Functions._GetVersionLicencia(Params._versionInstalacion));
            }
            DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Replaces the caller's table with a new one filled by the select. Its where clause
        /// matches ActualizarRegistro's, so the read and the write target the same comunes and
        /// version row.
        /// </summary>
        private void ObtenerRegistro(ref DataTable ldResult)
        {
            ldResult = new DataTable();
            DB.SQLExec(
                             " \r\n                              select * from " + DB.SQLDatabaseReal("ZALLAVIASYS", "actresult") + " \r\n                              where comunes = " + DB.SQLString(Params._ComunesPripal) + " and\r\n" +
                              "                                    version = " + DB.SQLString(Functions._GetVersionLicencia(Params._versionInstalacion)), ref ldResult, 0, false);
        }
        #endregion
    }

    #region Clases accesorias
    /// <summary>
    /// Payload posted by EnviarResultado; JavaScriptSerializer uses these property names as the
    /// JSON keys.
    /// </summary>
    public class Resultado
    {
        public Resultado() { }
        public string Licencia { get; set; }
        public string Version { get; set; }
        public string VersionActualiza { get; set; }
        public string FileLog { get; set; }
        public string FileWarning { get; set; }
        public bool Abortar { get; set; }
        public string VersionAnterior { get; set; }
    }
    #endregion
}
