/*
 * Holds the shared state of the offline exchange assistants between a central site and its
 * branches: configuration code, communication type, date range, branch selection and progress
 * reporting. Setting CodigoConfiguracion to a new value loads the multi-configuration record,
 * reads FTP settings or switches to OneDrive, copies IdConf into OfflineUpAndDown and rebuilds the
 * branch list. Cargar_Variables reads the per-configuration variables first, including the site
 * type, and only then sets CodigoConfiguracion, so the branch list is filtered with the right site
 * type. Several boolean properties are two views over one int field, so setting one also flips its
 * partner. The progress setters raise the progress events that callers subscribe to.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.functions;
using gardenix.offline.Negocio.Interficies;
using gardenix.offline.DataAccess.Interfaz;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// Base class for the initial-load, send and configuration assistants; every database read goes
    /// through _asistenteOfflineDA, so that field must be assigned before the CodigoConfiguracion
    /// or CodigoSucursal setters, Cargar_Variables or the Sucursales getter run.
    /// </summary>
    internal class AsistenteOffBase : IAsistenteOffBase
    {
        private bool TerminalSeguridad;

        /// <summary>
        /// 1 means central and 2 means branch; the default 0 makes both IsCentral and IsSucursal
        /// false, so Sucursales and cargarSucursales return no branches until a value is set.
        /// </summary>
        private int TipoOffline;

        /// <summary>
        /// 2 means FTP and 1 means OneDrive; with the default 0, both IsFTP and IsOneDrive read
        /// false.
        /// </summary>
        private int TipoComunicacion;

        /// <summary>
        /// Decrypts the stored FTP settings string in the CodigoConfiguracion setter.
        /// </summary>
        private clsOffLine toolsOffline = new clsOffLine();

        /// <summary>
        /// Row of the current branch, loaded by Cargar_Variables only when the site is not central.
        /// </summary>
        private DataRow sucursal;
		
		/// <summary>
		/// Taken from the "idconf" field of the multi-configuration record and passed to most
		/// data-access queries as the configuration key.
		/// </summary>
		public int IdConf { get; set; }

        public string IdLog { get; set; }

        /// <summary>
        /// 1 means automatic and 2 means personalized; it decides whether FechaInicial keeps its
        /// time part and whether the send assistant takes per-branch dates.
        /// </summary>
        protected internal int TipoRecepcion;

        protected IAsistenteOfflineDA _asistenteOfflineDA;

        private string _CodigoConfiguracion;

        private string _CodigoSucursal;

        /// <summary>
        /// Filled only when the connection is FTP and the decrypted string has 7 or 9 fields; it is
        /// set to null for OneDrive, and any other field count leaves the previous value in place.
        /// </summary>
        public FtpUserData ftp_user_data;

        //CB4 un int que nos indica si se deben enviar o no las imagenes
        public int EnvioImagenes { get; set; }

        //CB5 Indicador para indicar si se deben o no hacer recalculos de stock al pasar los registros a datos en la importación
        public bool NoRecalculoStockTrasRecibir { get; set; }

        //CB14 Flag para indicar si hay que hacer un backup previo a la carga de los datos recibidos.
        public bool BackupSel { get; set; }

        //CB15 Path al fichero de backup
        public string BackupPath { get; set; }

        //CB15 Número de ficheros previos a mantener
        public int BackupNumArchivos { get; set; }

        //CE2 Hora de envío automatico
        public string Hora_Envio { get; set; }

        //CE9 Hora de recepción automatica
        public string Hora_Recepcion { get; set; }

	    //CE9 Hora de recepción de la carga inicial automatica
        public string Hora_CargaIni { get; set; }

        //CE6 Borrado de cenfiles/cenfgrups tras trasladar a cenmant
        public int Delete_Cen_Mant { get; set; }

        //CE14 Borrado de cendocum/cendmovm tras trasladar a cencons
        public int Delete_Cen_Doc { get; set; }

        //CE0 Serie a utilizar cuando se haga la recepción de documentos
        public string Serie_Central { get; set; }

        //CE1 Serie a utilizar para los documentos que cree sede
        public string Serie_Sucursal { get; set; }

        //CE12 Almacén a utilizar para los documentos que cree sede
        public string Almacen_Sucursal { get; set; }

        //CM8 Flag que indica si hay que filtrar los artículos enviados a sede por los que tiene los almacenes visibles
        public bool FiltroPorAlmacen { get; set; }

        //CG0 Cuenta de OneDrive
        public string CuentaOneDrive { get; set; }

        //CG1 Ruta de OneDrive
        public string RutaOneDrive { get; set; }

        //Indicador para saber si se ha de hacer la carga inicial en activo        
        public bool ConCargaInicial { get; set; }

        /// <summary>
        /// Rebuilt by cargarSucursales each time the configuration code changes; being a
        /// BindingList, it raises list-change notifications for any bound control.
        /// </summary>
        public BindingList<Sucursales> _Sucursales = new BindingList<Sucursales>();

        protected new internal delegate void _Mostrar_Progreso(string message);

        protected new internal delegate void _Porcen_Progreso(decimal porcen, string message);

        /// <summary>
        /// Raised by ActualizarProgresoDetalle with the new detail text.
        /// </summary>
        protected internal event _Mostrar_Progreso _Mostrar_Progreso_Async;

        /// <summary>
        /// Raised by ActualizarBarraProgreso with the percentage and the current detail text.
        /// </summary>
        protected internal event _Porcen_Progreso _Porcen_Progreso_Async;

        public string CodigoConfiguracion
        {
            get
            {
                return _CodigoConfiguracion;
            }
            set
            {
                // The comparison must happen before the assignment; after it, the old and new
                // values would always be equal and no reload would run.
                bool flag = _CodigoConfiguracion != value;
                _CodigoConfiguracion = value;
                if (flag)
                {
                    // The record must contain the keys "idconf", "conexion", "cfg_ftp" and
                    // "rec_stock"; a missing key makes the indexer throw.
                    Dictionary<string, object> multiconf = _asistenteOfflineDA.GetMulticonf(value);
                    // Convert.ToInt16 throws OverflowException for values above 32767, even though
                    // IdConf is an int.
                    IdConf = Convert.ToInt16(multiconf["idconf"]);
                    // A connection value of "0" selects FTP; any other value selects OneDrive.
                    if (multiconf["conexion"].ToString() == "0")
                    {
                        string text = multiconf["cfg_ftp"].ToString().Trim();
                        text = toolsOffline.Cadena_Desencriptar(text);
                        // Fields are separated by '~': server, user, password, port, proxy, server
                        // path and active flag, with SSL/TLS and certificate validation flags
                        // added in the 9-field form.
                        string[] array = text.Split(new char[] { '~' });
                        if (array.Length == 7)
                        {
                            ftp_user_data = new FtpUserData();
                            ftp_user_data.server = array[0].Trim();
                            ftp_user_data.user = array[1].Trim();
                            ftp_user_data.password = array[2].Trim();
                            // A non-numeric port makes Convert.ToDecimal throw FormatException, so
                            // the rest of the setter does not run.
                            ftp_user_data.port = Convert.ToDecimal(array[3]);
                            ftp_user_data.proxy = array[4].Trim();
                            ftp_user_data.rutaserv = array[5].Trim();
                            // The flag is true only for "SI", compared after upper-casing, so "si"
                            // also counts.
                            ftp_user_data.ftp_activo = array[6].Trim().ToUpper() == "SI";
                        }
						else if (array.Length == 9)
						{
							ftp_user_data = new FtpUserData
							{
							    server = array[0].Trim(),
							    user = array[1].Trim(),
							    password = array[2].Trim(),
							    port = Convert.ToDecimal(array[3]),
							    proxy = array[4].Trim(),
							    rutaserv = array[5].Trim(),
							    ftp_activo = array[6].Trim().ToUpper() == "SI",
							    use_ssl_tls = array[7].Trim().ToUpper() == "SI",
							    validate_server_cert = array[8].Trim().ToUpper() == "SI"
							};
						}
						// IsFTP is set even when the field count matched neither form.
						IsFTP = true;
                    }
                    else
                    {
                        ftp_user_data = null;
                        IsOneDrive = true;
                    }
                    OfflineUpAndDown.IdConf = IdConf;
                    // Because Cargar_Variables sets CodigoConfiguracion after its loop, this value
                    // overrides an earlier NORECALCULOSTOCKIMP variable whenever the code changes.
                    NoRecalculoStockTrasRecibir = Convert.ToBoolean(multiconf["rec_stock"]);
                    // Runs last, because the branch filter depends on IsCentral and IsSucursal,
                    // which Cargar_Variables sets beforehand.
                    cargarSucursales();
                }
            }
        }

        /// <summary>
        /// Mirrors IsSucursal over TipoOffline: setting false selects branch (2), not an unset
        /// state.
        /// </summary>
        public bool IsCentral
        {
            get
            {
                return TipoOffline == 1;
            }
            set
            {
                if (value)
                {
                    TipoOffline =1;
                }
                else
                {
                    TipoOffline =2;
                }
            }
        }

        public bool IsSucursal
        {
            get
            {
                return TipoOffline == 2;
            }
            set
            {
                if (value)
                {
                    TipoOffline =2;
                }
                else
                {
                    TipoOffline =1;
                }
            }
        }

        /// <summary>
        /// Mirrors IsOneDrive over TipoComunicacion: setting false selects OneDrive (1).
        /// </summary>
        public bool IsFTP
        {
            get
            {
                return TipoComunicacion == 2;
            }
            set
            {
                if (value)
                {
                    TipoComunicacion =2;
                }
                else
                {
                    TipoComunicacion =1;
                }
            }
        }
        
        public bool IsOneDrive
        {
            get
            {
                return TipoComunicacion == 1;
            }
            set
            {
                if (value)
                {
                    TipoComunicacion =1;
                }
                else
                {
                    TipoComunicacion =2;
                }
            }
        }

        /// <summary>
        /// Mirrors IsPersonalizada over TipoRecepcion: setting false selects personalized (2).
        /// </summary>
        public bool IsAutomatica
        {
            get
            {
                return TipoRecepcion == 1;
            }
            set
            {
                if (value)
                {
                    TipoRecepcion = 1;
                }
                else
                {
                    TipoRecepcion = 2;
                }
            }
        }

        public bool IsPersonalizada 
        {
            get 
            {
                return TipoRecepcion == 2;
            }
            set
            {
                if (value)
                {
                    TipoRecepcion =2;
                }
                else
                {
                    TipoRecepcion =1;
                }
            }
        }

        public string CodigoSucursal
        {
            set
            {
                // The code is stored even when it is null or empty, but the default series and
                // warehouse are loaded only for a non-empty code; otherwise the previous ones are
                // kept.
                _CodigoSucursal = value;
                if (!string.IsNullOrEmpty(value))
                {
                    Serie_Sucursal = GetSerieDefectoCurrentSucursal();
                    Almacen_Sucursal = GetAlmacenDefectoCurrentSucursal();
                }
            }
            get
            {
                return _CodigoSucursal;
            }
        }

        public bool EnviarImagenes
        {
            set
            {
                _EnviarImagenes = value;
                // The mapping is inverted: true stores 0 and false stores 1, and the subclasses
                // pass EnvioImagenes == 0 as the "send images" argument.
                EnvioImagenes = value == false ? 1 : 0;
            }
            get
            {
                return _EnviarImagenes;
            }
        }

        /// <summary>
        /// Builds the codes of selected rows in dtSucursales on every read: a central site gets
        /// every selected row, a branch only its own code, and rows with a null "sel" are skipped.
        /// </summary>
        public List<string> Sucursales
        {
            get
            {
                List<string> lista = new List<string>();
                foreach (DataRow item in dtSucursales.Rows)
                {
                    if (item["sel"] != DBNull.Value && Convert.ToBoolean(item["sel"]))
                    {
                        // CodigoSucursalActual is queried again for each selected row when the
                        // site is a branch.
                        if ((IsCentral || (IsSucursal && item["codigo"].ToString() == _asistenteOfflineDA.CodigoSucursalActual())))
                        {
                            lista.Add(item["codigo"].ToString());
                        }
                    }
                }

                return lista;
            }
        }

        private bool _EnviarImagenes;

        private DateTime _FechaConf;

        private DateTime _FechaInicial;

        private DateTime _FechaFinal;

        public DateTime FechaConf
        {
            set
            {
                _FechaConf = value;
            }
            get
            {
                DateTime hoy = _FechaConf;
                return hoy;
            }
        }

        public DateTime FechaInicial
        {
            get
            {
                DateTime hoy = _FechaInicial;
                return hoy;
            }
            set
            {
                // Work runs only when the value changes; a start after FechaFinal triggers a
                // warning, and FechaFinal is stored instead.
                if (_FechaInicial != value)
                {
                    if (ValidarQueFechasSonCorrectas(value, FechaFinal) == false)
                        value = FechaFinal;

                    // Automatic reception keeps the time part, so 10:30 stays 10:30; personalized
                    // reception truncates to midnight.
                    if (IsAutomatica == true)
                        _FechaInicial = value;
                    else
                        _FechaInicial = value.Date;
                }
            }
        }

        public DateTime FechaFinal
        {
            get
            {
                return _FechaFinal;
            }
            set
            {
                if (value < new DateTime(1900, 1, 1))
                {
                    value = value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                }
                // The comparison uses the raw value, so setting the same day with another time
                // still passes through validation.
                if (_FechaFinal != value)
                {
                    // If the current start is after the new end, a warning is shown and the
                    // previous end is kept.
                    if (ValidarQueFechasSonCorrectas(_FechaInicial, value) == false)
                        value = _FechaFinal;

                    // The stored end is always the last second of its day, so a value at 08:15
                    // becomes 23:59:59 on the same date.
                    _FechaFinal = value.Date.AddHours(23).AddMinutes(59).AddSeconds(59);
                }
            }
        }

        /// <summary>
        /// 1 means finished without incidents and 2 means with incidents, read through the
        /// Incidencias property.
        /// </summary>
        private int Finalizacion;

        public bool Incidencias
        {
            get
            {
                return Finalizacion == 2;
            }
            set
            {
                if (value)
                {
                    Finalizacion =2;
                }
                else
                {
                    Finalizacion =1;
                }
            }
        }

        private bool _Error;

        public bool Error
        {
            get
            {
                return _Error;
            }
            set
            {
                _Error = value;
            }
        }

        private string _cTextStepDetalle;

        public string _TextStepDetalle
        {
            get
            {
                return _cTextStepDetalle;
            }
            set
            {
                // Null or empty text is ignored, so the previous detail text stays and no event is
                // raised.
                if (!String.IsNullOrEmpty(value))
                {
                    _cTextStepDetalle = value;
                    ActualizarProgresoDetalle();
                }
            }
        }

        private string _cTextStepProgreso;

        public string _TextStepProgreso
        {
            get
            {
                return _cTextStepProgreso;
            }
            set
            {
                // Unlike the detail text, setting the step text raises no event.
                if (!string.IsNullOrEmpty(value))
                {
                    _cTextStepProgreso = value;
                }
            }
        }

        private decimal _lnPorcenProgreso;

        public decimal _PorcenProgreso
        {
            get
            {
                return _lnPorcenProgreso;
            }
            set
            {
                // Each assignment raises the percentage event, even when the value does not
                // change.
                _lnPorcenProgreso = value;
                ActualizarBarraProgreso();
            }
        }

        /// <summary>
        /// Returns true when both dates are null, when only the start is set, or when the start is
        /// not after the end; a start after the end, or an end without a start, shows a modal
        /// warning and returns false.
        /// </summary>
        public bool ValidarQueFechasSonCorrectas(DateTime? tdFechaIni, DateTime? tdFechaFin)
        {
            if ((tdFechaIni == null) && (tdFechaFin == null))
                return true;

            bool vlTodoCorrecto = true;
            if (tdFechaIni.HasValue && tdFechaFin.HasValue)
            {
                if (DateTime.Compare(tdFechaIni.Value, tdFechaFin.Value) > 0)
                {
                    FUNCTIONS._MessageBox("La fecha final no puede ser inferior a la inicial.", "Atención",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                    return true;
            }
            else if ((!tdFechaIni.HasValue) && (tdFechaFin.HasValue))
            {
                FUNCTIONS._MessageBox("No se puede definir la fecha fin sin haber definido la inicial.", "Atención",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return vlTodoCorrecto;
        }

        public void Cargar_Variables()
        {
            DataTable dtVariables = _asistenteOfflineDA.GetVariables(IdConf.ToString());            
            // An empty or null result returns early, so CodigoConfiguracion and the branch row are
            // not loaded either.
            if ((dtVariables == null) || dtVariables.Rows.Count == 0)
                return;

            foreach (DataRow row in dtVariables.Rows)
            {
                // Variable names are matched after trimming and upper-casing; unknown names are
                // ignored, and boolean values are true only for ".T.".
                string variable = row["VARIABLE"].ToString().Trim().ToUpper();
                switch (variable)
                {
                    case "CODIGOSUCURSAL":
                        // Goes through the property setter, which also loads the branch's default
                        // series and warehouse.
                        CodigoSucursal = row["VALOR"].ToString().Trim();
                        break;

                    case "ENVIARIMAGENES":
                        EnviarImagenes = row["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "HORA_RECEPCION":
                        Hora_Recepcion = row["VALOR"].ToString().Trim();
                        break;

                    case "DELETE_CEN_DOC":
                        // Stored as 1 for ".T." and 2 for anything else, the same encoding as
                        // DELETE_CEN_MANT.
                        Delete_Cen_Doc = row["VALOR"].ToString().Trim() == ".T." ? 1 : 2;
                        break;

                    case "BACKUP_RECEP":
                        {
                            // Expects "flag|path|count"; any other field count leaves the backup
                            // settings unchanged, and a non-numeric count throws.
                            string[] array = row["VALOR"].ToString().Split(new char[] { '|' });
                            if (array.Length == 3)
                            {
                                BackupSel = array[0].Trim().ToUpper() == ".T.";
                                BackupPath = array[1].Trim();
                                BackupNumArchivos = Convert.ToInt32(array[2]);
                            }
                            break;
                        }

                    case "SERIECENTRAL":
                        Serie_Central = row["VALOR"].ToString().Trim();
                        break;

                    case "TIPOOFFLINE":
                        // Any value other than "CENTRAL", including an empty one, makes the site a
                        // branch.
                        if (row["VALOR"].ToString().Trim().ToUpper() == "CENTRAL")
                        {
                            TipoOffline =1;
                        }
                        else
                        {
                            TipoOffline =2;
                        }
                        break;

                    case "FILTROPORALMACEN":
                        FiltroPorAlmacen = row["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "TERMINALSEGURIDAD":
                        TerminalSeguridad = row["VALOR"].ToString().Trim() == ".T.";
                        break;

                    case "HORA_ENVIO":
                        Hora_Envio = row["VALOR"].ToString().Trim();
                        break;

                    case "HORA_CARGAINI":
                        Hora_CargaIni = row["VALOR"].ToString().Trim();
                        break;

                    case "DELETE_CEN_MANT":
                        Delete_Cen_Mant = row["VALOR"].ToString().Trim() == ".T." ?1: 2;
                        break;

                    case "NORECALCULOSTOCKIMP":
                        NoRecalculoStockTrasRecibir = row["VALOR"].ToString().Trim() == ".T.";
                        break;
                }
            }

            string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).TrimEnd();
            // SUPERVISOR and OFFLINE get the configuration code by IdConf alone; other users get a
            // per-user code, and an empty result keeps the current code.
            if (text == "SUPERVISOR" || text == "OFFLINE")
            {
                CodigoConfiguracion = _asistenteOfflineDA.GetCodigoConfiguracion(IdConf.ToString());
            }
            else
            {
                string text2 = _asistenteOfflineDA.GetCodigoConfiguracion(IdConf.ToString(), text);
                if (!String.IsNullOrEmpty(text2))
                    CodigoConfiguracion = text2;
            }

            // A TipoOffline of 0 also takes this branch.
            if (TipoOffline != 1)
            {
                sucursal = _asistenteOfflineDA.GetSucursal(IdConf.ToString(), CodigoSucursal) ?? null;
            }
        }

        /// <summary>
        /// Fills the bound list with the central site's full branch list, or with only the branch's
        /// own entry; unlike the Sucursales property, it ignores the "sel" column.
        /// </summary>
        private void cargarSucursales()
        {
            DataTable dataTable = _asistenteOfflineDA.GetSucursales(IdConf);
            _Sucursales.Clear();
            foreach (DataRow item in dataTable.Rows)
            {
                Sucursales sucursales = new Sucursales(item);

                if (IsCentral || (IsSucursal && sucursales._codigo == _asistenteOfflineDA.CodigoSucursalActual()))
                {
                    _Sucursales.Add(sucursales);
                }
            }
        }

        public bool ComprobacionesConfiguradoCentraloSucursal()
        {
            return GrupoEmpresaConfiguradoComoCentraloSucursal();
        }

        public bool ComprobacionesCreadoConfiguracion(bool lbAsistConf)
        {
            return SeHaCreadoConfiguracion(lbAsistConf);
        }

        public bool ComprobacionesConfigSoloRecepcion()
        {
            return _asistenteOfflineDA.IsConfigSoloTipoRecepcion();
        }

        public bool ComprobacionesConfigSoloEnvio()
        {
            return _asistenteOfflineDA.IsConfigSoloTipoEnvio();
        }

        public bool ComprobacionesUsuarioConfiguracion()
        {
            string currentUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).TrimEnd();
            // Always allows SUPERVISOR, OFFLINE and SAGESYSTEM; any other user depends on
            // IsUsuarioConfiguracion.
            return (currentUser == "SUPERVISOR" || currentUser == "OFFLINE" || currentUser == "SAGESYSTEM" || _asistenteOfflineDA.IsUsuarioConfiguracion(currentUser));
        }

        public bool ValidacionEjercicioPredet()
        {
            // Compares the data-access value with the global "wc_any" as strings, so any
            // formatting difference makes the check fail.
            if (_asistenteOfflineDA.GetEjercicioPredeterminado() == Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                return true;
            else
                return false;
        }

        public string GetEjercicioPredeterminado()
        {
            return _asistenteOfflineDA.GetEjercicioPredeterminado();
        }

        public DataTable GetEjerciciosOffline()
        {
            return _asistenteOfflineDA.GetEjerciciosOffline();
        }

        /// <summary>
        /// Turns the dictionary values into an SQL IN list, trimming trailing spaces and doubling
        /// quotes: values "A'B " and "C" give ('A''B','C'); an empty dictionary gives "()".
        /// </summary>
        public DataTable GetClaves(Dictionary<int, string> claves, string where = "")
        {
            StringBuilder concat = new StringBuilder();
            int i = 0;
            foreach (KeyValuePair<int, string> item in claves)
            {
                concat.Append("'" + item.Value.TrimEnd().Replace("'", "''") + "'");
                if (i < (claves.Count - 1))
                    concat.Append(",");

                i++;
            }

            string inCondition = string.Format("({0})", concat.ToString());

            return _asistenteOfflineDA.GetClaves(inCondition, where);
        }

        public bool ValidarFechas()
        {
            // True only when the configuration is receive-only.
            if (!_asistenteOfflineDA.IsConfigSoloTipoRecepcion())
            {
                return false;
            }

            return true;
        }

        public DataTable Datos_TabNetConf(string codigoConfiguracion)
        {
            return _asistenteOfflineDA.Datos_TabNetConf(codigoConfiguracion);
        }

        /// <summary>
        /// Stops at the first row that is both selected and active; "sel" may be null, but "activa"
        /// is converted straight to a boolean.
        /// </summary>
        public virtual bool AlmenosUnoMarcadaActivaPaso1()
        {
            bool retorno = false;

            foreach (DataRow item in dtSucursales.Rows)
            {
                if ((item["sel"] != DBNull.Value && Convert.ToBoolean(item["sel"])) && Convert.ToBoolean(item["activa"]))
                {
                    retorno = true;
                    break;
                }
            }

            return retorno;
        }


        public DataTable GetSucursales()
        {
            // Clone copies only the schema, and ImportRow copies rows, so the returned table is
            // independent of dtSucursales.
            DataTable retorno = dtSucursales.Clone();

            foreach (DataRow item in dtSucursales.Rows)
            {
                // Here "activa" is compared as an integer not equal to 0, unlike the boolean
                // conversion in AlmenosUnoMarcadaActivaPaso1.
                if (item["sel"] != DBNull.Value && Convert.ToBoolean(item["sel"]) && 
                    Convert.ToInt32(item["activa"]) != 0)
                {
                    retorno.ImportRow(item);
                }
            }

            return retorno; 
        }

        public Dictionary<int, int> ObtenerPrioridades()
        {
            DataTable tabla = _asistenteOfflineDA.GetPrioridades();

            Dictionary<int, int> dicPrioridades = new Dictionary<int, int>();

            foreach (DataRow r in tabla.Rows)
            {
                // Maps IDTABREL to PRIO_DATOS; a repeated IDTABREL makes Dictionary.Add throw
                // ArgumentException.
                dicPrioridades.Add(Convert.ToInt32(r["IDTABREL"]), Convert.ToInt32(r["PRIO_DATOS"]));
            }

            return dicPrioridades;
        }

        internal DateTime GetDate()
        {
            return _asistenteOfflineDA.GetFechaIni();
        }

        internal bool SeHaCreadoConfiguracion(bool lbAsistConf)
        {
            return _asistenteOfflineDA.SeHaCreadoConfiguracion(lbAsistConf);
        }

        internal bool GrupoEmpresaConfiguradoComoCentraloSucursal()
        {
            // True when a non-blank TIPOOFFLINE value is read; a null result converts to an empty
            // string and gives false.
            return !String.IsNullOrEmpty(Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper());
        }

        internal bool Result_LogComunicaciones(ref DataTable table, DateTime startProces, int resultado = 1)
        {
            return _asistenteOfflineDA.Result_LogComunicaciones(ref table, startProces, resultado);
        }

        internal bool Result_LogComunicaciones_Error(ref DataTable table, DateTime startProces)
        {
            return _asistenteOfflineDA.Result_LogComunicaciones_Error(ref table, startProces);
        }

        internal Dictionary<string, int> Result_LogComunicaciones_IdLog(ref DataTable table, string idLog)
        {
            return _asistenteOfflineDA.Result_LogComunicaciones_IdLog(ref table, idLog);
        }

        private void ActualizarProgresoDetalle()
        {
            // The null check avoids a NullReferenceException when nothing is subscribed.
            if (_Mostrar_Progreso_Async != null)
                _Mostrar_Progreso_Async(_TextStepDetalle);
        }

        private void ActualizarBarraProgreso()
        {
            if (_Porcen_Progreso_Async != null)
                _Porcen_Progreso_Async(_PorcenProgreso, _TextStepDetalle);
        }

        /// <summary>
        /// Branch table with at least "codigo", "sel" and "activa" columns; it must be assigned
        /// before the properties and methods that read it.
        /// </summary>
        public DataTable dtSucursales;

        private string GetSerieDefectoCurrentSucursal()
        {
            // Reads the already-stored _CodigoSucursal, which is why the CodigoSucursal setter
            // assigns the field before calling this.
            return _asistenteOfflineDA.GetSerieDefectoCurrentSucursal(CodigoSucursal);
        }

        private string GetAlmacenDefectoCurrentSucursal()
        {          
            return _asistenteOfflineDA.GetAlmacenDefectoCurrentSucursal(CodigoSucursal);
        }
    }
}
