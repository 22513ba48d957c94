/*
 * Maintains a bank entity record from the Entidad table in the Gestion database, together with its
 * offices. The offices are a child grid over the oficinas table in the comunes database, filtered
 * by the entity code. EntidadBancaria handles the header through its ewMante base and creates the
 * OficinasEntidadBancaria collection on first access, keyed by the header's _Codigo. Load, save
 * and delete act on the header first and then on the offices; save and delete reach the offices
 * only when the header step returns true. Office lines report edits to their parent collection
 * through _Exportar_Null.
 */
using System;
using brinoria.contabilidad.Forms;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.@global;
using brinoria.db;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad {
    public class EntidadBancaria : ewMante {
        #region oficinasEntidadBancaria

        /// <summary>
        /// Edits the offices of one entity as grid lines of OficinaEntidadBancaria keyed by Clave.
        /// The _Entidad key value decides which entity's rows are read and written.
        /// </summary>
        public class OficinasEntidadBancaria : ewManteTRel<OficinasEntidadBancaria.OficinaEntidadBancaria, OficinasEntidadBancaria.Clave> {
            /// <summary>
            /// _Entidad is marked as a filter and _Codigo is not, so the entity code selects the
            /// set of rows while the office code tells lines apart within it.
            /// </summary>
            public class Clave : brinoria.interficies.IClaves {
                public ClaveTRel _Entidad { get; set; }
                public ClaveTRel _Codigo { get; set; }

                public Clave() {
                    _Entidad = new ClaveTRel();
                    _Entidad._EsFiltro = true;
                    _Entidad._Valor = "";

                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = false;
                    _Codigo._Valor = "";
                }
            }
            /// <summary>
            /// One row of the oficinas table. Edit setters act only when the value changes and then
            /// call the parent's _Exportar_Null. The GUID, import, export, communication and
            /// _Sucursal setters store the value with no such call.
            /// </summary>
            public class OficinaEntidadBancaria : ILinTRel {
                private string _cEntidad = "";
                private string _cCodigo = "";
                private string _cDireccion = "";
                private string _cCodPos = "";
                private string _cPoblacion = "";
                private string _cProvincia = "";
                private object _cTelefono = "";
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                private DateTime? _dImportar;
                private DateTime? _dExportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;

                /// <summary>
                /// Set through _Parent. On a change, the _Entidad, _Direccion, _Poblacion,
                /// _Provincia and _Telefono setters use it without a null check, so the line must
                /// be attached to its collection before those are set.
                /// </summary>
                private OficinasEntidadBancaria loParent;


                public string _Entidad {
                    get { return _cEntidad; }
                    set {
                        if(value != _cEntidad) {
                            _cEntidad = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Codigo {
                    get { return _cCodigo; }
                    set {
                        if(_cCodigo != value) {
                            // A true result from CamposTRel_Validar_Valor puts the old code back,
                            // so the second comparison finds no change and nothing is stored.
                            // Without a parent no validation runs and the new value is taken.
                            if(loParent != null && loParent.CamposTRel_Validar_Valor("_Codigo", value, this)) {
                                value = _cCodigo;
                            }
                        }
                        if(_cCodigo != value) {
                            _cCodigo = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Direccion {
                    get { return _cDireccion; }
                    set {
                        if(value != _cDireccion) {
                            _cDireccion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CodPos {
                    get { return _cCodPos; }
                    set {
                        // Same rule as _Codigo: a true validation result keeps the old postal
                        // code. _Refresh("_CodPos") is also called, so the shown field matches the
                        // kept value.
                        if(loParent != null && _cCodPos != value && loParent.CamposTRel_Validar_Valor("_CodPos", value, this)) {
                            value = _cCodPos;
                            loParent._Refresh("_CodPos");
                        }
                        if(_cCodPos != value) {
                            _cCodPos = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Poblacion {
                    get { return _cPoblacion; }
                    set {
                        if(value != _cPoblacion) {
                            _cPoblacion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Provincia {
                    get { return _cProvincia; }
                    set {
                        if(value != _cProvincia) {
                            _cProvincia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Cambiamos los valores de setters y getters de la propiedad _Telefono para evitar un bug 
                /// cuando en la tabla de la BBDD el campo Telefono es NULL, que por defecto viene como TEXTO, y lo espera DECIMAL.
                /// </summary>
                public object _Telefono {
                    get { return _cTelefono; }
                    set {
                        // For object, the != operator compares references, so an equal value held
                        // in a different instance still counts as a change.
                        if(value != _cTelefono) {
                            _cTelefono = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Guid_Exp {
                    get { return _cGuid_Exp; }
                    set { _cGuid_Exp = value; }
                }

                public string _Guid {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }

                public DateTime? _Importar {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }

                public DateTime? _Exportar {
                    get { return _dExportar; }
                    set { _dExportar = value; }
                }

                public int _Com_estado {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }

                public DateTime _Com_fecha {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }

                public DateTime _Com_ini {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                public string _Sucursal {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }

                /// <summary>
                /// Obtiene o establece el objeto al que pertenece esta línea.
                /// </summary>
                public object _Parent {
                    get { return loParent; }
                    // A direct cast, so assigning an object of any other type throws
                    // InvalidCastException.
                    set { loParent = (OficinasEntidadBancaria)value; }
                }

                public OficinaEntidadBancaria() { }

                /// <summary>
                /// Obtiene un valor que indica si la fila tienen todos los datos informados o si se ha quedado a medias.
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena() {
                    // Returns true when at least one of _Direccion, _Poblacion, _Provincia or
                    // _Codigo holds non-whitespace text; _CodPos and _Telefono are not checked. A
                    // new grid row, filled with spaces, counts as not full.
                    return !string.IsNullOrWhiteSpace(this._Direccion) || !string.IsNullOrWhiteSpace(this._Poblacion) || !string.IsNullOrWhiteSpace(this._Provincia) || !string.IsNullOrWhiteSpace(this._Codigo);
                }
            }

            public delegate void _Error_Validar_ZonaRuta_Handler(string tcErrorMessage);

            public OficinasEntidadBancaria() {
                CrearEstructura();
            }

            /// <summary>
            /// Sets the filter key after CrearEstructura; rows are not read until _Load is called.
            /// </summary>
            public OficinasEntidadBancaria(string tcCodigoEntidad) {
                CrearEstructura();
                this._Claves._Entidad._Valor = tcCodigoEntidad;
            }

            /// <summary>
            /// Columns from Guid to Sucursal are mapped only when the database table has them, so
            /// the class works against tables with or without those columns.
            /// </summary>
            private void CrearEstructura() {

                this._DataBase = "comunes";
                this._Tabla = "oficinas";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar oficina";

                var SHOW_GRID = ewCampoTRel.Visible.Si;
                var SHOW_GRID_NOT = ewCampoTRel.Visible.No;
                // The local NOT_UPDATABLE holds Updatable.Si, so each field passed it is declared
                // updatable.
                var NOT_UPDATABLE = ewCampoTRel.Updatable.Si;
                var NOT_EDITABLE = ewCampoTRel.Editable.No;
                var SHOW_EDITABLE = ewCampoTRel.Editable.Si;

                _AddCampoTRel("_Entidad", "Entidad", SHOW_GRID_NOT, NOT_UPDATABLE, NOT_EDITABLE);
                // Declares that office codes may not repeat, with this message as the error text.
                ewCampoTRel ocampotrel = _AddCampoTRel("_Codigo", "Codigo", SHOW_GRID, NOT_UPDATABLE, SHOW_EDITABLE, "Oficina");
                ocampotrel._PermiteDuplicados = false;
                ocampotrel._Error_Duplicados = "El código de oficina ya está declarado.";
                _AddCampoTRel("_Direccion", "Direccion", SHOW_GRID, NOT_UPDATABLE, SHOW_EDITABLE, "Dirección");

                // The postal code is checked against the Codigo column of Gestion.CodPos, and that
                // row's Poblacion and Provincia are assigned, in that order, to _Poblacion and
                // _Provincia. The browser lists the same table.
                ewCampoTRel campoCodPos = _AddCampoTRel("_CodPos", "Codpost", true, true, true, "C. Postal");
                campoCodPos._Validar_Dato_BaseDatos = "Gestion";
                campoCodPos._Validar_Dato_Tabla = "CodPos";
                campoCodPos._Validar_Dato_Clave = "Codigo";
                campoCodPos._Validar_Dato_Campos = "Poblacion,Provincia";
                campoCodPos._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
                campoCodPos._Error_Validar_Dato = "El código postal indicado no existe.";
                campoCodPos._Browser = new brinoria.botones.btBrowser();
                campoCodPos._Browser._Campos = "Codigo,Poblacion,Provincia";
                campoCodPos._Browser._Campo_Predet = "Poblacion";
                campoCodPos._Browser._Clave = "Codigo";
                campoCodPos._Browser._DataBase = "Gestion";
                campoCodPos._Browser._Tabla = "CodPos";
                campoCodPos._Browser._Titulo = "Listado de códigos postales";
                campoCodPos._Browser._Titulos_Campos = "Código,Población,Provincia";
                campoCodPos._Mante = new brinoria.botones.btMante();
                campoCodPos._Mante._NombreManteNet = "CODPOS";
                _AddCampoTRel("_Poblacion", "Poblacion", SHOW_GRID, NOT_UPDATABLE, SHOW_EDITABLE, "Población");
                _AddCampoTRel("_Provincia", "Provincia", SHOW_GRID, NOT_UPDATABLE, SHOW_EDITABLE, "Provincia");
                _AddCampoTRel("_Telefono", "Telefono", SHOW_GRID, NOT_UPDATABLE, SHOW_EDITABLE, "Teléfono");

                /* Campo GUID */
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid")) {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar")) {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_exp")) {
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar")) {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado")) {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha")) {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini")) {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if(DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal")) {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
            }

            /// <summary>
            /// The base setup runs first, so the new-row handler is attached to the grid the base
            /// prepared.
            /// </summary>
            protected override void _Configurar_Grid() {
                base._Configurar_Grid();
                this._ManteGrid._DataSource_Row_New_Event += OficinasEntidadBancaria_ManteGrid__DataSource_Row_New_Event;
            }

            /// <summary>
            /// Fills a new line with space strings of fixed width: 4 for code, 30 for address and
            /// town, 10 for postal code, 20 for province, 15 for phone. Each goes through the
            /// setters, so code and postal code pass validation.
            /// </summary>
            private void OficinasEntidadBancaria_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea) {
                int lenZona = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_zona));
                _CurrentItem._Codigo = new String(' ', 4);
                _CurrentItem._Direccion = new String(' ', 30);
                _CurrentItem._CodPos = new String(' ', 10);
                _CurrentItem._Poblacion = new String(' ', 30);
                _CurrentItem._Provincia = new string(' ', 20);
                _CurrentItem._Telefono = new string(' ', 15);
            }
        }

        #endregion

        #region variables y propiedades

        /// <summary>
        /// Created on first use of _OficinasEntidadBancaria; _Load sets it back to null when its
        /// grid is gone.
        /// </summary>
        private EntidadBancaria.OficinasEntidadBancaria _oOficinasEntidadBancaria;

        [System.ComponentModel.DefaultValue("")]
        public string _Informe {
            // The setter writes INFORME and calls _Exportar_Null even when the value is unchanged.
            get { return Convert.ToString(this._Campo("INFORME")); }
            set {
                this._Campo("INFORME", value);
                this._Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _CartaPag {
            // Same pattern as _Informe, over the CARTAPAG field.
            get { return Convert.ToString(this._Campo("CARTAPAG")); }
            set {
                this._Campo("CARTAPAG", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de impresión de los pagarés.
        /// </summary>
        public int _TipoImpresionPagare {
            // Unlike _Informe and _CartaPag, the setter does not call _Exportar_Null.
            get { return Convert.ToInt32(this._Campo("TIPO_IMP_PAGARE")); }
            set { this._Campo("TIPO_IMP_PAGARE", value); }
        }

        public OficinasEntidadBancaria _OficinasEntidadBancaria {
            // The first read builds the collection with the current _Codigo as filter, registers
            // it with _AddManteTRel and loads it. Later reads return the same object, whose filter
            // follows a changed code only through _Load.
            get {
                if(_oOficinasEntidadBancaria == null) {
                    _oOficinasEntidadBancaria = new OficinasEntidadBancaria(this._Codigo);
                    _AddManteTRel(_oOficinasEntidadBancaria);
                    _oOficinasEntidadBancaria._Load();
                }
                return _oOficinasEntidadBancaria;
            }
        }

        #endregion

        #region constructores

        /// <summary>
        /// Shared by both constructors: the header key is the Codigo column of Gestion.Entidad,
        /// edited in frmEntidadBancaria.
        /// </summary>
        private void _CargaPropiedades() {
            this._Clave = "Codigo";
            this._DataBase = "Gestion";
            this._Tabla = "Entidad";
            this._TituloMantenimiento = "Mantenimiento de entidades bancarias";
            this._Pantalla = "ENTIDAD";
            this._FormManteBaseType = typeof(frmEntidadBancaria);
        }

        public EntidadBancaria() {
            _CargaPropiedades();
        }

        /// <summary>
        /// Sets the code only; no record is loaded here.
        /// </summary>
        public EntidadBancaria(string tcCodigo) {
            _CargaPropiedades();
            this._Codigo = tcCodigo;
        }

        #endregion

        #region funciones de la clase

        /// <summary>
        /// Se cargan los datos de cabecera y de oficinas de entidades bancarias
        /// </summary>
        public override void _Load() {
            // After the header load, an offices collection with a grid gets the current code as
            // filter and is reloaded. One without a grid is dropped, so the next access rebuilds
            // it for the loaded code.
            base._Load();
            if(_oOficinasEntidadBancaria != null) {
                if(_oOficinasEntidadBancaria._Grid != null) {
                    _oOficinasEntidadBancaria._Claves._Entidad._Valor = this._Codigo;
                    _oOficinasEntidadBancaria._Load();
                } else {
                    _oOficinasEntidadBancaria = null;
                }
            }
        }

        /// <summary>
        /// Se guardan los datos de cabecera y líneas de entidades bancarias
        /// </summary>
        /// <returns></returns>
        public override bool _Save() {
            // Offices are saved only if the header save returned true and the collection was
            // accessed. Their result is ignored; only the header result is returned.
            bool result = base._Save();
            if(result) {
                if(_oOficinasEntidadBancaria != null) {
                    _oOficinasEntidadBancaria._Save();
                }
            }
            return result;
        }

        /// <summary>
        /// Se borran los datos de cabecera y líneas de entidades bancarias
        /// </summary>
        /// <returns></returns>
        public override bool _Delete() {
            // On success the property, not the field, is used, so offices not yet opened are
            // created and loaded for this code before being deleted. Their delete result is
            // ignored.
            bool result = base._Delete();
            if(result) {
                // se abren las lineas para la comprobación y el borrado de las mismas.
                if(this._OficinasEntidadBancaria != null) {
                    this._OficinasEntidadBancaria._Delete();
                }
            }
            return result;
        }

        #endregion
    }
}
