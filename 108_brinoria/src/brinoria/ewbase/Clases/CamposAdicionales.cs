/*
 * Maintains additional-field definitions in the MCAMPOS table. The database depends on the module
 * read from a global variable: LOTES for TRAZABILIDAD or LOTES, SERVICES for SERVICES, and GESTION
 * otherwise. Saving is wrapped by the before and after hooks of a ListCamposAdicionales built for
 * that module. Deleting also removes the rows for the field in MULTICAM, and in MULTICA2 and
 * MULTICA3 as well when the database is GESTION. The nested ValoresDefecto maintains the field's
 * default values in Valmulti, as lines keyed by field code and line number, and rebuilds its grid
 * columns when the value type changes.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static brinoria.objetos.UserControls.Mantegrid;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.ewbase.Clases
{
    public class CamposAdicionales : ewMante
    {
        /// <summary>
        /// Field initializers run before the constructor body, so _CargaPropiedades in the
        /// constructors already sees the module from the global variable.
        /// </summary>
        private String _cModulo = Convert.ToString(EW_GLOBAL._GetVariable("wc_modulo", ""));
        private Int32 _nLongArt = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
        private LotesConfig _oLotesConfig;
        private ListCamposAdicionalesBase _oListCamposAdicionalesBase;
        private ValoresDefecto _oValoresDefecto;

        /// <summary>
        /// The list is created lazily for the current module. Assigning a non-null list copies its
        /// module through _Modulo, which reruns _CargaPropiedades and may switch _DataBase.
        /// Assigning null leaves the module untouched, and the next read builds a fresh list.
        /// </summary>
        public ListCamposAdicionalesBase _ListCamposAdicionales
        {
            get
            {
                if (_oListCamposAdicionalesBase == null)
                {
                    _oListCamposAdicionalesBase = new ListCamposAdicionales(this._Modulo);
                }
                return _oListCamposAdicionalesBase;
            }
            set
            {
                _oListCamposAdicionalesBase = value;
                if (value != null)
                    this._Modulo = value._Modulo;
            }
        }

        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;
        /// <summary>
        /// The child is created only once, on first access, using the code and database current at
        /// that moment. _AddManteTRel links it to this maintenance. Its own _Load later rereads the
        /// field code from _ewMantePrincipal, so a later change of _Codigo is still picked up.
        /// </summary>
        public ValoresDefecto _TRelValoresDefecto
        {
            get
            {
                if(_oValoresDefecto == null)
                {
                    _oValoresDefecto = new ValoresDefecto(this._Codigo, this._DataBase);
                    _oValoresDefecto._ewMantePrincipal = this;
                    this._AddManteTRel(_oValoresDefecto);                                       //Nuevo y Delete
                    _oValoresDefecto._ewMantePrincipal = this;
                }
                return _oValoresDefecto;
            }
        }
        [DefaultValue("C")]
        public String _Tipo
        {
            get { return Convert.ToString(this._Campo("TIPO")); }
            set { this._Campo("TIPO", value); }
        }
        public String _Familia
        {
            get { return Convert.ToString(this._Campo("FAMILIA")); }
            set { this._Campo("FAMILIA", value); }
        }
        [DefaultValue(50)]
        public Int32 _Longitud
        {
            get { return Convert.ToInt32(this._Campo("LONGITUD")); }
            set { this._Campo("LONGITUD", value); }
        }
        [DefaultValue(false)]
        public Boolean _Clientes
        {
            get { return Convert.ToBoolean(this._Campo("CLIENTE")); }
            set { this._Campo("CLIENTE", value); }
        }
        [DefaultValue(false)]
        public Boolean _Proveedores
        {
            get { return Convert.ToBoolean(this._Campo("PROVEEDOR")); }
            set { this._Campo("PROVEEDOR", value); }
        }
        [DefaultValue(false)]
        public Boolean _Articulos
        {
            get { return Convert.ToBoolean(this._Campo("ARTICULO")); }
            set { this._Campo("ARTICULO", value); }
        }
        /// <summary>
        /// FICHERO is stored as an integer. Any value above zero reads as true, and writes store 1
        /// or 0. For example, a stored 2 reads true, and saving true writes it back as 1.
        /// </summary>
        [DefaultValue(false)]
        public Boolean _Ventas
        {
            get { return Convert.ToInt32(this._Campo("FICHERO")) > 0; }
            set { this._Campo("FICHERO", (value ? 1 : 0)); }
        }
        [DefaultValue(false)]
        public Boolean _Compras
        {
            get { return Convert.ToInt32(this._Campo("FICHERO2")) > 0; }
            set { this._Campo("FICHERO2", (value ? 1 : 0)); }
        }
        [DefaultValue(false)]
        public Boolean _PreguntarVentas
        {
            get { return Convert.ToBoolean(this._Campo("PREGUNTAR")); }
            set { this._Campo("PREGUNTAR", value); }
        }
        [DefaultValue(false)]
        public Boolean _PreguntarCompras
        {
            get { return Convert.ToBoolean(this._Campo("PREGUN2")); }
            set { this._Campo("PREGUN2", value); }
        }
        /// <summary>
        /// Setting the module reruns _CargaPropiedades, so _DataBase and the rest of the table
        /// configuration follow the new module at once.
        /// </summary>
        public String _Modulo
        {
            get { return _cModulo; }
            set
            {
                _cModulo = value;
                this._CargaPropiedades();
            }
        }
        [DefaultValue(true)]
        public Boolean _Lotes
        {
            // LOTES is optional. Without that column the getter returns false and the setter does
            // nothing.
            get { return (this._lisCampos.ContainsKey("LOTES") ? Convert.ToBoolean(this._Campo("LOTES")) : false); }
            set { if (this._lisCampos.ContainsKey("LOTES")) this._Campo("LOTES", value); }
        }
        [DefaultValue(true)]
        public Boolean _Init
        {
            get { return Convert.ToBoolean(this._Campo("INIT")); }
            set { this._Campo("INIT", value); }
        }
        
        /// <summary>
        /// _Permite_Delete_CampoAdi reads this list to build its confirmation message, one line per
        /// entry.
        /// </summary>
        public List<string> lstAfectados = new List<string>();

        public CamposAdicionales()
        {
            this._CargaPropiedades();
        }
        public CamposAdicionales(string tcCodigo)
        {
            // The configuration is loaded before the code is set, so the database and table are
            // already chosen when the code is assigned.
            this._CargaPropiedades();
            this._Codigo = tcCodigo;
        }

        /// <summary>
        /// The module picks the database. Both TRAZABILIDAD and LOTES use LOTES, and they also
        /// fetch the lot configuration from the global variable wo_lotesconfig. SERVICES uses
        /// SERVICES, and any other value, including an empty one, uses GESTION. Table, key and
        /// screen settings are the same for every module.
        /// </summary>
        private void _CargaPropiedades()
        {
            switch (_cModulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    _DataBase = "LOTES";
                    _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                    break;
                case "SERVICES":
                    _DataBase = "SERVICES";
                    break;
                default:
                    _DataBase = "GESTION";
                    break;
            }
            _lTodos = true;
            _Clave = "CODIGO";
            _Tabla = "MCAMPOS";
            _TituloMantenimiento = "Mantenimiento de campos adicionales";
            _TituloCabecera = "Campos adicionales";
            _TituloMenu = "Campo adicional";
            _FormManteBaseType = typeof(frmCamposAdicionales);
            _Pantalla = "MULTICAM";
        }

        /// <summary>
        /// After the base creates the record, lot modules switch on Init and Lotes. Lotes is only
        /// written when the column exists. Every new field starts as type "C" with length 50.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);
            switch (this._cModulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    this._Init = true;
                    this._Lotes = true;
                    break;
            }
            this._Tipo = "C";
            this._Longitud = 50;
        }

        /// <summary>
        /// The before hook runs first, then the base save. The after hook runs only when the base
        /// save succeeded. The result is true only if both the save and the after hook succeed.
        /// </summary>
        public override bool _Save()
        {
            bool save = false;

            if (this._ListCamposAdicionales != null)
                this._ListCamposAdicionales._BeforeSaveCampoAdicional(this);

            save = base._Save();

            if (save && this._ListCamposAdicionales != null)
                save &= this._ListCamposAdicionales._AfterSaveCampoAdicional(this, true);

            return save;
        }

        /// <summary>
        /// Checks another maintenance for values of this field. It borrows that maintenance's code,
        /// runs the after hook with false, and then empties _Codigo, so this instance is left with
        /// an empty code whatever it held before. When the hook reports values, it builds a
        /// question listing each entry of lstAfectados and returns true, so the caller can ask
        /// before removing them. Otherwise it returns false.
        /// </summary>
        public Boolean _Permite_Delete_CampoAdi(ewMante _mante)
        {
            this._Codigo = _mante._Codigo;
            bool Verificar = false;

            if (this._ListCamposAdicionales != null)
                Verificar = this._ListCamposAdicionales._AfterSaveCampoAdicional(this, false);

            this._Codigo = "";
            if (Verificar)
            {
                this._Error_Message = "Se ha detectado que existen valores informados para este campo adicional en los siguientes mantenimientos :" + Environment.NewLine;
                foreach (string Afectado in this.lstAfectados)
                {
                    this._Error_Message += Environment.NewLine + Afectado;
                }
                this._Error_Message += Environment.NewLine + Environment.NewLine + "¿ Desea eliminar los valores indicados en el campo adicional de los mantenimientos detallados ?";
                return true;
            }
            return false;
        }

        public override bool _Delete()
        {
            bool delete = false;
            // The code is captured before the base delete, because the value rows in the extra
            // tables are removed by this code afterwards.
            string tcCodigo = this._Codigo;

            // Reading the property makes sure the default-values child exists and is registered as
            // a related maintenance before the base delete runs.
            ValoresDefecto _manteTValoresDefecto = this._TRelValoresDefecto;

            delete = base._Delete();

            if (delete)
            {
                // Single quotes are doubled before the code is embedded in SQL. For example, A'B
                // becomes A''B, and a null code becomes an empty string.
                string lcCodigoSql = (tcCodigo ?? "").Replace("'", "''");

                delete = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_DataBase, "MULTICAM") + " WHERE campo = '" + lcCodigoSql + "' ");

                if (_DataBase == "GESTION")
                {
                    // Only GESTION has the extra MULTICA2 and MULTICA3 tables. The returned value
                    // is that of the last statement executed.
                    delete = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_DataBase, "MULTICA2") + " WHERE campo = '" + lcCodigoSql + "' ");
                    delete = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_DataBase, "MULTICA3") + " WHERE campo = '" + lcCodigoSql + "' ");
                }
            }
            return delete;
        }

        /// <summary>
        /// Default-value lines of an additional field, keyed by field code and line number in
        /// Valmulti. The type of the Valor column depends on _Tipo.
        /// </summary>
        public class ValoresDefecto : ewManteTRel<ValoresDefecto.ValorDef, ValoresDefecto.Clave>
        {
            private TipoValores _oTipo;

            /// <summary>
            /// A change of type clears the column definitions and any grid columns, rebuilds the
            /// structure and reconfigures the grid. Setting the same value does nothing. The
            /// default is Caracter, the first enum member, so a new instance starts with a text
            /// column.
            /// </summary>
            public TipoValores _Tipo
            {
                get { return _oTipo; }
                set
                {
                    if (_oTipo != value)
                    {
                        _oTipo = value;
                        this._ListDefCampos.Clear();
                        if (this._ManteGrid != null)
                        {
                            this._ManteGrid._Grid.Columns.Clear();
                        }
                        this.CrearEstructura();
                        this._Configurar_Grid();
                    }
                }
            }
            public ValoresDefecto()
            {
                this.CrearEstructura();
            }
            public ValoresDefecto(string tcCodigoCampo)
            {
                this.CrearEstructura();
                _Claves._Campo._Valor = tcCodigoCampo;
            }
            public ValoresDefecto(string tcCodigoCampo, string tcDataBase)
            {
                // The database is set before CrearEstructura, because the optional-column checks
                // there query this database.
                this._DataBase = tcDataBase;
                this.CrearEstructura();
                _Claves._Campo._Valor = tcCodigoCampo;
            }

            /// <summary>
            /// When a principal is linked, its current code replaces the field key before loading,
            /// so the lines always follow the principal record.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Campo._Valor = _ewMantePrincipal._Codigo;
                }
                base._Load();
            }

            /// <summary>
            /// Numerico gives an integer column and Fechas a date column. Every other type,
            /// including NumericoDecimales, Logico and Link, gets the default column. Each optional
            /// column from Guid to Sucursal is added, hidden and not editable, only when
            /// SQLExisteCampo finds it in the table.
            /// </summary>
            private void CrearEstructura()
            {
                this._Tabla = "Valmulti";
                this._Condicion = "";

                //Campos
                base._AddCampoTRel("_Campo", "Codigo", false, true, false, "");

                switch (this._Tipo)
                {
                    case TipoValores.Numerico:
                        base._AddCampoTRel("_Valor", "Valor", true, true, true, "Valor", gridColumnsTypes.Entero);
                        break;
                    case TipoValores.Fechas:
                        base._AddCampoTRel("_Valor", "Valor", true, true, true, "Valor", gridColumnsTypes.Fecha);
                        break;
                    default:
                        base._AddCampoTRel("_Valor", "Valor", true, true, true, "Valor");
                        break;
                }
                base._AddCampoTRel("_Linia", "Linea", false, true, false, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid"))
                    base._AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Importar"))
                    base._AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Guid_exp"))
                    base._AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Exportar"))
                    base._AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                    base._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                    base._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                    base._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                    base._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                // Each grid configuration subscribes the new-row handler, so a type change
                // reconfigures the grid and subscribes it again.
                _SubscribirEventos(true);
            }

            public void _SubscribirEventos(bool tbAdd)
            {
                if (tbAdd)
                {
                    // Passing false removes a delegate for the same method on this instance, which
                    // undoes an earlier subscription.
                    _ManteGrid._DataSource_Row_New_Event += new _DataSource_Row_New_Event_Handler(Vacaciones_ManteGrid__DataSource_Row_New_Event);
                }
                else
                {
                    _ManteGrid._DataSource_Row_New_Event -= new _DataSource_Row_New_Event_Handler(Vacaciones_ManteGrid__DataSource_Row_New_Event);
                }
            }
            private void Vacaciones_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // A new row starts with an empty value, so Fila_Plena stays false until a value is
                // typed.
                this._CurrentItem._Valor = "";
            }

            /// <summary>
            /// One default value. The setters of _Campo, _Valor and _Linia call _Exportar_Null on
            /// the parent, so _Parent must be set before they are used or they throw
            /// NullReferenceException. _Valor makes that call even when the value is unchanged,
            /// while the other two only do so on a change.
            /// </summary>
            public class ValorDef : ILinTRel
            {
                private Int32 _nLinia;
                private DateTime? _dImportar;
                private DateTime? _dExportar;
                private Int32 _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private ValoresDefecto loParent;

                public String _Campo { get { return _cCampo; } set { if (value != _cCampo) { _cCampo = value; loParent._Exportar_Null(); } } }
                public String _Valor { get { return _cValor; } set { _cValor = value; loParent._Exportar_Null(); } }
                public Int32 _Linia { get { return _nLinia; } set { if (value != _nLinia) { _nLinia = value; loParent._Exportar_Null(); } } }
                public string _Guid_Exp { get { return _cGuid_Exp; } set { _cGuid_Exp = value; } }
                public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
                public DateTime? _Importar { get { return _dImportar; } set { _dImportar = value; } }
                public DateTime? _Exportar { get { return _dExportar; } set { _dExportar = value; } }
                public Int32 _Com_estado { get { return _nCom_estado; } set { _nCom_estado = value; } }
                public DateTime _Com_fecha { get { return _dCom_fecha; } set { _dCom_fecha = value; } }
                public DateTime _Com_ini { get { return _dCom_ini; } set { _dCom_ini = value; } }
                public String _Sucursal { get { return _cSucursal; } set { _cSucursal = value; } }

                private String _cCampo = "";
                private String _cValor = "";
                private String _cGuid_Exp = "";
                private String _cGuid = "";
                private String _cSucursal = "";

                public ValorDef()
                {

                }

                /// <summary>
                /// Only the value decides whether a line counts as full. Campo and Linia are not
                /// checked.
                /// </summary>
                public bool Fila_Plena()
                {
                    return (!string.IsNullOrWhiteSpace(_Valor));
                }
                /// <summary>
                /// The setter casts, so assigning anything other than a ValoresDefecto throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get { return loParent; } set { loParent = (ValoresDefecto)value; } }
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Campo { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    // The field code filters the set of lines, and Linia numbers each line within
                    // that field.
                    _Campo = new ClaveTRel(); _Campo._EsFiltro = true;
                    _Linia = new ClaveTRel(); _Linia._EsCampoLinea = true;
                }
            }

            /// <summary>
            /// Caracter is the first member, so it is the default when no type has been set.
            /// CrearEstructura gives special column types only to Numerico and Fechas.
            /// </summary>
            public enum TipoValores
            {
                Caracter,
                Numerico,
                NumericoDecimales,
                Fechas,
                Logico,
                Link
            }
        }
    }
}
