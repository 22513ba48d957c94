/*
 * Maintains a service type stored in the tiposerv table, together with its list of allowed states,
 * its additional fields and its report templates. The states live in the nested EstadosTipo grid
 * (table SERV_EST), whose row setters keep at most one default state and at most one closing
 * state. The outer class falls back to the services configuration when no state is marked. The
 * child lists are loaded lazily for the current code and reloaded when the code changes. They are
 * saved or deleted only after the main record has been saved or deleted, and deletion is refused
 * while any service still uses the type.
 */
namespace gardenix.services.Negocio.Mantes
{
    using Negocio.Clases;
    using brinoria.botones;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.ewbase.Attributes;
    using brinoria.interficies;
    using brinoria.listados;
    using brinoria.listados.Clases;
    using brinoria.reports;
    using Visual.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using global = brinoria.global.EW_GLOBAL;
    public class TipoServicio : ewMante, ISageReportsFilterProvider
    {
        public bool _EnUso;

        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get { return base._Codigo; }
            // Codes are left-padded to two digits, so "5" becomes "05" and "123" is left
            // unchanged; null and empty values are stored as they are.
            set { base._Codigo = !string.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value; }
        }
        private EstadosTipo _oEstadosTipo;
        private ReportTemplatesServicios _oReportTemplates;
        /// <summary>
        /// Returns the first state marked as default, or null when none is marked; reading it loads
        /// or reloads the state list through _EstadosTipo.
        /// </summary>
        public string _EstadoDefecto
        {
            get
            {
                return _EstadosTipo._Items.Where(loEstado => loEstado._EstadoDefecto).Select(loEstado => loEstado._Estado).FirstOrDefault();
            }
        }
        public string _EstadoCierre
        {
            get
            {
                return _EstadosTipo._Items.Where(loEstado => loEstado._EstadoCierre).Select(loEstado => loEstado._Estado).FirstOrDefault();
            }
        }

        /// <summary>
        /// Created once with the company captured at construction and the code current at that
        /// moment; _Load clears it so the next read picks up the loaded code.
        /// </summary>
        public ReportTemplatesServicios _ReportTemplates
        {
            get
            {
                if (_oReportTemplates == null)
                {
                    _oReportTemplates = new ReportTemplatesServicios(_cCodigoEmpresa, true);
                    _oReportTemplates._TipoServicio = this._Codigo;
                }
                return _oReportTemplates;
            }
        }
        private ListCamposAdicionalesBase _oListCamposAdicionales;
        /// <summary>
        /// The company code is read from the global wc_empresa variable once, when the object is
        /// created.
        /// </summary>
        private string _cCodigoEmpresa = Convert.ToString(global._GetVariable("wc_empresa"));
        public ListCamposAdicionalesBase _ListCamposAdicionales
        {
            get
            {
                // The list is rebuilt and loaded whenever its code no longer matches _Codigo, for
                // example after the record is switched to another type.
                if (_oListCamposAdicionales == null || _oListCamposAdicionales._GetCodigo() != _Codigo)
                {
                    _oListCamposAdicionales = new ListCamposAdicionalesTipoServicio(_Codigo);

                    _oListCamposAdicionales._Load();
                }
                return _oListCamposAdicionales;
            }

            set { _oListCamposAdicionales = value; }
        }

        public TipoServicio()
        {
            Inicializar();
        }

        /// <summary>
        /// Sets up the table and then loads the record for the given code, which is padded by the
        /// _Codigo setter before the load.
        /// </summary>
        public TipoServicio(string tcCodigo)
        {
            Inicializar();
            _Codigo = tcCodigo;
            this._Load();
        }


        /// <summary>
        /// Grid of the states allowed for one service type, keyed by company, type and line number.
        /// </summary>
        public class EstadosTipo : ewManteTRel<EstadosTipo.EstadoTipo, EstadosTipo.Clave>
        {
            public EstadosTipo() : base()
            {
                CrearEstructura();
            }

