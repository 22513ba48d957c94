using gardenix.services.Negocio.Clases;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.formul.FormBase;

namespace gardenix.services.Negocio.Listados
{
    /// <summary>
    /// Clase base para heredar desde los listados de servicios
    /// </summary>
    public abstract class ListadoBaseServicios : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Read once when the report object is created, so later changes to the global are not
        /// seen.
        /// </summary>
        protected bool _UsaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        protected bool _TrabajaConObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));

        private txtFiltroBase _oFiltroTipo = null;
        private gardenix.services.Negocio.Mantes.TipoServicio _oTipoServicio = null;
        protected List<string> _oReportColumns;
        private FiltroCamposAdicionalesServicios _oCamposAdicionales;

        /// <summary>
        /// Obtiene los datos del listado en cuestión.
        /// </summary>
        /// <returns></returns>
        public abstract string _GetSQL();

        /// <summary>
        /// De que manera se agrupa y se filtra cada articulo en el botón seleccionar por filtros
        /// </summary>
        public override AgrupacionFiltro _AgrupacionFiltroArticulo
        {
            get { return AgrupacionFiltro.Agrupado; }
        }

        /// <summary>
        /// Metodo para añadir botones de navegación a pantallas de mante
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Each read builds a new dictionary holding only the service button. The setter
                // passes its value to the base.
                return new Dictionary<string, string>
                {
                    { "servicio", "Ver Servicio" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Tipode servcio establecido
        /// </summary>
        protected Mantes.TipoServicio _TipoServicio
        {
            get
            {
                return _oTipoServicio;
            }
            set
            {
                _oTipoServicio = value;
            }
        }

        /// <summary>
        /// Los campos adicionales a filtrar
        /// </summary>
        protected FiltroCamposAdicionalesServicios _CamposAdicionales
        {
            get
            {
                // Created on first use, taking the service type current at that moment. Later type
                // changes are copied in explicitly where the type is set.
                if (null == _oCamposAdicionales)
                {
                    _oCamposAdicionales = new FiltroCamposAdicionalesServicios();
                    _oCamposAdicionales._TipoServicio = _TipoServicio?._Codigo;
                }
                return _oCamposAdicionales;
            }
            set
            {
                _oCamposAdicionales = value;
            }
        }

        /// <summary>
        /// Obtiene los distintos campos adicionales a filtrar
        /// </summary>
        /// <returns></returns>
        protected override List<IInfoAdicionalListados> _GetInformacionAdicional()
        {
            // The extra-fields filter is the only additional-information source for these reports.
            return new List<IInfoAdicionalListados>()
            {
                _CamposAdicionales
            };
        }

        /// <summary>
        /// Invocado cuando se realiza la carga de la información adicional
        /// </summary>
        /// <param name="toFiltros"></param>
        /// <param name="toOpciones"></param>
        protected override void _OnLoadInfoAdicional
            (Dictionary<string, object> toFiltros, Dictionary<string, object> toOpciones)
        {
            // Settear Tipo de servicio en campos adicionales filtros
            if (toFiltros.ContainsKey("txtTipoServDesdeHasta") && toFiltros["txtTipoServDesdeHasta"] is txtFiltroBase)
            {
                ((txtFiltroBase)toFiltros["txtTipoServDesdeHasta"])._Hasta = _oCamposAdicionales._TipoServicio;
                ((txtFiltroBase)toFiltros["txtTipoServDesdeHasta"])._oFiltroHasta._Codigo = _oCamposAdicionales._TipoServicio;
            }
        }

        /// <summary>
        /// Funcion que establece vaores por defecto cuando el listado se esta invocando de nuevo
        /// </summary>
        /// <param name="toControlsFiltros">filtros pantalla</param>
        /// <param name="toControlsOpciones">opciones pantalla</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //LLAMAR A LA FUNCION PADRE
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            //OPCIONES
            if (toControlsOpciones.ContainsKey("cmbSiNoTodoscombo") && toControlsOpciones["cmbSiNoTodoscombo"] is ewcombobox)
            {
                ewcombobox _oCmb = (ewcombobox)toControlsOpciones["cmbSiNoTodoscombo"];
                _oCmb.SelectedIndex = _oCmb.FindString("Todos");
            }

            // FILTROS
            if (toControlsFiltros.ContainsKey("txtTipoServDesdeHasta") && toControlsFiltros["txtTipoServDesdeHasta"] is txtFiltroBase)
            {
                // The button is wired only when the service-type filter exists, because its
                // handler reads _oFiltroTipo assigned just below.
                if (toControlsOpciones.ContainsKey("btOpcionesDefectoCamposAdic"))
                {
                    btOpcionesDefectoCamposAdic oBtnCamposAdicionales =
                        (btOpcionesDefectoCamposAdic)toControlsOpciones["btOpcionesDefectoCamposAdic"];

                    oBtnCamposAdicionales._Negocio = _CamposAdicionales;
                    oBtnCamposAdicionales.Text = "Filtro información adicional";

                    oBtnCamposAdicionales._Tooltip = "Filtrar por los campos adicionales del tipo de servicio";
                    oBtnCamposAdicionales.OnClickInvalidate += btCamposAdicionales_OnClickInvalidate;
                }
                // Kept so the button handler can read the selected service type.
                _oFiltroTipo = (txtFiltroBase)toControlsFiltros["txtTipoServDesdeHasta"];
            }
            if (toControlsFiltros.ContainsKey("txtEstServ") && toControlsFiltros["txtEstServ"] is txtFiltroBase)
            {
                ((txtFiltroBase)toControlsFiltros["txtEstServ"])._VariableFiltro = "estserv";
            }
            if (toControlsFiltros.ContainsKey("txtGrupTipGas") && toControlsFiltros["txtGrupTipGas"] is txtFiltroBase)
            {
                ((txtFiltroBase)toControlsFiltros["txtGrupTipGas"])._VariableFiltro = "grupogastos";
            }
            if (toControlsFiltros.ContainsKey("txtTipoGastos") && toControlsFiltros["txtTipoGastos"] is txtFiltroBase)
            {
                ((txtFiltroBase)toControlsFiltros["txtTipoGastos"])._VariableFiltro = "tipogasto";
            }
            if (toControlsFiltros.ContainsKey("txtTecnicos") && toControlsFiltros["txtTecnicos"] is txtFiltroBase)
            {
                ((txtFiltroBase)toControlsFiltros["txtTecnicos"])._VariableFiltro = "tec_in";
            }
            if (toControlsFiltros.ContainsKey("txtTecnicos1") && toControlsFiltros["txtTecnicos1"] is txtFiltroBase)
            {
                ((txtFiltroBase)toControlsFiltros["txtTecnicos1"])._VariableFiltro = "tec_out";
            }

            // Ocultar los filtros not to show
            _HideFilters(new List<string>() { "txtArticuloDesdeHasta", "txtMarcaDesdeHasta", "txtFamiliaDesdeHasta", "txtSubfamDesdeHasta" }, toControlsFiltros);
        }

        /// <summary>
        /// Oculta los filtros del listado
        /// </summary>
        /// <param name="toListNames">Lista con los nombres del filtro</param>
        /// <param name="toControlsFiltros">diccionario con los filtros</param>
        private void _HideFilters(List<string> toListNames, Dictionary<string, object> toControlsFiltros = null)
        {

            // A null dictionary hides nothing. Names that are missing or are not txtFiltroBase are
            // skipped.
            if (toControlsFiltros != null)
            {
                foreach (string lsName in toListNames)
                {
                    if (toControlsFiltros.ContainsKey(lsName) && toControlsFiltros[lsName] is txtFiltroBase)
                    {
                        ((txtFiltroBase)toControlsFiltros[lsName]).Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Comprobamos los datos obligatorios antes de cerrar listados
        /// </summary>
        /// <returns>retorna el valor de la funcion padre</returns>
        public override bool _Valid()
        {
            return base._Valid();
        }

        /// <summary>
        /// Evento para cargar tipo de servicio
        /// </summary>
        private void _oFiltroHasta__Codigo_Cambiado()
        {
            _CamposAdicionales._TipoServicio = _oFiltroTipo._Hasta;
            _TipoServicio = new Mantes.TipoServicio(_oFiltroTipo._Hasta);
        }

        /// <summary>
        /// Evento para cargar cuando se pincha en campos adicionales
        /// </summary>
        /// <param name="toButton">Boton de campos adicionales</param>
        /// <param name="tlCancel"></param>
        private void btCamposAdicionales_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The additional-fields button needs a "desde" service type. When it is blank the
            // click is cancelled and focus moves to the type filter.
            if (String.IsNullOrEmpty(_oFiltroTipo._Desde.Trim()))
            {
                FUNCTIONS._MessageBox("Para poder filtrar por la información adicional, debe indicar el tipo de servicio.");
                _oFiltroTipo._Focus();
                tlCancel = true;
            }
            else
            {
                // The extra fields follow the "desde" value, while _OnLoadInfoAdicional writes the
                // stored type into "hasta".
                _oCamposAdicionales._TipoServicio = _oFiltroTipo._Desde;
            }
        }

        /// <summary>
        /// Obtiene los nombres de las columnas del listado, incluyendo las columnas personalizadas por el campo adicional
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            if (tldTranslate == null)
            {
                tldTranslate = new Dictionary<string, string>();
            }

            // Añadir translates para campos adicionales
            foreach (CamposAdicionalesParaListados.FiltroCampoAdicional item in _oCamposAdicionales.GetFiltros())
            {
                String lsCodigo = item.ObtenerCodigoParaColumna();
                String lsDescripcion = item.ObtenerDescripcionParaColumna();

                // Captions supplied by the caller win, and an extra field is added only if its
                // code is not already present.
                if (!tldTranslate.ContainsKey(lsCodigo))
                {
                    tldTranslate.Add(lsCodigo, lsDescripcion);
                }
            }

            base._SetColumnCaptions(tldTranslate);
        }

        /// <summary>
        /// Tratar la info adicional, para añadir propieades en las columnas
        /// </summary>
        /// <param name="toDt"></param>
        /// <param name="tcCodigoTipoServicio"></param>
        /// <param name="tcSqlWhere"></param>
        /// <returns></returns>
        protected DataTable _TrataInfoAdicional(DataTable toDt, string tcCodigoTipoServicio, string tcSqlWhere)
        {
            // With an empty service type the table comes back unchanged: no extra-field columns
            // are added, no report columns are appended and nothing is marked "NoBuild".
            if (!string.IsNullOrEmpty(tcCodigoTipoServicio))
            {
                _CamposAdicionales._WhereAdicional = tcSqlWhere;
                _CamposAdicionales._TipoServicio = tcCodigoTipoServicio;
                toDt = _CamposAdicionales.IncorporarInformacionDeCamposAdicionales(toDt);
                List<String> lstColumns = _CamposAdicionales.GetCodigosColumnas().ToList();
                // Extra-field codes are appended only when the report already has a column list.
                // An empty list stays empty.
                if (_ReportColumns.Count > 0)
                {
                    lstColumns.ForEach(lsColumn =>
                    {
                        _ReportColumns.Add(lsColumn);
                    });
                }

                // Every column that is not an extra-field column gets "NoBuild". Columns already
                // carrying the key are skipped because ExtendedProperties.Add throws on a
                // duplicate key.
                foreach (DataColumn lcItem in toDt.Columns)
                {
                    // Solo tratar las columnas CA para que no retire fields
                    if (!lstColumns.Contains(lcItem.ColumnName) &&
                        !lcItem.ExtendedProperties.ContainsKey("NoBuild"))
                    {
                        lcItem.ExtendedProperties.Add("NoBuild", true);
                    }
                }
            }

            return toDt;
        }

        /// <summary>
        /// Metodo para navegar por los listados
        /// </summary>
        /// <param name="tcKeyNavigate">Se recupera en el evento NavigateButtons (clave)</param>
        /// <param name="trRow">Se recupera en el evento NavigateButtons</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow != null)
            {
                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                if (tcKeyNavigate == "clientes")
                {
                    // Blank customer codes open nothing.
                    string lcCliente = Convert.ToString(trRow["cliente"]).TrimEnd();
                    if (string.IsNullOrWhiteSpace(lcCliente) == false)
                    {
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Clientes, new List<string>() { lcCliente });
                    }
                }
                else if (tcKeyNavigate == "tiposervicio")
                {
                    string lcTipoServicio = Convert.ToString(trRow["tiposerv"]).Trim();
                    if (string.IsNullOrWhiteSpace(lcTipoServicio) == false)
                    {
                        Mantes.TipoServicio _oTipoServicio
                            = new Mantes.TipoServicio(lcTipoServicio);

                        _oTipoServicio._Show();
                    }
                }
                else if (tcKeyNavigate == "servicio")
                {
                    // A service can be opened only when the row has a number. Company, year,
                    // letter and number are loaded with trailing spaces removed.
                    if (string.IsNullOrEmpty(Convert.ToString(trRow["numero"]).Trim()) == false)
                    {
                        Documentos.Services _oServicios = new Documentos.Services();
                        _oServicios._Empresa = Convert.ToString(trRow["empresa"]).TrimEnd();
                        _oServicios._Ejercicio = Convert.ToString(trRow["ejercicio"]).TrimEnd();
                        _oServicios._Letra = Convert.ToString(trRow["letra"]).TrimEnd();
                        _oServicios._Numero = Convert.ToString(trRow["numero"]).TrimEnd();

                        _oServicios._Show();
                    }
                }
                else if (tcKeyNavigate == "albaran")
                {
                    string lcAlbaran= Convert.ToString(trRow["albaran"]).Trim();
                    if (string.IsNullOrEmpty(lcAlbaran) == false)
                    {
                        // Values are passed in the order company, letter, number, year. Only the
                        // number is trimmed.
                        this._Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string>() {
                            Convert.ToString(trRow["empresa"]),
                            Convert.ToString(trRow["alb_let"]),
                            lcAlbaran,
                            Convert.ToString(trRow["alb_ejer"])
                        });

                    }
                }
            }
        }

        /// <summary>
        /// Maquetacion del datatable con la información recogida.
        /// </summary>
        /// <returns>Retorna un datatable </returns>
        public override DataTable _DataTable()
        {
            DataTable ldtDataTable = new DataTable();
            DataTable ldtDataTableTotales = new DataTable();

            // Clears the previous run's type and report columns so they don't carry over into this
            // run.
            _TipoServicio = null;
            _oReportColumns = null;

            // Filtrado por tipo de servicio
            string lcCodigoTipoServicio =
                (_Filtros.ContainsKey("tiposervUnico") && !string.IsNullOrEmpty(Convert.ToString(_Filtros["tiposervUnico"]).Trim()))
              ? Convert.ToString(_Filtros["tiposervUnico"]).Trim()
              : string.Empty;

            // Lanzar la consulta
            DB.SQLExec(_GetSQL(), ref ldtDataTable);
            // Hook for derived reports to reshape the raw rows before the extra-field columns are
            // merged in.
            ldtDataTable = _BeforeInfoAdicional(ldtDataTable);
            ldtDataTable = _TrataInfoAdicional(ldtDataTable, lcCodigoTipoServicio, "");

            // Set after the query, so captions and the additional-fields button use this run's
            // type. An empty code still builds a TipoServicio with an empty code.
            _TipoServicio = new Mantes.TipoServicio(lcCodigoTipoServicio);
            _CamposAdicionales._TipoServicio = lcCodigoTipoServicio;
            return ldtDataTable;
        }

        /// <summary>
        /// Establece los anchos de las columnas en pantalla
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            if (tldTranslate == null)
            {
                tldTranslate = new Dictionary<string, int>();
            }

            // These are defaults only; widths passed by the caller are kept.
            if (!tldTranslate.ContainsKey("servicio")) tldTranslate.Add("servicio", 80);
            if (!tldTranslate.ContainsKey("estadoserv")) tldTranslate.Add("estadoserv", 60);
            if (!tldTranslate.ContainsKey("nombreest")) tldTranslate.Add("nombreest", 200);
            if (!tldTranslate.ContainsKey("fecha")) tldTranslate.Add("fecha", 80);
            if (!tldTranslate.ContainsKey("cliente")) tldTranslate.Add("cliente", 80);
            if (!tldTranslate.ContainsKey("nombre")) tldTranslate.Add("nombre", 200);
            if (!tldTranslate.ContainsKey("direccion")) tldTranslate.Add("direccion", 200);
            if (!tldTranslate.ContainsKey("poblacion")) tldTranslate.Add("poblacion", 100);
            if (!tldTranslate.ContainsKey("provincia")) tldTranslate.Add("provincia", 100);
            if (!tldTranslate.ContainsKey("codpost")) tldTranslate.Add("codpost", 60);
            if (!tldTranslate.ContainsKey("telefono")) tldTranslate.Add("telefono", 60);
            if (!tldTranslate.ContainsKey("problemacorto")) tldTranslate.Add("problemacorto", 200);
            if (!tldTranslate.ContainsKey("fech_previ")) tldTranslate.Add("fech_previ", 80);
            if (!tldTranslate.ContainsKey("tiposerv")) tldTranslate.Add("tiposerv", 60);
            if (!tldTranslate.ContainsKey("nombretipo")) tldTranslate.Add("nombretipo", 200);
            // Work-order columns get widths only when the company works with work orders.
            if (this._TrabajaConObras)
            {
                if (!tldTranslate.ContainsKey("obra")) tldTranslate.Add("obra", 60);
                if (!tldTranslate.ContainsKey("nombreobra")) tldTranslate.Add("nombreobra", 200);
            }

            base._SetColumnWidth(tldTranslate);
        }

        /// <summary>
        /// Funcion que que genera un Where de texto a partir de un filtro de texto
        /// </summary>
        /// <param name="tcFiltro">Clave de filtro de texto</param>
        /// <param name="tcCampo">Nombre del campo de la tabla que deseamos rellenar</param>
        /// <returns>Devuelve un string con la clausula where</returns>
        protected string _FiltroText(string tcFiltro, string tcCampo)
        {
            string lcRetorno = "";
            // The text is read from the options, not the filters. A blank value adds no condition.
            string lcValor = _Opcion_String(tcFiltro).Trim();

            if (!string.IsNullOrWhiteSpace(lcValor))
            {
                // Spaces become wildcards and quotes are doubled to keep the SQL literal closed.
                // For example, "red valve" on nombre gives " AND nombre LIKE '%red%valve%' ", and
                // O'Neil becomes O''Neil.
                lcValor = lcValor.Replace(" ", "%");
                lcValor = lcValor.Replace("'", "''");
                lcRetorno = $" AND {tcCampo} LIKE '%{lcValor}%' ";
            }
            return lcRetorno;
        }

        /// <summary>
        /// _PrintPersonalize no usado, pero mecanismo de comprobación de nombres de columnas para los listados.
        /// </summary>
        /// <param name="tdtDataTableListado"></param>
        /// <returns></returns>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            foreach (DataColumn ldcColumn in tdtDataTableListado.Columns)
            {
                string lcCaption = ldcColumn.Caption;
                if (lcCaption.Length > 0)
                {
                    // A '*' caption is a table field: the marker is dropped and the rest
                    // uppercased, so "*cliente" becomes "CLIENTE". An '@' caption only loses its
                    // marker. Anything else is Proper-cased. Empty captions stay empty.
                    if (lcCaption.Substring(0, 1) == "*")
                    {
                        // campo de *Tabla
                        lcCaption = lcCaption.Substring(1).ToUpper();
                    }
                    else if (lcCaption.Substring(0, 1) == "@")
                    {
                        // campo com @info_adicionla
                        lcCaption = lcCaption.Substring(1);
                    }
                    else
                    {
                        // campo de base de datos
                        lcCaption = FUNCTIONS._Proper(lcCaption);

                    }
                }
                ldcColumn.Caption = lcCaption;
            }

            // Only captions are rewritten; the method always returns false.
            return false;
        }

        /// <summary>
        /// By default the rows pass through unchanged.
        /// </summary>
        protected virtual DataTable _BeforeInfoAdicional(DataTable toDt)
        {
            return toDt;
        }
    }
}
