/*
 * Maintains electronic invoice templates for the current company. A template is a header row in
 * PLEFACT_C of the COMUNES database, and its detail lines live in PLEFACT_D, held by the nested
 * LineasPlantillaFactElec collection. Header fields are read and written through the inherited
 * _lisCampos dictionary, and most accessors fall back to a default when the field is absent. The
 * line collection is built lazily by _LoadLineas and linked back to this header; _Load refreshes
 * it and _Save writes it only after the header saves. New line sets are copied from a base
 * template chosen by format, and deletion is refused while CLIENTES or CFGFACT origins reference
 * the template.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.docsven.Forms;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docsven
{
    public class PlantillasFactElec : ewMante
    {
        LineasPlantillaFactElec _oLineasPlantilla;

        /// <summary>
        /// Company code, read once from the global variable when the instance is created; it feeds
        /// the navigation and browser filters and is stamped into the EMPRESA field.
        /// </summary>
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Company defaults for template format and the xsig option, taken from the invoice
        /// configuration; _New copies them into each new record.
        /// </summary>
        int _nFormatoEmp = Convert.ToInt32(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_format"));
        bool _lXsig = Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_xsig"));

        /// <summary>
        /// The getter also writes the cached company code into EMPRESA, so reading it needs that
        /// field to exist. The setter ignores the assigned value and always writes the cached code,
        /// and only when EMPRESA exists.
        /// </summary>
        public string _Empresa
        {
            get
            {
                _lisCampos["EMPRESA"]._NewVal = _cEmpresa;
                return _cEmpresa;
            }
            set
            {
                if (_lisCampos.ContainsKey("EMPRESA"))
                {
                    _lisCampos["EMPRESA"]._NewVal = _cEmpresa;
                }
            }
        }

        /// <summary>
        /// A value of -1 means the pad length is not set yet; the first assignment to _Codigo fixes
        /// it at 10.
        /// </summary>
        int _nContadorLen = -1;
        string _cCodigo = string.Empty;
        public string _Codigo
        {
            get
            {
                if (_lisCampos.ContainsKey("CODIGO"))
                {
                    return _lisCampos["CODIGO"]._NewVal.ToString();
                }
                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("CODIGO"))
                {
                    if (_nContadorLen == -1)
                    {
                        _nContadorLen = 10;
                    }

                    // Non-blank codes are trimmed and left-padded with zeros, e.g. " 42 " becomes
                    // "0000000042". Codes longer than 10 characters are kept whole, because
                    // PadLeft never truncates. Null or blank values are stored as given.
                    if ((_nContadorLen > 0) && ((value != null) && !string.IsNullOrWhiteSpace(value)))
                    {
                        value = value.Trim().PadLeft(_nContadorLen, '0');
                    }

                    _lisCampos["CODIGO"]._NewVal = value;

                    // para tablas multiempresa --> hacerlo aqui
                    this._Empresa = _cEmpresa;
                }
                // asignar en la base siempre, se haya encontrado o no el campo
                // (puede ser que asigne codigo a un mantenimiento que no tenga el campo en la tabla principal)
                base._Codigo = value;
            }
        }

        /// <summary>
        /// Typed views over header fields: each returns false (or 0 for _Formato) when the field is
        /// missing, and each setter does nothing in that case.
        /// </summary>
        public bool _FaceB2B
        {
            get
            {
                if (!_lisCampos.ContainsKey("FACEB2B")) return false;
                return Convert.ToBoolean(_lisCampos["FACEB2B"]._NewVal);
            }
            set { if (_lisCampos.ContainsKey("FACEB2B")) _lisCampos["FACEB2B"]._NewVal = value; }
        }
        public bool _Xsig
        {
            get
            {
                if (!_lisCampos.ContainsKey("XSIG")) return false;
                return Convert.ToBoolean(_lisCampos["XSIG"]._NewVal);
            }
            set { if (_lisCampos.ContainsKey("XSIG")) _lisCampos["XSIG"]._NewVal = value; }
        }
        public int _Formato
        {
            get
            {
                if (!_lisCampos.ContainsKey("TIPO")) return 0;
                // TIPO is converted through Int16, so a stored value outside the Int16 range
                // throws instead of being returned.
                return Convert.ToInt16(_lisCampos["TIPO"]._NewVal);
            }
            set { if (_lisCampos.ContainsKey("TIPO")) _lisCampos["TIPO"]._NewVal = value; }
        }
        public bool _RegBase50
        {
            get
            {
                if (!_lisCampos.ContainsKey("REGBASE50")) return false;
                return Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }
            set { if (_lisCampos.ContainsKey("REGBASE50")) _lisCampos["REGBASE50"]._NewVal = value; }
        }

        /// <summary>
        /// Every read goes through _LoadLineas, so the collection is created on first access and
        /// reloaded if the header code changed since its last load.
        /// </summary>
        public LineasPlantillaFactElec _Lineas
        {
            get
            {
                _LoadLineas();
                return _oLineasPlantilla;
            }
        }

        public PlantillasFactElec()
        {
            _Inicializar_Constructor("");
        }

        public PlantillasFactElec(string tcCodigo)
        {
            _Inicializar_Constructor(tcCodigo);
        }

        /// <summary>
        /// Shared by both constructors: sets key, database, table, screen and name field, then
        /// filters navigation and the browser by company. _Codigo is assigned last, after that
        /// metadata is in place.
        /// </summary>
        private void _Inicializar_Constructor(string tcCodigo = "")
        {
            _GestionarCampoEmpresa = true;

            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "PLEFACT_C";
            _TituloMantenimiento = "Mantenimiento de plantillas de factura electrónica";
            _Pantalla = "PLEFACT";
            _Campo_Nombre = "NOMBRE";
            Navegacion._Condicion = "EMPRESA = " + DB.SQLString(_cEmpresa);

            _Browser_Campos = "codigo,nombre";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Campo_Predet = "nombre";
            // The browser also hides rows whose regbase50 flag is true, so only rows with the flag
            // false are offered for selection.
            _Browser_Condicion = "empresa = " + DB.SQLString(_cEmpresa) + " and regbase50 = " + DB.SQLFalse();

            // para gestionar el tipo de mantenimiento en el browser de relacion
            _FormManteBaseType = typeof(frmPlantillasFactElec);

            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Applies the company's default format and xsig flag after the base has prepared the new
        /// record.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            _Formato = _nFormatoEmp;
            _Xsig = _lXsig;
        }

        /// <summary>
        /// After the header loads, existing lines are reloaded under the current company and code
        /// only when they are bound to a grid. Otherwise they are dropped, so the next _Lineas
        /// access rebuilds them for the new header.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            if (_oLineasPlantilla != null)
            {
                if (_oLineasPlantilla._Grid != null)
                {
                    _oLineasPlantilla._Claves._Empresa._Valor = _cEmpresa;
                    _oLineasPlantilla._Claves._Codigo._Valor = _Codigo;
                    _oLineasPlantilla._Load();
                }
                else
                {
                    _oLineasPlantilla = null;
                }
            }
        }

        /// <summary>
        /// On first use, creates the lines for the current code and links them to this header. It
        /// registers them as a related maintenance only when the code is non-blank. Later calls
        /// reload only when the stored key code differs from _Codigo.
        /// </summary>
        public void _LoadLineas()
        {
            if (_oLineasPlantilla == null)
            {
                _oLineasPlantilla = new LineasPlantillaFactElec(_Codigo);
                _oLineasPlantilla._ewMantePrincipal = this;
                _oLineasPlantilla._Load();
                if (!string.IsNullOrWhiteSpace(_Codigo))
                {
                    _AddManteTRel(_oLineasPlantilla);
                }
            }
            else if (Convert.ToString(_oLineasPlantilla._Claves._Codigo._Valor) != _Codigo)
            {
                _oLineasPlantilla._Claves._Codigo._Valor = _Codigo;
                _oLineasPlantilla._Load();
            }
        }

        /// <summary>
        /// Runs ValidSave first and stops with false if it fails. A record being entered as new is
        /// forced to RegBase50 false. Lines are saved only when the header save succeeds and the
        /// lines were loaded; any failure makes the result false.
        /// </summary>
        public override bool _Save()
        {
            bool lbRet = true;
            if (!this.ValidSave())
            {
                return false;
            }
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo) { _RegBase50 = false; }
            //  llamamos al método básico de la clase
            if (base._Save())
            {
                if (_oLineasPlantilla != null)
                {
                    if (!_oLineasPlantilla._Save())
                    {
                        lbRet = false;
                    }
                }
            }
            else
            {
                lbRet = false;
            }
            return lbRet;
        }

        /// <summary>
        /// Sets the format first, because the parameterless overload picks the base template from
        /// _Formato.
        /// </summary>
        public void _CrearLineasNuevaPlantilla(int tnFormato)
        {
            _Formato = tnFormato;
            _CrearLineasNuevaPlantilla();
        }

        /// <summary>
        /// Empties the lines, loading them first if needed, then copies every PLEFACT_D row of a
        /// base template into new items. Format 3 maps to eFact_32 and 4 to eFact_322; any other
        /// value keeps the initial eFact_32.
        /// </summary>
        public void _CrearLineasNuevaPlantilla()
        {
            if (_oLineasPlantilla == null)
            {
                _LoadLineas();
                _oLineasPlantilla._Clear();
            }
            else
            {
                _oLineasPlantilla._Clear();
            }

            string lcCodigoPlantillaBase = "eFact_32";

            switch (_Formato)
            {
                case 3:
                    lcCodigoPlantillaBase = "eFact_32";
                    break;
                case 4:
                    lcCodigoPlantillaBase = "eFact_322";
                    break;
                default:
                    break;
            }
            DataTable loTable = new DataTable();
            // Only the template code filters this query; each returned row becomes one new line.
            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "PLEFACT_D") + " WHERE codigo = " + DB.SQLString(lcCodigoPlantillaBase), ref loTable);

            foreach (DataRow loRow in loTable.Rows)
            {
                // Every copied line gets this header's code in place of the base template's, and
                // RegBase50 false. Convert.ToInt32 and Convert.ToBoolean throw on DBNull in linea,
                // ordenxml, modif, redondeo or decimales.
                LineasPlantillaFactElec.LineaPlantillaFactElec loLinea = _oLineasPlantilla._NewItem();
                loLinea._Codigo = _Codigo;
                loLinea._Linea = Convert.ToInt32(loRow["linea"]);
                loLinea._OrdenXml = Convert.ToInt32(loRow["ordenxml"]);
                loLinea._CampoXml = Convert.ToString(loRow["campoxml"]);
                loLinea._PadreXml = Convert.ToString(loRow["padrexml"]);
                loLinea._Descripcion = Convert.ToString(loRow["descripcio"]);
                loLinea._DescripcionPadre = Convert.ToString(loRow["descpadre"]);
                loLinea._Valor = Convert.ToString(loRow["valor"]);
                loLinea._Modif = Convert.ToBoolean(loRow["modif"]);
                loLinea._Redondeo = Convert.ToBoolean(loRow["redondeo"]);
                loLinea._DecimalesRedondeo = Convert.ToInt32(loRow["decimales"]);
                loLinea._RegBase50 = false;
            }
            FUNCTIONS._DisposeDatatable(loTable);
        }

        /// <summary>
        /// Refuses deletion while _Existen_Registros finds this template used from CLIENTES or
        /// CFGFACT, and sets the user message in that case. Related maintenances are cleared before
        /// the base delete, and the lines are then deleted explicitly.
        /// </summary>
        public override bool _Delete()
        {
            bool lbRet = true;

            List<string> loOrigenes = new List<string>();
            loOrigenes.Add("CLIENTES");
            loOrigenes.Add("CFGFACT");
            lbRet = !_Existen_Registros("GESTION", loOrigenes, "PLEFACT");
            if (!lbRet)
            {
                _Error_Message = "Este código de plantilla está siendo utilizado en algún cliente o en la configuración de empresa. No se puede eliminar la plantilla.";
                return false;
            }
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo) { _RegBase50 = false; }

            _ListewManteTRel.Clear();
            if (base._Delete())
            {
                if (_Lineas != null)
                {
                    // The line condition is cleared so that every line of the template is loaded
                    // and deleted, then restored afterwards.
                    string lcCondicionBak = _Lineas._Condicion;
                    _Lineas._Condicion = "";
                    _Lineas._Load();
                    _Lineas._Delete();
                    // devolver la condicion
                    _Lineas._Condicion = lcCondicionBak;
                }
            }
            else
            {
                // Message used when the base delete fails; the result is then false.
                _Error_Message = string.Format("Error al borrar la linea de plantilla de factura electrónica {0} ({1})", _Nombre, _Codigo);
                lbRet = false;
            }
            return lbRet;
        }

        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            // Delegates to the base duplication unchanged.
            return base._Duplicar(tcCodigo);
        }

        /// <summary>
        /// Writes only VALOR, REDONDEO and DECIMALES for each node, keyed by its company, code and
        /// line. An empty list returns true.
        /// </summary>
        public bool _SaveLineas(List<brinoria.interficies.INodoTreeView> toLineas)
        {
            bool lbRetorno = true;
            string lcSQL;
            foreach (var loLinea in toLineas)
            {
                lcSQL = "UPDATE " + brinoria.db.DB.SQLDatabase("COMUNES", "PLEFACT_D")
                                 + " SET VALOR = " + brinoria.db.DB.SQLString(loLinea._Valor) + ", "
                                 + " REDONDEO = " + brinoria.db.DB.SQLString(loLinea._Redondeo) + ", "
                                 + " DECIMALES = " + brinoria.db.DB.SQLString(loLinea._DecimalesRedondeo) + " "
                                 + " WHERE empresa = " + brinoria.db.DB.SQLString(loLinea._Empresa) + " "
                                 + " AND codigo = " + brinoria.db.DB.SQLString(loLinea._Codigo) + " "
                                 + " AND linea = " + brinoria.db.DB.SQLString(loLinea._Linea);
                // Because && short-circuits, once one update fails the later updates in the list
                // are not run. For example, if the second of five fails, lines three to five stay
                // unchanged and the result is false.
                lbRetorno = lbRetorno && brinoria.db.DB.SQLExec(lcSQL);
            }

            return lbRetorno;
        }

        private string _Obtener_numero()
        {
            string lcRetorno = "";
            return lcRetorno;
        }

        /// <summary>
        /// Returns true when any PLEFACT_C row has the given code. The query does not filter by
        /// company.
        /// </summary>
        private bool _Existe_Numero(string tcCocigo)
        {
            bool lbRetorno = false;
            string lcSQL;
            DataTable loTablaRet = new DataTable();
            lcSQL = " SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "PLEFACT_C") +
                    " WHERE codigo = " + DB.SQLString(tcCocigo) + " ";
            DB.SQLExec(lcSQL, ref loTablaRet);
            if (loTablaRet.Rows.Count != 0)
            {
                lbRetorno = true;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Two rules guard saving: FACeB2B cannot be used with format 3, and FACeB2B requires the
        /// xsig option. Only the first failing rule sets _Error_Message. For example, format 4 with
        /// FACeB2B and xsig passes, while format 3 with FACeB2B fails even when xsig is set.
        /// </summary>
        private bool ValidSave()
        {
            bool lbRetorno = true;

            if (_Formato == 3 && _FaceB2B)
            {
                this._Error_Message = "Debe activar el formato 3.2.2 si trabaja con FACeB2B.";
                lbRetorno = false;
            }
            else if (_FaceB2B && !_Xsig)
            {
                this._Error_Message = "Para activar FACeB2B es necesario marcar la opción de utilizar extensión .xsig.";
                lbRetorno = false;
            }

            return lbRetorno;
        }

        // ///////////////////////////////////////////////////////////////////////////////////
        // TRel Plantillas Factura electrónica
        // ///////////////////////////////////////////////////////////////////////////////////
        public class LineasPlantillaFactElec : ewManteTRel<LineasPlantillaFactElec.LineaPlantillaFactElec, LineasPlantillaFactElec.Clave>
        {
            public LineasPlantillaFactElec()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Sets the code filter so that loading returns only this template's lines.
            /// </summary>
            public LineasPlantillaFactElec(string tcCodigo)
            {
                CrearEstructura();
                _Claves._Codigo._Valor = tcCodigo;
            }

            private void CrearEstructura()
            {
                _DataBase = "COMUNES";
                _Tabla = "PLEFACT_D";
                _Condicion = "";
                _OrdenarPor = "ORDENXML";
                _Titulo_Browser = "Buscar Linea";

                // Each entry maps a property to its column, with visibility, update and edit
                // flags. In the grid, users can edit only Valor, Redondeo and Decimales.
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_OrdenXml", "OrdenXml", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Orden");
                _AddCampoTRel("_CampoXml", "CampoXml", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Campo");
                _AddCampoTRel("_PadreXml", "PadreXml", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Padre");
                _AddCampoTRel("_Valor", "Valor", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Valor");
                _AddCampoTRel("_Modif", "Modif", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Redondeo", "Redondeo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si);
                _AddCampoTRel("_DecimalesRedondeo", "Decimales", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si);
                _AddCampoTRel("_Descripcion", "Descripcio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Descripción");
                _AddCampoTRel("_DescripcionPadre", "Descpadre", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Descripción padre");
                _AddCampoTRel("_RegBase50", "RegBase50", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }

            /// <summary>
            /// Defino la clave de la tabla relacionada
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Linea { get; set; }

                /// <summary>
                /// Company and code act as filters, and the company defaults to the global company
                /// at construction. Linea is the per-row line number, starting at 0.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._Valor = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = true;
                    _Codigo._Valor = "";

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._Valor = 0;
                }
            }

            /// <summary>
            /// One template line as mapped by CrearEstructura; _DecimalesRedondeo starts at 2 until
            /// a value is assigned.
            /// </summary>
            public class LineaPlantillaFactElec : ILinTRel
            {
                private string _cEmpresa = string.Empty;
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                private string _cCodigo = string.Empty;
                public string _Codigo
                {
                    get { return _cCodigo; }
                    set { _cCodigo = value; }
                }

                private int _nLinea;
                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                private int _nOrdenXml;
                public int _OrdenXml
                {
                    get { return _nOrdenXml; }
                    set { _nOrdenXml = value; }
                }

                private string _cCampoXml = string.Empty;
                public string _CampoXml
                {
                    get { return _cCampoXml; }
                    set
                    {
                        if (_cCampoXml != value)
                        {
                            _cCampoXml = value;
                        }
                    }
                }

                private string _cPadreXml = string.Empty;
                public string _PadreXml
                {
                    get { return _cPadreXml; }
                    set { _cPadreXml = value; }
                }

                private string _cValor = string.Empty;
                public string _Valor
                {
                    get { return _cValor; }
                    set { _cValor = value; }
                }

                private bool _lRedondeo;
                public bool _Redondeo
                {
                    get { return _lRedondeo; }
                    set { _lRedondeo = value; }
                }

                private int _nDecimalesRedondeo = 2;
                public int _DecimalesRedondeo
                {
                    get { return _nDecimalesRedondeo; }
                    set { _nDecimalesRedondeo = value; }
                }

                private bool _lModif;
                public bool _Modif
                {
                    get { return _lModif; }
                    set { _lModif = value; }
                }

                private string _cDescripcion = string.Empty;
                public string _Descripcion
                {
                    get { return _cDescripcion; }
                    set { _cDescripcion = value; }
                }

                private string _cDescripcionPadre = string.Empty;
                public string _DescripcionPadre
                {
                    get { return _cDescripcionPadre; }
                    set { _cDescripcionPadre = value; }
                }

                private LineasPlantillaFactElec loParent;
                public object _Parent
                {
                    get { return this.loParent; }
                    // The assigned object is cast to LineasPlantillaFactElec; any other non-null
                    // type throws InvalidCastException.
                    set { this.loParent = (LineasPlantillaFactElec)value; }
                }

                bool _lRegBase50 = false;
                public bool _RegBase50
                {
                    get { return _lRegBase50; }
                    set { _lRegBase50 = value; }
                }

                public LineaPlantillaFactElec()
                {
                }

                /// <summary>
                /// A row counts as filled when code, XML field or XML parent is non-empty. A row
                /// with only Valor set counts as empty.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (_Codigo != "") || (_CampoXml != "") || (_PadreXml != "");
                }
            }
        }
    }
}