            public EstadosTipo(string tcCodigoTipoServicio) : base()
            {
                CrearEstructura();
                _Claves._TipoServicio._Valor = tcCodigoTipoServicio;
            }

            private void CrearEstructura()
            {
                _DataBase = "SERVICES";
                _Tabla = "SERV_EST";

                _AddCampoTRel("_Empresa", "EMPRESA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_TipoServicio", "TIPO_SER", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Linea", "LINEA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                // A state cannot appear twice in the grid and must exist as a CODIGO in ESTSERV;
                // its NOMBRE is copied into _Nombre, also while loading, and the browser and
                // maintenance settings let the user look up or edit states.
                var loEstado = _AddCampoTRel("_Estado", "ESTADO", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código", default(gridColumnsTypes), null, 5);
                loEstado._PermiteDuplicados = false;
                loEstado._Validar_Dato_BaseDatos = "SERVICES";
                loEstado._Validar_Dato_Tabla = "ESTSERV";
                loEstado._Validar_Dato_Clave = "CODIGO";
                loEstado._Validar_Dato_Campos = "NOMBRE";
                loEstado._Validar_Asignar_Cargando = true;
                loEstado._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                loEstado._Error_Validar_Dato = "El estado relacionado en el tipo de servicio no existe en el mantenimiento de estados";
                loEstado._Browser = new btBrowser();
                loEstado._Browser._Campos = "Codigo, Nombre";
                loEstado._Browser._Campo_Predet = "Nombre";
                loEstado._Browser._Clave = "Codigo";
                loEstado._Browser._DataBase = "SERVICES";
                loEstado._Browser._Tabla = "ESTSERV";
                loEstado._Browser._Titulo = "Listado de estados";
                loEstado._Browser._Titulos_Campos = "Código, Nombre";
                loEstado._Browser.NombreMantenimiento = "ESTSERV";

                loEstado._Mante = new btMante();
                loEstado._Mante._NombreManteNet = "ESTSERV";

                // _Nombre has no database column and cannot be updated, so it is shown only as
                // text filled in by the state validation.
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Descripción");
                _AddCampoTRel("_EstadoDefecto", "EDEFECTO", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Predet.", gridColumnsTypes.Lógico, null, 5);
                _AddCampoTRel("_EstadoCierre", "ECIERRE", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cierre", gridColumnsTypes.Lógico, null, 5);
            }
            /// <summary>
            /// Company and type filter the rows that are loaded; the line is the row counter and is
            /// not used as a filter. The company defaults to the global wc_empresa value.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _TipoServicio { get; set; }
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    _TipoServicio = new ClaveTRel();
                    _TipoServicio._EsFiltro = true;
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._EsFiltro = false;
                    _TipoServicio._Valor = "";
                    _Empresa._Valor = Convert.ToString(global._GetVariable("wc_empresa"));
                }
            }

            public class EstadoTipo : ILinTRel
            {
                private int _nLinea;
                private EstadosTipo _oParent;
                private bool _bDefecto;
                private bool _bCierre;
                public string _TipoServicio { get { return _cTipoServicio; } set { _cTipoServicio = value; } }

                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

                public string _Estado
                {
                    get { return _cEstado.Trim(); }
                    set
                    {
                        if (_cEstado != value)
                        {
                            if (_oParent != null)
                            {
                                // When CamposTRel_Validar_Valor returns true, the new value is
                                // discarded and the previous state is kept.
                                if (_oParent.CamposTRel_Validar_Valor("_Estado", value, this))
                                {
                                    value = _cEstado;
                                }
                            }
                            this._cEstado = value;
                        }
                    }
                }

                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                public string _Nombre { get { return _cNombre; } set { _cNombre = value; } }

                public bool _EstadoDefecto
                {
                    get { return _bDefecto;  }
                    set
                    {
                        // Setting true first clears the flag on every row through the parent, this
                        // row included, and then sets this row, so marking row B after row A
                        // leaves only B marked. Setting false calls nothing, so the clearing pass
                        // does not recurse; a parent has to be set before true is assigned.
                        if (value)
                        {
                            _oParent._DesmarcaEstadosDefecto();
                        }

                        _bDefecto = value;
                    }
                }

                public bool _EstadoCierre
                {
                    get { return _bCierre; }
                    set
                    {
                        // Keeps a single closing state in the same way _EstadoDefecto keeps a
                        // single default.
                        if (value)
                        {
                            _oParent._DesmarcaEstadoCierre();
                        }

                        _bCierre = value;
                    }
                }

                private string _cNombre = "";
                private string _cEstado = "";
                private string _cEmpresa = "";
                private string _cTipoServicio = "";

                public object _Parent
                {
                    get
                    {
                        return _oParent;
                    }

                    set
                    {
                        _oParent = (EstadosTipo)value;
                    }
                }

                public EstadoTipo()
                {
                    _cEmpresa = Convert.ToString(global._GetVariable("wc_empresa"));
                }

                /// <summary>
                /// A row counts as filled only when its state is not blank.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrEmpty(this._Estado.Trim());
                }
            }

            private void _DesmarcaEstadosDefecto()
            {
                // Clears the flag on a copy of the rows, so the setters run on each row without
                // touching the collection being iterated.
                _Items.ToList().ForEach(f => f._EstadoDefecto = false);
            }

            private void _DesmarcaEstadoCierre()
            {
                _Items.ToList().ForEach(f => f._EstadoCierre = false);
            }

            public bool _ContainsEstado(string tcEstado)
            {
                tcEstado = tcEstado.Trim();
                // Both sides are trimmed, so " A1 " matches "A1".
                return _Items.Where(loItem => loItem._Estado.Trim() == tcEstado).Count() > 0;
            }
        }


