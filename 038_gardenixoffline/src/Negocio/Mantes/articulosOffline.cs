/*
 * Maintains the list of sucursal rows attached to one article, stored in table SUCURART of the
 * OFFLINE database through the ewManteTRel line-maintenance base. The key carries a line number
 * and the article code used as the filter; that code comes from the constructor argument or, on
 * load, from the principal maintenance's _Codigo. Each Linia row checks a sucursal code as it is
 * assigned: it rejects codes already held by another row of its parent and codes with no name in
 * SUCURSALES, and otherwise copies that name into _Nombre. CrearEstructura declares the grid
 * columns and their lookups, and relays the base validation error event to this class's own event.
 * _Validate asks the user to confirm before continuing with an empty list in one state.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using static brinoria.ewbase.DocumentoBase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using gardenix.offline.Visual.Forms;
namespace gardenix.offline.Negocio.Mantes
{
    public class articulosOffline : ewManteTRel<articulosOffline.Linia, articulosOffline.Clave>, IArticulo
    {
        /// <summary>
        /// Key for the line set: _Linia is marked as a line field rather than a filter, while
        /// _Articulo is the filter that limits loaded rows to one article and starts as an empty
        /// string.
        /// </summary>
        public class Clave : IClaves
        {
            public brinoria.ewbase.ClaveTRel _Linia { get; set; }
            public brinoria.ewbase.ClaveTRel _Articulo { get; set; }

            public Clave()
            {
                _Linia = new brinoria.ewbase.ClaveTRel { _EsFiltro = false, _EsClave = false, _EsCampoLinea = true, _Valor = 0 };
                _Articulo = new brinoria.ewbase.ClaveTRel { _EsFiltro = true, _EsClave = false, _Valor = "" };
            }
        }
        /// <summary>
        /// One sucursal row; its _Sucursal and _Linia members read the sibling rows through
        /// _Parent, so _Parent must be set to the owning articulosOffline before either is used.
        /// </summary>
        public class Linia : ILinTRel
        {
            public Linia() { }

            private string _cSucursal = "";
            [FieldName("Sucursal")]
            [DisplayName("Sucursao")]
            [ReportProperty("Sucursal", "", "Sucursal:")]
            [DefaultValue("")]
            [DataType(DataType.Text)]
            public string _Sucursal 
            { 
                get { return _cSucursal; }
                set 
                {
                    // Assigning the current value again is a no-op, so no lookup or message is
                    // repeated.
                    if (_cSucursal != value)
                    {
                        // Blank or whitespace codes skip validation and are accepted; clearing the
                        // code leaves any earlier _Nombre in place, because _AsignarNombreSucursal
                        // only assigns a non-empty name.
                        if (string.IsNullOrWhiteSpace(value) || ValidarSucursal(value))
                        {
                            _cSucursal = value;
                            _AsignarNombreSucursal(value);
                        }
                        else
                        {
                            // A rejected code leaves the row empty, so Fila_Plena then reports it
                            // as not filled.
                            _cSucursal = "";
                        }
                    }
                }
            }

            /// <summary>
            /// Returns false and shows a message on the first failed check: a duplicate among the
            /// parent's rows first, then a missing SUCURSALES name.
            /// </summary>
            private bool ValidarSucursal(string value)
            {
                // Stored codes are compared after TrimEnd but the new value is not, so a stored
                // "01  " blocks a new "01" while a new "01 " is not matched. The row being edited
                // cannot match itself, since the setter only gets here when the value differs.
                if (((articulosOffline)_Parent)._Items.Where(row => row._Sucursal.TrimEnd() == value).Count() > 0)
                {
                    FUNCTIONS._MessageBox("Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    return false;
                }
                if (!string.IsNullOrEmpty(value))
                {
                    // A code is taken as existing only if its NOMBRE in SUCURSALES is non-blank
                    // after trimming.
                    if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("SUCURSALES", "CODIGO", value, "NOMBRE", "OFFLINE")).Trim()))
                    {
                        FUNCTIONS._MessageBox("Ha introducido un valor que no se ha encontrado en su mantenimiento origen.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                        return false;
                    }
                }
                return true;
            }

            private string _privateNombre = "";
            [FieldName("Nombre")]
            [DisplayName("Nombre")]
            [ReportProperty("Nombre", "", "Nombre:")]
            [DefaultValue("")]
            [DataType(DataType.Text)]
            public string _Nombre
            {
                get
                {
                    return this._privateNombre;
                }
                set
                {
                    this._privateNombre = value;
                }
            }

            private int _nLinia;
            [FieldName("Linia")]
            [DisplayName("Linia")]
            [ReportProperty("Linia", "", "Linia:")]
            [DefaultValue("")]
            public int _Linia
            {
                // Numbers a new row lazily on first read and keeps the number afterwards.
                get
                {
                    if (_nLinia == 0)
                    {
                        // Reads the field _nLinia of every row, not the property, so other
                        // unnumbered rows are not numbered by this call. With rows numbered 1, 2
                        // and 5, plus this row still at 0, the maximum is 5 and this row becomes
                        // 6.
                        _nLinia = ((articulosOffline)_Parent)._Items.Max(x => x._nLinia);
                        _nLinia++;
                    }
                    return _nLinia;
                }
                set
                {
                    _nLinia = value;
                }
            }

            private string _privateArticulo = "";
            [FieldName("Articulo")]
            [DisplayName("Articulo")]
            [ReportProperty("Articulo", "", "Articulo:")]
            [DefaultValue("")]
            [DataType(DataType.Text)]
            public string _Articulo
            {
                get
                {
                    return this._privateArticulo;
                }
                set
                {
                    this._privateArticulo = value;
                }
            }

            /// <summary>
            /// Looks up NOMBRE for the code in SUCURSALES of the OFFLINE database; an empty result
            /// keeps the previous name.
            /// </summary>
            private void _AsignarNombreSucursal(string lcCodigo)
            {
                string lcNombre = string.Empty;
                lcNombre = Convert.ToString(DB.SQLValor("SUCURSALES", "CODIGO", lcCodigo, "NOMBRE", "OFFLINE")).Trim();
                if (!string.IsNullOrEmpty(lcNombre))
                    _Nombre = lcNombre;
            }

            /// <summary>
            /// A whitespace-only code still counts as filled, since only the exact empty string
            /// fails.
            /// </summary>
            public bool Fila_Plena()
            {
                return _Sucursal != "";
            }

            private articulosOffline loParent;

            public object _Parent
            {
                get
                {
                    return loParent;
                }
                set
                {
                    // The cast makes any value that is not an articulosOffline throw
                    // InvalidCastException; null is stored as is.
                    loParent = (articulosOffline)value;
                }
            }
        }

        private articulosOffline loParent;

        public delegate void _Error_Validar_articulosOffline_Handler(string tcErrorMessage);

        public event _Error_Validar_articulosOffline_Handler _Error_Validar_articulosOffline;

        public articulosOffline() : base()
        { CrearEstructura(); }
        public articulosOffline(string tcCodigo) : base()
        { CrearEstructura(); _Claves._Articulo._Valor = tcCodigo; }

        /// <summary>
        /// Must run from every constructor: it subscribes the error relay and declares the four
        /// columns _Linia, _Articulo, _Sucursal and _Nombre.
        /// </summary>
        private void CrearEstructura()
        {
            _Error_Validar_Valor += ArticulosOffline__Error_Validar_Valor;
            _DataBase = "OFFLINE";
            _Tabla = "SUCURART";
            _Condicion = "";
            _Titulo_Browser = "Buscar sucursales";
            _FormManteTRelBaseType = typeof(frmSucursales);

            // Hidden line-number column; duplicates are not allowed, so each row keeps a distinct
            // number.
            ewCampoTRel loCampoLinia = this._AddCampoTRel("_Linia", "Linia", true, true, true, "", 0, null, 0, null, "");
            loCampoLinia._AnchoColumna = 7;
            loCampoLinia._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoLinia._Editable = true;
            loCampoLinia._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoLinia._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoLinia._ExpandirPunto = false;
            loCampoLinia._FormatString = "";
            loCampoLinia._PermiteDuplicados = false;
            loCampoLinia._TipoColumna = (gridColumnsTypes)8;
            loCampoLinia._Titulo = "Linia";
            loCampoLinia._Updatable = true;
            loCampoLinia._Validar_Asignar_Cargando = false;
            loCampoLinia._Validar_Dato_BaseDatos = "";
            loCampoLinia._Validar_Dato_Campos = "";
            loCampoLinia._Validar_Dato_CampoTRel_Asignar = "";
            loCampoLinia._Validar_Dato_Clave = "";
            loCampoLinia._Validar_Dato_Tabla = "";
            loCampoLinia._Visible = false;

            // Hidden article column; duplicates are allowed because every row carries the same
            // article code, and the code is validated against CODIGO in table ARTICULO of the
            // GESTION database.
            ewCampoTRel loCampoArticulo = this._AddCampoTRel("_Articulo", "Articulo", true, true, true, "", 0, null, 0, null, "");
            loCampoArticulo._AnchoColumna = 7;
            loCampoArticulo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoArticulo._Editable = true;
            loCampoArticulo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoArticulo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoArticulo._ExpandirPunto = false;
            loCampoArticulo._FormatString = "";
            loCampoArticulo._PermiteDuplicados = true;
            loCampoArticulo._TipoColumna = 0;
            loCampoArticulo._Titulo = "Código";
            loCampoArticulo._Updatable = true;
            loCampoArticulo._Validar_Asignar_Cargando = true;
            loCampoArticulo._Validar_Dato_BaseDatos = "GESTION";
            loCampoArticulo._Validar_Dato_Campos = "NOMBRE";
            loCampoArticulo._Validar_Dato_CampoTRel_Asignar = "";
            loCampoArticulo._Validar_Dato_Clave = "CODIGO";
            loCampoArticulo._Validar_Dato_Tabla = "ARTICULO";
            loCampoArticulo._Visible = false;

            // The only user-entered visible column: the code is validated against sucursales in
            // OFFLINE, may not repeat, and can be picked through a browser over SUCURSALES showing
            // code and name.
            ewCampoTRel loCampoSucursal = this._AddCampoTRel("_Sucursal", "Sucursal", true, true, true, "", 0, null, 0, null, "");
            loCampoSucursal._AnchoColumna = 7;
            loCampoSucursal._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoSucursal._Editable = true;
            loCampoSucursal._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoSucursal._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoSucursal._ExpandirPunto = false;
            loCampoSucursal._FormatString = "";
            loCampoSucursal._PermiteDuplicados = false;
            loCampoSucursal._TipoColumna = 0;
            loCampoSucursal._Titulo = "Sucursal";
            loCampoSucursal._Updatable = true;
            loCampoSucursal._Validar_Asignar_Cargando = false;
            loCampoSucursal._Validar_Dato_BaseDatos = "OFFLINE";
            loCampoSucursal._Validar_Dato_Tabla = "sucursales";
            loCampoSucursal._Validar_Dato_Clave = "codigo";
            loCampoSucursal._Validar_Dato_Campos = "codigo";
            loCampoSucursal._Validar_Dato_CampoTRel_Asignar = "NOMBRE";
            loCampoSucursal._Visible = true;
            loCampoSucursal._Browser = new btBrowser()
            {
                _Campos = "Codigo,Nombre",
                _Campo_Predet = "Codigo",
                _Clave = "CODIGO",
                _DataBase = "OFFLINE",
                _Tabla = "SUCURSALES",
                _Titulo = "Buscar Sucursal",
                _Titulos_Campos = "Código,Nombre",
            };
            loCampoSucursal._Mante = new btMante() { _NombreManteNet = "SUCURSALES_OFFLINE" };

            // Visible name column marked not editable and not updatable; its value comes from
            // NOMBRE in SUCURSALES, as set by the Linia setter.
            ewCampoTRel loCampoNombre = this._AddCampoTRel("_Nombre", "", true, true, true, "", 0, null, 0, null, "");
            loCampoNombre._AnchoColumna = 50;
            loCampoNombre._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
            loCampoNombre._Editable = false;
            loCampoNombre._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
            loCampoNombre._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
            loCampoNombre._ExpandirPunto = false;
            loCampoNombre._FormatString = "";
            loCampoNombre._PermiteDuplicados = true;
            loCampoNombre._TipoColumna = 0;
            loCampoNombre._Titulo = "Nombre";
            loCampoNombre._Updatable = false;
            loCampoNombre._Validar_Asignar_Cargando = false;
            loCampoNombre._Validar_Dato_BaseDatos = "OFFLINE";
            loCampoNombre._Validar_Dato_Campos = "NOMBRE";
            loCampoNombre._Validar_Dato_CampoTRel_Asignar = "NOMBRE";
            loCampoNombre._Validar_Dato_Clave = "CODIGO";
            loCampoNombre._Validar_Dato_Tabla = "SUCURSALES";
            loCampoNombre._Visible = true;
        }

        /// <summary>
        /// Forwards the base class's validation message to this class's event, and refreshes only
        /// when that event has subscribers.
        /// </summary>
        private void ArticulosOffline__Error_Validar_Valor(string errorMessage)
        {
            if (_Error_Validar_articulosOffline != null)
            {
                _Error_Validar_articulosOffline(errorMessage);
                _Refresh("");
            }
        }

        /// <summary>
        /// The key filter has to be set before base._Load runs, so the rows loaded belong to the
        /// principal maintenance's current article; without a principal the filter keeps its
        /// current value.
        /// </summary>
        public override void _Load()
        {
            if (_ewMantePrincipal != null)
                _Claves._Articulo._Valor = _ewMantePrincipal._Codigo;
            base._Load();
        }

        /// <summary>
        /// Returns false only when the state equals value 4, the list is empty and the user answers
        /// No; every other case returns true.
        /// </summary>
        public bool _Validate()
        {
            bool validar = true; 
            if (_Estado == (ewMante._EstadosMantenimiento)4 && _Items.Count == 0)                
                if (FUNCTIONS._MessageBox("No se ha indicado a que sucursales se debe enviar el artículo. ¿Desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null) == DialogResult.No)
                    validar = false;
            return validar;
        }

        /// <summary>
        /// Explicit IArticulo member with an empty body: calls made through the interface do
        /// nothing, unlike the private handler of the same name that relays errors.
        /// </summary>
        void IArticulo.ArticulosOffline__Error_Validar_Valor(string tcErrorMessage)
        {
        }

        /// <summary>
        /// Always reports false to callers that ask whether loading is in progress.
        /// </summary>
        public bool _IsLoading => false;

        public object _Parent 
        { 
            get
            {
                return loParent;
            }
            set
            {
                // As in Linia, a value that is not an articulosOffline throws
                // InvalidCastException, while null is accepted.
                loParent = (articulosOffline)value;
            }
        }
    }
}
