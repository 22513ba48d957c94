/*
 * Defines three nested child-record maintenance classes of the supplier form: contact phones,
 * payment instalments (giros) and holiday periods. Each collection derives from ewManteTRel with
 * its own row and key types, and Giros and Vacaciones set their database, table and grid columns
 * in CrearEstructura, adding optional tracking columns only when the table has them. Each row
 * holds a back-reference to its collection through _Parent, and its setters report edits to it
 * through _Exportar_Null and, in some setters, _llModificado. Giros also numbers rows after
 * loading, suggests the next due day on a new row and builds the copy script for the next
 * exercise. Vacacion setters reject malformed or reversed day/month ranges before storing them.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using log4net;
using System.ComponentModel;

namespace brinoria.docscompra
{
    public partial class Proveedor : ewMante, IDirecciones,ITelefonos,IVacaciones,IDatosContacto,ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante,IGestionTipoIVA,IManteEntidadComunicados
    {
        #region ContactoTelefonos

        public partial class ContacTelefs : ewManteTRel<ContacTelefs.ContacTelef, ContacTelefs.Clave>
        {
        
            /// <summary>
            /// Contacto telefonico
            /// </summary>
            public partial class ContacTelef : ILinTRel
            {
                #region Variables privadas
                /// <summary>
                /// String fields start as "" rather than null, so the comparisons in the setters
                /// and the blank checks in Fila_Plena work on a freshly created row.
                /// </summary>
                private string _cProveedor = "";
                private string _cPersona = "";
                private string _cCargo = "";
                private string _cEmail = "";
                /// <summary>
                /// New rows start with type 1, which is Tipo.Contacto.
                /// </summary>
                private int _nTipo = 1;
                private string _cTelefono = "";
                private string _cObserva = "";
                private string _cFacebook = "";
                private string _cTwitter = "";
                private string _cSkype = "";
                private string _cGuid = "";
                private string _cSucursal = "";
                #endregion Variables privadas

                #region Propiedades publicas
                /// <summary>
                /// Setters follow one pattern: assigning the same value does nothing, while a
                /// different value marks the parent collection as modified and calls _Exportar_Null
                /// on it. Both calls go through loParent, so a row must be attached to its
                /// collection before any of these setters change a value.
                /// </summary>
                public string _Proveedor { get { return _cProveedor; } set { if (value != _cProveedor) { loParent._llModificado = true; _cProveedor = value; loParent._Exportar_Null(); } } }
                public string _Persona { get { return _cPersona; } set { if (value != _cPersona) { loParent._llModificado = true; _cPersona = value; loParent._Exportar_Null(); } } }
                /// <summary>
                /// DefaultValue only gives metadata to designers and serializers; the "" start
                /// value comes from the field initializer.
                /// </summary>
                [DefaultValue("")]
                public string _Cargo { get { return _cCargo; } set { if (value == null) { value = ""; } else { value = value.Trim(); } if (value != _cCargo) { loParent._llModificado = true; _cCargo = value; loParent._Exportar_Null(); } } }
                public string _Email { get { return _cEmail; } set { if (value == null) { value = ""; } else { value = value.Trim(); } if (value != _cEmail) { loParent._llModificado = true; _cEmail = value; loParent._Exportar_Null(); } } }
                public int _Tipo { get { return _nTipo; } set { if (value != _nTipo) { loParent._llModificado = true; _nTipo = value; loParent._Exportar_Null(); } } }
                public string _TipoCombo { get { return ((ContacTelefs.Tipo)(Enum.Parse(typeof(ContacTelefs.Tipo), Convert.ToString(_nTipo)))).__GetDescription(); } set { if (ContacTelefs.Tipo.General.__GetDescription() == value) { _Tipo = Convert.ToInt32(ContacTelefs.Tipo.General); } else { _Tipo = Convert.ToInt32(ContacTelefs.Tipo.Contacto); } } }
                public string _Telefono { get { return _cTelefono; } set { if (value != _cTelefono) { loParent._llModificado = true; _cTelefono = value; loParent._Exportar_Null(); } } }
                public string _Observa { get { return _cObserva; } set { if (value != _cObserva) { loParent._llModificado = true; _cObserva = value; loParent._Exportar_Null(); } } }
                public string _Facebook { get { return _cFacebook; } set { if (value != _cFacebook) { loParent._llModificado = true; _cFacebook = value; loParent._Exportar_Null(); } } }
                public string _Twitter { get { return _cTwitter; } set { if (value != _cTwitter) { loParent._llModificado = true; _cTwitter = value; loParent._Exportar_Null(); } } }
                public string _Skype { get { return _cSkype; } set { if (value != _cSkype) { loParent._llModificado = true; _cSkype = value; loParent._Exportar_Null(); } } }
                public int _Linia { get { return _nLinia; } set { if (value != _nLinia) { loParent._llModificado = true; _nLinia = value; loParent._Exportar_Null(); } } }
                /// <summary>
                /// The two linked-line numbers trigger _Exportar_Null but do not set _llModificado,
                /// so changing only them does not mark the collection as modified.
                /// </summary>
                public int _LinContPro { get { return _nLinContPro; } set { if (value != _nLinContPro) { _nLinContPro = value; loParent._Exportar_Null(); } } }
                public int _LinTelefPro { get { return _nLinTelefPro; } set { if (value != _nLinTelefPro) { _nLinTelefPro = value; loParent._Exportar_Null(); } } }
                /// <summary>
                /// These tracking properties are plain assignments with no change tracking, so
                /// writing them never marks the row as modified.
                /// </summary>
                public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
                public DateTime? _Importar { get { return _dImportar; } set { _dImportar = value; } }
                public DateTime? _Exportar { get { return _dExportar; } set { _dExportar = value; } }
                public int _Com_estado { get { return _nCom_estado; } set { _nCom_estado = value; } }
                public DateTime _Com_fecha { get { return _dCom_fecha; } set { _dCom_fecha = value; } }
                public DateTime _Com_ini { get { return _dCom_ini; } set { _dCom_ini = value; } }
                public string _Sucursal { get { return _cSucursal; } set { _cSucursal = value; } }
                /// <summary>
                /// Setting this row as default clears _Predet on every other row in the same
                /// collection, so at most one row stays marked. Each cleared row goes through this
                /// same setter and flags the collection as modified. Setting false only changes
                /// this row.
                /// </summary>
                public bool _Predet { get { return _bPredet; } set { if (value != _bPredet) { loParent._llModificado = true; _bPredet = value; if (_bPredet && this.loParent != null) { foreach (var loOtro in this.loParent._Items ) { if (loOtro != this) { loOtro._Predet = false; } } } loParent._Exportar_Null(); } } }
                #region ewDrive
                private string _cGuid_Id = "";
                /// <summary>
                /// The identifier is created on first read when empty or blank: a new upper-case
                /// GUID is stored and the collection is marked modified. Later reads return the
                /// same value.
                /// </summary>
                public string _Guid_Id { get { if(string.IsNullOrWhiteSpace(_cGuid_Id)) { _cGuid_Id = Guid.NewGuid().ToString().ToUpper(); loParent._llModificado = true; };return _cGuid_Id; } set { _cGuid_Id =value; } }
                /// <summary>
                /// An unset creation date (DateTime.MinValue) becomes the current time on first
                /// read, which also marks the collection as modified.
                /// </summary>
                public DateTime _Created { get { if (_dCreated == DateTime.MinValue) { _dCreated = DateTime.Now; loParent._llModificado = true; }; return _dCreated; } set { _dCreated = value; } }
                public DateTime? _Modified { get { return _dModified; } set { _dModified = value; } }
                #endregion ewDrive
                #endregion Propiedades publicas


                public ContacTelef() { }

                #region IParent
                /// <summary>
                /// Links the row to its owning ContacTelefs collection; the setter casts, so
                /// assigning any other type throws InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        loParent = (ContacTelefs)value;
                    }
                }
                #endregion IParent

                #region Metodos Privados auxi
                /// <summary>
                /// Si alguno de los campos está relleno el método devuelve true.
                ///  En el caso de que ninguno de los campos esté relleno, el método devuelve false.
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // Only Cargo, Email, Persona and Telefono are checked. A row whose only
                    // content is in Observa or the social-network fields counts as empty.
                    if (String.IsNullOrWhiteSpace(_Cargo) && String.IsNullOrWhiteSpace(_Email) && String.IsNullOrWhiteSpace(_Persona) && String.IsNullOrWhiteSpace(_Telefono))
                    {
                        return false;
                    }else 
                        return true;
                }
                #endregion Metodos auxiliares

            }

            #region enumeradores
            /// <summary>
            /// The descriptions are the upper-case texts linked to each job title; SinCargo has an
            /// empty description for a contact with no title.
            /// </summary>
            public enum TiposCargos
            {
                [Description("")]
                SinCargo = 0,
                [Description("DIRECTOR")]
                Director = 1,
                [Description("GERENTE")]
                Gernete = 2,
                [Description("COMERCIAL")]
                Comercial = 3,
                [Description("SECRETARIA")]
                Secretaria = 4,
                [Description("COMUNICADO")]
                Comunicado = 5
            }
            public enum Tipo
            {
                [Description("Todos")]
                Todos = 0,
                [Description("Contacto")]
                Contacto = 1,
                [Description("General")]
                General = 2
            }
            #endregion enumeradores
        }
        #endregion  ContactoTelefonos

        #region Giros
        /// <summary>
        /// Relación para mantenimiento y gestion de los Giros de pago de proveedores
        /// </summary>
        public class Giros : ewManteTRel<Giros.Giro, Giros.Clave>
        {
            #region Propiedades y Metodos sobreescritos
            /// <summary>
            /// Name under which this relation is identified by the base maintenance class.
            /// </summary>
            public override string _NombreManteTRel { get { return "Giros"; } }
            #endregion Propiedades y Metodos sobreescritos

            #region Metodos sobreescritos
            /// <summary>
            /// Builds the SQL that copies this supplier's instalments into the database of exercise
            /// tcNextEjer, as one statement per line.
            /// </summary>
            protected override string CreateSQLTraspaso(string tcNextEjer)
            {
                System.Text.StringBuilder loSQL = new System.Text.StringBuilder();
                // With no rows the result is an empty string, so no DELETE runs and any
                // instalments the supplier already has in the target exercise are left as they
                // are.
                if (_Items.Count > 0)
                {
                    // The target table is qualified with the next exercise's database, and the
                    // supplier code is quoted through DB.SQLString. Rows are deleted first so the
                    // inserts that follow replace them instead of adding to them.
                    loSQL.AppendLine("DELETE FROM " + DB.SQLDatabase(tcNextEjer, _Tabla) + " WHERE PROVEEDOR = " + DB.SQLString(_Claves._Proveedor._Valor) + ";");
                    // Each item adds the save statement that GetQuery_SaveItem produces for the
                    // target exercise.
                    _Items.ToList().ForEach(f => loSQL.AppendLine(GetQuery_SaveItem(f, tcNextEjer)));
                }

                return loSQL.ToString();
            }
            #endregion Metodos sobreescritos

            #region Constructores
            /// <summary>
            /// Without a supplier code the key filter stays unset until _Claves._Proveedor._Valor
            /// is assigned.
            /// </summary>
            public Giros()
            {
                CrearEstructura();
            }
            public Giros(string tcCodigoProveedor)
            {
                CrearEstructura();

                // The supplier code becomes the filter value of the key, which limits loading and
                // saving to this supplier's rows.
                _Claves._Proveedor._Valor = tcCodigoProveedor;
            }
            
            /// <summary>
            /// Propiedades de la relacion de giros por proveedor
            /// </summary>
            private void CrearEstructura()
            {
                // Rows live in table Giro_pro of the Gestion database.
                _DataBase = "Gestion";
                _Tabla = "Giro_pro";

                _Condicion = "";
                // Due days accept three digits in the range 0 to 999.
                ewMascara loMascaraGiro = new ewMascara("999");
                loMascaraGiro._Rango_Max = 999;
                loMascaraGiro._Rango_Min = 0;
                // The share percentage accepts values from 0.01 to 100.00, so a zero share cannot
                // be entered through the grid.
                ewMascara loMascaraPorcentaje = new ewMascara("999.99");
                loMascaraPorcentaje._Rango_Max = 100.00M;
                loMascaraPorcentaje._Rango_Min = 0.01M;

                // Arguments are property, column, visible, updatable, editable, caption, grid type
                // and optional mask. The supplier column is stored but hidden and cannot be
                // edited.
                _AddCampoTRel("_Proveedor", "Proveedor", false, true, false, "", gridColumnsTypes.Texto);
                // The instalment number has no column and is not updatable: it is only displayed
                // and is filled in by _Load.
                _AddCampoTRel("_NumGiro", "", true, false, false, "Nº previsión", gridColumnsTypes.Número, loMascaraGiro);
                // Due days are visible and editable and are marked as not allowing duplicates; the
                // _Giro setter also checks for duplicates itself.
                _AddCampoTRel("_Giro", "Giro", true, true, true, "Días de vencimiento", gridColumnsTypes.Número, loMascaraGiro)._PermiteDuplicados = false;
                _AddCampoTRel("_Porcentaje", "Prcreparto", true, true, true, "% Reparto importe", gridColumnsTypes.Número, loMascaraPorcentaje);
                // The line number is stored but hidden; the key marks it as the line field.
                _AddCampoTRel("_Linia", "Linea", false, true, false, "", gridColumnsTypes.Texto);

                // Each optional column is registered only if the table has it, so the same code
                // works whether or not the table has these columns.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                {
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }


            }
            #endregion Constructores

            #region Sobreescritura de Grid
            /// <summary>
            /// Runs the base grid setup first so _ManteGrid exists before the new-row handler is
            /// attached to it.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_Giros_ManteGrid__DataSource_Row_New_Event);
            }
            /// <summary>
            /// Metodo que se ejecuta cuando por ejemplo se pulsa la tecla Insert en la tabla.
            /// En este caso se añade el valor 30 al ultimo que hubiese en la lista de giros
            /// </summary>
            /// <param name="tnInsertLinea"></param>
            void _Giros_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // The new row is already in the grid, so the row before it is the one at Count -
                // 2. When the new row is the only one, nothing is suggested and _Giro keeps its
                // default of 0.
                int lnGiro = 0;
                if(_ManteGrid._Grid.Rows.Count>1)
                {
                    // Suggests the previous due day plus 30. For example, rows at 30 and 60 make
                    // the new row start at 90. The value is assigned through _CurrentItem, so it
                    // passes through the _Giro duplicate check.
                    lnGiro = Convert.ToInt16(_ManteGrid._Grid.Rows[_ManteGrid._Grid.Rows.Count - 2].Cells["_Giro"].Value) + 30;
                    _CurrentItem._Giro = lnGiro;
                }
                
            }

            #endregion Sobreescritura de Grid

            #region Sobreescritura de carga
            /// <summary>
            /// Sobreescribimos el metodo load para que al cargar traiga el numero de previsión de giro (que solo es para mostrar, no se guada en la tabla)
            /// </summary>
            public override void _Load()
            {
                // After the base load, items are numbered 1, 2, 3... in collection order. The
                // number is not saved, and rows added later are not renumbered until the next
                // load.
                base._Load();
                int lnNumGiro = 0;
                foreach (Giro gir in _Items)
                {
                    lnNumGiro++;
                    gir._NumGiro = lnNumGiro;
                }
            }
            #endregion Sobreescritura de carga



            #region Clases propias
            /// <summary>
            /// One payment instalment of the supplier: the due days, the share of the amount and
            /// tracking data.
            /// </summary>
            public class Giro : ILinTRel, ILineaGiro
            {
                #region Variables privadas

                /// <summary>
                /// Giro keeps its fields here, while ContacTelef and Vacacion declare some of
                /// theirs in other parts of their partial classes.
                /// </summary>
                private string _cProveedor = "";
                private int _nGiro;
                private int _nLinia;
                private decimal _nPorcentaje = 0.00M;
                private string _cGuid = "";
                private int _nNumGiro;
                private DateTime? _dImportar;
                private DateTime? _dExportar;
                private string _cGuid_Exp = "";
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private string _cSucursal = "";

                #endregion Variables privadas

                #region Propiedades publicas
                public string _Proveedor { get { return _cProveedor; } set { _cProveedor = value; } }
                /// <summary>
                /// Due days of the instalment. While rows are being loaded the value is accepted
                /// without any check.
                /// </summary>
                public int _Giro
                {
                    get
                    {
                        return _nGiro;
                    }
                    set
                    {
                        //Se comprueba que no exista una línea y giro con el mismo valor:
                        if(loParent!=null && !loParent._bIsLoading)
                        {
                            // The check joins line number and days as text on both sides. A value
                            // equal to the current one skips the check, and a match in any item
                            // rejects the new value.
                            if(value != this._nGiro && loParent._Items.Where(g => g._Linia.ToString() + g._Giro.ToString() == this._Linia.ToString() + value.ToString()).Count()>0)
                            {
                                // The user sees an error box, then the row keeps its old value and
                                // the grid column is refreshed so the rejected input disappears.
                                FUNCTIONS._MessageBox("Ha introducido un valor que ya está asignado a otro registro.No se permiten valores duplicados en este campo.","Verificar dato",MessageBoxButtons.OK,MessageBoxIcon.Error,null);
                                value = this._nGiro;
                                loParent._Refresh("_Giro");

                            }
                        }
                      
                        // Without a duplicate this stores the new value, or the restored old value
                        // after a rejection.
                        _nGiro = value;
                    }
                }
                public int _Linia { get { return _nLinia; } set { _nLinia = value; } }
                /// <summary>
                /// Display-only number set by Giros._Load; the structure gives it no database
                /// column.
                /// </summary>
                public int _NumGiro { get { return _nNumGiro; } set { _nNumGiro = value; } }
                public DateTime? _Exportar { get { return _dExportar; } set { _dExportar = value; } }
                public string _Guid_Exp { get { return _cGuid_Exp; } set { _cGuid_Exp = value; } }
                public decimal _Porcentaje { get { return _nPorcentaje; } set { _nPorcentaje = value; } }
                public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
                public DateTime? _Importar { get { return _dImportar; } set { _dImportar = value; } }
                public int _Com_estado { get { return _nCom_estado; } set { _nCom_estado = value; } }
                public DateTime _Com_fecha { get { return _dCom_fecha; } set { _dCom_fecha = value; } }
                public DateTime _Com_ini { get { return _dCom_ini; } set { _dCom_ini = value; } }
                public string _Sucursal { get { return _cSucursal; } set { _cSucursal = value; } }
                #endregion Propiedades publicas

                public Giro() { }

                /// <summary>
                /// Método para comprobar si la línea tiene un giro válido.
                /// En el caso de que el giro sea negativo, el método devuelve false.
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // Zero counts as a valid instalment; only negative days make the row count as
                    // empty.
                    if (_Giro >= 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }

                #region IParent
                /// <summary>
                /// Owning collection, read by the _Giro setter for the duplicate check and the
                /// loading flag.
                /// </summary>
                private Giros loParent;
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        loParent = (Giros)value;
                    }
                }
                #endregion IParent
            }

            /// <summary>
            /// Key of the relation: the supplier code filters the rows, and the line number tells
            /// them apart within one supplier.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Proveedor { get; set; }
                    public ClaveTRel _Linia{ get; set; }

                public Clave()
                {
                    _Proveedor = new ClaveTRel();
                    // As a filter, the supplier value limits the rows this relation handles.
                    _Proveedor._EsFiltro = true;
                    _Linia = new ClaveTRel();
                    // Marks Linia as the line-number part of the key.
                    _Linia._EsCampoLinea = true;
                }
            }

            #endregion Clases propias
        }
        #endregion Giros

        #region Vacaciones
        /// <summary>
        /// Mantenimiento de vacaciones del proveedor
        /// </summary>
        public partial class Vacaciones : ewManteTRel<Vacaciones.Vacacion, Vacaciones.Clave>
        {
            #region Propiedades y Metodos sobreescritos
            /// <summary>
            /// Name under which this relation is identified by the base maintenance class.
            /// </summary>
            public override string _NombreManteTRel { get { return "Vacaciones"; } }
            #endregion Propiedades y Metodos sobreescritos

            #region Constructores
            public Vacaciones()
            {
                CrearEstructura();
            }
            /// <summary>
            /// The supplier code becomes the key filter, as in Giros.
            /// </summary>
            public Vacaciones(string tcCodigoProveedor)
            {
                CrearEstructura();

                _Claves._Proveedor._Valor = tcCodigoProveedor;
            }


            /// <summary>
            /// Propiedades de la relacion de vacaciones por proveedor
            /// </summary>
            private void CrearEstructura()
            {
                // Rows live in table Vaca_pro of the Gestion database.
                _DataBase = "Gestion";
                _Tabla = "Vaca_pro";

                _Condicion = "";


                _AddCampoTRel("_Proveedor", "Proveedor", false, true, false, "", gridColumnsTypes.Texto);
                // Start and end dates are stored as text in day/month form through the 99/99 mask,
                // with no year.
                _AddCampoTRel("_Inicio", "Inicio", true, true, true, "Inicio", gridColumnsTypes.TextoFormateado, "99/99");
                _AddCampoTRel("_Final", "Final", true, true, true, "Final", gridColumnsTypes.TextoFormateado, "99/99");
                // The line number is stored but hidden, as in Giros.
                _AddCampoTRel("_Linia", "Linea", false, true, false, "", gridColumnsTypes.Texto);

                // Optional tracking columns are added only when the table has them, as in Giros.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                {
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                }
            }
            #endregion Constructores

            #region Sobreescritura de Grid
            /// <summary>
            /// Only the base grid setup runs; unlike Giros, no new-row handler is attached.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
            }
            #endregion Sobreescritura de Grid



            #region Clases propias
            public partial class Vacacion : ILinTRel
            {
                #region Variables privadas

                /// <summary>
                /// Both dates default to "", so an unfilled period passes the blank checks in the
                /// setters.
                /// </summary>
                private string _cProveedor = "";
                private string _cInicio = "";
                private string _cFinal = "";
                private int _nLinia;
                private string _cGuid = "";
                private DateTime? _dImportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private string _cSucursal = "";
                /// <summary>
                /// Owning collection: the setters send error messages through its _ewMantePrincipal
                /// and call its _Exportar_Null.
                /// </summary>
                private Vacaciones loParent;
                #endregion Variables privadas

                #region Propiedades publicas
                public string _Proveedor { get { return _cProveedor; } set { _cProveedor = value; } }
                /// <summary>
                /// Start day/month of the holiday period. A blank value or a bare "/" (an empty
                /// 99/99 mask) is stored without checks, which lets the user clear the field.
                /// </summary>
                public string _Inicio
                {
                    get
                    {
                        return _cInicio;
                    }
                    set
                    {
                        //Si es cualquier eso, no se comprueba, basta con asignar el valor. Recordemos que inicio y final son optativos
                        if (!String.IsNullOrWhiteSpace(value) && value.Trim() != "/")
                        {
                            // Assigning the same non-blank text again does nothing and skips
                            // validation.
                            if (value != _cInicio)
                            {
                                // A malformed day/month sets an error message on the main form and
                                // returns, so the previous start stays in place.
                                if (FUNCTIONS._CheckDayMonthDate(value))
                                {
                                    // The range is only checked when an end date exists; otherwise
                                    // a valid start is accepted alone.
                                    if (!String.IsNullOrWhiteSpace(_Final) && _Final.Trim() != "/")
                                    {
                                        //Comprobamos si está bien el rango
                                        string error;
                                        // On a reversed or unparseable range the error goes to the
                                        // main form and the setter returns, so the start is not
                                        // stored.
                                        if (!_CompararFechas(value, _Final, out error))
                                        {
                                            loParent._ewMantePrincipal._Error_Message = error;
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    loParent._ewMantePrincipal._Error_Message = "La fecha inicial del periodo vacacional es incorrecta";
                                    return;
                                }
                                // Reached only for a valid start, and a valid range when an end
                                // exists; the export state is then reset through the parent.
                                _cInicio = value;
                                loParent._Exportar_Null();
                            }
                        } //Damos la posibilidad de borrar el campo directamente sin comprobaciones
                        else
                        {
                            // Clearing also resets the export state, but does not compare the
                            // value with the old one first.
                            _cInicio = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// End day/month; it follows the same rules as _Inicio with the roles of the two
                /// dates swapped.
                /// </summary>
                public string _Final
                {
                    get
                    {
                        return _cFinal;
                    }
                    set
                    {
                        //Si es cualquier eso, no se comprueba, basta con asignar el valor. Recordemos que inicio y final son optativos
                        if (!String.IsNullOrWhiteSpace(value) && value.Trim() != "/")
                        {
                            if (value != _cFinal)
                            {
                                if (FUNCTIONS._CheckDayMonthDate(value))
                                {
                                    // Only blank is tested here; a start of "/" still reaches
                                    // _CompararFechas, which treats it as no start and reports no
                                    // error.
                                    if (!String.IsNullOrWhiteSpace(_Inicio))
                                    {
                                        //Comprobamos si está bien el rango
                                        string error;
                                        // The stored start and the new end are compared; a failure
                                        // keeps the old end.
                                        if (!_CompararFechas(_Inicio, value, out error))
                                        {
                                            loParent._ewMantePrincipal._Error_Message = error;
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    loParent._ewMantePrincipal._Error_Message = "La fecha final del periodo vacacional es incorrecta";
                                    return;
                                }
                                // Stores the validated end and resets the export state through the
                                // parent.
                                _cFinal = value;
                                loParent._Exportar_Null();
                            }
                        }
                        else
                        {
                            // A blank or "/" end is stored directly, allowing the field to be
                            // cleared.
                            _cFinal = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                /// <summary>
                /// Changing the line number resets export state but, unlike ContacTelef, does not
                /// set _llModificado.
                /// </summary>
                public int _Linia { get { return _nLinia; } set { if (value != _nLinia) { _nLinia = value; loParent._Exportar_Null(); } } }
                public string _Guid { get { return _cGuid; } set { _cGuid = value; } }
                public DateTime? _Importar { get { return _dImportar; } set { _dImportar = value; } }
                public int _Com_estado { get { return _nCom_estado; } set { _nCom_estado = value; } }
                public DateTime _Com_fecha { get { return _dCom_fecha; } set { _dCom_fecha = value; } }
                public DateTime _Com_ini { get { return _dCom_ini; } set { _dCom_ini = value; } }
                public string _Sucursal { get { return _cSucursal; } set { _cSucursal = value; } }
                #endregion Propiedades publicas




                public Vacacion() { }

                #region Metodos Privados auxi
                /// <summary>
                /// Método para comprobar que la fecha de inicio de vacaciones es inferior a la de final
                /// </summary>
                /// <param name="tcFecha1"> Representa fecha de inicio de vacaciones</param>
                /// <param name="tcFecha2"> Representa fecha final de vacaciones</param>
                /// <param name="tcErrorMessage"> Si la comparación de la fecha de inicio es superior a la fecha de fin, se muestra el error corerspondiente</param>
                /// <returns></returns>
                protected bool _CompararFechas(string tcFecha1, string tcFecha2, out string tcErrorMessage)
                {
                    DateTime loFechaFin;
                    // Both dates are completed with the current year, so the comparison only looks
                    // at day and month within one calendar year.
                    string lcAñoActual = DateTime.Now.Year.ToString();
                    tcErrorMessage = "";
                    // With no start (blank or "/"), no comparison is made, the message stays empty
                    // and the method returns true.
                    if (!String.IsNullOrWhiteSpace(tcFecha1) && tcFecha1.Trim() != "/")
                    {
                        tcFecha1 = tcFecha1.Trim(); ;
                        tcFecha2 = tcFecha2.Trim();

                        if (FUNCTIONS._CheckDayMonthDate(tcFecha1))
                        {
                            try
                            {
                                // Parsing uses dd/MM/yyyy with the invariant culture. For example
                                // "15/08" becomes 15/08 of the current year.
                                DateTime loFechaInicio = DateTime.ParseExact(tcFecha1 + "/" + lcAñoActual, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                // If either parse fails, for example 29/02 when the current year
                                // is not a leap year, or an end date that is blank or "/", the
                                // catch below gives the end-date message.
                                loFechaFin = DateTime.ParseExact(tcFecha2 + "/" + lcAñoActual, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                                // Only a start strictly after the end is rejected. A start equal
                                // to the end is accepted, and a period such as 20/12 to 10/01 is
                                // rejected because both dates fall in the same year.
                                if (loFechaInicio > loFechaFin)
                                {
                                    tcErrorMessage = "La fecha final del periodo vacacional no puede ser inferior a la fecha inicial.";
                                }
                            }
                            catch (Exception)
                            {
                                tcErrorMessage = "La fecha final del periodo vacacional es incorrecta";
                            }
                        }
                        else
                        {
                            // Only the start is checked with _CheckDayMonthDate here; a malformed
                            // end is caught by the parse failure.
                            tcErrorMessage = "La fecha inicial del periodo vacacional es incorrecta";
                        }

                    }

                    // Success means no message was set on any path.
                    if (String.IsNullOrWhiteSpace(tcErrorMessage))
                        return true;
                    else
                        return false;
                }

                /// <summary>
                /// Si todos los campos están rellenos devuelve true. El método devuelve false en caso de que alguno de los campos no esté relleno.
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // A row counts as full only when both dates hold text; a bare "/" still counts
                    // as filled.
                    if (String.IsNullOrWhiteSpace(_Inicio) || String.IsNullOrWhiteSpace(_Final))
                    {
                        return false;
                    }
                    else
                        return true;
                }
                #endregion Metodos Privados auxi
            }

            #endregion Clases propias
        }
        #endregion Vacaciones
    }
}