        private void Inicializar()
        {
            _Clave = "Codigo";
            this._DataBase = "SERVICES";
            this._Tabla = "tiposerv";
            this._TituloMantenimiento = "Mantenimiento de Tipo de Servicios";
            this._Pantalla = "tiposerv";
            this._FormManteBaseType = typeof(frmTipoServicio);
            // The empty code passes through the padding setter unchanged.
            _Codigo = string.Empty;
        }

        public override void _Load()
        {
            base._Load();
            // The templates are dropped after every load so they are rebuilt with the newly loaded
            // code.
            _oReportTemplates = null;
        }

        public override bool _Save()
        {
            // The additional fields and templates are saved only after the base record saves;
            // their own results do not change the returned value. The field values are then
            // created by _CreateValuesCampos.
            if (base._Save())
            {
                _ListCamposAdicionales._Save();
                _ReportTemplates._Save();
                ((ListCamposAdicionalesTipoServicio)this._ListCamposAdicionales)._CreateValuesCampos(null);
                return true;
            }
            return false;
        }

        private bool _CanDelete()
        {
            var loDt = new DataTable();
            string cNumeros = string.Empty;
            _Error_Message = "";
            // The query returns one row with the number of services that use this type and their
            // highest NUMERO, the second column being unnamed and read by position.
            DB.SQLExec(string.Format("SELECT COUNT(*) AS registros, Max(NUMERO) FROM {0}  WHERE TIPOSERV = {1}", DB.SQLDatabase("SERVICES", "C_SERVICIOS"), DB.SQLString(_Codigo)), ref loDt);
            var lstServi = loDt.AsEnumerable().Where(y => y.Field<int>("registros") != 0).ToList();
            if (lstServi.Count > 0)
            {
                for (int i = 0; i < lstServi.Count(); i++)
                {
                    if (!string.IsNullOrWhiteSpace(cNumeros))
                    {
                        cNumeros += " y ";
                    }
                    // When three services use the type and the highest number is 120, the message
                    // names 120 only.
                    cNumeros += Convert.ToString(lstServi[i][1]);
                }

                _Error_Message = "Este código de tipo de servicio está asignado al servicio número " + cNumeros.Trim() + ". No se puede borrar el tipo de servicio.";
            }
            // Deletion is allowed only when no message has been set; the message starts empty on
            // every call.
            return string.IsNullOrEmpty(_Error_Message);
        }
        public EstadosTipo _EstadosTipo
        {
            get
            {
                // The list is created on first use and reloaded whenever its type key no longer
                // equals _Codigo; every read also registers it with _AddManteTRel.
                if (_oEstadosTipo == null)
                {
                    _oEstadosTipo = new EstadosTipo(_Codigo);
                    _oEstadosTipo._Load();
                }
                else
                    if (Convert.ToString(_oEstadosTipo._Claves._TipoServicio._Valor) != this._Codigo)
                    {
                        _oEstadosTipo._Claves._TipoServicio._Valor = _Codigo;
                        _oEstadosTipo._Load();
                    }

                this._AddManteTRel(this._oEstadosTipo);

                return _oEstadosTipo;
            }
        }
        /// <summary>
        /// Este metodo se usa en el filtro de los listados creados con SAGE Reports
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string cParamKey = "";

