/*
 * Configures, inside the Proveedor maintenance, the related-table maintenances for a supplier:
 * postal addresses in the Gestion table Env_pro, bank details in Banc_pro, and a Vacaciones part.
 * Each constructor calls CrearEstructura to map item properties to table columns and captions, and
 * can bind the key's _Proveedor filter value to one supplier code. _Configurar_Grid subscribes a
 * handler to the grid's new-row event that sets defaults on the current item. The item classes
 * hold one row's values; most setters act only on a real change and then call the parent's
 * _Exportar_Null. Looked-up fields go through the parent's validation before they are stored.
 * DatosBancarios can mask account numbers after loading.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class Proveedor : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        #region Vacaciones
        /// <summary>
        /// Vacaciones
        /// </summary>
        public partial class Vacaciones : ewManteTRel<Vacaciones.Vacacion, Vacaciones.Clave>
        {
            public partial class Vacacion : ILinTRel
            {
                /// <summary>
                /// Links a Vacacion item to its owning maintenance; the setter casts to Vacaciones,
                /// so assigning any other type throws InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (Vacaciones)value; }
                }
            }
            /// <summary>
            /// Key layout for Vacaciones: _Proveedor is marked as the filter part and _Linia as the
            /// per-line number.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Proveedor { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Proveedor = new ClaveTRel();
                    _Proveedor._EsFiltro = true; // Es un camp Filtro

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true; // Es un camp de Línea
                }
            }
        }
        #endregion

        #region Direcciones
        /// <summary>
        /// Related maintenance for supplier addresses, one Direccion per row of Env_pro.
        /// </summary>
        public class Direcciones : ewManteTRel<Direcciones.Direccion, Direcciones.Clave>
        {
            /// <summary>
            /// Nom del Manteniment Relacionat (per fixar el títol de la finestra)
            /// </summary>
            public override string _NombreManteTRel { get { return "Direcciones"; } }

            /// <summary>
            /// Builds the field map only; the supplier filter value stays as set in Clave until
            /// assigned.
            /// </summary>
            public Direcciones()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Builds the field map and then stores the supplier code as the filter key value, so
            /// the maintenance works on that supplier's addresses.
            /// </summary>
            public Direcciones(string tcCodigoProvedor)
            {
                CrearEstructura();
                _Claves._Proveedor._Valor = tcCodigoProvedor;
            }

            /// <summary>
            /// Registers every mapped field. In the boolean overload the three flags follow the
            /// Visible, Updatable and Editable order of the enum overload used at the end of this
            /// method, and the last text is the grid caption.
            /// </summary>
            private void CrearEstructura()
            {
                // Configuració Bàsica ***********************
                _DataBase = "Gestion"; // Obligatori
                // Every field registered below is read from and written to this table in the
                // Gestion database.
                _Tabla = "Env_pro"; // Obligatori
                _Condicion = ""; // Opcional
                _Titulo_Browser = "Buscar dirección";
                // Formulari manteniment relacionats: Formulari principal de lliure, però ha de heretar d'aquest.
                _FormManteTRelBaseType = typeof(brinoria.docscompra.Forms.frmDireccionesProveedor);
                // CampsTRel ***********************
                _AddCampoTRel("_Proveedor", "Proveedor", false, true, false, ""); // False perquè està l'indiquem a Claus
                _AddCampoTRel("_Linia", "Linea", false, true, false, ""); // False perquè està l'indiquem a Claus
                _AddCampoTRel("_Direccion", "Direccion", true, true, true, "Dirección");
                // The postal code is checked against Gestion.CodPos by Codigo. On a match, the
                // Poblacion and Provincia columns are copied into _Poblacion and _Provincia,
                // pairing the two comma lists by position.
                ewCampoTRel liCP = _AddCampoTRel("_CodPos", "Codpos", true, true, true, "C.Postal");
                liCP._Validar_Dato_BaseDatos = "Gestion";
                liCP._Validar_Dato_Tabla = "CodPos";
                liCP._Validar_Dato_Clave = "Codigo";
                liCP._Validar_Dato_Campos = "Poblacion,Provincia";
                liCP._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
                liCP._Error_Validar_Dato = "El código postal indicado no existe.";
                liCP._Browser = new btBrowser();
                liCP._Browser._Campos = "Codigo,Poblacion,Provincia";
                liCP._Browser._Campo_Predet = "Poblacion";
                // This browser's key lists four columns, while the same CodPos browser in
                // DatosBancarios uses only Codigo.
                liCP._Browser._Clave = "codigo,linea,poblacion,provincia";
                liCP._Browser._DataBase = "Gestion";
                liCP._Browser._Tabla = "CodPos";
                liCP._Browser._Titulo = "Listado de códigos postales";
                liCP._Browser._Titulos_Campos = "Código,Población,Provincia";
                liCP._Browser.NombreMantenimiento = "CODPOS";

                // Opens the CODPOS maintenance from this field.
                liCP._Mante = new btMante();
                liCP._Mante._NombreManteNet = "CODPOS";

                _AddCampoTRel("_Poblacion", "Poblacion", true, true, true, "Población");
                _AddCampoTRel("_Provincia", "Provincia", true, true, true, "Provincia");
                // The country code is checked against Comunes.Paises. Its Nombre is copied into
                // _NombrePais, and _Validar_Asignar_Cargando is set here but not on the postal
                // code field.
                ewCampoTRel liPaís = _AddCampoTRel("_Pais", "Pais", true, true, true, "País");
                liPaís._Validar_Dato_BaseDatos = "Comunes";
                liPaís._Validar_Dato_Tabla = "Paises";
                liPaís._Validar_Dato_Clave = "Codigo";
                liPaís._Validar_Dato_Campos = "Nombre";
                liPaís._Validar_Dato_CampoTRel_Asignar = "_NombrePais";
                liPaís._Validar_Asignar_Cargando = true;
                liPaís._Error_Validar_Dato = "El código de país indicado no existe.";
                liPaís._Browser = new btBrowser();
                liPaís._Browser._Campos = "Codigo,Nombre";
                liPaís._Browser._Campo_Predet = "Nombre";
                liPaís._Browser._Clave = "Codigo";
                liPaís._Browser._DataBase = "Comunes";
                liPaís._Browser._Tabla = "Paises";
                liPaís._Browser._Titulo = "Listado de países";
                liPaís._Browser._Titulos_Campos = "Código,Nombre";
                liPaís._Browser.NombreMantenimiento = "PAISES";

                liPaís._Mante = new btMante();
                liPaís._Mante._NombreManteNet = "PAISES";

                // No column name and not updatable: _NombrePais is only filled by the country
                // lookup above and is not written to Env_pro.
                _AddCampoTRel("_NombrePais", "", true, false, false, "Nombre país");
                _AddCampoTRel("_Nombre", "Nombre", true, true, true, "Persona");
                _AddCampoTRel("_Telefono", "Telefono", true, true, true, "Teléfono");
                _AddCampoTRel("_Fax", "Fax", true, true, true, "Fax");
                _AddCampoTRel("_Horario", "Horario", true, true, true, "Horario");
                // Builds the combo list from the enum descriptions in declaration order, giving ""
                // for SinDescripcion and "Envío de comunicados" for EnvioComunicados.
                List<object> laCombo = new List<object>();
                foreach (TiposDirecciones o in Enum.GetValues(typeof(TiposDirecciones)).Cast<TiposDirecciones>())
                    laCombo.Add(o._GetEnumDescription());
                // _Tipo is stored in the Tipo column but hidden; users edit it through the _Tipo2
                // combo, which converts between description and number.
                _AddCampoTRel("_Tipo", "Tipo", false, true, false, ""); // Campo Numèric
                // Virtual column with no table column: it shows the combo built above and writes
                // back through the _Tipo2 setter.
                _AddCampoTRel("_Tipo2", "", true, false, true, "Tipo", gridColumnsTypes.Combo, null, 0, laCombo); // Camp virtual "Cadena" (Camp utilitzat pels mòduls)

                // These tracking columns are mapped only when the table actually has them, so the
                // same code runs against tables with and without them. They are all hidden,
                // updatable and not editable.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid")) _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Exp")) _AddCampoTRel("_Guid_Exp", "Guid_Exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar")) _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar")) _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado")) _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha")) _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini")) _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal")) _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }

            /// <summary>
            /// The base class must build the grid first; only then can the handler below attach to
            /// _ManteGrid.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                // The handler is attached and the header filter enabled only when a grid exists.
                if (_ManteGrid != null)
                {
                    // Every new grid row passes through the handler below, which resets its type.
                    _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_Direcciones_ManteGrid__DataSource_Row_New_Event);

                    // Si es troba a relacions es filtra per capçelera
                    _ManteGrid._Grid._FiltrarPorColumna = true;
                }
            }

            /// <summary>
            /// Evento producido cuando se inserta una fila nueva en manteGrid (en Manteniments d'expedients relacionats)
            /// recibe un parámetro que indica si la fila se ha insertado al final o al principio
            /// </summary>
            /// <param name="tnInsertLinea">Indica si la fila se ha insertado al final o al p</param>
            private void _Direcciones_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // Assigning "" goes through the _Tipo2 setter, which maps it to SinDescripcion, so
                // a new address starts with _Tipo 0.
                _CurrentItem._Tipo2 = "";
            }

            /// <summary>
            /// Unlike the other key classes in this file, both parts get initial values here, so
            /// the filter has a supplier value and a line value from the start.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Proveedor { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Proveedor = new ClaveTRel();
                    _Proveedor._EsFiltro = true; // Es un camp Filtro

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true; // Es un camp de Línea
                    _Proveedor._Valor = ""; // Si no es posa, dona error el _Filtro
                    _Linia._Valor = 0; // Si no es posa, dona error el _Filtro
                }
            }

            /// <summary>
            /// One address row. Its setters notify the parent through _Exportar_Null only when the
            /// value really changes, so assigning the same value again has no side effect.
            /// </summary>
            public class Direccion : ILinTRel
            {
                string _cProveedor = "";
                /// <summary>
                /// Changes to the supplier code also pass through _Exportar_Null, like the other
                /// data fields.
                /// </summary>
                public string _Proveedor
                {
                    get { return _cProveedor; }
                    set
                    {
                        if (value != _cProveedor)
                        {
                            _cProveedor = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cNombre = "";
                public string _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        if (value != _cNombre)
                        {
                            _cNombre = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cDireccion = "";
                public string _Direccion
                {
                    get { return _cDireccion; }
                    set
                    {
                        if (value != _cDireccion)
                        {
                            _cDireccion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cCodPos = "";
                public string _CodPos
                {
                    get { return _cCodPos; }
                    set
                    {
                        // Validation runs only when the value differs and a parent is attached.
                        // When the parent's check returns true, the previous code is kept, the
                        // column is redrawn from the item, and the setter returns without storing
                        // anything.
                        if (_cCodPos != value && loParent != null && loParent.CamposTRel_Validar_Valor("_CodPos", value, this)) // Validar Dato
                        {
                            value = _cCodPos; // Si da error, rescatamos valor anterior
                            loParent._Refresh("_CodPos");
                            return;
                        }

                        // Reached when the check returned false. The parent's field config then
                        // copies the matching Poblacion and Provincia from CodPos.
                        if (_cCodPos != value)
                        {
                            _cCodPos = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cPoblacion = "";
                public string _Poblacion
                {
                    get { return _cPoblacion; }
                    set
                    {
                        if (value != _cPoblacion)
                        {
                            _cPoblacion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cProvincia = "";
                public string _Provincia
                {
                    get { return _cProvincia; }
                    set
                    {
                        if (value != _cProvincia)
                        {
                            _cProvincia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cPais = "";
                public string _Pais
                {
                    get { return _cPais; }
                    set
                    {
                        // Same guard as _CodPos. A rejected country code leaves _Pais and
                        // _NombrePais unchanged and refreshes the _Pais column.
                        if (_cPais != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Pais", value, this)) // Validar Dato
                        {
                            value = _cPais; // Si da error, rescatamos valor anterior
                            loParent._Refresh("_Pais");
                            return;
                        }

                        if (_cPais != value)
                        {
                            _cPais = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cNombrePais = "";
                /// <summary>
                /// Filled from the Paises lookup. The setter does not call _Exportar_Null, because
                /// this value is not saved to the table.
                /// </summary>
                public string _NombrePais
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

                string _cTelefono = "";
                public string _Telefono
                {
                    get { return _cTelefono; }
                    set
                    {
                        if (value != _cTelefono)
                        {
                            _cTelefono = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cFax = "";
                public string _Fax
                {
                    get { return _cFax; }
                    set
                    {
                        if (value != _cFax)
                        {
                            _cFax = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                string _cHorario = "";
                public string _Horario
                {
                    get { return _cHorario; }
                    set
                    {
                        if (value != _cHorario)
                        {
                            _cHorario = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                int _cTipo = 0;
                /// <summary>
                /// The stored numeric type. Both direct edits and _Tipo2 writes end here, so
                /// _Exportar_Null fires once per real change.
                /// </summary>
                public int _Tipo
                {
                    get { return _cTipo; }
                    set
                    {
                        if (value != _cTipo)
                        {
                            _cTipo = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Combo-facing view of _Tipo; it keeps no state of its own.
                /// </summary>
                [System.ComponentModel.DefaultValue("")]
                public string _Tipo2
                {
                    get
                    {
                        // A number with no matching enum member, such as 7 from the table, shows
                        // as an empty string instead of failing the cast.
                        if (Enum.IsDefined(typeof(TiposDirecciones), _Tipo))
                        {
                            return ((TiposDirecciones)_Tipo)._GetEnumDescription();
                        }
                        else
                        {
                            return "";
                        }
                    }
                    set
                    {
                        // Null is treated as empty so the description lookup always gets a string.
                        if (value == null)
                            value = "";
                        // Text that matches no description falls back to SinDescripcion. For
                        // example, "Envío de comunicados" gives 1, and any other text gives 0.
                        TiposDirecciones result = value._GetEnumFromDescription<TiposDirecciones>(TiposDirecciones.SinDescripcion);
                        _Tipo = (int)result;
                    }
                }

                int _nLinia = 0;
                /// <summary>
                /// The line number, filled from the Linea column; it is the line part of the key.
                /// </summary>
                public int _Linia
                {
                    get { return _nLinia; }
                    set
                    {
                        if (value != _nLinia)
                        {
                            _nLinia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// The tracking properties from here on are plain storage and do not call
                /// _Exportar_Null, so writing them does not notify the parent.
                /// </summary>
                string _cGuid = "";
                public string _Guid
                {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }

                DateTime? _dImportar = null;
                public DateTime? _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }

                int _nCom_estado = 0;
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }

                DateTime _dCom_fecha;
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }

                DateTime _dCom_ini;
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                string _cSucursal = "";
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }

                /// <summary>
                /// Set through _Parent. The setters above dereference it, so an item needs a parent
                /// before its data fields are assigned.
                /// </summary>
                private Direcciones loParent; // Refere-se a objecte pare (('direccions' es el 'nom de la classe' mes el sufix 'Pare')
                public object _Parent
                {
                    get { return loParent; }
                    // The cast accepts only a Direcciones instance.
                    set { loParent = (Direcciones)value; }
                }

                public Direccion()
                {
                }

                /// <summary>
                /// Retorna true si esta informat qualsevol dels camps de la direcció.
                /// Serveix per apagar la direcció si l'usuari borra els camps que l'informen.
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // Only the four postal fields count. A row with just _Nombre, _Telefono or
                    // _Horario filled returns false.
                    return !string.IsNullOrWhiteSpace(_Direccion) ||
                           !string.IsNullOrWhiteSpace(_CodPos) ||
                           !string.IsNullOrWhiteSpace(_Poblacion) ||
                           !string.IsNullOrWhiteSpace(_Provincia);
                }
            }

            /// <summary>
            /// Values stored in Tipo. Each Description is the text shown in the _Tipo2 combo and
            /// parsed back by its setter.
            /// </summary>
            public enum TiposDirecciones
            {
                [System.ComponentModel.Description("")] SinDescripcion = 0,
                [System.ComponentModel.Description("Envío de comunicados")] EnvioComunicados = 1,

            }
        }

        #endregion

        #region DatosBancarios
        public partial class DatosBancarios : ewManteTRel<DatosBancarios.DatoBancario, DatosBancarios.Clave>
        {
            /// <summary>
            /// When true, account numbers are masked in the loaded items.
            /// </summary>
            bool _lOfuscarCuenta = false;

            /// <summary>
            /// Nom del Manteniment Relacionat (per fixar el títol de la finestra)
            /// </summary>
            public override string _NombreManteTRel { get { return "Datos bancarios"; } }

            /// <summary>
            /// Setting true masks the current items at once and makes later _Load calls mask again.
            /// Setting false only clears the flag.
            /// </summary>
            public bool _OfuscarCuenta
            {
                get { return _lOfuscarCuenta; }
                set
                {
                    _lOfuscarCuenta = value;
                    if (value) _OfuscarDatos();
                }
            }

            /// <summary>
            /// Builds the field map only.
            /// </summary>
            public DatosBancarios()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Builds the field map and binds the maintenance to one supplier through the filter
            /// key.
            /// </summary>
            public DatosBancarios(string tcCodigoProveedor)
            {
                CrearEstructura();
                _Claves._Proveedor._Valor = tcCodigoProveedor;
            }

            /// <summary>
            /// Masks the second half of each non-blank _Cuenta in the loaded items, replacing every
            /// character except spaces and hyphens with '*'.
            /// </summary>
            private void _OfuscarDatos()
            {
                // Iterates a copy of the item list; each item's _Cuenta is overwritten in place.
                foreach (DatoBancario i in _Items.ToList())
                {
                    string lcCuenta = "";
                    // Blank or null accounts are left as they are.
                    if (!string.IsNullOrWhiteSpace(i._Cuenta))
                    {
                        lcCuenta = i._Cuenta.Trim();
                        // The split point comes from the trimmed length. For "12345678", the
                        // length is 8 and lnPos is 4.
                        int lnPos = lcCuenta.Length / 2;
                        // Continuing the example: "1234" + " " + "****" gives "1234 ****". Any
                        // spaces or hyphens in the masked half are kept.
                        lcCuenta = i._Cuenta.Substring(0, lnPos) + " " + System.Text.RegularExpressions.Regex.Replace(i._Cuenta.Substring(lnPos), "[^ -]", "*", System.Text.RegularExpressions.RegexOptions.Singleline);
                        i._Cuenta = lcCuenta;
                    }
                }

            }
            /// <summary>
            /// Loads the rows through the base class and then applies masking. Masking must follow
            /// the load because it rewrites the items the load produced.
            /// </summary>
            public override void _Load()
            {
                base._Load(); // Primero cargamos la clase Base
                if (_OfuscarCuenta) _OfuscarDatos();
            }

            private void CrearEstructura()
            {
                // Configuració Bàsica ***********************
                _DataBase = "Gestion"; // Obligatori
                // Bank data is mapped to this table in the Gestion database.
                _Tabla = "Banc_pro"; // Obligatori
                _Condicion = ""; // Opcional
                // CampsTRel ***********************
                _AddCampoTRel("_Proveedor", "Proveedor", false, true, false, ""); // False perquè està l'indiquem a Claus
                // Boolean "Predet." grid column marking the default account. New rows get its
                // value from the handler below.
                _AddCampoTRel("_Orden", "Orden", true, true, true, "Predet.", gridColumnsTypes.Lógico);
                _AddCampoTRel("_Banco", "Banco", true, true, true, "Banco");
                _AddCampoTRel("_TipoCta", "TipoCta", false, true, false, ""); // tipo de cuenta
                // Visible but not updatable, and it has no column name, like the virtual _Tipo2
                // and _NombrePais. Masking writes to this property.
                _AddCampoTRel("_Cuenta", "", true, false, false, "Cuenta");
                _AddCampoTRel("_Iban", "Iban", false, true, false, ""); // código iban encriptado
                _AddCampoTRel("_CuentaIban", "CuentaIban", false, true, false, ""); // código iban desencriptado
                _AddCampoTRel("_CtaBanco", "CtaBanco", false, true, false, ""); // campo cuenta del iban encriptado
                _AddCampoTRel("_CtaSucur", "CtaSucur", false, true, false, ""); // campo sucursal del iban encriptado
                _AddCampoTRel("_DigCon", "DigCon", false, true, false, ""); // campo dígitos control del iban encriptado
                _AddCampoTRel("_CtaCuenta", "CtaCuenta", false, true, false, ""); // campo cuenta contable del iban encriptado
                _AddCampoTRel("_Swift", "Swift", false, true, false, ""); // campo SWIFT(BIC)
                _AddCampoTRel("_Direccion", "Direccion", true, true, true, "Dirección");
                // Same postal code lookup as in Direcciones, filling _Poblacion and _Provincia
                // from CodPos, but the browser here is keyed by Codigo alone.
                ewCampoTRel liCP = _AddCampoTRel("_CodPos", "Codpos", true, true, true, "C. Postal");
                liCP._Validar_Dato_BaseDatos = "Gestion";
                liCP._Validar_Dato_Tabla = "CodPos";
                liCP._Validar_Dato_Clave = "Codigo";
                liCP._Validar_Dato_Campos = "Poblacion,Provincia";
                liCP._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
                liCP._Error_Validar_Dato = "El código postal indicado no existe.";
                liCP._Browser = new btBrowser();
                liCP._Browser._Campos = "Codigo,Poblacion,Provincia";
                liCP._Browser._Campo_Predet = "Poblacion";
                liCP._Browser._Clave = "Codigo";
                liCP._Browser._DataBase = "Gestion";
                liCP._Browser._Tabla = "CodPos";
                liCP._Browser._Titulo = "Listado de códigos postales";
                liCP._Browser._Titulos_Campos = "Código,Población,Provincia";
                liCP._Browser.NombreMantenimiento = "CODPOS";

                liCP._Mante = new btMante();
                liCP._Mante._NombreManteNet = "CODPOS";

                _AddCampoTRel("_Poblacion", "Poblacion", true, true, true, "Población");
                _AddCampoTRel("_Provincia", "Provincia", true, true, true, "Provincia");
                // Here the line number maps to the Codigo column, not Linea as in Env_pro.
                _AddCampoTRel("_Linia", "Codigo", false, true, false, ""); // Lo marquem final perquè és Clau Primària

                // Optional tracking columns are mapped only if Banc_pro has them.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid")) _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar")) _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp")) _AddCampoTRel("_Guid_exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar")) _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado")) _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha")) _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini")) _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal")) _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }

            /// <summary>
            /// Calls the base grid setup first, then attaches the new-row handler to the grid it
            /// created.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                _ManteGrid._DataSource_Row_New_Event += new brinoria.objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(_DatosBancarios_ManteGrid__DataSource_Row_New_Event);

            }

            /// <summary>
            /// Evento producido cuando se inserta una fila nueva en manteGrid (en Manteniments d'expedients relacionats)
            /// recibe un parámetro que indica si la fila se ha insertado al final o al principio
            /// </summary>
            /// <param name="tnInsertLinea">Indica si la fila se ha insertado al final o al p</param>
            private void _DatosBancarios_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // The new account becomes the default only while the grid holds at most one row.
                // For example, with 1 row _Orden is true, and with 2 rows it is false.
                _CurrentItem._Orden = (_ManteGrid._Grid.Rows.Count <= 1); // Si es l'única 'cta bancaria', posem la primera com a predeterminada
            }

            /// <summary>
            /// Key layout for bank data: _Proveedor is the filter part and _Linia the line part,
            /// with no initial _Valor set here.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Proveedor { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Proveedor = new ClaveTRel();
                    _Proveedor._EsFiltro = true; // Es un camp Filtro

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true; // Es un camp de Línea
                }
            }

            public partial class DatoBancario : ILinTRel
            {
                /// <summary>
                /// Like the address setters, this notifies the parent only on a real change.
                /// </summary>
                public string _Proveedor
                {
                    get { return _cProveedor; }
                    set
                    {
                        if (value != _cProveedor)
                        {
                            _cProveedor = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Holds the Orden flag that backs the "Predet." column.
                /// </summary>
                bool _bOrden;

                /// <summary>
                /// The bank name; a change calls _Exportar_Null.
                /// </summary>
                public string _Banco
                {
                    get { return _cBanco; }
                    set
                    {
                        if (value != _cBanco)
                        {
                            _cBanco = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Storage for the line number and the import, export and tracking values mapped at
                /// the end of CrearEstructura.
                /// </summary>
                int _nLinia = 0;
                System.Nullable<DateTime> _dImportar = null;
                System.Nullable<DateTime> _dExportar = null;
                int _nCom_estado;
                DateTime _dCom_fecha;
                DateTime _dCom_ini;

                /// <summary>
                /// The owning DatosBancarios; the setters above call _Exportar_Null on it.
                /// </summary>
                private DatosBancarios loParent;

            }
        }
        #endregion
    }
}
