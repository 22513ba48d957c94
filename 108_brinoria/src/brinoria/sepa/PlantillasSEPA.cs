/*
 * Manages SEPA templates per company: a header row in PLSEPA_C with its detail lines in PLSEPA_D,
 * exposed through a nested line collection. The header keeps the current company in _cEmpresa and
 * mirrors it and the code into the field dictionary, so the header and its lines stay keyed by the
 * same company and code. _LoadLineas lazily builds the line collection, reloads it when the code
 * changes, and registers it as a related set. When a new template is saved, the header is written
 * first, then base lines are copied from PLSEPA_D rows flagged regbase50 for the chosen template
 * type. Deleting runs the base delete first and only then removes every line.
 */
using System;
using System.Collections.Generic;
using brinoria.@global;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using System.ComponentModel;

namespace brinoria.sepa
{
    public class PlantillasSEPA : ewMante
    {
        public enum TipoPlantilla
        {
            [Description("Transferencias Euros")]
            TRANS_EURO = 3,
            [Description("Transferencias SEPA")]
            TRANS_SEPA = 4,
            [Description("Adeudos")]
            ADEUDOS = 5,
            [Description("Cheques")]
            CHEQUES = 6
        }

        /// <summary>
        /// The getter also writes _cEmpresa into the EMPRESA field before returning it. The setter
        /// stores _cEmpresa into that field, not the incoming value, which is how _Codigo's setter
        /// refreshes the company alongside the code.
        /// </summary>
        public string _Empresa
        {
            get
            {
                this._lisCampos["EMPRESA"]._NewVal = this._cEmpresa;
                return this._cEmpresa;
            }
            set
            {
                if (this._lisCampos.ContainsKey("EMPRESA"))
                {
                    this._lisCampos["EMPRESA"]._NewVal = this._cEmpresa;
                }
            }
        }
        /// <summary>
        /// Returns an empty string when the CODIGO field is not defined. Setting it writes the
        /// field, refreshes EMPRESA through _Empresa, and always forwards the value to the base
        /// class, even when the field is absent.
        /// </summary>
        public string _Codigo
        {
            get
            {
                if (this._lisCampos.ContainsKey("CODIGO"))
                    return this._lisCampos["CODIGO"]._NewVal.ToString();
                return string.Empty;
            }
            set
            {
                if (this._lisCampos.ContainsKey("CODIGO"))
                {
                    this._lisCampos["CODIGO"]._NewVal = value;
                    this._Empresa = this._cEmpresa;
                }
                base._Codigo = value;
            }
        }

