/*
 * Lists the records of the SN_SINCLOG table of the GESTION database as a report of communications
 * with cloud services. Each row shows its company, start date, type, status and end date. The
 * query is built from a fixed SELECT, then the WHERE fragments from the filters, the selected
 * statuses and the service, then the sort order. _SetDefaultValues fills the status checklist and
 * the service combo. _Valid turns the checked positions into states through the estados list, so
 * _SetDefaultValues must run first. When _Valid is reached from the accept button it runs the
 * query early and sets a flag, so that _DataTable returns that table instead of querying again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.enumerations;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using Convert = System.Convert;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Report of synchronization log entries, driven by the inherited Listados filter and option
    /// dictionaries.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RegistroComunicacionesSC : Clases.Listados
    {
        /// <summary>
        /// Maps a checklist position to its state: position 0 is En_Cola through 3
        /// Procesada_con_incidencias, in the order _SetDefaultValues adds them.
        /// </summary>
        private readonly List<TipoEstado> estados = new List<TipoEstado>();
        /// <summary>
        /// Positions checked in the status checklist, read in _Valid.
        /// </summary>
        private List<int> listaEstados = new List<int>();
        /// <summary>
        /// States chosen in _Valid, without duplicates, from which GetFilters builds the resultado
        /// IN clause.
        /// </summary>
        private readonly List<TipoEstado> estadosSeleccionados = new List<TipoEstado>();
        /// <summary>
        /// Filled by reference by DB.SQLExec in GetDatosIniciales and returned by _DataTable.
        /// </summary>
        private DataTable _RegistroComunicaciones = new DataTable();
        /// <summary>
        /// Set once _Valid has already run the query, so _DataTable does not run it a second time.
        /// </summary>
        private bool _esCargadoDatosIniciales;
        /// <summary>
        /// Columnas que van a salir en el listado
        /// </summary>
        public override List<string> _ReportColumns => new List<string>
            { "empresa", "fecha", "tipocomunicacion", "estadocomunicacion", "fechafinproceso", "descripcioncomunicacion" };

        /// <summary>
        /// Nombre del reporte a mostrar
        /// </summary>
        public override string _ReportFile => "RegistroComunicacionesSageConnect.report";

        /// <summary>
        /// The getter builds a new dictionary on each read, holding the single navigation key
        /// "Comunicaciones" that _Navigate checks for.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                { { "Comunicaciones", "Más &información" } };
            }
            set => base._NavigateButtons = value;
        }

        public string _IdGuid
        {
            get => _idGuid;
            set => _idGuid = value;
        }

        public TipoServicioSage? _TipoServicio
        {
            get => _tipoServicio;
            set => _tipoServicio = value;
        }

        public string _Empresa
        {
            get => _empresa;
            set => _empresa = value;
        }

        /// <summary>
        /// Opens the communications screen with three values in fixed order: synctaskid,
        /// attachmtid, syncinfo. A value whose column is absent from the row stays an empty string.
        /// A null row does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            var synctaskid = string.Empty;
            var attachmtid = string.Empty;
            var syncInfo = string.Empty;

            if (tcKeyNavigate == Pantalla.Comunicaciones.ToString())
            {
                if (trRow.Table.Columns.Contains("synctaskid"))
                    synctaskid = Convert.ToString(trRow["synctaskid"]);
                if (trRow.Table.Columns.Contains("attachmtid"))
                    attachmtid = Convert.ToString(trRow["attachmtid"]);
                if (trRow.Table.Columns.Contains("syncinfo"))
                    syncInfo = Convert.ToString(trRow["syncinfo"]);

                _Navegar(Pantalla.Comunicaciones, new List<string> { synctaskid, attachmtid, syncInfo });
            }
        }

        /// <summary>
        /// Passes fixed captions keyed by the same column names as _ReportColumns to the base
        /// class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var transalte = new Dictionary<string, string>
            {
                {"empresa", "Empresa"},
                {"fecha", "Fecha"},
                {"tipocomunicacion", "Tipo de comunicación"},
                {"estadocomunicacion", "Estado de comunicación"},
                {"fechafinproceso", "Fecha fin proceso"},
                {"descripcioncomunicacion", "Descripción comunicación"},
            };

            base._SetColumnCaptions(transalte);
        }

        /// <summary>
        /// The checklist items must be added in the same order as estados, because _Valid uses each
        /// checked index directly as an index into estados.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            this.estados.Add(TipoEstado.En_Cola);
            this.estados.Add(TipoEstado.Sincronizando_los_datos);
            this.estados.Add(TipoEstado.Procesada_correctamente);
            this.estados.Add(TipoEstado.Procesada_con_incidencias);

            // Each item starts checked or unchecked according to _ListaTipoEstadosConfiguracion at
            // that position.
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                var ewchkLista = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];

                ewchkLista.Items.Add("En cola para sincronizar", GetEstadoConfiguracion(0));
                ewchkLista.Items.Add("Sincronizando los datos", GetEstadoConfiguracion(1));
                ewchkLista.Items.Add("Procesada correctamente", GetEstadoConfiguracion(2));
                ewchkLista.Items.Add("Procesada con incidencias", GetEstadoConfiguracion(3));
            }

            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("cmbTodosSageConnectS"))
            {
                // A fixed service makes the combo pointless, so it is hidden and the rest of the
                // setup is skipped. GetFiltroTipoServicio then filters by _tipoServicio alone.
                if (this._tipoServicio.HasValue)
                {
                    (toControlsOpciones["cmbTodosSageConnectS"] as ewcombobox).Visible = false;
                    return;
                }

                var cmbSageConnect = (ewcombobox)toControlsOpciones["cmbTodosSageConnectS"];
                cmbSageConnect.Items.Clear();

                cmbSageConnect.Items.Add("Todos");
                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_einvoice")))
                    cmbSageConnect.Items.Add("Automatizar cobros");

                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_expenses")))
                    cmbSageConnect.Items.Add("Sage Expenses");

                cmbSageConnect.Items.Add("Servicios cloud");

                cmbSageConnect.SelectedIndex = 0;
                cmbSageConnect.Width = 150;
            }
        }

        /// <summary>
        /// Written from its caller (the expense import, which opens this listing on the
        /// communications that ended with incidents): the positions of the status checklist built
        /// in _SetDefaultValues, the keys of _ListaTipoEstadosConfiguracion. CULMINADOS_ERRORES is
        /// "Procesada con incidencias", TERMINADOS "Procesada correctamente", PENDIENTES "En cola
        /// para sincronizar"; ERRORES takes the one left, "Sincronizando los datos".
        /// </summary>
        public enum FiltroEstados
        {
            PENDIENTES = 0,
            ERRORES = 1,
            TERMINADOS = 2,
            CULMINADOS_ERRORES = 3
        }

        /// <summary>
        /// Keys are checklist positions 0 to 3, and values say whether that item starts checked. It
        /// must be filled before _SetDefaultValues runs.
        /// </summary>
        public Dictionary<int, bool> _ListaTipoEstadosConfiguracion { get; set; } = new Dictionary<int, bool>();

        /// <summary>
        /// Gives both date columns a day-and-time mask. ExtendedProperties.Add throws if the column
        /// already has a "Mascara" entry.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            foreach (DataColumn column in _Resultados.Columns)
            {
                var columnName = column.ColumnName.ToString().Trim();

                if (columnName == "fecha" || columnName == "fechafinproceso")
                    column.ExtendedProperties.Add("Mascara", "dd/MM/yyyy HH:mm");
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Runs only when the service is fixed to SageExpenses or SageConnect. It hides the service
        /// selector and its label, and sets the company filter to the single active company read
        /// from the global "wc_empresa".
        /// </summary>
        public override void _LoadDefaultConfig()
        {
            if (this._tipoServicio == TipoServicioSage.SageExpenses || this._tipoServicio == TipoServicioSage.SageConnect)
            {
                if (diccionarioControlesOpciones != null)
                {
                    if (diccionarioControlesOpciones.ContainsKey("cmbTodosSageConnectS"))
                    {
                        (diccionarioControlesOpciones["cmbTodosSageConnectS"] as ewcombobox).Visible = false;
                    }
                    if (diccionarioControlesOpciones.ContainsKey("ewlabelServicio"))
                    {
                        (diccionarioControlesOpciones["ewlabelServicio"] as ewlabel).Visible = false;
                    }
                }

                if (diccionarioControlesFiltros != null && diccionarioControlesFiltros.ContainsKey("txtEmpresaDesdeHasta"))
                {
                    var empresaActiva = (string)brinoria.global.EW_GLOBAL._GetVariable("wc_empresa", "");
                    (diccionarioControlesFiltros["txtEmpresaDesdeHasta"] as txtEmpresaDesdeHasta)._SetValorUnico(empresaActiva);
                }
            }
        }

        /// <summary>
        /// The result of base._Valid is not used. Validity here depends only on the status
        /// selection and, on an accept click, on finding rows.
        /// </summary>
        public override bool _Valid()
        {
            base._Valid();

            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                // A checklist with nothing checked stops validation, since GetFilters would
                // otherwise add no status condition at all.
                listaEstados = _Opcion_List<int>("ewchklistListaselecc_list");
                if (listaEstados.Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un tipo de estado.";
                    return false;
                }

                estadosSeleccionados.Clear();

                // Duplicate indices are dropped. For example, checked positions [0, 3] give
                // [En_Cola, Procesada_con_incidencias], and [2, 2] gives just
                // [Procesada_correctamente].
                for (var cont = 0; cont < listaEstados.Count; cont++)
                {
                    var contEstado = listaEstados[cont];

                    if (estadosSeleccionados.Count > 0)
                    {
                        if (!estadosSeleccionados.Contains(estados[contEstado]))
                        {
                            estadosSeleccionados.Add(estados[contEstado]);
                        }
                    }
                    else
                    {
                        estadosSeleccionados.Add(estados[contEstado]);
                    }

                }

            }

            // Skips this method's own frame and walks up the call stack, looking for the accept
            // button handler or a PerformClick. Only then is the query run here.
            var st = new StackTrace(1);
            var esClick = false;

            for (var i = 0; i < st.FrameCount; i++)
            {
                if (esClick) break;

                var sf = st.GetFrame(i);
                var mb = sf.GetMethod();

                if (mb.Name != "btDocAceptar1_Click" && mb.Name != "PerformClick") continue;

                // The company set through _Empresa becomes the "EmpresaUnico" filter, added only
                // once even if _Valid runs again.
                if (_Filtros != null && !string.IsNullOrEmpty(_Empresa) && !_Filtros.ContainsKey("EmpresaUnico"))
                    _Filtros.Add("EmpresaUnico", _Empresa);

                GetDatosIniciales();
                _esCargadoDatosIniciales = true;

                // An empty result sets an error, asks for the form to close and fails validation,
                // so no empty report is shown.
                if (_RegistroComunicaciones == null || _RegistroComunicaciones.Rows.Count == 0)
                {
                    _Error_Message = "No se han encontrado comunicaciones que cumplan con los filtros aplicados";
                    _CerrarForm = true;
                    return false;
                }

                // Stops the loop after the first matching frame, so the query runs at most once
                // per call.
                esClick = true;
            }

            return true;
        }

        /// <summary>
        /// Runs the query only if _Valid has not already done so on an accept click.
        /// </summary>
        public override DataTable _DataTable()
        {
            if (!_esCargadoDatosIniciales)
                GetDatosIniciales();

            return _RegistroComunicaciones;
        }

        
        #region Private Methods
        private void GetDatosIniciales()
        {
            // The SQL is the fixed SELECT ending in "WHERE 1=1", then the AND fragments, then the
            // ORDER BY.
            DB.SQLExec(GetSqlQuery() + GetFilters() + GetSort(), ref _RegistroComunicaciones);
        }

        /// <summary>
        /// Returns true unless the dictionary holds this index with the value false. For example,
        /// with {0: false}, index 0 gives false while 1, 2 and 3 give true. A null or empty
        /// dictionary leaves every item checked.
        /// </summary>
        private bool GetEstadoConfiguracion(int tnIndice)
        {
            return _ListaTipoEstadosConfiguracion == null ||
                   !_ListaTipoEstadosConfiguracion.ContainsKey(tnIndice) || _ListaTipoEstadosConfiguracion[tnIndice];
        }

        /// <summary>
        /// The CASE blocks turn the tiposinc and resultado codes into readable text.
        /// fechafinproceso takes sinc.modified only when resultado is above 1, so it is null while
        /// an entry is queued or syncing. "WHERE 1=1" lets every filter fragment begin with AND.
        /// </summary>
        private string GetSqlQuery()
        {
            return "SELECT sinc.empresa,\r\n                                     sinc.created AS fecha,\r\n\t                                 CASE \r\n\t\t\t                             WHEN sinc.tiposinc = 0 THEN 'Conexión con Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 1 THEN 'Envío de datos a Automatizar cobros' \r\n                                         WHEN sinc.tiposinc = 2 THEN 'Conexión con Servicios cloud' \r\n                                         WHEN sinc.tiposinc = 3 THEN 'Actualización de datos de empresa en Servicios cloud'  \r\n\t\t\t                             WHEN sinc.tiposinc = 4 THEN 'Desconexión de Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 7 THEN 'Conexión con Sage Expenses' \r\n\t\t\t                             WHEN sinc.tiposinc = 8 THEN 'Envío de cuentas a Sage Expenses' \r\n\t\t\t                             WHEN sinc.tiposinc = 9 THEN 'Importación de gastos de Sage Expenses' \r\n\t\t\t                             WHEN sinc.tiposinc = 10 THEN 'Acceso de usuario a Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 11 THEN 'Quitar acceso a usuario a Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 12 THEN 'Reenviar invitación a usuario para Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 13 THEN 'Creación de usuario en Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 14 THEN 'Cambio de rol de usuario en Automatizar cobros' \r\n\t\t\t                             WHEN sinc.tiposinc = 20 THEN 'Cambio de usuario administrador de Servicios cloud' \r\n\t\t\t                             WHEN sinc.tiposinc = 21 THEN 'Actualización de información de usuarios de Servicios cloud' \r\n\t\t\t                             WHEN sinc.tiposinc = 22 THEN 'Borrado de usuario en Servicios cloud' \r\n\t\t\t                             WHEN sinc.tiposinc = 23 THEN 'Reconexión con Servicios cloud' \r\n\t\t\t                             WHEN sinc.tiposinc = 24 THEN 'Acceso a Servicios cloud para cambio de gestor de datos' \r\n\t\t\t                             WHEN sinc.tiposinc = 25 THEN 'Cambio de usuario gestor de datos de Servicios cloud' \r\n\t\t\t                             WHEN sinc.tiposinc = 26 THEN 'Desconexión de servicio por cambio de licencia' \r\n\t\t\t                             WHEN sinc.tiposinc = 27 THEN 'Reconexión de servicio por cambio de licencia' \r\n\t\t\t                             WHEN sinc.tiposinc = 28 THEN 'Desconexión de Sage Expenses' \r\n\t                                 ELSE '' \r\n\t                                 END AS tipocomunicacion,\r\n\t                                 CASE \r\n\t\t\t                             WHEN sinc.resultado = 0 THEN 'En cola para iniciar sincronización' \r\n\t\t\t                             WHEN sinc.resultado = 1 THEN 'Sincronizando los datos' \r\n\t\t\t                             WHEN sinc.resultado = 2 THEN 'Procesada correctamente' \r\n\t\t\t                             WHEN sinc.resultado = 3 THEN 'Procesada con incidencia' \r\n\t                                 ELSE ''\r\n\t                                 END AS estadocomunicacion,\r\n                                     CASE \r\n\t\t\t                             WHEN sinc.resultado > 1 THEN sinc.modified\r\n\t                                 ELSE null\r\n\t                                 END AS fechafinproceso,\r\n                                     sinc.descrip AS descripcioncomunicacion,\r\n                                     sinc.synctaskid,\r\n                                     sinc.attachmtid,\r\n                                     sinc.syncinfo \r\n                             FROM " + DB.SQLDatabase("GESTION", "SN_SINCLOG") + " sinc\r\n                             WHERE 1=1 ";
        }

        /// <summary>
        /// The fragments are appended in this order: date on the date part of sinc.created,
        /// company, idlist substring, resultado IN, tiposinc, then service.
        /// </summary>
        private string GetFilters()
        {
            var toFiltros = "";
            toFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "CAST(sinc.created AS date)");
            toFiltros += _Filtro_String(_Filtros, "Empresa", "sinc", "empresa");
            if (!string.IsNullOrEmpty(_IdGuid))
            {
                // Trailing spaces are trimmed and quotes doubled. For example, "ab'c " becomes "
                // AND sinc.idlist LIKE '%ab''c%'".
                toFiltros += " AND sinc.idlist LIKE '%" + _IdGuid.TrimEnd().Replace("'", "''") + "%'";
            }

            // Built here but appended only after the status clause.
            var tcEstado = _Filtro_Decimal(_Filtros, "TipoComunica", "", "tiposinc");

            var tcWhereEstado = string.Empty;
            // With no selected states there is no resultado condition. For example, [En_Cola,
            // Procesada_con_incidencias] gives " AND sinc.resultado IN( 0,3)".
            if (estadosSeleccionados.Count > 0)
            {
                var bAnadirComa = false;
                tcWhereEstado += " AND sinc.resultado IN( ";
                foreach (TipoEstado estado in estadosSeleccionados)
                {
                    // A comma goes before every code except the first, so the list never starts or
                    // ends with one.
                    if (bAnadirComa)
                        tcWhereEstado += ",";

                    switch (estado)
                    {
                        case TipoEstado.En_Cola:
                            tcWhereEstado += "0";
                            bAnadirComa = true;
                            break;
                        case TipoEstado.Sincronizando_los_datos:
                            tcWhereEstado += "1";
                            bAnadirComa = true;
                            break;
                        case TipoEstado.Procesada_correctamente:
                            tcWhereEstado += "2";
                            bAnadirComa = true;
                            break;
                        case TipoEstado.Procesada_con_incidencias:
                            tcWhereEstado += "3";
                            bAnadirComa = true;
                            break;
                    }
                }

                tcWhereEstado += ")";
            }

            toFiltros += tcWhereEstado;
            toFiltros += tcEstado;
            toFiltros += GetFiltroTipoServicio();
            return toFiltros;
        }

        private string GetFiltroTipoServicio()
        {
            var filtro = string.Empty;
            if (this._tipoServicio != null)
                filtro = string.Format(" AND sinc.servicio = {0}", (int)this._tipoServicio);
            else
            {
                var valorCombo = string.Empty;
                if (diccionarioControlesOpciones != null && diccionarioControlesOpciones.ContainsKey("cmbTodosSageConnectS"))
                {
                    var cmbSelectorConexion = (ewcombobox)diccionarioControlesOpciones["cmbTodosSageConnectS"];
                    if (cmbSelectorConexion.SelectedItem != null)
                        valorCombo = cmbSelectorConexion.SelectedItem.ToString();

                }
                if (valorCombo == "Automatizar cobros")
                    filtro = string.Format(" AND sinc.servicio = {0}", (int)TipoServicioSage.SageConnect);
                else if (valorCombo == "Sage Expenses")
                    filtro = string.Format(" AND sinc.servicio = {0}", (int)TipoServicioSage.SageExpenses);
                else if (valorCombo == "Servicios cloud")
                    filtro = string.Format(" AND sinc.servicio = {0}", (int)TipoServicioSage.ServicioSXP);
            }
            return filtro;
        }

        /// <summary>
        /// Sorts by company, then by creation time within each company.
        /// </summary>
        private string GetSort()
        {
            return " ORDER BY sinc.empresa, sinc.created";
        }
        #endregion

        /// <summary>
        /// The values match the sinc.resultado codes that GetFilters writes and that the SQL CASE
        /// labels.
        /// </summary>
        private enum TipoEstado
        {
            En_Cola = 0,
            Sincronizando_los_datos = 1,
            Procesada_correctamente = 2,
            Procesada_con_incidencias = 3
        }

        /// <summary>
        /// Matched as a substring of sinc.idlist, and only when not empty.
        /// </summary>
        private string _idGuid = string.Empty;
        /// <summary>
        /// When null, the service combo decides the service filter.
        /// </summary>
        private TipoServicioSage? _tipoServicio;
        /// <summary>
        /// When not empty, it is added as the "EmpresaUnico" filter on an accept click.
        /// </summary>
        private string _empresa = string.Empty;
    }
}
