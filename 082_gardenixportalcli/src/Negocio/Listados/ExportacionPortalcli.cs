/*
 * Builds an export of the company's journal and its issued and received invoice listings as sheets
 * of one xlsx file, which can then be uploaded to the client portal. _Process validates the
 * company and the date filter, can renumber input VAT, loads journal lines for the filtered range
 * and for the earlier part of the fiscal period, and then runs three listings whose results are
 * pruned and enriched against those lines before FormExportacion opens. From that form, _Export
 * checks connectivity and permissions when sending, writes the file, can upload it, and logs the
 * outcome through RegistroProceso. The steps share their state through fields. DataTableAsientos
 * must fill the line tables, the guid dictionary and the modified-entry lists before
 * RefreshListados reads them. _lAsientosExportados blocks a second export until _Process runs
 * again. During a scheduled task, messages are stored in _Error_Message instead of being shown.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Enums;
using gardenix.portalcli.Visual.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.portalcli.Negocio.Listados
{
    /// <summary>
    /// Members such as _Filtros, _Opciones, _Opcion_Logico, _EjecucionTareaProgramada,
    /// _Error_Message and _Navegar are used unqualified and come from the Procesos base class. The
    /// listings reach back into this object through the protected internal members below.
    /// </summary>
    public class ExportacionPortalcli : Procesos
    {
        /// <summary>
        /// Maps each journal entry number to its trimmed guid. The first guid stored for a number
        /// is kept. The values travel as "AsiAsientos" in the options dictionary used for the
        /// upload and for the process log. DataTableAsientos clears it at the start of every run.
        /// </summary>
        private Dictionary<int, string> _dictGuid_Asientos = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by entry number and holding one AsientoModificado, built from the first modified
        /// row seen for that entry. Unlike the string lists below, DataTableAsientos does not reset
        /// it, and _AsientosModificados exposes its values to FormAsientosModificados.
        /// </summary>
        private Dictionary<int, AsientoModificado> _dictAsientosModificados = new Dictionary<int, AsientoModificado>();

        /// <summary>
        /// When this option is false, the SQL sets exportar to true on every line, and DeleteRow no
        /// longer drops already-exported unchanged entries from the journal.
        /// </summary>
        private bool _lDatosNoExportadosOModificados => _Opcion_Logico("lSolodatosnoexporta");
        /// <summary>
        /// Drives RenumerarIVASoportado. When it is false, renumbering is skipped and only one
        /// progress step is taken.
        /// </summary>
        private bool _lRenumerararIVASoportado => _Opcion_Logico("lRenumerarIVAsoport");

        /// <summary>
        /// Read once, when the instance is created. The expression-bodied members below re-read
        /// their global variable on every access.
        /// </summary>
        private string _cNameProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Split fiscal year flag. It sets the ordering mode of the VAT renumbering and clears
        /// _Todos on the period filter in _SetDefaultValues.
        /// </summary>
        private bool _lEjerciciPartido => Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        /// <summary>
        /// Fiscal period bounds. They serve as the default range in WhereAsientos and as the
        /// fallback of _FechaMinListado, and they bound the filter dates accepted by ValidFechas.
        /// </summary>
        private DateTime _FechaPeriodoIni => Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _FechaPeriodoFin => Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Holds three wrappers, added in the order DIARIO, IVAREPERCUTIDO, IVASOPORTADO by
        /// PopulateListados. Export uses each _Titulo as a dictionary key, so the titles must stay
        /// distinct or ToDictionary throws.
        /// </summary>
        private List<ListadoDiarioPortalCli> _lstListados;
        /// <summary>
        /// Entry numbers as strings, without duplicates, for modified entries dated before the
        /// filter start. It is filled only when the option to include earlier modified data is on.
        /// </summary>
        private List<string> _lstAsientosAnterioresModificados;
        /// <summary>
        /// Entry numbers as strings, without duplicates, for every modified entry registered in
        /// this run. Its count decides whether ShowAsientosModificados offers the modified-data
        /// dialog.
        /// </summary>
        private List<string> _lstAsientosModificados;
        /// <summary>
        /// Only DeleteAsientosIVADeducibleRECC assigns this field, and only to true. That happens
        /// when a journal row belongs to an entry with a cash-basis received-invoice line.
        /// ValidIVADeducibleRECC then shows its warning.
        /// </summary>
        private bool _lIVADeducibleRECC = false;
        /// <summary>
        /// True when earlier-dated lines exist that have no process id, or that are modified,
        /// excluding cash-basis entries. ValidAsientosAnteriores then asks the user for
        /// confirmation.
        /// </summary>
        private bool _lAsientosAnteriores = false;
        /// <summary>
        /// Set after a successful Export, whether the file was sent or not. While it is true,
        /// _Export refuses to run (except in a scheduled task) and navigation to entries is
        /// blocked. DataTableAsientos clears it.
        /// </summary>
        private bool _lAsientosExportados = false;
        /// <summary>
        /// Journal lines dated within the filter range, with the columns produced by the SQL in
        /// DataTableAsientos(ref, bool). DeleteRow, the retention and transaction updates, and
        /// ValidControlAsientosIVA read it.
        /// </summary>
        private DataTable _dtAsientos;
        /// <summary>
        /// Modified lines dated before the filter start. If none are found, it is a new DataTable
        /// with no columns. When the filter starts on the period's first day,
        /// DataTableAsientosAnteriores returns before touching it, so it keeps its previous
        /// content, which is null on a first run.
        /// </summary>
        private DataTable _dtAsientosAnteriores;
        /// <summary>
        /// The three listing instances, kept typed so that the DeleteRowIVA methods can reach their
        /// _Resultados directly. Each one receives a back-reference to this object.
        /// </summary>
        private DiarioPortalcli _oListadoDiarioPortalCli;
        private FacturasEmitidasPortalcli _oFacturasEmitidasPortalcli;
        private FacturasRecibidasPortalcli _oFacturasRecibidasPortalcli;
        /// <summary>
        /// Progress form, which is null in scheduled tasks and after CloseFrmProgreso. That is why
        /// most calls go through the null-conditional operator.
        /// </summary>
        private frmProgreso _ofrmProgreso;
        /// <summary>
        /// Filter controls taken from the dictionary passed to _SetDefaultValues. They are kept so
        /// that the period selection can be copied into the date range.
        /// </summary>
        private brinoria.txtbox.UserControls.txtFechaDesdeHasta _oFiltroFechaDesdeHasta;
        private brinoria.txtbox.UserControls.txtPeriodoDesdeHasta _oFiltrotxtPeriodoDesdeHasta;
        /// <summary>
        /// Date bounds found among modified earlier invoice lines by BuscarFechasIVAMaxMin.
        /// _AplicarFiltrosListadoAsientosModificados reads them, and
        /// ReiniciarPropiedadesDataTableAsientosAnteriores clears them before each scan.
        /// </summary>
        private DateTime? _dFechaDesdeDeducible;
        private DateTime? _dFechaHastaDeducible;
        private DateTime? _dFechaDesdeDevengado;
        private DateTime? _dFechaHastaDevengado;
        /// <summary>
        /// Account bounds written by BuscarCuentasIVAMaxMin and read by
        /// AplicarFiltrosClientesAsientosEnviados. They are reset to empty strings before each
        /// earlier-data scan.
        /// </summary>
        private string _cCuentaDesdeDeducible;
        private string _cCuentaHastaDeducible;
        private string _cCuentaDesdeDevengado;
        private string _cCuentaHastaDevengado;
        /// <summary>
        /// Built by ValidControlAsientosIVA as a deduplicated list of entry numbers. It is left
        /// unchanged when any of the tables needed to build it is null.
        /// </summary>
        protected internal List<int> _RelacionFacturasAsientos;

        protected internal List<ListadoDiarioPortalCli> _Listados => _lstListados;
        protected internal bool _IVADevengadoRECC => _lIVADeducibleRECC;
        protected internal bool _AsientosAnteriores => _lAsientosAnteriores;
        /// <summary>
        /// Option that makes modified data dated before the filter range count as well. It gates
        /// both AsientosModificados for earlier lines and the confirmation in
        /// ValidAsientosAnteriores.
        /// </summary>
        protected internal bool _OpcionIncluirDatosModificadosAFechas => _Opcion_Logico("lIncluirdatosmodifi");
        /// <summary>
        /// False both when the list is null (before the first run) and when it is empty.
        /// </summary>
        protected internal bool _AsientosAnterioresModificados => _lstAsientosAnterioresModificados != null && _lstAsientosAnterioresModificados.Count > 0;
        protected internal List<string> _ListaAsientosAnterioresModificados => _lstAsientosAnterioresModificados;
        /// <summary>
        /// Returns a new list on each access, so callers cannot change the dictionary through it.
        /// </summary>
        protected internal List<AsientoModificado> _AsientosModificados => _dictAsientosModificados.Values.ToList();
        /// <summary>
        /// Sent as "VersionProceso" in the options dictionary attached to uploads and process logs.
        /// </summary>
        protected internal string _VersionProceso => "1";
        /// <summary>
        /// Hidden from designer serialization. The path is the lowercased server init folder, with
        /// a trailing backslash ensured, followed by a fixed relative folder. The target is re-read
        /// on every access.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _RutaExportacion => Path.Combine(FUNCTIONS._AddBS(Convert.ToString(DB._GetVariable("wc_iniservidor")).ToLower()), @"modulos\portalcli\despachos\");

        /// <summary>
        /// Does no setup. The filter controls are wired in _SetDefaultValues and the data is loaded
        /// in _Process.
        /// </summary>
        public ExportacionPortalcli()
        {
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first. The date and period controls are then adjusted on
            // top of them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // Reset so that, without a date control, SuscripcionEventos and AsignarFechasPeriodos
            // do nothing. toControlsFiltros must be non-null, since ContainsKey is called on it
            // directly.
            _oFiltroFechaDesdeHasta = null;
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                _oFiltroFechaDesdeHasta = (brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
                _oFiltroFechaDesdeHasta._MostrarBotonLista = false;
                _oFiltroFechaDesdeHasta._Todos = false;
            }
            if (toControlsFiltros.ContainsKey("txtPeriodoDesdeHasta"))
            {
                _oFiltrotxtPeriodoDesdeHasta = (brinoria.txtbox.UserControls.txtPeriodoDesdeHasta)toControlsFiltros["txtPeriodoDesdeHasta"];
                _oFiltrotxtPeriodoDesdeHasta._MostrarBotonLista = false;
                _oFiltrotxtPeriodoDesdeHasta._TodosDesmarcado = true;
                // Preselects the period that contains today, or "1" when none is found. Desde and
                // Hasta both get that one period.
                string lcPeriodo = BuscarPeriodo();
                if (!string.IsNullOrWhiteSpace(lcPeriodo))
                {
                    _oFiltrotxtPeriodoDesdeHasta._Desde = lcPeriodo;
                    _oFiltrotxtPeriodoDesdeHasta._Hasta = lcPeriodo;
                    _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._Codigo = lcPeriodo;
                    _oFiltrotxtPeriodoDesdeHasta._oFiltroHasta._Codigo = lcPeriodo;
                }
                // Passing true makes AsignarFechasPeriodos write both dates directly, even when
                // they are empty.
                AsignarFechasPeriodos(true);
                if (_lEjerciciPartido)
                {
                    _oFiltrotxtPeriodoDesdeHasta._Todos = false;
                }
                SuscripcionEventos();
            }
        }

        /// <summary>
        /// Returns the code of the first period row, in table order, whose fechafin is today or
        /// later. With periods 1 and 2, and today after period 1 ends but before period 2 ends, it
        /// returns "2". With no table or no such row, it returns "1". fechafin is stored as text
        /// and parsed with the current culture.
        /// </summary>
        private string BuscarPeriodo()
        {
            string lcPeriodo = "1";
            DataTable ldt = _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._DataTable;
            if (ldt != null)
            {
                DateTime ldFechaActual = DateTime.Now.Date;
                List<DataRow> lDataRow = ldt.AsEnumerable().Where(r => ldFechaActual <= Convert.ToDateTime(r.Field<string>("fechafin"))).ToList();
                if (lDataRow != null && lDataRow.Count > 0)
                {
                    lcPeriodo = Convert.ToString(lDataRow.First()["periodo"]);
                }
            }

            return lcPeriodo;
        }

        /// <summary>
        /// The handlers are attached to the period controls, but only when the date control exists,
        /// because their sole job is to copy the period dates into it.
        /// </summary>
        private void SuscripcionEventos()
        {
            if (_oFiltroFechaDesdeHasta == null)
            {
                return;
            }

            _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(FiltrotxtPeriodoDesde__Codigo_Cambiado);
            _oFiltrotxtPeriodoDesdeHasta._oFiltroHasta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(FiltrotxtPeriodoHasta__Codigo_Cambiado);
        }

        /// <summary>
        /// Detaching with a new delegate works because delegate removal matches on target and
        /// method, not on the delegate instance. Each sub-control is checked for null separately.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (_oFiltrotxtPeriodoDesdeHasta == null)
            {
                return;
            }

            if (_oFiltrotxtPeriodoDesdeHasta._oFiltroDesde != null)
            {
                _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(FiltrotxtPeriodoDesde__Codigo_Cambiado);
            }
            if (_oFiltrotxtPeriodoDesdeHasta._oFiltroHasta != null)
            {
                _oFiltrotxtPeriodoDesdeHasta._oFiltroHasta._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(FiltrotxtPeriodoHasta__Codigo_Cambiado);
            }
        }

        private void FiltrotxtPeriodoDesde__Codigo_Cambiado()
        {
            AsignarFechasPeriodos();
        }

        private void FiltrotxtPeriodoHasta__Codigo_Cambiado()
        {
            AsignarFechasPeriodos();
        }

        /// <summary>
        /// Copies the selected period range into the date range. For example, Desde period 2 and
        /// Hasta period 4 give that range's fechaini from period 2 and fechafin from period 4. When
        /// both period codes are empty, the fiscal period bounds are used.
        /// </summary>
        private void AsignarFechasPeriodos(bool tlSetDefaultValues = false)
        {
            if (_oFiltrotxtPeriodoDesdeHasta == null || _oFiltroFechaDesdeHasta == null)
            {
                return;
            }

            string lcPeriodoMin = _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._Codigo;
            string lcPeriodoMax = _oFiltrotxtPeriodoDesdeHasta._oFiltroHasta._Codigo;

            // When only one end of the period range is filled, nothing changes until the user
            // fills the other end.
            if ((string.IsNullOrWhiteSpace(lcPeriodoMin) && !string.IsNullOrWhiteSpace(lcPeriodoMax))
                || (!string.IsNullOrWhiteSpace(lcPeriodoMin) && string.IsNullOrWhiteSpace(lcPeriodoMax)))
            {
                return;
            }

            string lcFechaMin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).ToShortDateString().ToString();
            string lcFechaMax = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToShortDateString().ToString();
            // A period code that has no row in the table yields an empty date for that end.
            if (!string.IsNullOrWhiteSpace(lcPeriodoMin) && !string.IsNullOrWhiteSpace(lcPeriodoMax))
            {
                var resultadoMin = _oFiltrotxtPeriodoDesdeHasta._oFiltroDesde._DataTable.AsEnumerable().Where(d => Convert.ToString(d.Field<string>("periodo")) == lcPeriodoMin);
                DataRow drPeriodoDesde = resultadoMin != null && resultadoMin.Count() > 0 ? resultadoMin.FirstOrDefault() : null;
                lcFechaMin = drPeriodoDesde != null ? Convert.ToString(drPeriodoDesde["fechaini"]) : "";

                var resultadoMax = _oFiltrotxtPeriodoDesdeHasta._oFiltroHasta._DataTable.AsEnumerable().Where(d => Convert.ToString(d.Field<string>("periodo")) == lcPeriodoMax);
                DataRow drPeriodoHasta = resultadoMax != null && resultadoMax.Count() > 0 ? resultadoMax.FirstOrDefault() : null;
                lcFechaMax = drPeriodoHasta != null ? Convert.ToString(drPeriodoHasta["fechafin"]) : "";
            }

            // The handlers are detached while the date control is written and reattached at the
            // end, so the set of subscribed handlers is the same before and after the call.
            CancelarSuscripcionEventos();
            // On the default-values path, both dates are written even if empty. On the interactive
            // path, an empty result leaves that end of the date control as the user had it.
            if (tlSetDefaultValues)
            {
                _oFiltroFechaDesdeHasta._Desde = lcFechaMin;
                _oFiltroFechaDesdeHasta._Hasta = lcFechaMax;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(lcFechaMin))
                {
                    _oFiltroFechaDesdeHasta._Desde = lcFechaMin;
                    _oFiltroFechaDesdeHasta._oFiltroDesde._Codigo = lcFechaMin;
                }

                if (!string.IsNullOrWhiteSpace(lcFechaMax))
                {
                    _oFiltroFechaDesdeHasta._Hasta = lcFechaMax;
                    _oFiltroFechaDesdeHasta._oFiltroHasta._Codigo = lcFechaMax;
                }
            }

            SuscripcionEventos();
        }

        /// <summary>
        /// The order matters. Validation runs before any UI. Renumbering runs before the queries,
        /// so they see the new numbers. The line tables are loaded before the listings, which prune
        /// against them. The dialog opens only after the progress form is gone.
        /// </summary>
        public override bool _Process()
        {
            if (!ValidBeforeProcess())
            {
                return false;
            }

            NewFrmProgreso();
            _ofrmProgreso?._PerformStep();

            // The boolean result is ignored, so a failed renumbering does not stop the export. Its
            // message has already been shown or stored by then.
            RenumerarIVASoportado();

            DataTableAsientos();

            if (!RefreshListados())
            {
                CloseFrmProgreso();
                return false;
            }

            CloseFrmProgreso();

            // Lets pending window messages run after the progress form closes and before the modal
            // export form opens.
            Application.DoEvents();

            // The form receives this object. Its actions call _Export and the navigation methods.
            // Control returns here only when the dialog closes.
            using (FormExportacion frm = new FormExportacion(this))
            {
                frm._ShowDialog();
            }

            return base._Process();
        }

        /// <summary>
        /// When sending, the checks run in this order: service state, whether data is already
        /// exported, the target folder, and portal connectivity and permissions. A local-only
        /// export skips the service state and portal checks.
        /// </summary>
        public bool _Export(bool tlEnviar)
        {
            if (tlEnviar && !StateServiceForm())
            {
                return false;
            }

            if (!ValidAsientosExportados(tlEnviar))
            {
                return false;
            }

            // The folder is created on demand. Existence is checked again afterwards, and if the
            // folder still does not exist the export stops with a message.
            if (!Directory.Exists(_RutaExportacion))
            {
                Directory.CreateDirectory(_RutaExportacion);
                if (!Directory.Exists(_RutaExportacion))
                {
                    MessageBox("No existe la ruta destino de exportación: " + _RutaExportacion + ".", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            // The conditions short-circuit. With tlEnviar false, _ValidExport is never called and
            // only the file is created.
            return (!tlEnviar || _ValidExport()) && Export(tlEnviar);
        }

        /// <summary>
        /// Runs the checks in order (internet, office identifier, portal user, company relation,
        /// export permission) and keeps the message of the first one that fails. With tlMensaje
        /// false, a caller gets the result without any dialog. It returns true only when no message
        /// was produced.
        /// </summary>
        public bool _ValidExport(bool tlMensaje = true)
        {
            string cMensaje = string.Empty;
            bool lInternet = FUNCTIONS.InternetOk();
            if (!lInternet)
            {
                cMensaje = MensajeSinInternet();
            }

            if (lInternet)
            {
                if (string.IsNullOrWhiteSpace(PORTALCLI._CfgPortalCli._CfgConnect._IdDespacho))
                {
                    cMensaje = MensajeSinIdentificadorDespacho();
                }

                if (string.IsNullOrWhiteSpace(cMensaje) && string.IsNullOrWhiteSpace(PORTALCLI._CfgPortalCli._CfgUser._UsuarioPortal))
                {
                    cMensaje = MensajeUsuarioSinCredenciales();
                }

                if (string.IsNullOrWhiteSpace(cMensaje))
                {
                    // A missing relation and an unrelated company produce the same message. A
                    // related company without export permission produces the permissions message.
                    EmpConnectRelacion oEmpConnectRelacion = PORTALCLI._CfgPortalCli._EmpConnect._GetRelacion();
                    if (oEmpConnectRelacion == null || !oEmpConnectRelacion._Relacionada)
                    {
                        cMensaje = MensajeUsuarioSinEmpresaRelacionada();
                    }
                    else if (oEmpConnectRelacion._Relacionada && !oEmpConnectRelacion._PermisosExportacion)
                    {
                        cMensaje = MensajeUsuarioSinPermisos();
                    }
                }
            }

            if (tlMensaje && !string.IsNullOrWhiteSpace(cMensaje))
            {
                MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return string.IsNullOrWhiteSpace(cMensaje);
        }

        /// <summary>
        /// These message builders share one heading line and differ only in the cause and advice
        /// lines. They return text only. Display goes through the MessageBox wrapper, which stores
        /// the text instead of showing it during scheduled tasks.
        /// </summary>
        private static string MensajeSinInternet()
        {
            return "Incidencia en la conexión con el Portal del cliente con Sage Despachos:" + Environment.NewLine + Environment.NewLine +
                    "- No hay conexión a internet." + Environment.NewLine + Environment.NewLine +
                    "No se puede enviar el fichero de exportación automáticamente, revisa tu conexión a internet.";
        }

        private static string MensajeSinIdentificadorDespacho()
        {
            return "Incidencia en la conexión con el Portal del cliente con Sage Despachos:" + Environment.NewLine + Environment.NewLine +
                   "- Conexión con el Portal del cliente no configurada." + Environment.NewLine + Environment.NewLine +
                   "Si tu despacho ya te ha proporcionado el identificador de despacho y tus credenciales de usuario en el portal del cliente, ejecuta el asistente de conexión desde la opción Configuración conexión en el menú del Add-on o bien contacta con tu despacho para que te proporcione dicha información.";
        }

        private static string MensajeUsuarioSinCredenciales()
        {
            return "Incidencia en la conexión con el Portal del cliente con Sage Despachos:" + Environment.NewLine + Environment.NewLine +
                 "- Usuario sin credenciales de acceso al portal del cliente configuradas." + Environment.NewLine + Environment.NewLine +
                  "Añade credenciales para el usuario y empresa en opción Empresas del grupo con conexión configurada del mantenimiento de grupos de empresa o bien contacta con tu Despacho para solucionar el problema.";
        }

        private static string MensajeUsuarioSinEmpresaRelacionada()
        {
            return "Incidencia en la conexión con el Portal del cliente con Sage Despachos:" + Environment.NewLine + Environment.NewLine +
                 "- La empresa no está configurada para poder enviar datos." + Environment.NewLine + Environment.NewLine +
                  "Configura que el usuario pueda enviar datos de la empresa en opción Empresas del grupo con conexión configurada del mantenimiento de grupos de empresa o bien contacta con tu Despacho para solucionar el problema.";
        }

        private static string MensajeUsuarioSinPermisos()
        {
            return "Incidencia en la conexión con el Portal del cliente con Sage Despachos:" + Environment.NewLine + Environment.NewLine +
                 "- El usuario no tiene permisos para exportar datos al Portal del cliente." + Environment.NewLine + Environment.NewLine +
                  "Contacta con tu Despacho para que modifique los permisos del usuario o te proporcione otro usuario con dichos permisos activos.";
        }

        /// <summary>
        /// The file name uses local time to the second, so each export writes a new file in
        /// _RutaExportacion. The error text is cleared first, so a message left over from an
        /// earlier call is not logged again.
        /// </summary>
        private bool Export(bool tlEnviar)
        {
            _Error_Message = "";

            string lcNombreFichero = "Fichero_exportacion_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
            string cPathExportacion = Path.Combine(FUNCTIONS._AddBS(_RutaExportacion), lcNombreFichero);

            ExportExcel oExportExcel = new ExportExcel(cPathExportacion);

            oExportExcel._CrearTiposRegistro = false;
            bool lTodoOk = false;

            try
            {
                // Each listing becomes one sheet, named by its title. An exception is logged, and
                // its text becomes the message saved with the ErrorCreacionFichero record.
                lTodoOk = oExportExcel.CreateFile(_lstListados.AsEnumerable().ToDictionary(f => f._Titulo, f => _RevisarDataTable(f)));
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = "Se ha producido un error al generar el fichero de exportación. " + ex.Message;
            }

            // A creation failure is logged with the error flag, and no entries are attached to the
            // log.
            if (!lTodoOk)
            {
                RegistroProceso(cPathExportacion, EstadoEnvio.ErrorCreacionFichero, _Error_Message, false, true);
                MessageBox(_Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                if (tlEnviar)
                {
                    // The upload runs only if the size check passes. A file that is too large is
                    // never sent.
                    lTodoOk = ValidFileSize(cPathExportacion);
                    lTodoOk = lTodoOk && UploadFileAlvilia(cPathExportacion);
                }

                // Called on both outcomes, but it shows nothing when lTodoOk is false. Failures
                // have already shown their own messages.
                ExportMensaje(tlEnviar, lTodoOk, cPathExportacion);
            }

            if (lTodoOk)
            {
                // Set for both the local-only and the sent outcomes. Another export then needs a
                // new _Process run.
                _lAsientosExportados = true;
            }

            return lTodoOk;
        }

        /// <summary>
        /// A value of SI under the GENEXCELPORTALCLI section of the config file skips the service
        /// state check. Otherwise the library call decides.
        /// </summary>
        private bool StateServiceForm()
        {
            bool lStateForm = true;
            string lcMsg = string.Empty;

            if (FUNCTIONS.LeerConfigIni("[GENEXCELPORTALCLI]", "", "").Trim().ToUpper() != "SI")
            {
                lStateForm = FUNCTIONS._StateServiceForm("GENEXCELPORTALCLI", out lcMsg);
            }

            return lStateForm;
        }

        /// <summary>
        /// Scheduled tasks bypass this check. Interactive users must run the process again before
        /// exporting a second time.
        /// </summary>
        private bool ValidAsientosExportados(bool tlEnviar)
        {
            if (_lAsientosExportados && !_EjecucionTareaProgramada)
            {
                MessageBox("No es posible exportar los datos porque ya están exportados, para realizar otra exportación debe ejecutar de nuevo el proceso de exportación.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Once data has been exported, navigating from the export form is refused, and the user is
        /// directed to the journal entry screen.
        /// </summary>
        private bool ValidNavigateAsientosExportados()
        {
            if (_lAsientosExportados)
            {
                MessageBox("No es posible ver el asiento. Para ver el asiento debe hacerlo desde la opción Entrada de asientos del menú Contabilidad.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// On success, the optional dialog about modified entries is offered before the final
        /// message. Only the local-only path writes an ExportacionSinEnvio log here, with the
        /// entries attached.
        /// </summary>
        private void ExportMensaje(bool tlEnviar, bool tlOk, string tcFilePath)
        {
            if (tlOk)
            {
                ShowAsientosModificados();
                string lcMsgPantalla = string.Empty;

                if (tlEnviar)
                {
                    lcMsgPantalla = "Fichero de exportación generado y enviado. Finalizado proceso de exportación correctamente.";

                }
                else
                {
                    lcMsgPantalla = "Creado el fichero de exportación correctamente.";
                    RegistroProceso(tcFilePath, EstadoEnvio.ExportacionSinEnvio, lcMsgPantalla, false, false, true);
                    lcMsgPantalla = lcMsgPantalla + Environment.NewLine + "Pulsa el botón a la derecha de " + "ruta ficheros de exportación para ver el fichero.";
                }

                MessageBox(lcMsgPantalla, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// The same options dictionary that RegistroProceso builds is sent with the file. When the
        /// upload object gives no error text, a generic message is shown instead.
        /// </summary>
        private bool UploadFileAlvilia(string lcNombreFichero)
        {
            Alvilia oAlvilia = PORTALCLI._CfgPortalCli._Alvilia;
            bool lUpload = oAlvilia._UploadFichero(lcNombreFichero, OpcionesFiltrosAlvilia());

            if (!lUpload)
            {
                MessageBox(string.IsNullOrWhiteSpace(oAlvilia._MensajeError) ? "Se ha producido un error al enviar el fichero al portal del cliente con Sage Despachos." : oAlvilia._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lUpload;
        }

        /// <summary>
        /// _IdTask is always empty here. The options dictionary is built once and passed to both
        /// _New and _AddAsientosProceso, so the record and its entries share one guid list. Entries
        /// are attached only when _New succeeds and tlAsientos is true.
        /// </summary>
        private void RegistroProceso(string tcFilePath, EstadoEnvio toEstadoEnvio, string tcLog, bool tlEnviado = false, bool tlError = false, bool tlAsientos = false)
        {
            using (RegistroProceso oRegistroProceso = new RegistroProceso())
            {
                oRegistroProceso._Usuario = PORTALCLI._CfgPortalCli._CfgUser._Usuario;
                oRegistroProceso._Enviado = tlEnviado;
                oRegistroProceso._Error = tlError;
                oRegistroProceso._EstadoEnvio = toEstadoEnvio;
                oRegistroProceso._IdTask = "";
                oRegistroProceso._Log = tcLog;
                Dictionary<string, object> dictOpcionesFiltros = OpcionesFiltrosAlvilia();
                if (oRegistroProceso._New(tcFilePath, dictOpcionesFiltros, false))
                {
                    if (tlAsientos)
                    {
                        oRegistroProceso._AddAsientosProceso(dictOpcionesFiltros);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the filters under readable labels and the options with Si or No values, then adds
        /// three fixed keys. A later write overwrites an earlier one for the same key. For example,
        /// a PeriodoUnico of "3" becomes "Desde periodo" and "Hasta periodo", both set to "3".
        /// </summary>
        private Dictionary<string, object> OpcionesFiltrosAlvilia()
        {
            Dictionary<string, object> dictOpcionesFiltros = new Dictionary<string, object>();
            _Filtros.AsEnumerable().ToList().ForEach(f => FiltroListado(ref dictOpcionesFiltros, f));
            _Opciones.AsEnumerable().ToList().ForEach(f => OpcionListado(ref dictOpcionesFiltros, f));
            dictOpcionesFiltros["EjecucionTareaProgramada"] = _EjecucionTareaProgramada;
            dictOpcionesFiltros["AsiAsientos"] = _dictGuid_Asientos.Values.ToList();
            dictOpcionesFiltros["VersionProceso"] = _VersionProceso;

            return dictOpcionesFiltros;
        }

        /// <summary>
        /// A single period or a single date is expanded into both range ends. Filter keys other
        /// than the six handled here are left out of the dictionary.
        /// </summary>
        private void FiltroListado(ref Dictionary<string, object> toDictOpcionesFiltro, KeyValuePair<string, object> toKvpFiltro)
        {
            string lcKey = toKvpFiltro.Key;
            object loValor = toKvpFiltro.Value;

            switch (lcKey)
            {
                case "PeriodoUnico":
                    {
                        toDictOpcionesFiltro[DescripcionKeyFiltro("PeriodoDesde")] = loValor;
                        toDictOpcionesFiltro[DescripcionKeyFiltro("PeriodoHasta")] = loValor;
                        break;
                    }

                case "FechaUnico":
                    {
                        toDictOpcionesFiltro[DescripcionKeyFiltro("FechaDesde")] = loValor;
                        toDictOpcionesFiltro[DescripcionKeyFiltro("FechaHasta")] = loValor;
                        break;
                    }

                case "PeriodoDesde":
                case "PeriodoHasta":
                case "FechaDesde":
                case "FechaHasta":
                    {
                        toDictOpcionesFiltro[DescripcionKeyFiltro(lcKey)] = loValor;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns an empty string for keys it does not know. FiltroListado only passes the four
        /// range keys.
        /// </summary>
        private string DescripcionKeyFiltro(string tcKey)
        {
            string lcKey = string.Empty;
            switch (tcKey)
            {
                case "PeriodoDesde":
                    {
                        lcKey = "Desde periodo";
                        break;
                    }

                case "PeriodoHasta":
                    {
                        lcKey = "Hasta periodo";
                        break;
                    }

                case "FechaDesde":
                    {
                        lcKey = "Desde fecha";
                        break;
                    }

                case "FechaHasta":
                    {
                        lcKey = "Hasta fecha";
                        break;
                    }
            }
            return lcKey;
        }

        /// <summary>
        /// Options without a description in DescripcionKeyOpcion are not copied.
        /// </summary>
        private void OpcionListado(ref Dictionary<string, object> toDictOpcionesFiltro, KeyValuePair<string, object> toKvpOpcion)
        {
            string lcKey = toKvpOpcion.Key;
            object loValor = toKvpOpcion.Value;
            string lcKeyDescripcion = DescripcionKeyOpcion(lcKey);
            if (!string.IsNullOrWhiteSpace(lcKeyDescripcion))
            {
                toDictOpcionesFiltro[lcKeyDescripcion] = DescripcionValorOpcion(loValor);
            }
        }

        private string DescripcionKeyOpcion(string tcKey)
        {
            string lcKey = string.Empty;
            switch (tcKey)
            {
                case "lSolodatosnoexporta":
                    {
                        lcKey = "Solo datos no exportados y modificados";
                        break;
                    }

                case "lIncluirdatosmodifi":
                    {
                        lcKey = "Incluir datos modificados anteriores a periodos/fechas definidos";
                        break;
                    }

                case "lRenumerarIVAsoport":
                    {
                        lcKey = "Renumerar IVA Soportado";
                        break;
                    }
            }
            return lcKey;
        }

        /// <summary>
        /// Booleans become "Si" or "No". Any other type is returned unchanged.
        /// </summary>
        private object DescripcionValorOpcion(object toValor)
        {
            object loValor = toValor;
            if (loValor is bool)
            {
                if ((bool)loValor)
                {
                    loValor = "Si";
                }
                else
                {
                    loValor = "No";
                }
            }
            return loValor;
        }

        /// <summary>
        /// Measures the file in bytes. If the config key holds a number, a dialog shows both
        /// values, and the configured number is then used in the comparison instead of the measured
        /// size. An exception, including a non-numeric config value, resets the size to 0, which
        /// passes. The comparison is strict: 5368709120 bytes is exactly 5 gigabytes and is
        /// rejected.
        /// </summary>
        private bool ValidFileSize(string tcFilePath)
        {
            decimal lnBytesFile = 0;
            try
            {
                lnBytesFile = new FileInfo(tcFilePath).Length;

                string lcBytesConfig = FUNCTIONS.LeerConfigIni("[PORTALCLI_SIZE_BYTES_FICHERO_EXPORTACION]", "", "").Trim();
                if (!string.IsNullOrWhiteSpace(lcBytesConfig))
                {
                    decimal lnBytesLimit = Convert.ToDecimal(lcBytesConfig);
                    MessageBox($"El fichero generado para exportar al portal es de {lnBytesFile} bytes ({Math.Round(BytesToGigabytes(lnBytesFile), 4)} gigabytes). {Environment.NewLine + Environment.NewLine}En el fichero de configuración CONFIG.INI, el valor actual es de {lnBytesLimit} bytes ({Math.Round(BytesToGigabytes(lnBytesLimit), 4)} gigabytes).", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    lnBytesFile = Convert.ToDecimal(lcBytesConfig);
                }
            }
            catch (Exception)
            {
                lnBytesFile = 0;
            }

            bool lOk = BytesToGigabytes(lnBytesFile) < 5;

            if (!lOk)
            {
                string lcMsg = "No se puede realizar la exportación. Los datos seleccionados superan el tamaño máximo de fichero permitido (5 gigabytes)." + Environment.NewLine + "Por favor, modifique los filtros de periodo o fecha para incluir menos información en el fichero.";
                // A rejected size is logged with the error flag and without entries, and the user
                // is told to narrow the filters.
                RegistroProceso(tcFilePath, EstadoEnvio.ExportacionSinEnvio, lcMsg, false, true, false);
                MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lOk;
        }

        /// <summary>
        /// Divides by 1073741824, which is 1024 to the third power. For example, 536870912 bytes
        /// gives 0.5.
        /// </summary>
        private decimal BytesToGigabytes(decimal tnBytes)
        {
            return Convert.ToDecimal(tnBytes / 1073741824);
        }

        /// <summary>
        /// The journal results are copied, so removing the two grouping columns from the sheet
        /// leaves the listing on screen intact. The other listings are returned as the same table
        /// instance.
        /// </summary>
        private DataTable _RevisarDataTable(ListadoDiarioPortalCli toListadoDiarioPortalCli)
        {
            DataTable ldtDatatable;
            if (toListadoDiarioPortalCli._Pantalla == "DIARIO")
            {
                List<string> lstColumnas = new List<string>();
                lstColumnas.Add("GroupSageReports2");
                lstColumnas.Add("GroupSageReports3");

                ldtDatatable = toListadoDiarioPortalCli._Listado._Resultados.Copy();
                lstColumnas.AsEnumerable().ToList().ForEach(col => RemoveColumn(ref ldtDatatable, col));

                return ldtDatatable;
            }

            return toListadoDiarioPortalCli._Listado._Resultados;
        }

        /// <summary>
        /// A column that is not present is ignored, so the method can run on any listing's table.
        /// </summary>
        private void RemoveColumn(ref DataTable tdtDataTable, string tcColumnName)
        {
            if (tdtDataTable.Columns.Contains(tcColumnName))
            {
                tdtDataTable.Columns.Remove(tcColumnName);
            }
        }

        /// <summary>
        /// No progress form is created in scheduled tasks, so every later progress call becomes a
        /// no-op.
        /// </summary>
        private void NewFrmProgreso()
        {
            if (_EjecucionTareaProgramada)
            {
                return;
            }

            _ofrmProgreso = new frmProgreso();
            _ofrmProgreso._ValorMaximo = 45;
            _ofrmProgreso.Text = "Preparando la información del listado";

            _ofrmProgreso._Show();
        }

        /// <summary>
        /// Updates the caption and, by default, advances one step. A null text is shown as an empty
        /// caption.
        /// </summary>
        private void TextFrmProgreso(string tcTexto, bool tlPerformStep = true)
        {
            if (_ofrmProgreso != null && !_EjecucionTareaProgramada)
            {
                _ofrmProgreso.Text = tcTexto ?? "";
                if (tlPerformStep)
                {
                    _ofrmProgreso._PerformStep();
                }
            }
        }

        /// <summary>
        /// Takes one last step, closes the form and clears the field, so later null-conditional
        /// calls do nothing.
        /// </summary>
        private void CloseFrmProgreso()
        {
            if (_EjecucionTareaProgramada)
            {
                return;
            }

            _ofrmProgreso?._PerformStep();
            _ofrmProgreso?.Close();
            _ofrmProgreso = null;
        }

        /// <summary>
        /// The listings run in reverse order: received invoices, then issued invoices, then the
        /// journal. The journal runs last because its pruning, through DeleteRow, deletes rows from
        /// the two invoice listings' results, and those must already exist. ExecuteAndFilter's
        /// result is not checked. Only Valid decides success.
        /// </summary>
        private bool RefreshListados()
        {
            bool lTodoOk = true;

            PopulateListados();

            _ofrmProgreso?._PerformStep();

            _lstListados.AsEnumerable().Reverse().ToList().ForEach(lis => ExecuteAndFilter(lis));

            TextFrmProgreso("Validación de la información del listado");

            lTodoOk = Valid(lTodoOk);

            return lTodoOk;
        }

        /// <summary>
        /// Disposes any previous listings, then creates the three listings with a back-reference to
        /// this object. The order in which they are added is what RefreshListados reverses.
        /// </summary>
        private void PopulateListados()
        {
            TextFrmProgreso("Consultando información de los listados");

            DisposeListados();

            _oListadoDiarioPortalCli = new DiarioPortalcli();
            _oListadoDiarioPortalCli._ExportacionPortalcli = this;

            _oFacturasEmitidasPortalcli = new FacturasEmitidasPortalcli();
            _oFacturasEmitidasPortalcli._ExportacionPortalcli = this;

            _oFacturasRecibidasPortalcli = new FacturasRecibidasPortalcli();
            _oFacturasRecibidasPortalcli._ExportacionPortalcli = this;

            _lstListados = new List<ListadoDiarioPortalCli>();
            _lstListados.Add(new ListadoDiarioPortalCli("DIARIO", "Diario", _oListadoDiarioPortalCli, DataGridViewAutoSizeColumnsMode.None));
            _lstListados.Add(new ListadoDiarioPortalCli("IVAREPERCUTIDO", "Facturas emitidas", _oFacturasEmitidasPortalcli, DataGridViewAutoSizeColumnsMode.None));
            _lstListados.Add(new ListadoDiarioPortalCli("IVASOPORTADO", "Facturas recibidas", _oFacturasRecibidasPortalcli, DataGridViewAutoSizeColumnsMode.None));
        }

        /// <summary>
        /// Does nothing when the list is null or empty. Otherwise it drops the typed references,
        /// disposes each wrapper and clears the list.
        /// </summary>
        private void DisposeListados()
        {
            if (_lstListados != null && _lstListados.Count > 0)
            {
                _oListadoDiarioPortalCli = null;
                _oFacturasEmitidasPortalcli = null;
                _oFacturasRecibidasPortalcli = null;
                _lstListados.AsEnumerable().ToList().ForEach(lis => lis.Dispose());
                _lstListados.Clear();
            }
        }

        /// <summary>
        /// Shown only in interactive runs with at least one modified entry. The OK button is
        /// relabelled "Ver datos" and opens FormAsientosModificados with all registered modified
        /// entries. Requires _lstAsientosModificados to have been created by DataTableAsientos.
        /// </summary>
        private void ShowAsientosModificados()
        {
            if (_lstAsientosModificados.Count > 0 && !_EjecucionTareaProgramada)
            {
                Dictionary<eBotonesMessagebox, string> infoBotons = new Dictionary<eBotonesMessagebox, string>();
                infoBotons.Add(eBotonesMessagebox.Ok, "Ver datos");
                infoBotons.Add(eBotonesMessagebox.Cancel, "Cancelar");

                if (FUNCTIONS._MessageBox("Se han incluido datos modificados en el fichero de exportación. Pulsa Ver datos para visualizar los datos modificados que se han incluido en el fichero.", "Asientos modificados exportados", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, infoBotons) == DialogResult.OK)
                {
                    ListadoDiarioPortalCli oListado = _lstListados.AsEnumerable().Where(lis => lis._Pantalla == "DIARIO").FirstOrDefault();
                    if (oListado != null)
                    {
                        DiarioPortalcli oDiarioPortalCli = (DiarioPortalcli)oListado._Listado;
                        using (FormAsientosModificados frm = new FormAsientosModificados(_AsientosModificados, ""))
                        {
                            frm._ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fails when the journal has no rows after pruning. The progress form is closed before any
        /// message, so the later _PerformStep calls find a null field. The checks run in this
        /// order: the cash-basis warning (always true), the earlier-data confirmation (the user can
        /// stop here), and the invoice-entry relation (always true).
        /// </summary>
        private bool Valid(bool tlDatos)
        {
            bool lTodoOk = false;

            ListadoDiarioPortalCli oListado = _lstListados.AsEnumerable().Where(lis => lis._Pantalla == "DIARIO").FirstOrDefault();
            if (oListado != null)
            {
                lTodoOk = ((DiarioPortalcli)oListado._Listado)._Resultados.Rows.Count > 0;
            }
            CloseFrmProgreso();

            if (!lTodoOk)
            {
                FUNCTIONS._MessageBox("No se han encontrado datos a exportar según filtros y/u opciones definidas." + Environment.NewLine + Environment.NewLine + "Revise los valores definidos en filtros y opciones.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }

            _ofrmProgreso?._PerformStep();
            lTodoOk = lTodoOk && ValidIVADeducibleRECC();
            _ofrmProgreso?._PerformStep();
            lTodoOk = lTodoOk && ValidAsientosAnteriores();
            _ofrmProgreso?._PerformStep();
            lTodoOk = lTodoOk && ValidControlAsientosIVA();
            _ofrmProgreso?._PerformStep();

            return lTodoOk;
        }

        /// <summary>
        /// Short-circuits, so only the first failing check shows its message.
        /// </summary>
        private bool ValidBeforeProcess()
        {
            return ValidEmpresaConsolidada() && ValidEmpresaRECC() && ValidFechas();
        }

        /// <summary>
        /// A date filter is required. Without FechaUnico or FechaDesde, both bounds stay null and
        /// the export is refused. Desde must not fall before the period start, and Hasta must not
        /// fall after the period end. The order of Desde and Hasta is not checked here.
        /// </summary>
        private bool ValidFechas()
        {
            bool lOk = true;

            DateTime lDateIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime lDateFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            DateTime? ldDesde = null;
            DateTime? ldHasta = null;
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                ldDesde = Convert.ToDateTime(_Filtros["FechaUnico"]);
                ldHasta = ldDesde;
            }
            else if (_Filtros.ContainsKey("FechaDesde"))
            {
                ldDesde = Convert.ToDateTime(_Filtros["FechaDesde"]);
                ldHasta = Convert.ToDateTime(_Filtros["FechaHasta"]);
            }

            lOk = ldDesde != null && ldDesde >= lDateIni && ldHasta != null && ldHasta <= lDateFin;

            if (!lOk)
            {
                MessageBox("No se pueden exportar datos con fecha anterior o posterior a la fecha del ejercicio (" + lDateIni.ToShortDateString() + " - " + lDateFin.ToShortDateString() + ")." + Environment.NewLine + "Revise el filtro de fechas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lOk;
        }

        /// <summary>
        /// wl_normal false marks a consolidated company, and the export is refused for it.
        /// </summary>
        private bool ValidEmpresaConsolidada()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                MessageBox("Opción no disponible en empresas consolidadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A company under the cash-basis regime is refused outright. Otherwise the check passes
        /// without any message.
        /// </summary>
        private bool ValidEmpresaRECC()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc")))
            {
                return true;
            }

            MessageBox("La empresa está acogida al régimen especial de criterio de caja, por lo que no se podrá exportar información de su empresa." + Environment.NewLine + Environment.NewLine + "Consulte con su despacho.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

            return false;
        }

        /// <summary>
        /// Only informs the user that cash-basis received invoices will be left out. It never
        /// blocks the export.
        /// </summary>
        private bool ValidIVADeducibleRECC()
        {
            if (_lIVADeducibleRECC)
            {
                MessageBox("Se ha detectado que existen facturas recibidas con marca de régimen especial de criterio de caja, tenga en cuenta que no se exportarán." + Environment.NewLine + Environment.NewLine + "Consulte con su despacho.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return true;
        }

        /// <summary>
        /// Asks only when earlier unexported data exists, the run is interactive, and earlier
        /// modified data is not being included. Scheduled tasks always continue.
        /// </summary>
        private bool ValidAsientosAnteriores()
        {
            bool lOk = true;
            if (_lAsientosAnteriores && !_EjecucionTareaProgramada && !_OpcionIncluirDatosModificadosAFechas)
            {
                lOk = FUNCTIONS._MessageBox("Existen datos no exportados anteriores a las fechas definidas en los filtros. Dichos datos no se exportarán." + Environment.NewLine + Environment.NewLine + " ¿Está seguro que desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
            }

            return lOk;
        }

        /// <summary>
        /// Builds a list of entry numbers from three sources: current lines with neither an invoice
        /// nor a provider, current entries whose number equals an issued listing row's numero, and
        /// the same for received rows. Union removes duplicates, because anonymous types compare by
        /// value. It always returns true.
        /// </summary>
        private bool ValidControlAsientosIVA()
        {
            FacturasEmitidasPortalcli oListadoIVARepercutido = null;
            FacturasRecibidasPortalcli oListadoIVARSoportado = null;
            foreach (ListadoDiarioPortalCli oListado in _lstListados)
            {
                if (oListado._Pantalla == "IVAREPERCUTIDO")
                {
                    oListadoIVARepercutido = (FacturasEmitidasPortalcli)oListado._Listado;
                }
                else if (oListado._Pantalla == "IVASOPORTADO")
                {
                    oListadoIVARSoportado = (FacturasRecibidasPortalcli)oListado._Listado;
                }
            }

            if (_dtAsientos != null && oListadoIVARepercutido != null && oListadoIVARepercutido._Resultados != null && oListadoIVARSoportado != null && oListadoIVARSoportado._Resultados != null)
            {
                _RelacionFacturasAsientos = _dtAsientos.AsEnumerable().Where(row => string.IsNullOrWhiteSpace(row.Field<string>("facturaasi")) && string.IsNullOrWhiteSpace(row.Field<string>("provasi"))).Select(row => new { numero = row.Field<int>("asiento") }).Union(_dtAsientos.AsEnumerable().Join(oListadoIVARepercutido._Resultados.AsEnumerable(), asientos => new { numero = asientos.Field<int>("asiento") }, fraemitidas => new { numero = fraemitidas.Field<int>("numero") },
                                (asientos, fraemitidas) => new { numero = asientos.Field<int>("asiento") })).Union(_dtAsientos.AsEnumerable().Join(oListadoIVARSoportado._Resultados.AsEnumerable(), asientos => new { numero = asientos.Field<int>("asiento") }, frarecibidas => new { numero = frarecibidas.Field<int>("numero") }, (asientos, frarecibidas) => new { numero = asientos.Field<int>("asiento") }))
                                .Select(x => x.numero).ToList();
            }

            oListadoIVARepercutido = null;
            oListadoIVARSoportado = null;

            return true;
        }

        /// <summary>
        /// Copies the date filter into the listing, validates it, executes it, then post-processes
        /// it against the line tables. _Valid's result is not checked before _Execute. The return
        /// value only reports whether results exist.
        /// </summary>
        private bool ExecuteAndFilter(ListadoDiarioPortalCli toListadorPortalCli)
        {
            brinoria.listados.Clases.Listados oListado = toListadorPortalCli._Listado;
            TextFrmProgreso("Consultando información '" + toListadorPortalCli._Titulo + "'");

            if (_Filtros.ContainsKey("FechaUnico"))
            {
                PORTALCLI._RevisarFiltroListado(oListado, "FechaUnico", _Filtros["FechaUnico"]);
            }
            else if (_Filtros.ContainsKey("FechaDesde"))
            {
                PORTALCLI._RevisarFiltroListado(oListado, "FechaDesde", _Filtros["FechaDesde"]);
                PORTALCLI._RevisarFiltroListado(oListado, "FechaHasta", _Filtros["FechaHasta"]);
            }

            oListado._Pantalla = toListadorPortalCli._Pantalla;

            oListado._Valid();
            oListado._Execute();

            RevisarInformacionListado(toListadorPortalCli);

            return oListado._Resultados != null;
        }

        /// <summary>
        /// In scheduled tasks, the text replaces _Error_Message and nothing is shown, so only the
        /// last message survives. Interactive calls always pass true for the link flag, whatever
        /// tlLinkForm holds, and the caption defaults to the export title.
        /// </summary>
        private void MessageBox(string tcMensaje,
                                MessageBoxButtons toBotones,
                                MessageBoxIcon toIcono,
                                MessageBoxDefaultButton toBotonDefecto,
                                DialogResult toDialogResult = DialogResult.None,
                                bool tlLinkForm = true,
                                string tcText = "Exportación a Sage Despachos")
        {
            if (_EjecucionTareaProgramada)
            {
                _Error_Message = tcMensaje;
                return;
            }

            FUNCTIONS._MessageBox(tcMensaje, toBotones, toIcono, toBotonDefecto, toDialogResult, true, tcText);
        }

        /// <summary>
        /// Runs the input VAT renumbering with split-year ordering and intra-community renumbering
        /// turned on. The VAT label comes from wc_Iva and is used only in the texts. A failure
        /// shows the renumbering error and returns false.
        /// </summary>
        private bool RenumerarIVASoportado()
        {
            if (!_lRenumerararIVASoportado)
            {
                _ofrmProgreso?._PerformStep();
                return false;
            }

            string lcIVASoportado = Convert.ToString(EW_GLOBAL._GetVariable("wc_Iva"));

            TextFrmProgreso("Renumerando " + lcIVASoportado + " soportado");

            bool lOk = true;
            using (RenumeracionIva oRenumeraIva = new RenumeracionIva())
            {
                oRenumeraIva.SeguirOrdenEjercicioAnterior = _lEjerciciPartido;
                oRenumeraIva.RenumerarIvaComunitario = true;
                lOk = oRenumeraIva._Execute_Process();
                if (!lOk)
                {
                    MessageBox("No se ha podido ejecutar la renumeración de " + lcIVASoportado + " soportado. " + oRenumeraIva._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }

            TextFrmProgreso("Fin de la renumeración del " + lcIVASoportado + " soportado");

            return lOk;
        }

        /// <summary>
        /// The order matters. Flags and lists are reset first. The current range is loaded before
        /// the earlier range, because DataTableAsientosAnteriores reads _lstAsientosModificados.
        /// The guid dictionary is built last, from both tables.
        /// </summary>
        private void DataTableAsientos()
        {
            _lAsientosExportados = false;
            _dictGuid_Asientos?.Clear();

            _lAsientosAnteriores = false;
            // The lists are replaced with fresh ones, not just emptied, so they are never null
            // after this point.
            _lstAsientosAnterioresModificados?.Clear();
            _lstAsientosAnterioresModificados = new List<string>();

            _lstAsientosModificados?.Clear();
            _lstAsientosModificados = new List<string>();

            DataTableAsientosSegunFiltro();
            DataTableAsientosAnteriores();

            _ofrmProgreso?._PerformStep();

            Guid_ToDictionaryAsientos();
        }

        private void Guid_ToDictionaryAsientos()
        {
            // Earlier lines are added first. Because a number already present keeps its first
            // guid, an earlier-dated entry's guid wins over a current one with the same number.
            Guid_ToDictionaryAsientos(AgruparFiltrarAsientos(_dtAsientosAnteriores), true);
            Guid_ToDictionaryAsientos(AgruparFiltrarAsientos(_dtAsientos), false);
        }

        /// <summary>
        /// Keeps only rows with exportar set and reduces them to distinct company, entry and guid
        /// triples, sorted by company and then entry. For example, entry 12 with three lines
        /// sharing one guid yields one row. A null table returns null.
        /// </summary>
        private DataTable AgruparFiltrarAsientos(DataTable tdtAsientos, bool tlAnteriores = false)
        {
            if (tdtAsientos == null)
            {
                return null;
            }

            DataTable ldtAsientos = new DataTable();
            return tdtAsientos.AsEnumerable().OrderBy(gasiento => gasiento.Field<string>("empresa")).ThenBy(gasiento => gasiento.Field<int>("asiento")).Where(gasiento => gasiento.Field<bool>("exportar"))
                        .Select(gasiento => new
                        {
                            empresa = gasiento.Field<string>("empresa"),
                            asiento = gasiento.Field<int>("asiento"),
                            guid = gasiento.Field<string>("guid")
                        }).GroupBy(gnasiento => new
                        {
                            empresa = gnasiento.empresa,
                            asiento = gnasiento.asiento,
                            guid = gnasiento.guid
                        }, (key, gagrupacion) => new
                        {
                            empresa = key.empresa,
                            asiento = key.asiento,
                            guid = key.guid
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// A null or empty table adds nothing to the dictionary.
        /// </summary>
        private void Guid_ToDictionaryAsientos(DataTable tdtAsiento, bool tlAnteriores = false)
        {
            if (tdtAsiento == null || tdtAsiento.Rows.Count == 0)
            {
                return;
            }

            TextFrmProgreso("Relación asientos " + (tlAnteriores ? "modificados" : ""));

            tdtAsiento.AsEnumerable().ToList().ForEach(row => Guid_ToDictionaryAsientos(row));
        }

        /// <summary>
        /// Only the first guid seen for an entry number is stored, trimmed of surrounding spaces.
        /// </summary>
        private void Guid_ToDictionaryAsientos(DataRow tdrAsiento)
        {
            int lnAsiento = Convert.ToInt32(tdrAsiento["asiento"]);
            if (!_dictGuid_Asientos.ContainsKey(lnAsiento))
            {
                _dictGuid_Asientos[lnAsiento] = Convert.ToString(tdrAsiento["guid"]).Trim();
            }
        }

        /// <summary>
        /// Cleared before every earlier-data scan, so bounds from a previous run cannot leak into
        /// the listing filters.
        /// </summary>
        private void ReiniciarPropiedadesDataTableAsientosAnteriores()
        {
            _dFechaDesdeDeducible = null;
            _dFechaHastaDeducible = null;
            _dFechaDesdeDevengado = null;
            _dFechaHastaDevengado = null;
            _cCuentaDesdeDeducible = string.Empty;
            _cCuentaHastaDeducible = string.Empty;
            _cCuentaDesdeDevengado = string.Empty;
            _cCuentaHastaDevengado = string.Empty;
        }

        /// <summary>
        /// Modified current-range entries are always registered. Earlier ones are registered only
        /// with the include option on.
        /// </summary>
        private void DataTableAsientosSegunFiltro()
        {
            TextFrmProgreso("Consulta de asientos .");
            DataTableAsientos(ref _dtAsientos);

            TextFrmProgreso("Asientos modificados");
            AsientosModificados(_dtAsientos);
            TextFrmProgreso("Asientos modificados..");

            _ofrmProgreso?._PerformStep();
        }

        /// <summary>
        /// Does nothing when the filter starts on the period's first day, because there are then no
        /// earlier days. Otherwise it loads lines from the period start up to the day before the
        /// filter start, spreads the modified flag across whole entries, records date bounds, marks
        /// rows for export, registers modified entries, and finally keeps only the modified lines.
        /// </summary>
        private void DataTableAsientosAnteriores()
        {
            ReiniciarPropiedadesDataTableAsientosAnteriores();

            if (_FechaMinListado == _FechaPeriodoIni)
            {
                return;
            }

            TextFrmProgreso("Consulta de asientos anteriores");

            DataTable ldtDataTableAsientosAnteriores = new DataTable();

            FUNCTIONS._DisposeDatatable(ref _dtAsientosAnteriores);
            _dtAsientosAnteriores = new DataTable();

            TextFrmProgreso("Consulta de asientos anteriores.. ");

            DataTableAsientos(ref ldtDataTableAsientosAnteriores, true);

            TextFrmProgreso("Asientos anteriores");

            if (ldtDataTableAsientosAnteriores != null && ldtDataTableAsientosAnteriores.Rows.Count > 0)
            {
                // Any modified line marks its whole entry, as traced in
                // MarcarAsientoConLineasModificadas.
                List<DataRow> lstLineasErroneas = ldtDataTableAsientosAnteriores.AsEnumerable().Where(r => Convert.ToBoolean(r.Field<bool>("modificado"))).ToList();

                TextFrmProgreso("Asientos anteriores....");

                if (lstLineasErroneas != null && lstLineasErroneas.Count > 0)
                {
                    TextFrmProgreso("Actualizar asientos anteriores");
                    lstLineasErroneas.AsEnumerable().ToList().ForEach(r => MarcarAsientoConLineasModificadas(ref ldtDataTableAsientosAnteriores, r));
                    TextFrmProgreso("Actualizar asientos anteriores ..");
                    // Runs after the spread, so the date bounds cover every line of each modified
                    // entry.
                    FiltrosAsientosAnteriores(ldtDataTableAsientosAnteriores);
                }
            }

            TextFrmProgreso("Asientos anteriores. Registros de RECC.");

            // Candidates are lines never tied to a process, or tied to one but modified since,
            // excluding any entry with a cash-basis received-invoice line.
            List<DataRow> lstDatosAnteriores = ldtDataTableAsientosAnteriores.AsEnumerable().Where(r => (string.IsNullOrWhiteSpace(r.Field<string>("id_pro")) || (!string.IsNullOrWhiteSpace(r.Field<string>("id_pro")) && r.Field<bool>("modificado"))) && !EsFacturaDeducibleRECC(ldtDataTableAsientosAnteriores, r)).ToList();

            _lAsientosAnteriores = lstDatosAnteriores != null && lstDatosAnteriores.Count > 0;
            if (_lAsientosAnteriores)
            {
                // Marking exportar lets these rows feed the guid dictionary. Only modified ones
                // survive the copy below, so an unmodified earlier line sets _lAsientosAnteriores
                // but sends no guid.
                lstDatosAnteriores.AsEnumerable().ToList().ForEach(r => r["exportar"] = true);
            }

            TextFrmProgreso("Asientos anteriores modificados");
            //Asientos modificados anteriores a fechas  filtradas
            AsientosModificados(ldtDataTableAsientosAnteriores, true);
            TextFrmProgreso("Asientos anteriores modificados..");

            // If no line is modified, _dtAsientosAnteriores stays as the empty table created
            // above.
            EnumerableRowCollection<DataRow> ldrModificados = ldtDataTableAsientosAnteriores.AsEnumerable().Where(r => r.Field<bool>("modificado"));
            if (ldrModificados != null && ldrModificados.Count() > 0)
            {
                _dtAsientosAnteriores = ldrModificados.CopyToDataTable();
            }

            // CopyToDataTable made a separate table, so the query result can be disposed here.
            FUNCTIONS._DisposeDatatable(ref ldtDataTableAsientosAnteriores);

            TextFrmProgreso("Asientos anteriores modificados...");
        }

        /// <summary>
        /// Received-invoice lines, the deducible side, are scanned first. Issued-invoice lines, the
        /// devengado side, are scanned second.
        /// </summary>
        private void FiltrosAsientosAnteriores(DataTable tdtDataTableAsientosAnteriores)
        {
            //Fechas Deducible
            BuscarFechasIVAMaxMin(tdtDataTableAsientosAnteriores, false);
            //Fechas Devengado
            BuscarFechasIVAMaxMin(tdtDataTableAsientosAnteriores, true);
        }

        /// <summary>
        /// Picks modified lines that carry an invoice number. The devengado side takes those
        /// without a provider, and the deducible side those with one. The minimum and maximum fecha
        /// of the first company group become the bounds. For example, deducible lines dated on days
        /// 3 and 9 give Desde day 3 and Hasta day 9. With no matching line, both bounds stay null.
        /// </summary>
        private void BuscarFechasIVAMaxMin(DataTable tdtDataTableAsientosAnteriores, bool tlDevengado)
        {
            string lcCampoFecha = tlDevengado ? "fecha" : "fecha";

            //Seleccionar fecha máxima / mínima
            var loFechasMinMax = tdtDataTableAsientosAnteriores.AsEnumerable().Where(
                                            asientos => Convert.ToBoolean(asientos["modificado"])
                                                        && !string.IsNullOrWhiteSpace(Convert.ToString(asientos["facturaasi"]))
                                                        && (tlDevengado ? (string.IsNullOrWhiteSpace(Convert.ToString(asientos["provasi"]))) : (!string.IsNullOrWhiteSpace(Convert.ToString(asientos["provasi"]))))

                ).GroupBy(asientos => asientos["empresa"], (key, gAgrup) => new { fechamin = gAgrup.Min(min => min[lcCampoFecha]), fechamax = gAgrup.Max(max => max[lcCampoFecha]) })
                .FirstOrDefault();

            if (loFechasMinMax != null)
            {
                if (tlDevengado)
                {
                    _dFechaDesdeDevengado = Convert.ToDateTime(loFechasMinMax.fechamin);
                    _dFechaHastaDevengado = Convert.ToDateTime(loFechasMinMax.fechamax);
                }
                else
                {
                    _dFechaDesdeDeducible = Convert.ToDateTime(loFechasMinMax.fechamin);
                    _dFechaHastaDeducible = Convert.ToDateTime(loFechasMinMax.fechamax);
                }
            }
        }

        /// <summary>
        /// Finds the lowest and highest account among modified invoice lines. The devengado side
        /// uses cuenta_dev on lines with both an issued invoice number and cuenta_dev. The
        /// deducible side uses provasi on lines with a provider. The result goes into the account
        /// bound fields.
        /// </summary>
        private void BuscarCuentasIVAMaxMin(DataTable ldtDataTableAsientosAnteriores, bool tlDevengado)
        {
            string lcCampoCuenta = tlDevengado ? "cuenta_dev" : "provasi";

            var loCuentasMinMax = ldtDataTableAsientosAnteriores.AsEnumerable().Where(
                                           asientos => Convert.ToBoolean(asientos["modificado"])
                                                       && !string.IsNullOrWhiteSpace(Convert.ToString(asientos["facturaasi"]))
                                                       && (tlDevengado ? (!string.IsNullOrWhiteSpace(Convert.ToString(asientos["numfra_dev"])) && !string.IsNullOrWhiteSpace(Convert.ToString(asientos["cuenta_dev"])) )
                                                                       : (!string.IsNullOrWhiteSpace(Convert.ToString(asientos["provasi"]))))

               ).GroupBy(asientos => asientos["empresa"], (key, gAgrup) => new { cuentamin = gAgrup.Min(min => min[lcCampoCuenta]), cuentamax = gAgrup.Max(max => max[lcCampoCuenta]) })
               .FirstOrDefault();

            if (tlDevengado)
            {
                _cCuentaDesdeDevengado = Convert.ToString(loCuentasMinMax.cuentamin);
                _cCuentaHastaDevengado = Convert.ToString(loCuentasMinMax.cuentamax);
            }
            else
            {
                _cCuentaDesdeDeducible = Convert.ToString(loCuentasMinMax.cuentamin);
                _cCuentaHastaDeducible = Convert.ToString(loCuentasMinMax.cuentamax);
            }
        }

        /// <summary>
        /// Lets a listing ask whether an invoice belongs to a modified earlier entry. The deducible
        /// path matches the invoice number, ignoring trailing spaces, together with the exact
        /// provider. The default path matches numfra_dev. _dtAsientosAnteriores must not be null
        /// when this is called.
        /// </summary>
        protected internal bool _ExisteFacturaEnAsientoModificado(string tcFactura, string tcProveedor = "", bool tlDeducible = false)
        {
            bool lExisteAsiento = false;
            if (tlDeducible)
            {
                List<DataRow> lstAsientoIVADeducible = _dtAsientosAnteriores.AsEnumerable().Where(r => Convert.ToString(r.Field<string>("facturaasi")).TrimEnd() == tcFactura.TrimEnd() && r.Field<string>("provasi") == tcProveedor).ToList();
                lExisteAsiento = lstAsientoIVADeducible != null && lstAsientoIVADeducible.Count > 0;
            }
            else
            {
                List<DataRow> lstAsientoIVADevengado = _dtAsientosAnteriores.AsEnumerable().Where(r => EsMismaFactura(r, "numfra_dev", tcFactura)).ToList();
                lExisteAsiento = lstAsientoIVADevengado != null && lstAsientoIVADevengado.Count > 0;
            }

            return lExisteAsiento;
        }

        /// <summary>
        /// A null invoice field never matches. Trailing spaces are ignored on both sides, so "F12
        /// " equals "F12".
        /// </summary>
        private bool EsMismaFactura(DataRow tdrRowAsiento, string tcCampoNumfraDataRow, string tcFactura)
        {
            if (tdrRowAsiento[tcCampoNumfraDataRow] == DBNull.Value)
            {
                return false;
            }
            return Convert.ToString(tdrRowAsiento[tcCampoNumfraDataRow]).TrimEnd() == tcFactura.TrimEnd();
        }

        /// <summary>
        /// Rewrites the listing's date filter to cover earlier modified data. By default the range
        /// runs from the period start to the day before the listing's start, so a listing starting
        /// on day 10 ends on day 9. When bounds were found, they replace the matching ends. The
        /// listing must carry FechaUnico or FechaDesde. The return value says whether any bound was
        /// found.
        /// </summary>
        protected internal bool _AplicarFiltrosListadoAsientosModificados(brinoria.listados.Clases.Listados toListado, bool tlDeducible)
        {
            DateTime ldIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            string lcFechaDesde = ldIni.ToString();

            DateTime ldHasta;
            string lcFechaHasta = string.Empty;

            //Filtro desde
            if (toListado._Filtros.ContainsKey("FechaUnico"))
            {
                ldHasta = Convert.ToDateTime(toListado._Filtros["FechaUnico"]);
                ldHasta = ldHasta.AddDays(-1);
                lcFechaHasta = ldHasta.ToString();
            }
            else
            {
                ldHasta = Convert.ToDateTime(toListado._Filtros["FechaDesde"]);
                ldHasta = ldHasta.AddDays(-1);
                lcFechaHasta = ldHasta.ToString();
            }

            bool lFiltros = false;
            if (tlDeducible)
            {
                lFiltros = _dFechaDesdeDeducible.HasValue || _dFechaHastaDeducible.HasValue;
                if (_dFechaDesdeDeducible.HasValue)
                {
                    // A nullable date with a value formats like its DateTime, in the current
                    // culture.
                    lcFechaDesde = _dFechaDesdeDeducible.ToString();
                }
                if (_dFechaHastaDeducible.HasValue)
                {
                    lcFechaHasta = _dFechaHastaDeducible.ToString();
                }
            }
            else
            {
                lFiltros = _dFechaDesdeDevengado.HasValue || _dFechaHastaDevengado.HasValue;
                if (_dFechaDesdeDevengado.HasValue)
                {
                    lcFechaDesde = _dFechaDesdeDevengado.ToString();
                }
                if (_dFechaHastaDevengado.HasValue)
                {
                    lcFechaHasta = _dFechaHastaDevengado.ToString();
                }
            }

            //Siempre realtribuimos a filtro desde
            toListado._Filtros.Remove("FechaUnico");
            PORTALCLI._RevisarFiltroListado(toListado, "FechaDesde", lcFechaDesde);
            PORTALCLI._RevisarFiltroListado(toListado, "FechaHasta", lcFechaHasta);

            return lFiltros;
        }

        /// <summary>
        /// On the deducible side, a provider range is applied only when both account bounds exist
        /// and are equal. On the devengado side, equal bounds give a single-client range. Different
        /// bounds, for example accounts A and B, give a client list holding only A and B, not the
        /// accounts between them.
        /// </summary>
        private void AplicarFiltrosClientesAsientosEnviados(brinoria.listados.Clases.Listados toListado, bool tlDeducible)
        {
            if (tlDeducible)
            {
                if (!string.IsNullOrWhiteSpace(_cCuentaDesdeDeducible) && !string.IsNullOrWhiteSpace(_cCuentaHastaDeducible))
                    if (_cCuentaDesdeDeducible == _cCuentaHastaDeducible)
                    {
                        PORTALCLI._RevisarFiltroListado(toListado, "ProveedorDesde", _cCuentaDesdeDeducible);
                        PORTALCLI._RevisarFiltroListado(toListado, "ProveedorHasta", _cCuentaHastaDeducible);
                    }                  
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_cCuentaDesdeDevengado) && !string.IsNullOrWhiteSpace(_cCuentaHastaDevengado))
                {
                    if (_cCuentaDesdeDevengado != _cCuentaHastaDevengado)
                    {
                        List<string> lcCuentasCliente = new List<string>();
                        lcCuentasCliente.Add(_cCuentaDesdeDevengado);
                        lcCuentasCliente.Add(_cCuentaHastaDevengado);

                        PORTALCLI._RevisarFiltroListado(toListado, "ClienteLista", lcCuentasCliente);
                    }
                    else
                    {
                        PORTALCLI._RevisarFiltroListado(toListado, "ClienteDesde", _cCuentaDesdeDevengado);
                        PORTALCLI._RevisarFiltroListado(toListado, "ClienteHasta", _cCuentaHastaDevengado);
                    }
                }
                
            } 
        }

        /// <summary>
        /// Registers entries that have a modified line, skipping entries with a cash-basis
        /// received-invoice line. Earlier lines are registered only when the include option is on.
        /// </summary>
        private void AsientosModificados(DataTable tdtDataTableAsientos, bool tlAnteriores = false)
        {
            List<DataRow> lstAsientosModificados = tdtDataTableAsientos.AsEnumerable().Where(r => r.Field<bool>("modificado") && !EsFacturaDeducibleRECC(tdtDataTableAsientos, r)).ToList();

            if (lstAsientosModificados != null && lstAsientosModificados.Count > 0)
            {
                if (!tlAnteriores || (tlAnteriores && _OpcionIncluirDatosModificadosAFechas))
                {
                    lstAsientosModificados.AsEnumerable().ToList().ForEach(r => AddAsientoModificado(r, tlAnteriores));
                }
            }
        }

        /// <summary>
        /// The first row of an entry builds its AsientoModificado. Later rows only keep the string
        /// lists free of duplicates. Earlier entries appear in both lists.
        /// </summary>
        private void AddAsientoModificado(DataRow tdrAsientoModificado, bool tlAnteriores)
        {
            int lnAsiento = Convert.ToInt32(tdrAsientoModificado["asiento"]);

            if (!_dictAsientosModificados.ContainsKey(lnAsiento))
            {
                _dictAsientosModificados.Add(lnAsiento, new AsientoModificado(tdrAsientoModificado));
            }

            string lcAsientoModificado = Convert.ToString(lnAsiento);
            if (tlAnteriores && !_lstAsientosAnterioresModificados.Contains(lcAsientoModificado))
            {
                _lstAsientosAnterioresModificados.Add(lcAsientoModificado);
            }
            if (!_lstAsientosModificados.Contains(lcAsientoModificado))
            {
                _lstAsientosModificados.Add(lcAsientoModificado);
            }
        }

        /// <summary>
        /// Sets enviado on every line that shares the entry number of the given row.
        /// </summary>
        private void MarcarAsientoConLineasExportadas(ref DataTable tdtDataTableAsientosAnteriores, DataRow tdrAsiento)
        {
            int lnAsiento = Convert.ToInt32(tdrAsiento["asiento"]);
            List<DataRow> lstFilas = tdtDataTableAsientosAnteriores.AsEnumerable().Where(r => r.Field<int>("asiento") == lnAsiento).ToList();
            lstFilas.AsEnumerable().ToList().ForEach(r => r["enviado"] = true);
        }

        /// <summary>
        /// Sets modificado on every line that shares the entry number of the given row. For
        /// example, if any of entry 40's lines is passed in, all of entry 40's lines become
        /// modified.
        /// </summary>
        private void MarcarAsientoConLineasModificadas(ref DataTable tdtDataTableAsientosAnteriores, DataRow tdrAsiento)
        {
            int lnAsiento = Convert.ToInt32(tdrAsiento["asiento"]);
            List<DataRow> lstFilas = tdtDataTableAsientosAnteriores.AsEnumerable().Where(r => r.Field<int>("asiento") == lnAsiento).ToList();
            lstFilas.AsEnumerable().ToList().ForEach(r => r["modificado"] = true);
        }

        /// <summary>
        /// Replaces tdtAsientos with the result of the query. For current-range lines, exportar is
        /// the stored modified flag, or true when the line has no export record, so never-exported
        /// lines are included. Earlier lines get false. With the option off, all lines get true.
        /// </summary>
        private void DataTableAsientos(ref DataTable tdtAsientos, bool tlAnteriores = false)
        {
            string lcWhereAsientos = WhereAsientos(tlAnteriores);
            FUNCTIONS._DisposeDatatable(ref tdtAsientos);
            tdtAsientos = new DataTable();

            string lcWhereModificado = tlAnteriores ? DB.SQLFalse() : DB.SQLNvl("asi_exp.modificado", DB.SQLTrue());
            if (!_lDatosNoExportadosOModificados)
            {
                lcWhereModificado = DB.SQLTrue();
            }

            StringBuilder lcSQL = new StringBuilder();

            // Each line is joined to the issued and received VAT tables by company and asi, and to
            // the exempt table twice: tipo 2 for the issued side and tipo 1 for the received side.
            // Values fall back from issued, to received, to exempt. id_pro is filled only when the
            // process row matches the guid and an export record exists. codigo_transac,
            // incidencia_ivas and enviado start as placeholders.
            lcSQL.Append(@"
                    SELECT a.empresa, a.numero as asiento, a.fecha, a.asi, a.guid, a.guid_id, a.cuenta, a.definicion AS concepto, a.debe, a.haber, a.linea, a.tipo_mov, a.referencia,
                    a.divisa, a.cambio, a.debediv AS divisa_debe, a.haberdiv AS divisa_haber, a.operacion, a.tipo, a.factura AS facturaasi, a.proveedor As provasi, 
                    " + DB.SQLNvl("iva_rep.critcaja", DB.SQLFalse()) + @" AS critcaja,
                    " + DB.SQLNvl("iva_sop.critcaja", DB.SQLFalse()) + @" AS critcajaded,
                    " + DB.SQLNvl("iva_sop.numfra", "exe_ded.factura") + @" AS numfra_ded,
                    " + DB.SQLNvl("iva_rep.numfra", "exe_dev.factura") + @" AS numfra_dev,
                    " + DB.SQLNvl("exe_ded.factura", "exe_dev.factura") + @" AS numfra_exe,                    
                    " + DB.SQLNvl("exe_ded.tipo", "exe_dev.tipo") + @" AS tipo_exe,                    
                    " + DB.SQLNvl("iva_rep.cuenta", "exe_dev.cuenta") + @" AS cuenta_dev,
                    " + DB.SQLNvl("iva_sop.cuenta", "exe_ded.cuenta") + @" AS cuenta_ded,
                    asi_pro.id_pro, 
                    " + DB.SQLNvl("asi_exp.modificado", DB.SQLFalse()) + @" AS modificado,
                    " + DB.SQLNvl("asi_exp.asi", DB.SQLString("")) + @" AS asi_exp,
                    " + DB.SQLNvl("ret_rep.numfra", "ret_sop.numfra") + @" AS numfra_ret,
                    " + DB.SQLNvl("ret_rep.cuenta", DB.SQLString("")) + @" AS cuenta_ret,
                    " + DB.SQLNvl("ret_rep.tipo_ret", "ret_sop.tipo_ret") + @" AS porcen_ret,
                    " + DB.SQLNvl("ret_rep.retencio", "ret_sop.retencio") + @" AS cuota_ret,
                    coalesce(cli.comunitari,coalesce(cli_exe.comunitari,1)) as comunitario_c, 
                    coalesce(pro.comunitari,coalesce(pro_exe.comunitari,1)) as comunitario_pro, 
                    " + DB.SQLNvl("iva_rep.comunitari", DB.SQLNvl("iva_sop.comunitari", DB.SQLFalse())) + @" AS comunitario,
                    " + DB.SQLNvl("iva_rep.tipo_iva", DB.SQLNvl("iva_sop.tipo_iva", DB.SQLNvl("exe_ded.tipo_iva", "exe_dev.tipo_iva"))) + @" AS tipo_iva,
                    " + DB.SQLNvl("iva_rep.bimpo", DB.SQLNvl("iva_sop.bimpo", DB.SQLNvl("exe_ded.importe", "exe_dev.importe"))) + @" AS bimpo,
                    " + DB.SQLNvl("iva_rep.porcen_iva", DB.SQLNvl("iva_sop.porcen_iva", DB.SQLNvl("exe_ded.porcen_iva", "exe_dev.porcen_iva"))) + @" AS porcen_iva,
                    " + DB.SQLNvl("iva_rep.iva", DB.SQLNvl("iva_sop.iva", DB.SQLNvl("exe_ded.iva", "exe_dev.iva"))) + @" AS iva,
                    " + DB.SQLNvl("iva_rep.porcen_rec", DB.SQLNvl("iva_sop.porcen_rec", DB.SQLNvl("exe_ded.porcen_rec", "exe_dev.porcen_rec"))) + @" AS porcen_rec,
                    " + DB.SQLNvl("iva_rep.recargo", DB.SQLNvl("iva_sop.recargo", DB.SQLNvl("exe_ded.recargo", "exe_dev.recargo"))) + @" AS recargo,
                    " + DB.SQLNvl("tiva_rep.inmovil", DB.SQLNvl("tiva_sop.inmovil", DB.SQLNvl("tiva_exedev.inmovil", "tiva_exeded.inmovil"))) + @" AS iva_serv,
                    " + DB.SQLString("") + @" AS codigo_transac,
                    " + lcWhereModificado + @" AS exportar,
                    " + DB.SQLFalse() + @" AS incidencia_ivas,
                    " + DB.SQLFalse() + @" AS enviado
                    FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + @"  a 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "IVAREPER") + @"  iva_rep ON a.empresa = iva_rep.empresa AND a.asi = iva_rep.asi 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "IVASOPOR") + @" iva_sop ON a.empresa = iva_sop.empresa AND a.asi = iva_sop.asi 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "IVA_EXEN") + @" exe_dev ON a.empresa = exe_dev.empresa AND a.asi = exe_dev.asi AND exe_dev.tipo = 2
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "IVA_EXEN") + @" exe_ded ON a.empresa = exe_ded.empresa AND a.asi = exe_ded.asi AND exe_ded.tipo = 1
                    INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + @" a2 ON a.empresa = a2.empresa AND a.numero = a2.numero AND a.linea = a2.linea
                    LEFT JOIN " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_EXPORT") + @" asi_exp ON asi_exp.asi = a.guid
                    LEFT JOIN " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_PROCESO") + @" asi_pro ON asi_pro.asi = a.guid AND asi_pro.asi = asi_exp.asi
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "RETREPER") + @" ret_rep ON ret_rep.empresa = a.empresa AND ret_rep.numfra = a.factura AND ret_rep.asi = a.asi 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "RETSOPOR") + @" ret_sop ON ret_sop.empresa = a.empresa AND ret_sop.numfra = a.factura AND ret_sop.asi = a.asi
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + @" cli ON iva_rep.cuenta = cli.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + @" cli_exe ON exe_dev.cuenta = cli_exe.codigo
                    LEFT JOIN " + DB.SQLDatabase("COMUNES", "PAISES") + @"  pais ON pais.codigo = cli.pais 
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + @"  pro ON iva_sop.cuenta = pro.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "PROVEED") + @"  pro_exe ON exe_ded.cuenta = pro_exe.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + @"  tiva_rep ON iva_rep.tipo_iva = tiva_rep.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + @"  tiva_sop ON iva_sop.tipo_iva = tiva_sop.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + @"  tiva_exedev ON exe_dev.tipo_iva = tiva_exedev.codigo
                    LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + @"  tiva_exeded ON exe_ded.tipo_iva = tiva_exeded.codigo
                    WHERE " + EW_GLOBAL._Consolida("a.empresa") + @"
                    " + lcWhereAsientos + @"
                    ORDER BY a.empresa, a.numero, a.linea");

            // Fills the table passed by reference, ordered by company, entry and line, which the
            // grouping and matching code relies on for readable output.
            DB.SQLExec(lcSQL.ToString(), ref tdtAsientos);
        }

        /// <summary>
        /// The filter's start date, or the period start when there is no date filter.
        /// DataTableAsientosAnteriores compares it with the period start to decide whether any
        /// earlier range exists.
        /// </summary>
        private DateTime _FechaMinListado
        {
            get
            {
                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    return Convert.ToDateTime(_Filtros["FechaUnico"]);
                }
                else if (_Filtros.ContainsKey("FechaDesde"))
                {
                    return Convert.ToDateTime(_Filtros["FechaDesde"]);
                }

                return _FechaPeriodoIni;
            }
        }

        /// <summary>
        /// Both bounds are inclusive. For earlier lines, the range runs from the period start to
        /// the day before the filter start, so a FechaDesde of day 10 loads lines up to day 9. For
        /// current lines, the range is the filter range, or the whole period when no date filter
        /// exists.
        /// </summary>
        private string WhereAsientos(bool tlAnteriores)
        {
            DateTime lFechaDesde = _FechaPeriodoIni;
            DateTime lFechaHasta = _FechaPeriodoFin;

            if (tlAnteriores)
            {
                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    lFechaHasta = Convert.ToDateTime(_Filtros["FechaUnico"]).AddDays(-1);
                }
                else if (_Filtros.ContainsKey("FechaDesde"))
                {
                    lFechaHasta = Convert.ToDateTime(_Filtros["FechaDesde"]).AddDays(-1);
                }

                return " AND a.fecha >= " + DB.SQLString(lFechaDesde) + " AND a.fecha <= " + DB.SQLString(lFechaHasta);
            }

            if (_Filtros.ContainsKey("FechaUnico"))
            {
                lFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"]);
                lFechaHasta = lFechaDesde;
            }
            else if (_Filtros.ContainsKey("FechaDesde"))
            {
                lFechaDesde = Convert.ToDateTime(_Filtros["FechaDesde"]);
                lFechaHasta = Convert.ToDateTime(_Filtros["FechaHasta"]);
            }

            return " AND a.fecha >= " + DB.SQLString(lFechaDesde) + " AND a.fecha <= " + DB.SQLString(lFechaHasta);
        }

        /// <summary>
        /// Rows are marked deleted and then AcceptChanges removes them from the table, so later
        /// queries no longer see them.
        /// </summary>
        private void DeleteRows(DataTable tdtDatatableListado, List<DataRow> tlstDelete)
        {
            if (tlstDelete != null && tlstDelete.Count > 0)
            {
                tlstDelete.AsEnumerable().ToList().ForEach(r => r.Delete());

                tdtDatatableListado.AcceptChanges();
            }
        }

        /// <summary>
        /// A null bold value counts as not bold.
        /// </summary>
        private bool EsRowBold(DataRow tdrRow)
        {
            if (tdrRow["bold"] != DBNull.Value && Convert.ToBoolean(tdrRow["bold"]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether a journal row is dropped. A row without an entry number is kept. A
        /// cash-basis received-invoice entry is dropped. With the option on, if the entry's current
        /// lines include some with a process id and none of those is modified, the row is dropped
        /// and the entry's invoice rows are removed. For example, entry 7 with two unmodified
        /// processed lines is dropped, but it is kept if either line is modified.
        /// </summary>
        private bool DeleteRow(DataRow tdrRow)
        {
            bool lBorrar = false;

            if (tdrRow["asiento"] == DBNull.Value)
            {
                return false;
            }
            lBorrar = DeleteAsientosIVADeducibleRECC(tdrRow);
            int lnAsiento = Convert.ToInt32(tdrRow["asiento"]);

            if (!lBorrar && _lDatosNoExportadosOModificados)
            {
                List<DataRow> lstDatosModificados = _dtAsientos.AsEnumerable().Where(r => r.Field<int>("asiento") == lnAsiento && !string.IsNullOrWhiteSpace(r.Field<string>("id_pro"))).ToList();
                if (lstDatosModificados != null && lstDatosModificados.Count > 0)
                {
                    List<DataRow> lstModificado = lstDatosModificados.Where(r => r.Field<bool>("modificado")).ToList();
                    if (lstModificado != null && lstModificado.Count > 0)
                    {
                        // Emptying the list keeps the row, because a modified line means the
                        // already-processed entry must be exported again.
                        lstDatosModificados.Clear();
                    }
                }

                lBorrar = lstDatosModificados != null && lstDatosModificados.Count > 0;
                if (lBorrar)
                {
                    DeleteRowListadosIVA(lnAsiento);
                }
            }

            return lBorrar;
        }

        /// <summary>
        /// Issued invoice rows are tried first. Received ones are removed only when no issued row
        /// was deleted.
        /// </summary>
        private void DeleteRowListadosIVA(int tnAsiento)
        {
            if (!DeleteRowIVADevengado(tnAsiento))
            {
                DeleteRowIVADeducible(tnAsiento);
            }
        }

        /// <summary>
        /// Uses the first received invoice number found on the entry's lines and deletes every
        /// received-listing row with exactly that number, whatever its account. Returns true only
        /// if rows were deleted.
        /// </summary>
        private bool DeleteRowIVADeducible(int tnAsiento)
        {
            bool lExecute = false;

            List<DataRow> lstAsientos = _dtAsientos.AsEnumerable().Where(r => r.Field<int>("asiento") == tnAsiento && !string.IsNullOrWhiteSpace(r.Field<string>("numfra_ded"))).ToList();
            string lcFactura = "";
            if (lstAsientos != null && lstAsientos.Count > 0)
            {
                lcFactura = Convert.ToString(lstAsientos.First()["numfra_ded"]);
                List<DataRow> lstDeducibles = _oFacturasRecibidasPortalcli._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra") == lcFactura).ToList();

                if (lstDeducibles != null && lstDeducibles.Count > 0)
                {
                    lstDeducibles.AsEnumerable().ToList().ForEach(r => r.Delete());
                    _oFacturasRecibidasPortalcli._Resultados.AcceptChanges();
                    lExecute = true;
                }
            }

            return lExecute;
        }

        /// <summary>
        /// Like DeleteRowIVADeducible, but for issued invoices, and it trims the invoice number on
        /// both sides before comparing.
        /// </summary>
        private bool DeleteRowIVADevengado(int tnAsiento)
        {
            bool lExecute = false;

            List<DataRow> lstAsientos = _dtAsientos.AsEnumerable().Where(r => r.Field<int>("asiento") == tnAsiento && !string.IsNullOrWhiteSpace(r.Field<string>("numfra_dev"))).ToList();
            string lcFactura = "";
            if (lstAsientos != null && lstAsientos.Count > 0)
            {
                lcFactura = Convert.ToString(lstAsientos.First()["numfra_dev"]).Trim();
                List<DataRow> lstDevengados = _oFacturasEmitidasPortalcli._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra").Trim() == lcFactura).ToList();

                if (lstDevengados != null && lstDevengados.Count > 0)
                {
                    lstDevengados.AsEnumerable().ToList().ForEach(r => r.Delete());
                    _oFacturasEmitidasPortalcli._Resultados.AcceptChanges();
                    lExecute = true;
                }
            }

            return lExecute;
        }

        /// <summary>
        /// Besides answering the test, it raises the warning flag and strips the entry's received
        /// invoice from its listing.
        /// </summary>
        private bool DeleteAsientosIVADeducibleRECC(DataRow tdrRow)
        {
            bool lBorrar = EsFacturaDeducibleRECC(_dtAsientos, tdrRow);

            if (lBorrar)
            {
                _lIVADeducibleRECC = true;

                int lnAsiento = Convert.ToInt32(tdrRow["asiento"]);
                DeleteRowIVADeducible(lnAsiento);
            }

            return lBorrar;
        }

        /// <summary>
        /// The test applies to the whole entry: any line of the same entry number with critcajaded
        /// set makes every line of that entry count.
        /// </summary>
        private bool EsFacturaDeducibleRECC(DataTable tdtAsientos, DataRow tdrRow)
        {
            int lnAsiento = Convert.ToInt32(tdrRow["asiento"]);
            List<DataRow> lstLineasErroneas = tdtAsientos.AsEnumerable().Where(r => r.Field<int>("asiento") == lnAsiento && r.Field<bool>("critcajaded")).ToList();

            return lstLineasErroneas != null && lstLineasErroneas.Count > 0;
        }

        /// <summary>
        /// The journal is only pruned. Both invoice listings get withholding amounts and
        /// transaction codes, taken from both current and earlier lines.
        /// </summary>
        private void RevisarInformacionListado(ListadoDiarioPortalCli toListadorPortalCli)
        {
            _PerformStep("Revisar información listado " + toListadorPortalCli._Titulo);

            if (toListadorPortalCli._Listado._Pantalla == "DIARIO")
            {
                _FiltrarAsientos(toListadorPortalCli);
                return;
            }

            _PerformStep("Revisar retenciones listado " + toListadorPortalCli._Titulo);
            RevisarInformacionRetencionesListado(toListadorPortalCli, _dtAsientos);
            RevisarInformacionRetencionesListado(toListadorPortalCli, _dtAsientosAnteriores);

            _PerformStep("Revisar transacciones listado " + toListadorPortalCli._Titulo);
            ActualizarCodigosTransacciones(toListadorPortalCli, _dtAsientos);
            ActualizarCodigosTransacciones(toListadorPortalCli, _dtAsientosAnteriores);
        }

        /// <summary>
        /// The issued-invoice listing takes withholding lines whose cuenta_ret is blank. The
        /// received-invoice listing takes those where cuenta_ret is filled. Null or empty tables
        /// are skipped.
        /// </summary>
        private void RevisarInformacionRetencionesListado(ListadoDiarioPortalCli toListadorPortalCli, DataTable tdtAsientos)
        {
            if (tdtAsientos == null || tdtAsientos.Rows.Count == 0)
            {
                return;
            }
            if (toListadorPortalCli._Pantalla == "IVAREPERCUTIDO")
            {
                tdtAsientos.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("numfra_ret")) && string.IsNullOrWhiteSpace(row.Field<string>("cuenta_ret"))).ToList().ForEach(ret => ActualizarImportesRetencion(toListadorPortalCli, ret));
            }
            else if (toListadorPortalCli._Pantalla == "IVASOPORTADO")
            {
                tdtAsientos.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(row.Field<string>("numfra_ret")) && !string.IsNullOrWhiteSpace(row.Field<string>("cuenta_ret"))).ToList().ForEach(ret => ActualizarImportesRetencion(toListadorPortalCli, ret));
            }
        }

        /// <summary>
        /// Copies the withholding percentage and amount onto every matching invoice row. Issued
        /// rows are matched by trimmed invoice number. Received rows are matched by exact number
        /// and account.
        /// </summary>
        private void ActualizarImportesRetencion(ListadoDiarioPortalCli toListadorPortalCli, DataRow tdrRetencion)
        {
            string lcNumfra = Convert.ToString(tdrRetencion["numfra_ret"]);
            decimal lnPorcen_Ret = Convert.ToDecimal(tdrRetencion["porcen_ret"]);
            decimal lnCuota_ret = Convert.ToDecimal(tdrRetencion["cuota_ret"]);

            switch (toListadorPortalCli._Pantalla)
            {
                case "IVAREPERCUTIDO":
                    {
                        toListadorPortalCli._Listado._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra").Trim() == lcNumfra.Trim()).ToList().ForEach(r => ActualizarImporteRetencion(ref r, lnPorcen_Ret, lnCuota_ret));
                        break;
                    }
                case "IVASOPORTADO":
                    {
                        string lcCuenta = Convert.ToString(tdrRetencion["cuenta_ret"]);

                        toListadorPortalCli._Listado._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra") == lcNumfra && r.Field<string>("cuenta") == lcCuenta).ToList().ForEach(r => ActualizarImporteRetencion(ref r, lnPorcen_Ret, lnCuota_ret));
                        break;
                    }
            }
        }

        private void ActualizarImporteRetencion(ref DataRow tdrFactura, decimal tnPorcen_ret, decimal tnCuota_ret)
        {
            tdrFactura["porcen_ret"] = tnPorcen_ret;
            tdrFactura["cuota_ret"] = tnCuota_ret;
        }

        /// <summary>
        /// Each line carrying an invoice number on the listing's side sets the code of its matching
        /// listing rows. An invoice with several lines is processed once per line.
        /// </summary>
        private void ActualizarCodigosTransacciones(ListadoDiarioPortalCli toListadorPortalCli, DataTable tdtAsientos)
        {
            if (tdtAsientos == null || tdtAsientos.Rows.Count == 0)
            {
                return;
            }
            switch (toListadorPortalCli._Pantalla)
            {
                case "IVAREPERCUTIDO":
                    {
                        tdtAsientos.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra_dev"))).ToList().ForEach(ret => ActualizarCodigoTransaccion(toListadorPortalCli, ret, true));
                        break;
                    }
                case "IVASOPORTADO":
                    {
                        tdtAsientos.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra_ded"))).ToList().ForEach(ret => ActualizarCodigoTransaccion(toListadorPortalCli, ret, false));
                        break;
                    }
            }
        }

        /// <summary>
        /// Derives the transaction code from the first book of a new fiscal model object and the
        /// line's data. The code is stored as text on the line and as a number on the listing rows.
        /// Issued rows are matched by trimmed invoice number and VAT type. Received rows are
        /// matched by exact number and account.
        /// </summary>
        private void ActualizarCodigoTransaccion(ListadoDiarioPortalCli toListadorPortalCli, DataRow tdrAsiento, bool tlDevengado)
        {
            int lnCodigoTransaccion;
            using (ModeloFiscalPortalCli oMfPortalcli = new ModeloFiscalPortalCli())
            {
                using (CodigoTransaccionBase oTransaccion = new CodigoTransaccionBase(new DatosIVABase((LibroBase)oMfPortalcli._Libros.First(), tlDevengado ? InformacionModelos.IVARepercutido : InformacionModelos.IVASoportado, tdrAsiento), tlDevengado))
                {

                    eCodigosTransacciones lCodigosTransacciones = oTransaccion._CodigoTransaccion;

                    lnCodigoTransaccion = Convert.ToInt32(lCodigosTransacciones);
                    tdrAsiento["codigo_transac"] = Convert.ToString(lnCodigoTransaccion);
                    if (tlDevengado)
                    {
                        string lcNumfra = Convert.ToString(tdrAsiento["numfra_dev"]);
                        string lcTipoIVA = Convert.ToString(tdrAsiento["tipo_iva"]);
                        toListadorPortalCli._Listado._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra").Trim() == lcNumfra.Trim() && r.Field<string>("tipo_iva") == lcTipoIVA).ToList().ForEach(r => ActualizarTransaccion(ref r, lnCodigoTransaccion));
                    }
                    else
                    {
                        string lcNumfra = Convert.ToString(tdrAsiento["numfra_ded"]);
                        string lcCuenta = Convert.ToString(tdrAsiento["cuenta_ded"]);
                        toListadorPortalCli._Listado._Resultados.AsEnumerable().Where(r => r.Field<string>("numfra") == lcNumfra && r.Field<string>("cuenta") == lcCuenta).ToList().ForEach(r => ActualizarTransaccion(ref r, lnCodigoTransaccion));
                    }
                }
            }
        }

        private void ActualizarTransaccion(ref DataRow tdrFactura, int tnTransaccion)
        {
            tdrFactura["transaccion"] = tnTransaccion;
        }

        /// <summary>
        /// Lets the listings report progress through the same form, which is a no-op in scheduled
        /// tasks.
        /// </summary>
        protected internal void _PerformStep(string tcTexto)
        {
            TextFrmProgreso(tcTexto);
        }

        /// <summary>
        /// Removes rows flagged bold, when that column exists. If an invoice column name is given
        /// and exists, it also removes rows where that column is blank.
        /// </summary>
        protected internal void _DeleteRowsBold(DataTable tdtDatatableListado, string tcCampoFactura = "")
        {
            if (tdtDatatableListado.Columns.Contains("bold"))
            {
                List<DataRow> lstBold = tdtDatatableListado.AsEnumerable().ToList().Where(r => EsRowBold(r)).ToList();
                DeleteRows(tdtDatatableListado, lstBold);
            }

            if (!string.IsNullOrWhiteSpace(tcCampoFactura) && tdtDatatableListado.Columns.Contains(tcCampoFactura))
            {
                List<DataRow> lstFactura = tdtDatatableListado.AsEnumerable().ToList().Where(r => string.IsNullOrWhiteSpace(Convert.ToString(r[tcCampoFactura]))).ToList();
                DeleteRows(tdtDatatableListado, lstFactura);
            }
        }

        /// <summary>
        /// Only prunes when current-range lines exist. The rows to drop are collected first and
        /// deleted afterwards, because DeleteRow also edits the invoice listings while the
        /// collection runs.
        /// </summary>
        protected internal void _FiltrarAsientos(ListadoDiarioPortalCli toListadorPortalCli)
        {
            if (_dtAsientos != null && _dtAsientos.Rows.Count > 0)
            {
                if (toListadorPortalCli._Listado is DiarioPortalcli)
                {
                    DiarioPortalcli oListado = (DiarioPortalcli)toListadorPortalCli._Listado;
                    TextFrmProgreso("Revisando información '" + toListadorPortalCli._Titulo + "'");
                    List<DataRow> ldtBorrar = oListado._Resultados.AsEnumerable().Reverse().ToList().Where(r => DeleteRow(r)).ToList();
                    if (ldtBorrar != null && ldtBorrar.Count > 0)
                    {
                        ldtBorrar.AsEnumerable().ToList().ForEach(r => r.Delete());
                        oListado._Resultados.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the columns that ActualizarImporteRetencion and ActualizarTransaccion write to.
        /// They must exist before RevisarInformacionListado runs on that table.
        /// </summary>
        protected internal void _AddColumnsDataTableListadosIVA(ref DataTable tdtDataTable)
        {
            AddColumnsDataTableListadosIVA(ref tdtDataTable, "porcen_ret", "System.Decimal");
            AddColumnsDataTableListadosIVA(ref tdtDataTable, "cuota_ret", "System.Decimal");
            AddColumnsDataTableListadosIVA(ref tdtDataTable, "transaccion", "System.Int32");
        }

        /// <summary>
        /// An existing column is left as it is. A new column gets a default of 0, so rows that are
        /// never updated export as 0.
        /// </summary>
        private void AddColumnsDataTableListadosIVA(ref DataTable tdtDataTable, string tcColumnName, string tcDataType)
        {
            if (!tdtDataTable.Columns.Contains(tcColumnName))
            {
                DataColumn ldcColumn = new DataColumn(tcColumnName, Type.GetType(tcDataType));
                ldcColumn.DefaultValue = 0;
                tdtDataTable.Columns.Add(ldcColumn);
            }
        }

        /// <summary>
        /// Entry 0 is ignored, and navigation is refused after an export. Otherwise it opens the
        /// entry screen for the current company and entry number.
        /// </summary>
        protected internal void _NavegarAsiento(int tnAsiento)
        {
            if (tnAsiento == 0)
            {
                return;
            }

            if (!ValidNavigateAsientosExportados())
            {
                return;
            }

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcAsiento = Convert.ToString(tnAsiento);
            if (!string.IsNullOrWhiteSpace(lcAsiento))
            {
                _Navegar(brinoria.listados.Clases.Listados.Pantalla.Asientos, new List<string>() { lcEmpresa, lcAsiento });
            }
        }

        /// <summary>
        /// Looks up the entry's asi in the issued VAT table by company and invoice number, falling
        /// back to the exempt table with tipo "2". It then resolves the entry number from asientos
        /// and navigates. If neither table has the invoice, nothing happens.
        /// </summary>
        protected internal void _NavegarAsientoFacturaVenta(string tcFactura)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcAsiento = Convert.ToString(DB.SQLValor("IVAREPER", new string[] { "empresa", "numfra" }, new Object[] { lcEmpresa, tcFactura }, "asi", "GESTION"));
            if (string.IsNullOrWhiteSpace(lcAsiento))
            {
                lcAsiento = Convert.ToString(DB.SQLValor("IVA_EXEN", new string[] { "empresa", "numfra", "tipo" }, new Object[] { lcEmpresa, tcFactura, "2" }, "asi", "GESTION"));
            }

            if (!string.IsNullOrWhiteSpace(lcAsiento))
            {
                int lnAsiento = Convert.ToInt32(DB.SQLValor("asientos", "asi", lcAsiento, "numero", "GESTION"));
                _NavegarAsiento(lnAsiento);
            }
        }

        /// <summary>
        /// Looks up the received invoice by company, number and account in the received VAT table,
        /// falling back to the exempt table filtered by account and tipo "2". It then navigates to
        /// the resolved entry number.
        /// </summary>
        protected internal void _NavegarAsientoFacturaCompra(string tcCuenta, string tcFactura)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcAsiento = Convert.ToString(DB.SQLValor("IVASOPOR", new string[] { "empresa", "numfra", "cuenta" }, new Object[] { lcEmpresa, tcFactura, tcCuenta }, "asi", "GESTION"));

            if (string.IsNullOrWhiteSpace(lcAsiento))
            {
                lcAsiento = Convert.ToString(DB.SQLValor("IVA_EXEN", new string[] { "empresa", "numfra", "cuenta", "tipo" }, new Object[] { lcEmpresa, tcFactura, tcCuenta, "2" }, "asi", "GESTION"));
            }

            if (!string.IsNullOrWhiteSpace(lcAsiento))
            {
                int lnAsiento = Convert.ToInt32(DB.SQLValor("asientos", "asi", lcAsiento, "numero", "GESTION"));
                _NavegarAsiento(lnAsiento);
            }
        }

        /// <summary>
        /// Detaches the period handlers before dropping the control references, then disposes the
        /// line tables and listings, and finally calls the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSuscripcionEventos();
                _oFiltroFechaDesdeHasta = null;
                _oFiltrotxtPeriodoDesdeHasta = null;
                FUNCTIONS._DisposeDatatable(ref _dtAsientos);
                FUNCTIONS._DisposeDatatable(ref _dtAsientosAnteriores);
                DisposeListados();
            }

            base.Dispose(disposing);
        }
    }
}