        /// <summary>
        /// Template format as stored in TIPOPLANT, read through Convert.ToInt16; 0 when the field
        /// is missing. The values used are those of TipoPlantilla (3 to 6).
        /// </summary>
        public int _Formato
        {
            get
            {
                if (!this._lisCampos.ContainsKey("TIPOPLANT"))
                    return 0;
                return Convert.ToInt16(this._lisCampos["TIPOPLANT"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("TIPOPLANT"))
                {
                    this._lisCampos["TIPOPLANT"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Parses the numeric format as text, so a _Formato of 5 gives "5" and then ADEUDOS.
        /// Enum.Parse accepts numeric strings that match no member, so a 0 from a missing field
        /// comes back as an unnamed value rather than an exception.
        /// </summary>
        public PlantillasSEPA.TipoPlantilla _TipoPlantilla
        {
            get { return (PlantillasSEPA.TipoPlantilla)Enum.Parse(typeof(PlantillasSEPA.TipoPlantilla), Convert.ToString(this._Formato)); }
        }

        /// <summary>
        /// Flag for base (reference) templates; false when the field does not exist. New templates
        /// are forced to false in _Save, and the browser hides rows where it is set.
        /// </summary>
        public bool _RegBase50
        {
            get
            {
                if (!this._lisCampos.ContainsKey("REGBASE50"))
                    return false;
                return Convert.ToBoolean(this._lisCampos["REGBASE50"]._NewVal);
            }
            set
            {
                if (this._lisCampos.ContainsKey("REGBASE50"))
                {
                    this._lisCampos["REGBASE50"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the company is already read from
        /// the global variable "wc_empresa" when _Inicializar_Constructor builds its SQL
        /// conditions.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cCodigo = string.Empty;

        /// <summary>
        /// Every read goes through _LoadLineas, so it creates the collection on first use, reloads
        /// it if the header code has changed, and registers it again as a related set.
        /// </summary>
        public LineasPlantillaSEPA _Lineas
        {
            get
            {
                _LoadLineas();
                return _oLineasPlantilla;
            }
        }

        /// <summary>
        /// Null until _LoadLineas first builds it; _Load sets it back to null when it has no grid,
        /// forcing a fresh build next time.
        /// </summary>
        private LineasPlantillaSEPA _oLineasPlantilla;

        public PlantillasSEPA()
        {
            _Inicializar_Constructor("");
        }

        public PlantillasSEPA(string tcCodigo)
        {
            _Inicializar_Constructor(tcCodigo);
        }

        /// <summary>
        /// Configures table, key, screen and browser. Both the navigation and browser conditions
        /// restrict rows to the current company, and the browser also excludes base templates. The
        /// code is assigned last, after the key field and table are set.
        /// </summary>
        private void _Inicializar_Constructor(string tcCodigo = "")
        {
            _GestionarCampoEmpresa = true;
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "PLSEPA_C";
            _TituloMantenimiento = "Mantenimiento de plantillas SEPA";
            _Pantalla = "PLSEPA";
            _Campo_Nombre = "NOMBRE";
            Navegacion._Condicion = "EMPRESA = " + DB.SQLString(this._cEmpresa);
            _Browser_Campos = "codigo,nombre";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Campo_Predet = "nombre";
            _Browser_Condicion = "empresa = " + DB.SQLString(this._cEmpresa) + " and regbase50 = " + DB.SQLFalse();
            _FormManteBaseType = typeof(brinoria.sepa.Forms.frmPlantillasSEPA);
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// New templates default to ADEUDOS, i.e. a _Formato of 5.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            _Formato = (int)PlantillasSEPA.TipoPlantilla.ADEUDOS;
        }

        /// <summary>
        /// After the header loads, an existing line collection with a grid is re-keyed to the
        /// current company and code and reloaded so the grid shows the new header's lines. One
        /// without a grid is discarded instead.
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
        /// On first use the collection is created with the header as its principal and loaded.
        /// Afterwards it is reloaded only when its code key differs from _Codigo, e.g. after
        /// navigating from template A1 to A2.
        /// </summary>
        public void _LoadLineas()
        {
            if (_oLineasPlantilla == null)
            {
                _oLineasPlantilla = new LineasPlantillaSEPA(this._Codigo) { _ewMantePrincipal = this };
                _oLineasPlantilla._Load();
            }
            else if (Convert.ToString(_oLineasPlantilla._Claves._Codigo._Valor) != this._Codigo)
            {
                _oLineasPlantilla._Claves._Codigo._Valor = this._Codigo;
                _oLineasPlantilla._Load();
            }
            _AddManteTRel(_oLineasPlantilla);
        }

        /// <summary>
        /// For a new template the base flag is cleared before the header is written. Lines are
        /// handled only if the header save succeeds, and the method's result reflects the header
        /// save alone.
        /// </summary>
        public override bool _Save()
        {
            bool llRetorno = true;
            if (!this.ValidSave())
                return false;

            //Save de la cabecera (base de datos y colecciones)
            if (this._Estado == _EstadosMantenimiento.EntrandoNuevo)
            {
                this._RegBase50 = false;                
            }
            llRetorno = base._Save();

            //Save de líneas a plantilla
            if (llRetorno)
            {
                // For a new template, base lines are copied from PLSEPA_D. The codigo filter uses
                // the enum name, not the number: a format of 5 looks up rows whose codigo is
                // 'ADEUDOS'. The query does not filter on company.
                if (this._Estado == _EstadosMantenimiento.EntrandoNuevo)
                {
                    DataTable loTab = new DataTable();
                    this._LoadLineas();
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "PLSEPA_D") + " WHERE regbase50 = 1 AND codigo = " + DB.SQLString(Convert.ToString(this._TipoPlantilla)), ref loTab);

                    foreach (DataRow loRow in loTab.Rows)
                    {
                        // Each copied row becomes a new line under the new code, keeps its line
                        // number and content, and is stored with RegBase50 false so it counts as a
                        // user line rather than a base one.
                        brinoria.sepa.PlantillasSEPA.LineasPlantillaSEPA.LineaPlantillaSEPA loLinea = this._oLineasPlantilla._NewItem();
                        loLinea._Codigo = this._Codigo;
                        loLinea._Linea = Convert.ToInt32(loRow["linea"]);
                        loLinea._Campo = Convert.ToString(loRow["campo"]);
                        loLinea._Nodo = Convert.ToString(loRow["nodo"]);
                        loLinea._NodoGrupo = Convert.ToString(loRow["nodogrupo"]);
                        loLinea._Bloque = Convert.ToString(loRow["bloque"]);
                        loLinea._PadreXml = Convert.ToString(loRow["padrexml"]);
                        loLinea._Descripcion = Convert.ToString(loRow["descripcio"]);
                        loLinea._Valor = Convert.ToString(loRow["valor"]);
                        loLinea._TipoCampo = Convert.ToInt32(loRow["tipocampo"]);
                        loLinea._ValLista = Convert.ToString(loRow["vallista"]);
                        loLinea._TipoPlant = Convert.ToInt32(loRow["tipoplant"]);
                        loLinea._Modif = Convert.ToBoolean(loRow["modif"]);
                        loLinea._RegBase50 = false;
                    }
                }
                // Saves whatever lines the collection holds, including those just copied, after
                // the header exists.
                if (this._oLineasPlantilla != null)
                    this._oLineasPlantilla._Save();
            }

            return llRetorno;
        }

        public override bool _Delete()
        {
            bool llRetorno = true;
            if (this._Estado == _EstadosMantenimiento.EntrandoNuevo)
            {
                this._RegBase50 = false;
            }
            // The related sets are cleared before the base delete, so that delete does not act on
            // the line collection; the lines are removed explicitly afterwards.
            this._ListewManteTRel.Clear();
            if (base._Delete())
            {
                //Borrar lineas
                if (this._Lineas != null)
                {
                    // The collection's condition is saved, emptied so the reload fetches every
                    // line for the keys, and restored after the delete so later loads keep their
                    // filter.
                    string lcCondicion = this._Lineas._Condicion;
                    this._Lineas._Condicion = "";
                    this._Lineas._Load();
                    this._Lineas._Delete();
                    this._Lineas._Condicion = lcCondicion;
                }
            }
            else
            {
                // On a failed header delete no lines are touched, and the message names the
                // template by name and code.
                this._Error_Message = string.Format("Error al borrar la plantilla SEPA {0} ({1})", this._Nombre, this._Codigo);
                llRetorno = false;
            }

            return llRetorno;
        }

        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            return base._Duplicar(tcCodigo);
        }

        /// <summary>
        /// Writes only the valor column of each node, matching it by company, code and line.
        /// Because of the &amp;&amp; short-circuit, once one update fails the remaining updates are
        /// not executed and false is returned. An empty list returns true.
        /// </summary>
        public bool _SaveLineas(List<brinoria.interficies.INodoTreeView> toLineas)
        {
            bool llRetorno = true;
            string lcSql = "";
            foreach (brinoria.interficies.INodoTreeView loLinea in toLineas)
            {
                lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "PLSEPA_D") +
                    " SET valor = " + DB.SQLString(loLinea._Valor) + 
                    " WHERE empresa = " + DB.SQLString(loLinea._Empresa) +
                    " AND codigo = " + DB.SQLString(loLinea._Codigo) +
                    " AND linea = " + DB.SQLString(loLinea._Linea);
                llRetorno = llRetorno && DB.SQLExec(lcSql);
            }
            return llRetorno;
        }

        /// <summary>
        /// True when any PLSEPA_C row has this code; the query does not filter by company, so a
        /// code used by another company also counts.
        /// </summary>
        private bool _Existe_Numero(string tcCocigo)
        {
            bool llRetorno = false;

            DataTable tablaConsulta = new DataTable();
            DB.SQLExec(" SELECT codigo" +
                       " FROM " + DB.SQLDatabase("COMUNES", "PLSEPA_C") + 
                       " WHERE codigo = " + DB.SQLString(tcCocigo)+ " ", ref tablaConsulta);

            if (tablaConsulta.Rows.Count != 0)
            {
                llRetorno = true;
            }

            return llRetorno;
        }

        /// <summary>
        /// Returns true in every case, so _Save never stops at this check.
        /// </summary>
        private bool ValidSave()
        {
            bool llRetorno = true;
            return llRetorno;
        }

        #region CLASE LineasPlantillaSEPA

        /// <summary>
        /// Line collection over PLSEPA_D, sorted by node group and then line number. Its rows are
        /// filtered by the company and code keys in Clave.
        /// </summary>
        public class LineasPlantillaSEPA : ewManteTRel<LineasPlantillaSEPA.LineaPlantillaSEPA, LineasPlantillaSEPA.Clave>
        {
            public LineasPlantillaSEPA()
            {
                CrearEstructura();
            }

            public LineasPlantillaSEPA(string tcCodigo)
            {
                CrearEstructura();
                this._Claves._Codigo._Valor = tcCodigo;
            }

            /// <summary>
            /// Each column is registered as property name, database column, visibility,
            /// updatability, editability, grid title and type. All columns are written on save, but
            /// only _Valor can be edited in the grid. The description maps to the column
            /// "Descripcio", the same name _Save reads when copying base rows.
            /// </summary>
            private void CrearEstructura()
            {
                //Tabla
                this._DataBase = "COMUNES";
                this._Tabla = "PLSEPA_D";
                this._Condicion = "";
                this._OrdenarPor = "NODOGRUPO,LINEA";

                //Browser de LINEA
                this._Titulo_Browser = "Buscar Linea";

                //Columnas   
                base._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_Campo", "Campo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Campo", gridColumnsTypes.Texto);
                base._AddCampoTRel("_Nodo", "Nodo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Nodo", gridColumnsTypes.Texto);
                base._AddCampoTRel("_NodoGrupo", "NodoGrupo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Nodo Grupo", gridColumnsTypes.Texto);
                base._AddCampoTRel("_PadreXml", "PadreXml", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Padre", gridColumnsTypes.Texto);
                base._AddCampoTRel("_Bloque", "Bloque", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Bloque", gridColumnsTypes.Texto);                
                base._AddCampoTRel("_Valor", "Valor", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Valor", gridColumnsTypes.Texto);
                base._AddCampoTRel("_Descripcion", "Descripcio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Descripción", gridColumnsTypes.Texto);
                base._AddCampoTRel("_RegBase50", "RegBase50", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_Modif", "Modif", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_TipoPlant", "TipoPlant", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_TipoCampo", "TipoCampo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
                base._AddCampoTRel("_ValLista", "ValLista", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Company and code act as filters on the lines; _Linea is the line-number field. The
            /// company starts as the global "wc_empresa" and the code empty until the owner sets
            /// it.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._Valor = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = true;
                    _Codigo._Valor = "";

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;
                    _Linea._Valor = 0;
                }
            }

            /// <summary>
            /// One PLSEPA_D row. Its properties are the names registered in CrearEstructura, so
            /// renaming one would break that mapping.
            /// </summary>
            public class LineaPlantillaSEPA : brinoria.interficies.ILinTRel
            {
                public LineaPlantillaSEPA()
                {
                    
                }
                
                /// <summary>
                /// A row counts as filled when it has a code, a field or a node group; a row with
                /// only a value or description counts as empty.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (this._Codigo != "" || this._Campo != "" || this._NodoGrupo != "");
                }

                public string _Empresa
                {
                    get
                    {
                        return _cEmpresa;
                    }
                    set
                    {
                        _cEmpresa = value;
                    }
                }

                public string _Codigo
                {
                    get
                    {
                        return _cCodigo;
                    }
                    set
                    {
                        _cCodigo = value;
                    }
                }

                public int _Linea
                {
                    get
                    {
                        return _nLinea;
                    }
                    set
                    {
                        _nLinea = value;
                    }
                }

                public string _Campo
                {
                    get
                    {
                        return _cCampo;
                    }
                    set
                    {
                        if (_cCampo != value)
                        {
                            _cCampo = value;
                        }
                    }
                }

                public int _TipoCampo
                {
                    get
                    {
                        return _nTipoCampo;
                    }
                    set
                    {
                        _nTipoCampo = value;
                    }
                }

                public string _ValLista
                {
                    get
                    {
                        return _cValLista;
                    }
                    set
                    {
                        _cValLista = value;
                    }
                }

                public int _TipoPlant
                {
                    get
                    {
                        return _nTipoPlant;
                    }
                    set
                    {
                        _nTipoPlant = value;
                    }
                }

                public string _Nodo
                {
                    get
                    {
                        return _cNodo;
                    }
                    set
                    {
                        _cNodo = value;
                    }
                }

                public string _NodoGrupo
                {
                    get
                    {
                        return _cNodoGrupo;
                    }
                    set
                    {
                        _cNodoGrupo = value;
                    }
                }

                public string _Valor
                {
                    get
                    {
                        return _cValor;
                    }
                    set
                    {
                        _cValor = value;
                    }
                }

                public bool _Modif
                {
                    get
                    {
                        return _lModif;
                    }
                    set
                    {
                        _lModif = value;
                    }
                }

                public string _Descripcion
                {
                    get
                    {
                        return _cDescripcion;
                    }
                    set
                    {
                        _cDescripcion = value;
                    }
                }

                public string _PadreXml
                {
                    get
                    {
                        return _cPadreXml;
                    }
                    set
                    {
                        _cPadreXml = value;
                    }
                }

                public string _Bloque
                {
                    get
                    {
                        return _cBloque;
                    }
                    set
                    {
                        _cBloque = value;
                    }
                }

                /// <summary>
                /// Stored as the line collection; the setter casts, so assigning any other non-null
                /// type throws InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        loParent = (PlantillasSEPA.LineasPlantillaSEPA)value;
                    }
                }

                public bool _RegBase50
                {
                    get
                    {
                        return _lRegBase50;
                    }

                    set
                    {
                        _lRegBase50 = value;
                    }
                }

                #region Variables

                private string _cEmpresa = "";
                private string _cCodigo = "";
                private int _nLinea;
                private string _cCampo = "";
                private int _nTipoCampo;
                private string _cValLista = "";
                private int _nTipoPlant;
                private string _cNodo = "";
                private string _cNodoGrupo = "";
                private string _cValor = "";
                /// <summary>
                /// New lines start as modifiable unless the loader or _Save sets otherwise.
                /// </summary>
                private bool _lModif = true;
                private string _cDescripcion = "";
                private string _cPadreXml = "";
                private string _cBloque = "";
                private LineasPlantillaSEPA loParent;
                /// <summary>
                /// False by default, so lines created in code are user lines unless a base row sets
                /// this flag.
                /// </summary>
                private bool _lRegBase50 = false;
                #endregion
            }
        }

        #endregion
    }
}
