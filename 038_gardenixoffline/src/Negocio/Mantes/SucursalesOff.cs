/*
 * Maintains branches in the OFFLINE sucursales table, with child grids linking each branch to
 * series (sucurlet), warehouses (SUCURALM) and cash registers (SUCURCAJA). Inicializar configures
 * the base maintenance. _Load then reads the branch and rekeys or discards each child so that it
 * matches _Codigo, while the child properties create children on demand. _Save rejects a branch
 * that lacks a series, a warehouse or, when ENVIOARTICULOS is on, selected articles. It then saves
 * and adds missing SUCURCONF rows per MULTCONF configuration. _Delete removes the branch and its
 * rows in five tables in one transaction. The child classes declare columns, validate typed codes
 * and report removed lines through OfflineConfig.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using static brinoria.ewbase.DocumentoBase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    /// <summary>
    /// Branch maintenance over OFFLINE.sucursales keyed by Codigo. Field properties read and write
    /// the current row through _Campo, and the three nested ewManteTRel classes hold the per-branch
    /// lines shown in the form set as _FormManteBaseType.
    /// </summary>
    public class SucursalesOff : brinoria.ewbase.ewMante
    {
        public bool _EnUso;

        /// <summary>
        /// Backing fields for the three child grids. Each stays null until its property is first
        /// read. _Load sets it back to null when the child's branch key no longer matches _Codigo
        /// and no grid is attached.
        /// </summary>
        private SucursalSeries _oSucursalSeries;
        private SucursalAlmacenes _oSucursalAlmacenes;
        private SucursalCajas _oSucursalCajas;
        /// <summary>
        /// Defaults to true, which makes _Delete look for SUCURCONF rows of the branch and ask for
        /// confirmation. Setting _MensajeDelete to false skips both the count and the question, so
        /// the delete goes straight to the transaction.
        /// </summary>
        private bool MensajeDelete = true;
        public bool _MensajeDelete 
        { 
            get {return MensajeDelete; }
            set {MensajeDelete = value; }
        }

        /// <summary>
        /// Inicializar must run before _Load, because _Load relies on the table, key and database
        /// names it sets. This constructor loads with the empty code that Inicializar leaves.
        /// </summary>
        public SucursalesOff() : base()
        {
            Inicializar();
            this._Load();
        }

        public SucursalesOff(String tcCodigo) : base()
        {
            Inicializar();
            // Assigned after Inicializar, which resets _Codigo to empty. Assigning it earlier
            // would lose the code, and the load and the child grids would use an empty branch.
            this._Codigo = tcCodigo;
            this._Load();
        }

        private void Inicializar()
        {
            // Key field, database alias, table and screen identifier used by the base maintenance
            // for every read, save and delete of this branch.
            this._Clave = "Codigo";
            this._DataBase = "OFFLINE";
            this._Tabla = "sucursales";
            this._TituloMantenimiento = "Mantenimiento de sucursales";
            this._Pantalla = "SUCURSALES_OFFLINE";
            this._FormManteBaseType = typeof(gardenix.offline.Visual.Forms.frmSucursales);

            this._Codigo = String.Empty;
            // The seven titles pair by position with the seven columns of _Browser_Campos. Adding
            // or moving a column means changing the title at the same place.
            this._Browser_Titulos_Campos = "Código, Nombre, Activa, Configurada, Carga inicial, Último envío, Última recepción ";
            // LICENCIA is replaced in the browser by a boolean built in SQL: an empty license
            // gives false and any other value gives true, which is what the Configurada title
            // labels. Example: LICENCIA = '' gives false, and a license string of any length gives
            // true.
            this._Browser_Campos = "CODIGO, NOMBRE, ACTIVA, "+DB.SQLIif("LICENCIA= ''", DB.SQLFalse(), DB.SQLTrue())+" as LICENCIA, CARGAINI, ULTFECENV, ULTFECREC";
        }

        /// <summary>
        /// Reloads the branch row, then runs the same block for series, warehouses and registers so
        /// that each child grid follows the current _Codigo.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            // Reading the property rather than the field creates, registers and loads the child
            // when it is missing, so this test is true on every call. A freshly built child
            // already carries the current code and passes the comparison below untouched.
            if (this._SucursalSeries != null)
            {
                // Convert.ToString turns a null key into an empty string, so a child built before
                // any code was set matches an empty _Codigo. Example: the child is keyed to 01
                // while _Codigo is now 02, so the block runs.
                if (Convert.ToString(this._oSucursalSeries._Claves._Sucursal._Valor) != this._Codigo) //Controlar el load de la tabla del filtro.
                {
                    // With a grid attached, the same child object is rekeyed and reloaded. Without
                    // one it is dropped, and the next read of _SucursalSeries rebuilds it for the
                    // current code.
                    if (this._oSucursalSeries._Grid != null)
                    {
                        this._oSucursalSeries._Claves._Sucursal._Valor = this._Codigo;
                        this._oSucursalSeries._Load();
                    }
                    else
                    {
                        this._oSucursalSeries = null;
                    }
                }
            }
            // Same rekey-or-discard step for the warehouse child, driven by its own Sucursal key.
            if (this._SucursalAlmacenes != null)
            {
                if (Convert.ToString(this._oSucursalAlmacenes._Claves._Sucursal._Valor) != this._Codigo) //Controlar el load de la tabla del filtro.
                {
                    if (this._oSucursalAlmacenes._Grid != null)
                    {
                        this._oSucursalAlmacenes._Claves._Sucursal._Valor = this._Codigo;
                        this._oSucursalAlmacenes._Load();
                    }
                    else
                    {
                        this._oSucursalAlmacenes = null;
                    }
                }
            }
            // Same rekey-or-discard step for the register child.
            if (this._SucursalCajas != null)
            {
                if (Convert.ToString(this._oSucursalCajas._Claves._Sucursal._Valor) != this._Codigo) //Controlar el load de la tabla del filtro.
                {
                    if (this._oSucursalCajas._Grid != null)
                    {
                        this._oSucursalCajas._Claves._Sucursal._Valor = this._Codigo;
                        this._oSucursalCajas._Load();
                    }
                    else
                    {
                        this._oSucursalCajas = null;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the series child on first read with the current _Codigo as its branch key,
        /// registers it with _AddManteTRel and loads it once. Later reads return that same instance
        /// until _Load discards it, and the getter never returns null.
        /// </summary>
        public SucursalSeries _SucursalSeries
        {
            get
            {
                if (this._oSucursalSeries == null)
                {
                    this._oSucursalSeries = new SucursalSeries(this._Codigo);

                    this._AddManteTRel(this._oSucursalSeries);

                    this._oSucursalSeries._Load();
                }

                return this._oSucursalSeries;
            }
        }

        /// <summary>
        /// Lazy warehouse child, built, registered and loaded exactly like _SucursalSeries and
        /// reused until _Load discards it.
        /// </summary>
        public SucursalAlmacenes _SucursalAlmacenes
        {
            get
            {
                if (this._oSucursalAlmacenes == null)
                {
                    this._oSucursalAlmacenes = new SucursalAlmacenes(this._Codigo);

                    this._AddManteTRel(this._oSucursalAlmacenes);

                    this._oSucursalAlmacenes._Load();
                }

                return this._oSucursalAlmacenes;
            }
        }

        /// <summary>
        /// Lazy register child, built, registered and loaded exactly like _SucursalSeries and
        /// reused until _Load discards it.
        /// </summary>
        public SucursalCajas _SucursalCajas
        {
            get
            {
                if (this._oSucursalCajas == null)
                {
                    this._oSucursalCajas = new SucursalCajas(this._Codigo);
                    
                    this._AddManteTRel(this._oSucursalCajas);

                    this._oSucursalCajas._Load();
                }

                return this._oSucursalCajas;
            }
        }

        /// <summary>
        /// Each field property passes its own property name to GetFieldName and reads or writes
        /// through _Campo. The FieldName attribute above names the column, and booleans come back
        /// through Convert.ToBoolean.
        /// </summary>
        [FieldName("ACTIVA")]
        public bool _ACTIVA
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_ACTIVA"))); }
            set { this._Campo(this.GetFieldName("_ACTIVA"), value); }
        }

        [FieldName("DELDOCS")]
        public bool _DELDOCS
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_DELDOCS"))); }
            set { this._Campo(this.GetFieldName("_DELDOCS"), value); }
        }
        
        [FieldName("DELMANTES")]
        public bool _DELMANTES
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_DELMANTES"))); }
            set { this._Campo(this.GetFieldName("_DELMANTES"), value); }
        }

        /// <summary>
        /// Has no setter and no column value of its own: it is true whenever _LICENCIA is
        /// non-empty. A license made only of spaces counts as informed, because IsNullOrEmpty does
        /// not trim.
        /// </summary>
        [FieldName("LICENCIAINFORMADA")]
        public bool _LICENCIAINFORMADA
        {
            get { return !string.IsNullOrEmpty(this._LICENCIA); }
        }

        [FieldName("LICENCIA")]
        public String _LICENCIA
        {
            get { return Convert.ToString(this._Campo(this.GetFieldName("_LICENCIA"))); }
            set { this._Campo(this.GetFieldName("_LICENCIA"), value); }
        }

        [FieldName("SERIE")]
        public String _SERIE
        {
            get { return Convert.ToString(this._Campo(this.GetFieldName("_SERIE"))); }
            set { this._Campo(this.GetFieldName("_SERIE"), value); }
        }

        [FieldName("ULTFECENV")]
        public DateTime? _ULTFECENV
        {
            // DBNull maps to null, so an unset date reads as null instead of reaching
            // Convert.ToDateTime. The setter hands a null DateTime? to _Campo unchanged.
            // _ULTFECREC and _CARGAINI follow the same rule.
            get
            {
                object oFie = this._Campo(this.GetFieldName("_ULTFECENV"));
                if (oFie == DBNull.Value)
                {
                    return null;
                }
                return Convert.ToDateTime(oFie);
            }
            set { this._Campo(this.GetFieldName("_ULTFECENV"), value); }
        }

        [FieldName("ULTFECREC")]
        public DateTime? _ULTFECREC
        {
            get
            {
                object oFie = this._Campo(this.GetFieldName("_ULTFECREC"));
                if (oFie == DBNull.Value)
                {
                    return null;
                }
                return Convert.ToDateTime(oFie);
            }
            set { this._Campo(this.GetFieldName("_ULTFECREC"), value); }
        }

        [FieldName("CARGAINI")]
        public DateTime? _CARGAINI
        {
            get
            {
                object oFie = this._Campo(this.GetFieldName("_CARGAINI"));
                if (oFie == DBNull.Value)
                {
                    return null;
                }
                return Convert.ToDateTime(oFie);
            }
            set { this._Campo(this.GetFieldName("_CARGAINI"), value); }
        }

        [FieldName("ENV_FOTO")]
        public bool _ENV_FOTO
        {
            get { return Convert.ToBoolean(this._Campo(this.GetFieldName("_ENV_FOTO"))); }
            set { this._Campo(this.GetFieldName("_ENV_FOTO"), value); }
        }

        /***********************************************************************
        * Indica si se envía o no los datos de articulos a las sucursales      *
        ************************************************************************/
        public bool EnviarArticulos()
        {
            // Returns whether the ENVIOARTICULOS setting is on. _Save uses it to decide if a
            // branch must have articles in sucurart before it can be stored.
            bool enviarArticuloEnConfi = false;
            System.Data.DataTable dt = new System.Data.DataTable();

            // Only configuration 0 is consulted; rows of other idconf values are ignored.
            DB.SQLExec("select valor from " + DB.SQLDatabase("OFFLINE", "variables") + " where variable = 'ENVIOARTICULOS' and idconf = 0 ", ref dt);

            if (dt.Rows.Count > 0)
            {
                // The value is a text flag: trailing blanks are removed and only an exact ".T."
                // counts as on. Example: ".T.  " gives true, while ".F." or ".t." give false. With
                // no matching row the result stays false.
                enviarArticuloEnConfi = dt.Rows[0]["valor"].ToString().TrimEnd(System.Array.Empty<char>()) == ".T.";
            }

            return enviarArticuloEnConfi;
        }

        /***********************************************************************
        * Mirar que todas las configuraciones de comunicación tienen esta sucursal.
        *************************************************************************/
        private void revisarSucurConf()
        {
            // For each MULTCONF configuration, makes sure SUCURCONF holds a row pairing that
            // idconf with this branch. It is called from _Save after the base save, outside
            // MostrandoRegistro.
            string cQueryMulConf = "Select idconf, codigo, nombre From " + DB.SQLDatabase("OFFLINE", "MULTCONF");
            string wcAnd = string.Empty;

            System.Data.DataTable dt = new System.Data.DataTable();

            DB.SQLExec(cQueryMulConf, ref dt, 0, false);
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Shared WHERE used by both the existence test and the update. idconf and the
                // branch code are both quoted through DB.SQLString.
                wcAnd = $" WHERE IDCONF = {DB.SQLString(row["idconf"])} AND SUCURSAL = {DB.SQLString(this._Codigo)}";
                // One T-SQL IF EXISTS ... ELSE batch per configuration. An existing row gets its
                // own SUCURSAL written back, so its valor stays as it was. Only a missing row is
                // inserted, with valor from _ACTIVA. Example: MULTCONF has idconf 1 and 2 and only
                // (1, branch) exists, so row 1 keeps its value and (2, branch, _ACTIVA) is added.
                DB.SQLExec(" IF EXISTS " + Environment.NewLine +
                    $" ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURCONF")}{wcAnd} ) " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    $" Update {DB.SQLDatabase("OFFLINE", "SUCURCONF")} Set SUCURSAL = {DB.SQLString(this._Codigo)}{wcAnd}" + Environment.NewLine + 
                    " END " + Environment.NewLine + 
                    " ELSE " + Environment.NewLine + 
                    " BEGIN" + Environment.NewLine +
                    $"INSERT INTO {DB.SQLDatabase("OFFLINE", "SUCURCONF")} (idconf, sucursal, valor) Values" +
                    $"({DB.SQLString(row["idconf"])}, {DB.SQLString(this._Codigo)}, {DB.SQLString(_ACTIVA)})" + Environment.NewLine 
                    + " END ");
            }
        }

        /// <summary>
        /// Validates the child grids and, if configured, the article selection, then saves.
        /// Afterwards it fills SUCURCONF and reloads so that the children follow the stored code.
        /// </summary>
        public override bool _Save()
        {
            // One message is chosen from the child counts. Both empty gives the combined text,
            // only series empty gives the series text, and only warehouses empty gives the
            // warehouse text. Example: 2 series and 0 warehouses gives "Es obligatorio definir un
            // almacén".
            string tcMensajeError = string.Empty;
            // Reads the backing fields directly, so it relies on _Load having already built both
            // children, which the constructors' call to _Load does.
            int serieCount = _oSucursalSeries._Items.Count;
            int conteoAlmacen = _oSucursalAlmacenes._Items.Count;

            if (serieCount == 0 && conteoAlmacen == 0)
            {
                tcMensajeError = "Es obligatorio definir una serie y un almacén";
            }else if (serieCount == 0){
                tcMensajeError = "Es obligatorio definir una serie";
            }else if (conteoAlmacen == 0)
            {
                tcMensajeError = "Es obligatorio definir un almacén";
            }

            // Blocks only when the maintenance is not in MostrandoRegistro. In that state a
            // missing series or warehouse does not stop the save and no message is shown.
            if (!string.IsNullOrEmpty(tcMensajeError) && _Estado != _EstadosMantenimiento.MostrandoRegistro)
            {
                FUNCTIONS._MessageBox(tcMensajeError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Only when ENVIOARTICULOS for configuration 0 is on must the branch have at least one
            // sucurart row.
            if (EnviarArticulos() == true) // la articulos está en la configuración idconf = 0 registro al que se debería llamar
            {
                DataTable arts = new DataTable();
                DB.SQLExec("select COUNT(*) as num from " + DB.SQLDatabase("offline", "sucurart") + " where sucursal = " + DB.SQLString(_Codigo), ref arts);

                // Only a count of exactly 0 blocks. A null or empty result table lets the save
                // continue.
                if (arts != null && arts.Rows.Count > 0 && Convert.ToInt64(arts.Rows[0]["num"]) == 0)
                {
                    tcMensajeError = "No ha definido que artículos va a enviar a la sucursal, seleccione los artículos a enviar para poder guardar datos.";
                    // The same state rule as above applies: in MostrandoRegistro the
                    // missing-articles case neither shows the message nor stops the save.
                    if (!string.IsNullOrEmpty(tcMensajeError) && _Estado != _EstadosMantenimiento.MostrandoRegistro)
                    {
                        FUNCTIONS._MessageBox(tcMensajeError, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            // The value returned by the method is this base result, whatever revisarSucurConf and
            // _Load do afterwards.
            bool sRetorno = base._Save();
            
            // _Estado is read after the base save, so the decision depends on the state the base
            // save leaves. SUCURCONF rows are added even when sRetorno is false.
            if (this._Estado != _EstadosMantenimiento.MostrandoRegistro) 
            {
                revisarSucurConf();
            }
            
            // Reloads the row and, through _Load, moves each child grid to the saved _Codigo.
            _Load();

            return sRetorno;
        }

        /// <summary>
        /// Optionally confirms, then deletes the branch row and its dependent rows as one
        /// transaction. Returns the last result obtained.
        /// </summary>
        public override bool _Delete()
        {
            // The user is asked only when _MensajeDelete is true and SUCURCONF has rows for the
            // branch. Any answer other than Yes returns true without deleting anything.
            if (MensajeDelete)
            {
                string cMensaje = "La sucursal está incluida en configuración de comunicaciones, por lo que si la elimina dejará de enviar/recibir datos de la sucursal. ¿Está seguro de eliminar la sucursal?";
                DataTable comconf = new DataTable();
                DB.SQLExec("select COUNT(*) as num from " + DB.SQLDatabase("offline", "sucurconf") + " where sucursal = " + DB.SQLString(_Codigo), ref comconf);

                // A count of 0, or a null or empty result, skips the question and goes straight to
                // the delete.
                if (comconf != null && comconf.Rows.Count > 0 && Convert.ToInt64(comconf.Rows[0]["num"]) != 0)
                {
                    if (FUNCTIONS._MessageBox(cMensaje, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return true;
                    }
                }
            }

            bool bRetorno = true;
            bool bError = false;
            // Child tables cleared by branch code after the branch row itself, in this order. Each
            // one is filtered on its SUCURSAL column.
            string[] lcTablas = { "sucuralm", "sucurart", "sucurlet", "sucurconf", "sucurcaja" };

            // The transaction covers the base delete and all five child deletes. Either everything
            // is committed in the finally block, or a rollback has been issued first.
            DB.SQLBegin();

            try
            {
                bRetorno = base._Delete();

                // If base._Delete reports false, the child tables are left untouched. bError stays
                // false, so the finally block still commits.
                if (bRetorno == true)
                {
                    foreach (string tabla in lcTablas)
                    {
                        bRetorno = DB.SQLExec($" DELETE FROM {DB.SQLDatabase("OFFLINE", tabla)} WHERE SUCURSAL = {DB.SQLString(_Codigo)}");

                        // The first failing table rolls back and stops the loop. Later tables are
                        // not tried, and the method returns false.
                        if (bRetorno == false)
                        {
                            bError = true;
                            DB.SQLRollback();
                            break;
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                // An exception shows its message and rolls back. The method then returns whatever
                // bRetorno held when the exception was raised.
                MessageBox.Show(oErr.Message);
                bError = true;
                DB.SQLRollback();
            }
            finally
            {
                // Commit runs only when neither a failed statement nor an exception has already
                // rolled the transaction back.
                if (!bError)
                {
                    DB.SQLCommit();
                }
            }

            return bRetorno;
        }
        //clases que definen las tablas de la base de datos
        //estructura básica de los manteTRel:
        public class SucursalSeries : ewManteTRel<SucursalSeries.Linia, SucursalSeries.Clave>, ISucursalSeries
        {
            /// <summary>
            /// Resolved from DependencyInjector in CrearEstructura. _DeleteItem needs it to report
            /// removed lines.
            /// </summary>
            private OfflineConfig _offlineConfig;

            /// <summary>
            /// Exposes the base loading flag through ISucursalSeries so callers can tell whether
            /// the lines are being loaded.
            /// </summary>
            public bool _IsLoading { get { return this._bIsLoading; } }

            /// <summary>
            /// Raised by SucursalSeries__Error_Validar_Valor with the base validation text. It is
            /// the only way that message leaves this object.
            /// </summary>
            public delegate void _Error_Validar_SucursalSeries_Handler(String tcErrorMessage);
            public event _Error_Validar_SucursalSeries_Handler _Error_Validar_SucursalSeries;

            /// <summary>
            /// Both constructors build the column set. The parameterless one leaves the branch key
            /// unset.
            /// </summary>
            public SucursalSeries() : base()
            {
                CrearEstructura();
            }

            public SucursalSeries(string tcCodigoSucursal) : base()
            {
                CrearEstructura();
                // Set after CrearEstructura so the filter key holds this branch. The parent's
                // _Load compares this same value with its _Codigo.
                this._Claves._Sucursal._Valor = tcCodigoSucursal;
            }

            /// <summary>
            /// Wires the injected service and the error forwarding, names the database and table,
            /// and declares the four grid columns in the order they are added.
            /// </summary>
            private void CrearEstructura()
            {
                _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

                // Forwards base validation errors into the series-specific event through
                // SucursalSeries__Error_Validar_Valor.
                this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(this.SucursalSeries__Error_Validar_Valor);

                //Base de datos a la que se hace referencia
                this._DataBase = "Offline";

                //Nombre de la tabla. Si no se coloca el nombre completo, se supone que la tabla pertenece a la EMPRESA INICIAL, NO a la de trabajo
                this._Tabla = "sucurlet";

                //Condicion whwere para el full join a la información principal
                this._Condicion = "";

                //Titulo de la ventana del asistente:
                this._Titulo_Browser = "Buscar serie";

                //Campo que hace referencia a la base:
                ewCampoTRel ocTmp = this._AddCampoTRel("_Linia", "Linia", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    // Hidden line-number column. _TipoColumna replaces the Texto type passed to
                    // _AddCampoTRel with Número, and duplicates are refused so that each line of a
                    // branch keeps its own number.
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = false;
                    ocTmp._TipoColumna = gridColumnsTypes.Número;
                    ocTmp._Titulo = "Linia";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = false;
                }

                // Hidden branch column checked against offline.sucursales by codigo. Duplicates
                // are allowed because every line of the grid carries the same branch.
                ocTmp = this._AddCampoTRel("_Sucursal", "Sucursal", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Sucursal";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false; ;
                    ocTmp._Validar_Dato_BaseDatos = "offline";
                    ocTmp._Validar_Dato_Tabla = "sucursales";
                    ocTmp._Validar_Dato_Clave = "codigo";
                    ocTmp._Validar_Dato_Campos = "codigo";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Visible = false;
                }

                // Visible series code column, checked against COMUNES.LETRAS with NOMBRE as the
                // looked-up field. It comes with a browser and a link to the LETRAS maintenance.
                ocTmp = this._AddCampoTRel("_Letra", "Letra", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = false;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Código";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Dato_BaseDatos = "COMUNES";
                    ocTmp._Validar_Dato_Tabla = "LETRAS";
                    ocTmp._Validar_Dato_Clave = "CODIGO";
                    ocTmp._Validar_Dato_Campos = "NOMBRE";
                    ocTmp._Validar_Asignar_Cargando = true;
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                    // _Error_Validar_Dato is assigned twice in this block, and this later text is
                    // the one that remains.
                    ocTmp._Error_Validar_Dato = "La serie indicada no existe.";
                    ocTmp._Visible = true;

                    ocTmp._Browser = new btBrowser();
                    ocTmp._Browser._Campos = "Codigo,Nombre";
                    ocTmp._Browser._Campo_Predet = "Nombre";
                    ocTmp._Browser._Clave = "CODIGO";
                    ocTmp._Browser._DataBase = "COMUNES";
                    ocTmp._Browser._Tabla = "LETRAS";
                    ocTmp._Browser._Titulo = "Buscar Serie relacionada";
                    ocTmp._Browser._Titulos_Campos = "Código,Nombre";
                    // The browser lists only series with AUTOFACCOM = 0, the same rule
                    // ValidarLetra applies to typed codes.
                    ocTmp._Browser._Condicion = "AUTOFACCOM = 0";

                    ocTmp._Mante = new btMante();
                    ocTmp._Mante._NombreManteNet = "LETRAS";
                }

                // Read-only name column that is not written back (_Updatable false). The
                // Linia._Letra setter fills it after a code is accepted.
                ocTmp = this._AddCampoTRel("_Nombre", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 50;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = false;
                    ocTmp._Error_Duplicados = "";
                    ocTmp._Error_Validar_Dato = "";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Nombre";
                    ocTmp._Updatable = false;
                    ocTmp._Validar_Asignar_Cargando = false;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = true;
                }
            }

            /// <summary>
            /// The message is passed on and the grid refreshed only when the event has a
            /// subscriber. With none, the error is dropped and no refresh happens.
            /// </summary>
            public void SucursalSeries__Error_Validar_Valor( 
                String tcErrorMessage)
            {
                if (this._Error_Validar_SucursalSeries != null)
                {
                    this._Error_Validar_SucursalSeries(tcErrorMessage);
                    this._Refresh("");
                }
            }

            /// <summary>
            /// Reports the removed line through OfflineConfig before the base delete, so the report
            /// call is made even if base._DeleteItem then fails.
            /// </summary>
            public override bool _DeleteItem(
                Linia toItem)
            {
                String tcComand = EW_GLOBAL._GetVariable("wc_any").ToString();
                // The WHERE text identifies the line by branch and line number, both quoted with
                // DB.SQLString. It goes to InsertDeleteNet together with the wc_any global value.
                String tcWhere = " Where sucursal = " + DB.SQLString(toItem._Sucursal) + " and linia = " + DB.SQLString(toItem._Linia);
                _offlineConfig.InsertDeleteNet("OFFLINE", "OFFLINE", "SUCURLET", 1, tcComand, tcWhere);
                return base._DeleteItem(toItem);
            }

            /// <summary>
            /// _Linia is a line counter only, neither filter nor key, starting at 0. _Sucursal is
            /// both filter and key and holds the branch code the constructor sets.
            /// </summary>
            public class Clave : IClaves
            {
                public Clave()
                {
                    this._Linia = new ClaveTRel();
                    this._Linia._EsFiltro = false;
                    this._Linia._EsClave = false;
                    this._Linia._EsCampoLinea = true;
                    this._Linia._Valor = 0;

                    this._Sucursal = new ClaveTRel();
                    this._Sucursal._EsFiltro = true;
                    this._Sucursal._EsClave = true;
                }

                //Con la propiedad definida se obliga a hacer la Clave obligatoria definida en el diccionario de datos
                public ClaveTRel _Linia { get; set; }
                public ClaveTRel _Sucursal { get; set; }
            }

            /// <summary>
            /// One series row. Assigning _Letra runs validation and the name lookup, and _Linia
            /// numbers itself on first read.
            /// </summary>
            public class Linia : ILinTRel
            {
                private int _nLinia;
                private string _cSucursal = "";
                private string _cLetra = "";
                private string _privateNombre = "";

                /// <summary>
                /// Typed parent stored by _Parent. The validators and _Linia reach the sibling rows
                /// through it.
                /// </summary>
                private SucursalSeries loParent; //PARENT

                [FieldName("Linia")]
                [DisplayName("Linia")]
                [ReportProperty("Linia", "", "Linia:")]
                [DefaultValue("")]
                public Int32 _Linia
                {
                    get
                    {
                        // Zero means not numbered yet. The getter takes the highest _nLinia among
                        // the parent's _Items and adds one, then keeps it so later reads return
                        // the same number. Example: items numbered 1, 2 and 5 give 6. It needs
                        // _Parent set and a non-empty _Items, because Max over an empty sequence
                        // throws.
                        if (_nLinia == 0)
                        {
                            _nLinia = (((SucursalSeries)this._Parent)._Items).Max(x => x._nLinia);
                            _nLinia++;
                        }
                        return _nLinia;
                    }
                    set { _nLinia = value; }
                }

                [FieldName("Sucursal")]
                [DisplayName("Sucursal")]
                [ReportProperty("Sucursal", "", "Sucursal:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }


                [FieldName("Letra")]
                [DisplayName("Letra")]
                [ReportProperty("Letra", "", "Letra:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Letra
                {
                    get { return _cLetra; }
                    // A blank or rejected code clears the field to empty rather than keeping the
                    // previous letter. An accepted code is stored and its name looked up, and
                    // Fila_Plena then treats a cleared row as unfilled.
                    set
                    {
                        if (!string.IsNullOrWhiteSpace(value) && ValidarLetra(value))
                        {
                            _cLetra = value;
                            _AsignarNombreSerie(value);
                        }
                        else
                        {
                            _cLetra = "";
                        }
                    }
                }

                /// <summary>
                /// Runs four checks in order, each showing a warning and returning false on
                /// failure, so only the first failing check is reported: not already in this grid,
                /// present in LETRAS, not flagged AUTOFACCOM, and not assigned to another branch.
                /// </summary>
                private bool ValidarLetra(string value)
                {
                    // Duplicate check inside this grid with trailing whitespace ignored, since
                    // TrimEnd with an empty array trims whitespace. Example: an existing row
                    // holding "A " blocks a new "A".
                    int num_items = ((SucursalSeries)this._Parent)._Items.Where(row => row._cLetra.TrimEnd(new char[] { }) == value.TrimEnd(new char[] { })).Count();
                    if (num_items > 0)
                    {
                        FUNCTIONS._MessageBox("La serie " + value + " ya se ha asignado a la sucursal.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // The code must exist in COMUNES.LETRAS with a non-blank NOMBRE. A series
                    // whose name is blank is reported as not found.
                    string nombre = Convert.ToString(DB.SQLValor("LETRAS", "CODIGO", value, "NOMBRE", "COMUNES")).Trim();
                    if (string.IsNullOrEmpty(nombre))
                    {
                        FUNCTIONS._MessageBox("Ha introducido un valor que no se ha encontrado en su mantenimiento origen.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // The key-field argument carries "AUTOFACCOM = 0 AND" ahead of CODIGO, so a
                    // name comes back only for a series without that flag. An empty result gives
                    // the autoinvoice warning.
                    var aux = DB.SQLValor("LETRAS", "AUTOFACCOM = 0 AND CODIGO", value, "NOMBRE", "COMUNES");
                    nombre = Convert.ToString(aux).Trim();
                    if (string.IsNullOrEmpty(nombre))
                    {
                        FUNCTIONS._MessageBox("Valor no válido. La serie indicada esta configurada para las Autofacturas desde facturas de compra.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Looks for the same letter in SUCURLET under any branch other than this
                    // line's _Sucursal. A non-blank result names the branch that already holds the
                    // series, and its name is fetched for the warning.
                    var sucursal = DB.SQLValor("SUCURLET", "SUCURSAL != " + DB.SQLString(this._Sucursal) + " AND LETRA", value, "SUCURSAL", "OFFLINE");
                    string sSucursal = Convert.ToString(sucursal);
                    if (!string.IsNullOrWhiteSpace(sSucursal))
                    {
                        nombre = DB.SQLValor("SUCURSALES", "CODIGO", sSucursal, "NOMBRE", "OFFLINE").ToString();
                        FUNCTIONS._MessageBox("No se puede asignar la serie en la sucursal porque ya está asignada en la sucursal " + sSucursal + " – " + nombre + ".", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    return true;
                }

                [FieldName("Nombre")]
                [DisplayName("Nombre")]
                [ReportProperty("Nombre", "", "Nombre:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Nombre
                {
                    get { return _privateNombre; }
                    set { _privateNombre = value; }
                }

                /// <summary>
                /// Typed object to satisfy ILinTRel. The setter casts to SucursalSeries, so
                /// assigning another type throws InvalidCastException, while null is stored as is.
                /// </summary>
                public Object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        loParent = (SucursalSeries)value;
                    }
                }

                public Linia()
                {
                }

                /// <summary>
                /// A row counts as filled only when _Letra is non-blank, which, given the setter,
                /// means a code that passed ValidarLetra.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Letra);
                }

                // Este método de intercambia el nombre de la letra (NOMBRE COMUNES LETRAS) por el del codigo.

                private void _AsignarNombreSerie(String lcLetra)
                {
                    // Repeats the COMUNES.LETRAS lookup and overwrites _Nombre only when a name is
                    // found. A blank result leaves any earlier name in place.
                    String lcNombre = string.Empty;

                    lcNombre = Convert.ToString(DB.SQLValor("LETRAS", "CODIGO", lcLetra, "NOMBRE", "COMUNES")).Trim();

                    if (!string.IsNullOrEmpty(lcNombre))
                    {
                        this._Nombre = lcNombre;
                    }
                }
            }
        }

        /// <summary>
        /// Warehouse lines of a branch, stored in SUCURALM and built the same way as
        /// SucursalSeries. The differences are the column flags and a shorter ValidarAlmacen.
        /// </summary>
        public class SucursalAlmacenes : ewManteTRel<SucursalAlmacenes.Linia, SucursalAlmacenes.Clave>, ISucursalAlmacenes
        {
            /// <summary>
            /// Resolved in CrearEstructura and used by _DeleteItem to report removed SUCURALM
            /// lines.
            /// </summary>
            private OfflineConfig _offlineConfig;

            public bool _IsLoading { get { return this._bIsLoading; } }

            public delegate void _Error_Validar_SucursalAlmacenes_Handler(String tcErrorMessage);
            /// <summary>
            /// Raised by SucursalAlmacenes__Error_Validar_Valor with the base validation text when
            /// something subscribes.
            /// </summary>
            public event _Error_Validar_SucursalAlmacenes_Handler _Error_Validar_SucursalAlmacenes;

            public SucursalAlmacenes() : base()
            {
                CrearEstructura();
            }

            public SucursalAlmacenes(string tcCodigoSucursal) : base()
            {
                CrearEstructura();
                // Filter key set after the columns exist, the value the parent's _Load compares
                // with _Codigo.
                this._Claves._Sucursal._Valor = tcCodigoSucursal;
            }

            /// <summary>
            /// Wires the service and error forwarding, points at OFFLINE SUCURALM and declares four
            /// columns, starting with the branch.
            /// </summary>
            private void CrearEstructura()
            {
                _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

                this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(this.SucursalAlmacenes__Error_Validar_Valor);

                //Base de datos a la que se hace referencia
                this._DataBase = "Offline";

                //Nombre de la tabla. Si no se coloca el nombre completo, se supone que la tabla pertenece a la EMPRESA INICIAL, NO a la de trabajo
                this._Tabla = "SUCURALM";

                //Condicion whwere para el full join a la información principal
                this._Condicion = "";

                //Titulo de la ventana del asistente:
                this._Titulo_Browser = "Buscar almacén";

                //Campo que hace referencia a la base:
                ewCampoTRel ocTmp = this._AddCampoTRel("_Sucursal", "Sucursal", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    // Hidden branch column added first. Here the branch refuses duplicates and
                    // _Linia allows them, the reverse of the series grid.
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = false;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Sucursal";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false; ;
                    ocTmp._Validar_Dato_BaseDatos = "OFFLINE";
                    ocTmp._Validar_Dato_Tabla = "sucursales";
                    ocTmp._Validar_Dato_Clave = "codigo";
                    ocTmp._Validar_Dato_Campos = "codigo";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Visible = false;
                }

                ocTmp = this._AddCampoTRel("_Linia", "Linia", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    // Hidden line column. _TipoColumna sets it to Número over the Texto passed to
                    // _AddCampoTRel.
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Número;
                    ocTmp._Titulo = "Linia";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false; ;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = false;
                }
                // Visible warehouse code column checked against GESTION.ALMACEN. Its browser
                // searches by Codigo and has no condition, so every warehouse is offered.
                ocTmp = this._AddCampoTRel("_Almacen", "Almacen", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Código";
                    ocTmp._Updatable = true;
                    ocTmp._Visible = true;
                    ocTmp._Validar_Asignar_Cargando = true;
                    ocTmp._Validar_Dato_BaseDatos = "GESTION";
                    ocTmp._Validar_Dato_Tabla = "ALMACEN";
                    ocTmp._Validar_Dato_Clave = "CODIGO";
                    ocTmp._Validar_Dato_Campos = "NOMBRE";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";

                    ocTmp._Browser = new btBrowser();
                    ocTmp._Browser._Campos = "Codigo,Nombre";
                    ocTmp._Browser._Campo_Predet = "Codigo";
                    ocTmp._Browser._Clave = "CODIGO";
                    ocTmp._Browser._DataBase = "GESTION";
                    ocTmp._Browser._Tabla = "ALMACEN";
                    ocTmp._Browser._Titulo = "Buscar Almacén";
                    ocTmp._Browser._Titulos_Campos = "Código,Nombre";

                    ocTmp._Mante = new btMante();
                    ocTmp._Mante._NombreManteNet = "ALMACEN";
                }

                // Read-only name column that fills the remaining width. The _Almacen setter fills
                // it, and it is not written back.
                ocTmp = this._AddCampoTRel("_Nombre", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 50;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                    ocTmp._Editable = false;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Nombre";
                    ocTmp._Updatable = false;
                    ocTmp._Validar_Asignar_Cargando = false;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = true;
                }
            }

            /// <summary>
            /// Passes the message on and refreshes only when the event has a subscriber. Otherwise
            /// the error is dropped.
            /// </summary>
            public void SucursalAlmacenes__Error_Validar_Valor(String tcErrorMessage)
            {
                if (this._Error_Validar_SucursalAlmacenes != null)
                {
                    this._Error_Validar_SucursalAlmacenes(tcErrorMessage);
                    this._Refresh("");
                }
            }

            /// <summary>
            /// Reports the removed line to OfflineConfig for table SUCURALM, keyed by branch and
            /// line, before the base delete runs.
            /// </summary>
            public override bool _DeleteItem(Linia toItem)
            {
                String tcComand = EW_GLOBAL._GetVariable("wc_any").ToString();
                String tcWhere = " Where sucursal = " + DB.SQLString(toItem._Sucursal) + " and linia = " + DB.SQLString(toItem._Linia);
                _offlineConfig.InsertDeleteNet("OFFLINE", "OFFLINE", "SUCURALM", 1, tcComand, tcWhere);
                return base._DeleteItem(toItem);
            }

            /// <summary>
            /// Same key layout as the series grid: the line counter is neither filter nor key, and
            /// the branch is both.
            /// </summary>
            public class Clave : IClaves
            {
                public Clave()
                {
                    this._Linia = new ClaveTRel();
                    this._Linia._EsFiltro = false;
                    this._Linia._EsClave = false;
                    this._Linia._EsCampoLinea = true;
                    this._Linia._Valor = 0;

                    this._Sucursal = new ClaveTRel();
                    this._Sucursal._EsFiltro = true;
                    this._Sucursal._EsClave = true;
                }

                //Con la propiedad definida se obliga a hacer la Clave obligatoria definida en el diccionario de datos
                public ClaveTRel _Linia { get; set; }
                public ClaveTRel _Sucursal { get; set; }
            }

            /// <summary>
            /// One warehouse row. Assigning _Almacen validates the code and fills _Nombre.
            /// </summary>
            public class Linia : ILinTRel
            {
                private int _nLinia;
                private string _cSucursal = "";
                private string _cAlmacen = "";
                private string _privateNombre = "";

                private SucursalAlmacenes loParent; //PARENT

                [FieldName("Linia")]
                [DisplayName("Linia")]
                [ReportProperty("Linia", "", "Linia:")]
                [DefaultValue("")]
                public Int32 _Linia
                {
                    get
                    {
                        // Numbers the line on first read as the highest _nLinia in the parent's
                        // _Items plus one. Example: 3 and 4 give 5. Needs _Parent set and at least
                        // one item.
                        if (_nLinia == 0)
                        {
                            _nLinia = (((SucursalAlmacenes)this._Parent)._Items).Max(x => x._nLinia);
                            _nLinia++;
                        }
                        return _nLinia;
                    }
                    set { _nLinia = value; }
                }

                [FieldName("Sucursal")]
                [DisplayName("Sucursal")]
                [ReportProperty("Sucursal", "", "Sucursal:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }


                [FieldName("Almacen")]
                [DisplayName("Almacén")]
                [ReportProperty("Almacen", "", "Almacén:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Almacen
                {
                    get { return _cAlmacen; }
                    // A blank or rejected warehouse clears the field to empty. An accepted one is
                    // stored and its name looked up.
                    set
                    {
                        if (!string.IsNullOrWhiteSpace(value) && ValidarAlmacen(value))
                        {
                            _cAlmacen = value;
                            _AsignarNombreAlmacen(value);
                        }
                        else
                        {
                            _cAlmacen = "";
                        }
                    }
                }

                /// <summary>
                /// Makes only two checks, in order: not already in this grid, and present in
                /// GESTION.ALMACEN with a non-blank name. No other branch's SUCURALM rows are
                /// consulted, so the same warehouse can be linked to several branches.
                /// </summary>
                private bool ValidarAlmacen(string value)
                {
                    // Duplicate test with trailing whitespace ignored on both sides.
                    int num_items = ((SucursalAlmacenes)this._Parent)._Items.Where(row => row._cAlmacen.TrimEnd(new char[] { }) == value.TrimEnd(new char[] { })).Count();
                    if (num_items > 0)
                    {
                        FUNCTIONS._MessageBox("El almacén " + value + " ya se ha asignado a la sucursal.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    var aux = System.Convert.ToString(DB.SQLValor("ALMACEN", "CODIGO", value, "NOMBRE", "GESTION"));
                    var nombre = aux.Trim();
                    // The setter only calls this method with a non-blank value, so the name test
                    // is what decides.
                    if (!string.IsNullOrWhiteSpace(value) && string.IsNullOrEmpty(nombre))
                    {
                        FUNCTIONS._MessageBox("Ha introducido un valor que no se ha encontrado en su mantenimiento origen.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    return true;
                }

                [FieldName("Nombre")]
                [DisplayName("Nombre")]
                [ReportProperty("Nombre", "", "Nombre:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Nombre
                {
                    get { return _privateNombre; }
                    set { _privateNombre = value; }
                }

                public Object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // Casts to SucursalAlmacenes, so any other parent type throws
                        // InvalidCastException.
                        loParent = (SucursalAlmacenes)value;
                    }
                }

                public Linia()
                {
                }

                /// <summary>
                /// Filled only when _Almacen holds an accepted, non-blank code.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Almacen);
                }

                // Este método de intercambia el nombre del almacén (NOMBRE GESTION ALMACEN) por el del codigo.

                private void _AsignarNombreAlmacen(String lcLetra)
                {
                    // Overwrites _Nombre only when GESTION.ALMACEN returns a non-blank name.
                    String lcNombre = string.Empty;

                    lcNombre = Convert.ToString(DB.SQLValor("ALMACEN", "CODIGO", lcLetra, "NOMBRE", "GESTION")).Trim();

                    if (!string.IsNullOrEmpty(lcNombre))
                    {
                        this._Nombre = lcNombre;
                    }
                }
            }
        }

        /// <summary>
        /// Cash register lines of a branch, stored in SUCURCAJA and built like the other two grids.
        /// Codes come from TPV.CAJAS, and a register may belong to only one branch.
        /// </summary>
        public class SucursalCajas : ewManteTRel<SucursalCajas.Linia, SucursalCajas.Clave>, ISucursalCajas
        {
            /// <summary>
            /// Resolved in CrearEstructura and used by _DeleteItem to report removed SUCURCAJA
            /// lines.
            /// </summary>
            private OfflineConfig _offlineConfig;

            public bool _IsLoading { get { return this._bIsLoading; } }

            public delegate void _Error_Validar_SucursalCajas_Handler(String tcErrorMessage);
            /// <summary>
            /// Raised by SucursalCajas__Error_Validar_Valor with the base validation text when
            /// something subscribes.
            /// </summary>
            public event _Error_Validar_SucursalCajas_Handler _Error_Validar_SucursalCajas;

            public SucursalCajas() : base()
            {
                CrearEstructura();
            }

            public SucursalCajas(string tcCodigoSucursal) : base()
            {
                CrearEstructura();
                // Branch filter key, compared by the parent's _Load with its _Codigo.
                this._Claves._Sucursal._Valor = tcCodigoSucursal;
            }

            /// <summary>
            /// Wires the service and error forwarding, points at OFFLINE SUCURCAJA and declares
            /// branch, line, register code and name columns.
            /// </summary>
            private void CrearEstructura()
            {
                _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

                this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(this.SucursalCajas__Error_Validar_Valor);

                //Base de datos a la que se hace referencia
                this._DataBase = "Offline";

                //Nombre de la tabla. Si no se coloca el nombre completo, se supone que la tabla pertenece a la EMPRESA INICIAL, NO a la de trabajo
                this._Tabla = "SUCURCAJA";

                //Condicion whwere para el full join a la información principal
                this._Condicion = "";

                //Titulo de la ventana del asistente:
                this._Titulo_Browser = "Buscar caja";

                //Campo que hace referencia a la base:
                ewCampoTRel ocTmp = this._AddCampoTRel("_Sucursal", "Sucursal", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    // Hidden branch column checked against OFFLINE sucursales, with duplicates
                    // refused as in the warehouse grid.
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = false;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Sucursal";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false; ;
                    ocTmp._Validar_Dato_BaseDatos = "OFFLINE";
                    ocTmp._Validar_Dato_Tabla = "sucursales";
                    ocTmp._Validar_Dato_Clave = "codigo";
                    ocTmp._Validar_Dato_Campos = "codigo";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Visible = false;
                }

                ocTmp = this._AddCampoTRel("_Linia", "Linia", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Número;
                    ocTmp._Titulo = "Linia";
                    ocTmp._Updatable = true;
                    ocTmp._Validar_Asignar_Cargando = false; ;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = false;
                }
                // Visible register code column checked against TPV.CAJAS, with a browser on the
                // same table and a link to the CAJAS_TPV maintenance.
                ocTmp = this._AddCampoTRel("_Caja", "Caja", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 7;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                    ocTmp._Editable = true;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Código";
                    ocTmp._Updatable = true;
                    ocTmp._Visible = true;
                    ocTmp._Validar_Asignar_Cargando = true;
                    ocTmp._Validar_Dato_BaseDatos = "TPV";
                    ocTmp._Validar_Dato_Tabla = "CAJAS";
                    ocTmp._Validar_Dato_Clave = "CODIGO";
                    ocTmp._Validar_Dato_Campos = "NOMBRE";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";

                    ocTmp._Browser = new btBrowser();
                    ocTmp._Browser._Campos = "Codigo,Nombre";
                    ocTmp._Browser._Campo_Predet = "Codigo";
                    ocTmp._Browser._Clave = "CODIGO";
                    ocTmp._Browser._DataBase = "TPV";
                    ocTmp._Browser._Tabla = "CAJAS";
                    ocTmp._Browser._Titulo = "Buscar Caja";
                    ocTmp._Browser._Titulos_Campos = "Código,Nombre";

                    ocTmp._Mante = new btMante();
                    ocTmp._Mante._NombreManteNet = "CAJAS_TPV";
                }

                // Read-only name column that fills the width and is filled by the _Caja setter.
                ocTmp = this._AddCampoTRel("_Nombre", "", true, true, true, "", gridColumnsTypes.Texto, null, 0, null);
                {
                    ocTmp._AnchoColumna = 50;
                    ocTmp._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                    ocTmp._Editable = false;
                    ocTmp._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    ocTmp._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    ocTmp._ExpandirPunto = false;
                    ocTmp._FormatString = "";
                    ocTmp._PermiteDuplicados = true;
                    ocTmp._TipoColumna = gridColumnsTypes.Texto;
                    ocTmp._Titulo = "Nombre";
                    ocTmp._Updatable = false;
                    ocTmp._Validar_Asignar_Cargando = false;
                    ocTmp._Validar_Dato_BaseDatos = "";
                    ocTmp._Validar_Dato_Campos = "";
                    ocTmp._Validar_Dato_CampoTRel_Asignar = "";
                    ocTmp._Validar_Dato_Clave = "";
                    ocTmp._Validar_Dato_Tabla = "";
                    ocTmp._Visible = true;
                }
            }

            /// <summary>
            /// Passes the message on and refreshes only when the event has a subscriber.
            /// </summary>
            public void SucursalCajas__Error_Validar_Valor(String tcErrorMessage)
            {
                if (this._Error_Validar_SucursalCajas != null)
                {
                    this._Error_Validar_SucursalCajas(tcErrorMessage);
                    this._Refresh("");
                }
            }

            /// <summary>
            /// Reports the removed line to OfflineConfig for table SUCURCAJA before the base
            /// delete, keyed by branch and line number.
            /// </summary>
            public override bool _DeleteItem(Linia toItem)
            {
                String tcComand = EW_GLOBAL._GetVariable("wc_any").ToString();
                String tcWhere = " Where sucursal = " + DB.SQLString(toItem._Sucursal) + " and linia = " + DB.SQLString(toItem._Linia);
                _offlineConfig.InsertDeleteNet("OFFLINE", "OFFLINE", "SUCURCAJA", 1, tcComand, tcWhere);
                return base._DeleteItem(toItem);
            }

            /// <summary>
            /// Same key layout as the other grids: the line counter is neither filter nor key, and
            /// the branch is both.
            /// </summary>
            public class Clave : IClaves
            {
                public Clave()
                {
                    this._Linia = new ClaveTRel();
                    this._Linia._EsFiltro = false;
                    this._Linia._EsClave = false;
                    this._Linia._EsCampoLinea = true;
                    this._Linia._Valor = 0;

                    this._Sucursal = new ClaveTRel();
                    this._Sucursal._EsFiltro = true;
                    this._Sucursal._EsClave = true;
                }

                //Con la propiedad definida se obliga a hacer la Clave obligatoria definida en el diccionario de datos
                public ClaveTRel _Linia { get; set; }
                public ClaveTRel _Sucursal { get; set; }
            }

            /// <summary>
            /// One register row. Assigning _Caja validates the code and fills _Nombre.
            /// </summary>
            public class Linia : ILinTRel
            {
                private int _nLinia;
                private string _cSucursal = "";
                private string _cCaja = "";
                private string _privateNombre = "";

                private SucursalCajas loParent; //PARENT

                [FieldName("Linia")]
                [DisplayName("Linia")]
                [ReportProperty("Linia", "", "Linia:")]
                [DefaultValue("")]
                public Int32 _Linia
                {
                    get
                    {
                        // Numbers the line on first read as the highest _nLinia among the parent's
                        // _Items plus one. Needs _Parent set and a non-empty _Items.
                        if (_nLinia == 0)
                        {
                            _nLinia = (((SucursalCajas)this._Parent)._Items).Max(x => x._nLinia);
                            _nLinia++;
                        }
                        return _nLinia;
                    }
                    set { _nLinia = value; }
                }

                [FieldName("Sucursal")]
                [DisplayName("Sucursal")]
                [ReportProperty("Sucursal", "", "Sucursal:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }


                [FieldName("Caja")]
                [DisplayName("Caja")]
                [ReportProperty("Caja", "", "Caja:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Caja
                {
                    get { return _cCaja; }
                    // A blank or rejected register clears the field to empty. An accepted one is
                    // stored and named.
                    set
                    {
                        if (!string.IsNullOrWhiteSpace(value) && ValidarCaja(value))
                        {
                            _cCaja = value;
                            _AsignarNombreCaja(value);
                        }
                        else
                        {
                            _cCaja = "";
                        }
                    }
                }

                /// <summary>
                /// Makes three checks in order, each warning and returning false on failure: not
                /// already in this grid, present in TPV.CAJAS with a non-blank name, and not held
                /// by another branch in SUCURCAJA.
                /// </summary>
                private bool ValidarCaja(string value)
                {
                    int num_items = ((SucursalCajas)this._Parent)._Items.Where(row => row._cCaja.TrimEnd(new char[] { }) == value.TrimEnd(new char[] { })).Count();
                    if (num_items > 0)
                    {
                        FUNCTIONS._MessageBox("La caja " + value + " ya se ha asignado a la sucursal.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    string nombre = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", value, "NOMBRE", "TPV")).Trim();
                    if (string.IsNullOrEmpty(nombre))
                    {
                        FUNCTIONS._MessageBox("Ha introducido un valor que no se ha encontrado en su mantenimiento origen.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Looks up SUCURCAJA for this register under any branch other than this
                    // line's. A non-blank branch code means it is taken, and that branch's name is
                    // added to the warning.
                    var sucursal = DB.SQLValor("SUCURCAJA", "SUCURSAL != " + DB.SQLString(this._Sucursal) + " AND CAJA", value, "SUCURSAL", "OFFLINE");
                    string sSucursal = Convert.ToString(sucursal);
                    if (!string.IsNullOrWhiteSpace(sSucursal))
                    {
                        nombre = DB.SQLValor("SUCURSALES", "CODIGO", sSucursal, "NOMBRE", "OFFLINE").ToString();
                        FUNCTIONS._MessageBox("No se puede asignar la caja en la sucursal porque ya está asignada en la sucursal " + sSucursal + " – " + nombre + ".", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    return true;
                }

                [FieldName("Nombre")]
                [DisplayName("Nombre")]
                [ReportProperty("Nombre", "", "Nombre:")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public String _Nombre
                {
                    get { return _privateNombre; }
                    set { _privateNombre = value; }
                }

                public Object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // Casts to SucursalCajas, so a parent of another type throws
                        // InvalidCastException.
                        loParent = (SucursalCajas)value;
                    }
                }

                public Linia()
                {
                }

                /// <summary>
                /// Filled only when _Caja holds an accepted, non-blank code.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(this._Caja);
                }

                // Este método de intercambia el nombre de la letra (NOMBRE TPV  CAJAS) por el del codigo.

                private void _AsignarNombreCaja(String lcCaja)
                {
                    // Overwrites _Nombre only when TPV.CAJAS returns a non-blank name, keeping any
                    // earlier name otherwise.
                    String lcNombre = string.Empty;

                    lcNombre = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCaja, "NOMBRE", "TPV")).Trim();

                    if (!string.IsNullOrEmpty(lcNombre))
                    {
                        this._Nombre = lcNombre;
                    }
                }
            }
        }

        /// <summary>
        /// Contract for the series grid: its loading flag and its error forwarder, both implemented
        /// by SucursalSeries.
        /// </summary>
        public interface ISucursalSeries
        {
            bool _IsLoading { get; }

            void SucursalSeries__Error_Validar_Valor(String tcErrorMessage);
        }

        /// <summary>
        /// Same contract for the warehouse grid, implemented by SucursalAlmacenes.
        /// </summary>
        public interface ISucursalAlmacenes
        {
            bool _IsLoading { get; }

            void SucursalAlmacenes__Error_Validar_Valor(String tcErrorMessage);
        }

        /// <summary>
        /// Same contract for the register grid, implemented by SucursalCajas.
        /// </summary>
        public interface ISucursalCajas
        {
            bool _IsLoading { get; }

            void SucursalCajas__Error_Validar_Valor(String tcErrorMessage);
        }
    }
}
