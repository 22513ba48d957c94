/*
 * Defines the address lines kept for each client in table Env_cli of the Gestion database,
 * together with part of the client discount lines. CrearEstructura maps every Direccion property
 * to a column and attaches lookups: the postal code is checked against CodPos and fills town and
 * province, the country is checked against Paises and fills a country name that is not stored, and
 * when lTorbetro is set, coded town and province are checked against Comunes. Each Direccion keeps
 * a back-reference to its Direcciones parent, validates through CamposTRel_Validar_Valor and calls
 * _Exportar_Null on it when a tracked value changes. A grid hook gives new rows blank defaults,
 * and Descuentos recomputes each line's definition after loading and declines carry-over to the
 * next year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using brinoria.ewbase;
using brinoria.db;
using brinoria.objetos;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, interficies.IDirecciones, interficies.ITelefonos, interficies.IVacaciones, interficies.IDatosContacto, interficies.ISageReportsFilterProvider, INotifyPropertyChanged, interficies.IEntidadComunicado, interficies.ICliente
    {
        public partial class Direcciones : ewManteTRel<Cliente.Direcciones.Direccion, Cliente.Direcciones.Clave>
        {
            /// <summary>
            /// Builds the column list in the order the grid shows it. The boolean flags of
            /// _AddCampoTRel sit in the same positions as the Visible, Updatable and Editable
            /// arguments of the enum overload used for the optional columns at the end.
            /// </summary>
            private void CrearEstructura()
            {
                // Every column below belongs to Env_cli in Gestion. An empty _Condicion adds no
                // extra filter beyond the key fields of Clave.
                _DataBase = "Gestion"; _Tabla = "Env_cli";
                _Condicion = "";
                _Titulo_Browser = "Buscar dirección";
                _FormManteTRelBaseType = typeof(brinoria.cliente.Forms.frmDireccionesCliente);

                // The client code is stored but not shown or edited, because it comes from the
                // Clave filter value rather than from the user.
                _AddCampoTRel("_Cliente", "Cliente", false, true, false, "");
                // The line number column is shown only when lTorbetro is set.
                _AddCampoTRel("_Linia", "Linea", lTorbetro, true, false, "Linea");
                _AddCampoTRel("_Direccion", "Direccion", true, true, true, "Dirección");
                ewCampoTRel loCampo;

                // A typed postal code is looked up by Codigo in CodPos. Poblacion and Provincia
                // are copied in the listed order into _Poblacion and _Provincia. The browser key
                // adds linea, poblacion and provincia and hides Linea, so one code can list
                // several towns.
                loCampo = _AddCampoTRel("_CodPos", "Codpos", true, true, true, "C. Postal");
                loCampo._Validar_Dato_BaseDatos = "Gestion";
                loCampo._Validar_Dato_Tabla = "CodPos";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Poblacion,Provincia";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
                loCampo._Error_Validar_Dato = "El código postal indicado no existe.";
                loCampo._Browser = new botones.btBrowser();
                loCampo._Browser._Campos = "Codigo,Poblacion,Provincia,Linea";
                loCampo._Browser._Campo_Predet = "Poblacion"; loCampo._Browser._Campos_No_Visibles = "Linea"; loCampo._Browser._Clave = "codigo,linea,poblacion,provincia"; loCampo._Browser._DataBase = "Gestion";
                loCampo._Browser._Tabla = "CodPos"; loCampo._Browser._Titulo = "Listado de códigos postales"; loCampo._Browser._Titulos_Campos = "Código,Población,Provincia";
                loCampo._Browser.NombreMantenimiento = "CODPOS";
                loCampo._Mante = new botones.btMante();
                loCampo._Mante._NombreManteNet = "CODPOS";
                
                // Without lTorbetro, town and province are plain free text. With it, a coded
                // municipality and province are validated against Comunes and their names fill the
                // read-only text columns.
                if (!lTorbetro)
                {
                    _AddCampoTRel("_Poblacion", "Poblacion", true, true, true, "Población");
                }
                else
                {
                    // In this mode the user types a municipality code. Its Nombre is looked up in
                    // Comunes.Municipios and written into _Poblacion.
                    loCampo = _AddCampoTRel("_PoblacERP", "Poblacerp", true, true, true, "Población");
                    loCampo._Validar_Dato_BaseDatos = "Comunes";
                    loCampo._Validar_Dato_Tabla = "Municipios";
                    loCampo._Validar_Dato_Clave = "Codigo";
                    loCampo._Validar_Dato_Campos = "Nombre";
                    loCampo._Validar_Dato_CampoTRel_Asignar = "_Poblacion";
                    loCampo._Error_Validar_Dato = "El código de población indicado no existe.";
                    loCampo._Browser = new botones.btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre,Provincia";
                    loCampo._Browser._Campo_Predet = "Nombre"; loCampo._Browser._Clave = "Codigo"; loCampo._Browser._DataBase = "Comunes";
                    loCampo._Browser._Tabla = "Municipios"; loCampo._Browser._Titulo = "Listado de poblaciones"; loCampo._Browser._Titulos_Campos = "Código,Nombre,Provincia";

                    // Here _Poblacion is stored and visible but not editable, because its text
                    // only comes from the _PoblacERP lookup.
                    _AddCampoTRel("_Poblacion", "Poblacion", true, true, false, "Nombre");
                }

                if (!lTorbetro)
                {
                    _AddCampoTRel("_Provincia", "Provincia", true, true, true, "Provincia");
                }
                else
                {
                    // Same scheme as the municipality: the province code is looked up in
                    // Comunes.Provincias, and its Nombre goes into the read-only _Provincia column
                    // added just after.
                    loCampo = _AddCampoTRel("_ProvinERP", "Provinerp", true, true, true, "Provincia");
                    loCampo._Validar_Dato_BaseDatos = "Comunes";
                    loCampo._Validar_Dato_Tabla = "Provincias";
                    loCampo._Validar_Dato_Clave = "Codigo";
                    loCampo._Validar_Dato_Campos = "Nombre";
                    loCampo._Validar_Dato_CampoTRel_Asignar = "_Provincia";
                    loCampo._Error_Validar_Dato = "El código de provincia indicado no existe.";
                    loCampo._Browser = new botones.btBrowser();
                    loCampo._Browser._Campos = "Codigo,Nombre";
                    loCampo._Browser._Campo_Predet = "Nombre"; loCampo._Browser._Clave = "Codigo"; loCampo._Browser._DataBase = "Comunes";
                    loCampo._Browser._Tabla = "Provincias"; loCampo._Browser._Titulo = "Listado de provincias"; loCampo._Browser._Titulos_Campos = "Código,Nombre";

                    _AddCampoTRel("_Provincia", "Provincia", true, true, false, "Nombre");
                }

                

                // The country code is looked up in Comunes.Paises, and its Nombre fills
                // _NombrePais. The _Pais setter pads the code to three digits before this lookup
                // runs.
                loCampo = _AddCampoTRel("_Pais", "Pais", true, true, true, "País");
                loCampo._Validar_Dato_BaseDatos = "Comunes";
                loCampo._Validar_Dato_Tabla = "Paises";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Nombre";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_NombrePais";
                // Only the country field sets this flag. Its setter also skips the _bIsLoading
                // check that the postal code and coded town and province setters make.
                loCampo._Validar_Asignar_Cargando = true;
                loCampo._Error_Validar_Dato = "El código de país indicado no existe.";
                loCampo._Browser = new botones.btBrowser();
                loCampo._Browser._Campos = "Codigo,Nombre";
                loCampo._Browser._Campo_Predet = "Nombre"; loCampo._Browser._Clave = "Codigo"; loCampo._Browser._DataBase = "Comunes";
                loCampo._Browser._Tabla = "Paises"; loCampo._Browser.NombreMantenimiento = "PAISES"; loCampo._Browser._Titulo = "Listado de países"; loCampo._Browser._Titulos_Campos = "Código,Nombre";
                loCampo._Mante = new botones.btMante();
                loCampo._Mante._NombreManteNet = "PAISES";

                // An empty column name with updatable set to false keeps the country name out of
                // the table. It is only ever filled by the _Pais lookup.
                _AddCampoTRel("_NombrePais", "", true, false, false, "Nombre país");

                _AddCampoTRel("_Nombre", "Nombre", true, true, true, "Persona");
                _AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono");
                _AddCampoTRel("_Fax", "Fax", true, true, true, "Fax");
                // Collects the enum descriptions in declared order ("", Facturación, Envíos,
                // Remesa SEPA, Envío de comunicados) as the combo items for _Tipo2.
                List<object> lDescripcionTipos = new List<object>();
                foreach (TiposDirecciones tdirTipoDireccion in Enum.GetValues(typeof(TiposDirecciones)).Cast<TiposDirecciones>())
                {
                    lDescripcionTipos.Add(functions.FUNCTIONS._GetEnumDescription(tdirTipoDireccion));
                }
                // The numeric type is stored hidden. The visible combo _Tipo2 has no column and
                // converts between description and number through the Direccion properties.
                _AddCampoTRel("_Tipo", "Tipo", false, true, false, "");
                _AddCampoTRel("_Tipo2", "", true, false, true, "Tipo", gridColumnsTypes.Combo, null, 0m, lDescripcionTipos);
                _AddCampoTRel("_Horario", "Horario", true, true, true, "Horario");
                // Each sync or audit column is registered only if SQLExisteCampo finds it in
                // Env_cli. A table without some of them still loads, and those properties keep
                // their defaults.
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid")) { this._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_Exp")) { this._AddCampoTRel("_Guid_Exp", "Guid_Exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar")) { this._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar")) { this._AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado")) { this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha")) { this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini")) { this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal")) { this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_id")) { this._AddCampoTRel("_Guid_Id", "Guid_id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Created")) { this._AddCampoTRel("_Created", "Created", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
                if (db.DB.SQLExisteCampo(this._DataBase, this._Tabla, "Modified")) { this._AddCampoTRel("_Modified", "Modified", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No); }
            }

            /// <summary>
            /// Runs the base grid setup first so that _ManteGrid exists before the new-row handler
            /// is attached and per-column filtering is turned on.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                // Without a grid there is nothing to hook, and no new-row defaults are applied.
                if (_ManteGrid != null)
                {
                    _ManteGrid._DataSource_Row_New_Event+=new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(Direcciones_ManteGrid__DataSource_Row_New_Event);
                    _ManteGrid._Grid._FiltrarPorColumna = true;
                }
            }

            /// <summary>
            /// Runs when the grid adds a row and fills the current item with blank strings of fixed
            /// widths, e.g. five spaces for the postal code and three for the country. Because the
            /// country value is whitespace, the _Pais setter stores it without padding or lookup.
            /// Fila_Plena still treats such a row as empty.
            /// </summary>
            void Direcciones_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                _CurrentItem._CodPos = new String(' ', 5);
                _CurrentItem._Direccion = new String(' ', 80);
                _CurrentItem._Fax = new String(' ', 15);
                _CurrentItem._Horario = new String(' ', 30);
                _CurrentItem._Nombre = new String(' ', 80);
                _CurrentItem._Pais = new String(' ', 3);
                _CurrentItem._PoblacERP = new String(' ', 10);
                _CurrentItem._Poblacion = new String(' ', 30);
                _CurrentItem._Provincia = new String(' ', 30);
                _CurrentItem._ProvinERP = new String(' ', 10);
                _CurrentItem._Telefono = new String(' ', 15);
                // 1 is TiposDirecciones.SinDescripcion, so the combo shows the empty description.
                _CurrentItem._Tipo = 1;
            }
            #region "Class Clave"
            /// <summary>
            /// Key of an address line: the client code acts as the filter for the lines loaded, and
            /// _Linia is the line-number field. They start at "" and 0 until the owner sets the
            /// client.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Linia { get; set; }
                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;
                    _Linia = new ClaveTRel(); _Linia._EsCampoLinea = true;
                    _Cliente._Valor = "";
                    _Linia._Valor = 0;
                }
            }
            #endregion "Class Clave"

            /// <summary>
            /// Address purposes stored as the integer _Tipo. The descriptions are the combo texts
            /// and are mapped back to values by _Tipo2, so two members must not share a
            /// description.
            /// </summary>
            public enum TiposDirecciones
            {
                [System.ComponentModel.Description("")]
                SinDescripcion = 1,
                [System.ComponentModel.Description("Facturación")]
                Facturacion = 2,
                [System.ComponentModel.Description("Envíos")]
                Envios = 3,
                [System.ComponentModel.Description("Remesa SEPA")]
                RemesaCsb = 4,
                [System.ComponentModel.Description("Envío de comunicados")]
                EnvioComunicados = 5
            }

            /// <summary>
            /// One address row. Its setters need _Parent to be assigned before stored values
            /// change, since they call validation and _Exportar_Null on it.
            /// </summary>
            public class Direccion : interficies.ILinTRel
            {
                #region "Variables privadas"
                /// <summary>
                /// Strings start as "" so getters return an empty string for unset fields rather
                /// than null.
                /// </summary>
                private string _cCliente = ""; private string _cNombre = ""; private string _cDireccion = ""; private string _cCodPos = ""; private string _cPoblacion = ""; private string _cProvincia = ""; private string _cPoblacERP = ""; private string _cProvinERP = ""; private string _cPais = ""; private string _cNombrePais = ""; private string _cTelefono = "";
                /// <summary>
                /// A new address starts as SinDescripcion, the same value the grid hook assigns.
                /// </summary>
                private string _cFax = ""; private string _cHorario = ""; private int _cTipo = (int)TiposDirecciones.SinDescripcion;
                private int _nLinia; private string _cGuid_Exp = ""; private string _cGuid = ""; private DateTime? _dImportar; private DateTime? _dExportar; private int _nCom_estado; private DateTime _dCom_fecha; private DateTime _dCom_ini;
                private string _cSucursal = "";
                private string _cGuid_Id = "";
                private DateTime _dCreated;
                private DateTime? _dModified;

                #endregion "Variables privadas"

                #region "Propiedades"
                /// <summary>
                /// The setters of plain stored text share one pattern: store only a different
                /// value, then call the parent's _Exportar_Null. Assigning an equal value changes
                /// nothing.
                /// </summary>
                public String _Cliente
                {
                    get { return _cCliente; }
                    set
                    {
                        if (value != _cCliente) { _cCliente = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        if (value != _cNombre) { _cNombre = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Direccion
                {
                    get { return _cDireccion; }
                    set
                    {
                        if (value != _cDireccion) { _cDireccion = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Outside loading, a changed postal code is passed to CamposTRel_Validar_Valor.
                /// When that call returns true, the new value is dropped and the column is
                /// refreshed so the grid shows the old code again.
                /// </summary>
                public String _CodPos
                {
                    get { return _cCodPos; }
                    set
                    {
                        // During loading (_bIsLoading) the database value is stored with no
                        // lookup, so reading rows does not re-run validation or overwrite town and
                        // province.
                        if (loParent != null && !loParent._bIsLoading && _cCodPos != value)
                        {
                            if (loParent.CamposTRel_Validar_Valor("_CodPos", value, this))
                            {
                                // Reverting value here makes the following comparison equal, so
                                // the field and _Exportar_Null are both left untouched.
                                value = _cCodPos;
                                loParent._Refresh("_CodPos");
                            }
                        }
                        if (_cCodPos != value) { _cCodPos = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Poblacion
                {
                    get { return _cPoblacion; }
                    set
                    {
                        if (value != _cPoblacion) { _cPoblacion = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Provincia
                {
                    get { return _cProvincia; }
                    set
                    {
                        if (value != _cProvincia) { _cProvincia = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Same validate-or-revert logic as _CodPos, applied to the municipality code that
                /// fills _Poblacion.
                /// </summary>
                public String _PoblacERP
                {
                    get { return _cPoblacERP; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading && _cPoblacERP != value)
                        {
                            if (loParent.CamposTRel_Validar_Valor("_PoblacERP", value, this))
                            {
                                value = _cPoblacERP;
                                loParent._Refresh("_PoblacERP");
                            }
                        }
                        if (_cPoblacERP != value) { _cPoblacERP = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Same validate-or-revert logic as _CodPos, for the province code that fills
                /// _Provincia.
                /// </summary>
                public String _ProvinERP
                {
                    get { return _cProvinERP; }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading && _cProvinERP != value)
                        {
                            if (loParent.CamposTRel_Validar_Valor("_ProvinERP", value, this))
                            {
                                value = _cProvinERP;
                                loParent._Refresh("_ProvinERP");
                            }
                        }
                        if (_cProvinERP != value) { _cProvinERP = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Non-blank codes are normalized and validated whether or not the parent is
                /// loading. Null or whitespace skips both steps and is stored as it stands.
                /// </summary>
                public String _Pais
                {
                    get { return _cPais; }
                    set
                    {
                        if (_cPais != value && !String.IsNullOrWhiteSpace(value))
                        {
                            // Trims and pads on the left with zeros to three characters, e.g. "
                            // 34" becomes "034" and "7" becomes "007". Codes of three or more
                            // characters are left unchanged.
                            value = value.Trim().PadLeft(3, '0');
                            // A true result rejects the code: the old value is kept and the column
                            // is refreshed. Otherwise the padded code is what gets stored.
                            if (loParent.CamposTRel_Validar_Valor("_Pais", value, this))
                            {
                                value = _cPais;
                                loParent._Refresh("_Pais");
                            }
                        }
                        if (_cPais != value) { _cPais = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Derived text from the country lookup. It has no column, so a change here does
                /// not call _Exportar_Null.
                /// </summary>
                public String _NombrePais
                {
                    get { return _cNombrePais; }
                    set
                    {
                        if (_cNombrePais != value)
                        {
                            _cNombrePais = value;
                        }
                    }
                }
                public String _Telefono
                {
                    get { return _cTelefono; }
                    set
                    {
                        if (value != _cTelefono) { _cTelefono = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Fax
                {
                    get { return _cFax; }
                    set
                    {
                        if (value != _cFax) { _cFax = value; loParent._Exportar_Null(); }
                    }
                }
                public String _Horario
                {
                    get { return _cHorario; }
                    set
                    {
                        if (value != _cHorario) { _cHorario = value; loParent._Exportar_Null(); }
                    }
                }
                /// <summary>
                /// Plain assignment with no change check and no _Exportar_Null. Both the grid hook
                /// and _Tipo2 write through here or to its field.
                /// </summary>
                public int _Tipo
                {
                    get { return _cTipo; }
                    set
                    { _cTipo = value; }
                }
                /// <summary>
                /// Returns the enum description for defined values (e.g. 3 gives "Envíos"). A
                /// stored value outside 1 to 5 shows as "".
                /// </summary>
                public string _Tipo2
                {
                    get
                    {
                        if (Enum.IsDefined(typeof(TiposDirecciones), _Tipo))
                        {
                            return functions.FUNCTIONS._GetEnumDescription((TiposDirecciones)_Tipo);
                        }
                        return "";
                    }
                    set
                    {
                        // Null becomes "", and any text that is not a known description falls back
                        // to SinDescripcion, so the stored type is always a defined member.
                        if (value == null) { value = ""; }
                        TiposDirecciones _EnumTipoDirecciones = functions.FUNCTIONS._GetEnumFromDescription(value, TiposDirecciones.SinDescripcion);
                        _cTipo = (int)_EnumTipoDirecciones;
                    }
                }
                /// <summary>
                /// The line number is part of the key, and a change to it calls _Exportar_Null like
                /// the other stored fields.
                /// </summary>
                public int _Linia
                {
                    get { return _nLinia; }
                    set { if (value != _nLinia) { _nLinia = value; loParent._Exportar_Null(); } }
                }
                /// <summary>
                /// The sync and audit properties below are plain storage for the optional columns
                /// and never call _Exportar_Null.
                /// </summary>
                public String _Guid_Exp
                {
                    get { return _cGuid_Exp; }
                    set { _cGuid_Exp = value; }
                }
                public String _Guid
                {
                    get { return _cGuid; }
                    set
                    {
                        _cGuid = value;
                    }
                }
                public DateTime? _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }
                public DateTime? _Exportar
                {
                    get { return _dExportar; }
                    set { _dExportar = value; }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }
                /// <summary>
                /// Created on first read when empty: a new uppercase GUID is fixed from then on, so
                /// every later read returns the same id.
                /// </summary>
                public string _Guid_Id
                {
                    get
                    {
                        if (String.IsNullOrWhiteSpace(_cGuid_Id))
                        {
                            _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                        }
                        return _cGuid_Id;
                    }
                    set { _cGuid_Id = value; }
                }
                /// <summary>
                /// An unset date (MinValue) is stamped with the current time on first read, so the
                /// creation time is the moment the value is first read, not when the object was
                /// built.
                /// </summary>
                public DateTime _Created
                {
                    get
                    {
                        if (_dCreated == DateTime.MinValue)
                        {
                            _dCreated = DateTime.Now;
                        }
                        return _dCreated;
                    }
                    set
                    {
                        _dCreated = value;
                    }
                }
                public DateTime? _Modified
                {
                    get
                    {
                        return _dModified;
                    }
                    set
                    {
                        _dModified = value;
                    }
                }
                #endregion "Propiedades"

                #region "Implementación interficie"
                /// <summary>
                /// Back-reference to the owning collection. Validation, refresh, loading state and
                /// _Exportar_Null all go through it.
                /// </summary>
                private Cliente.Direcciones loParent;
                /// <summary>
                /// The cast accepts null but throws InvalidCastException for any object that is not
                /// a Cliente.Direcciones.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (Cliente.Direcciones)value; } }
                #endregion "Implementación interficie"

                #region "Constructor"
                public Direccion() { }
                #endregion "Constructor"

                #region "Funciones públicas"
                /// <summary>
                /// A row counts as filled if any of address, postal code, town or province holds
                /// non-blank text. Name, phone, fax and country alone do not count, and neither do
                /// the space-filled defaults of a new row.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!String.IsNullOrWhiteSpace(_Direccion) || !String.IsNullOrWhiteSpace(_CodPos) || !String.IsNullOrWhiteSpace(_Poblacion) || !String.IsNullOrWhiteSpace(_Provincia));
                }
                #endregion "Funciones públicas"

            }
        }

        public partial class Descuentos : ewManteTRel<Cliente.Descuentos.Descuento, Cliente.Descuentos.Clave>
        {
            /// <summary>
            /// Name under which this child list is identified by the ewManteTRel base.
            /// </summary>
            public override String _NombreManteTRel { get { return "Descuentos"; } }

            public Descuentos()
            {
                CrearEstructura();
            }
            /// <summary>
            /// Builds the structure first, then sets the key filter to the given client so that
            /// loading picks up only that client's discount lines.
            /// </summary>
            public Descuentos(string tcCodigoCliente)
            {
                CrearEstructura();
                _Claves._Cliente._Valor = tcCodigoCliente;
            }

            /// <summary>
            /// Refuses carry-over into the next year by always returning false. When a main record
            /// exists, it first shows the notice, telling it whether that record is new or being
            /// entered as new.
            /// </summary>
            public override bool _TraspasarSiguienteEjercicio(interficies.TipoExecute toTipo, string tcEjerAct, string tcNextEjer)
            {
                if (_ewMantePrincipal != null)
                {
                    string lcMensaje = "Los descuentos segmentados no se traspasarán al siguiente ejercicio.";
                    _ewMantePrincipal._ShowMessageValidacionTrapaso(lcMensaje, tcNextEjer, _ewMantePrincipal._IsNew || _ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
                }
                return false;
            }

            /// <summary>
            /// Always reports true and leaves the actual decision to _TraspasarSiguienteEjercicio.
            /// </summary>
            protected override bool ConsultaTraspaso(interficies.CambiosTRel toCambios, string tcNextEjer)
            { return true; }

            /// <summary>
            /// Base loading must finish first so that _Items holds the rows whose definitions are
            /// then rebuilt.
            /// </summary>
            public override void _Load()
            {
                base._Load();
                _Actualizar_Definicion_Todos_Registros();
            }

            public void _Actualizar_Definicion_Todos_Registros()
            //Actualizar la definicion del descuento respecto a los datos que contiene.
            {
                // Walks every loaded discount and rewrites _Definicion from the line's own data.
                foreach (Cliente.Descuentos.Descuento loDescuento in this._Items)
                {
                    // Only lines with an article, brand, family or subfamily are recomputed. A
                    // line with all four blank keeps whatever definition it was loaded with.
                    if (!String.IsNullOrWhiteSpace(loDescuento._Articulo) || !string.IsNullOrWhiteSpace(loDescuento._Marca) || !string.IsNullOrWhiteSpace(loDescuento._Familia) || !string.IsNullOrWhiteSpace(loDescuento._Subfamilia))
                    {
                        string lcDefinicion = loDescuento._Obtener_Definicion_Registro_Descuen();
                        loDescuento._Definicion = lcDefinicion;
                    }
                }
            }
        }
    }
}