            Dictionary<string, object> oListFiltros;
            // An explicit CamposAdicionales = false starts from an empty dictionary; a missing key
            // or null parameters use the additional-field filters.
            if (tdicParametros != null && tdicParametros.ContainsKey("CamposAdicionales") && !Convert.ToBoolean(tdicParametros["CamposAdicionales"]))
            {
                oListFiltros = new Dictionary<string, object>();
            }
            else
            {
                oListFiltros = _ListCamposAdicionales._Obtener_Filtros_SageReports(null);
            }

            if (tdicParametros != null && tdicParametros.ContainsKey("ParamKey"))
            {
                cParamKey = Convert.ToString(tdicParametros["ParamKey"]).Trim();
            }
            // ParamKey is added as a suffix to both keys, so "2" gives wc_CodigoTipoServicio2 and
            // wc_NombreTipoServicio2.
            oListFiltros.Add(string.Format("wc_CodigoTipoServicio{0}",cParamKey), _Codigo);
            oListFiltros.Add(string.Format("wc_NombreTipoServicio{0}", cParamKey), _Nombre);

            return oListFiltros;
        }

        public string _GetEstadoDefecto()
        {
            // Uses the state marked as default for this type, then the default in the services
            // configuration, and otherwise an empty string.
            return _GetEstado(_EstadoDefecto, SERVICES._ServicesConfig._EstadoDefecto);
        }
        public string _GetEstadoCierre()
        {
            return _GetEstado(_EstadoCierre, SERVICES._ServicesConfig._EstadoCierre);
        }

        private string _GetEstado(string tcEstado, string tcEstadoConfig)
        {
            string lcEstado = "";
            // A null or empty value from the type passes to the configuration value, and when both
            // are empty the result is "".
            if (!string.IsNullOrEmpty(tcEstado))
            {
                lcEstado = tcEstado;
            }
            else
            {
                if (!string.IsNullOrEmpty(tcEstadoConfig))
                {
                    lcEstado = tcEstadoConfig;
                }
            }
            return lcEstado;
        }

        public string _GetSQLFiltroEstados(string tcCondicionDefecto)
        {
            // With at least one state and a non-empty code, the given condition is replaced by a
            // filter on the states listed in SERV_EST for this type and the global company;
            // otherwise it is returned unchanged.
            if (_EstadosTipo.Count() > 0 && !string.IsNullOrEmpty(_Codigo))
            {
                tcCondicionDefecto = string.Format(" CODIGO IN (SELECT ESTADO FROM {0} WHERE TIPO_SER = {1} AND EMPRESA = {2}) ", DB.SQLDatabase(this._DataBase, "SERV_EST"), DB.SQLString(_Codigo), DB.SQLString(global._GetVariable("wc_empresa")));
            }
            return tcCondicionDefecto;
        }
        public override bool _Delete()
        {
            // _CanDelete runs first, so a type still in use is never deleted; the additional
            // fields and templates are deleted only after the base delete succeeds.
            if (_CanDelete() && base._Delete())
            {
                _ListCamposAdicionales._Delete();
                _ReportTemplates._Delete();
                return true;
            }
            return false;
        }
    }


}
