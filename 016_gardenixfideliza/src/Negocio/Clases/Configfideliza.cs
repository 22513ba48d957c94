/*
 * Holds the loyalty-scheme settings for one company: a single header row of flags and codes plus
 * two child grids, one of store codes with series letters and one of gift articles with rates.
 * Setting _ewMante builds both grids and registers them with that maintenance object, so it must
 * be assigned before _Load, _Save or _Validar, which all read its _Codigo. _Load reads the header
 * row, then reloads both grids under the same company key and rebinds the optional visual control.
 * _Save makes sure the header row exists, updates it one column at a time, then saves the grids
 * and combines every result into one flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.articulo;
using brinoria.clientes;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace gardenix.fideliza.Negocio.Clases
{
    public class Configfideliza
    {
        /// <summary>
        /// Built and bound by the _Visible setter whenever it is set to true; stays null otherwise,
        /// and _Load only rebinds it when it is not null.
        /// </summary>
        public gardenix.fideliza.Visual.UserControls.Configfideliza _Visual;
        /// <summary>
        /// Only the parameterless constructor fills this, and only when the lookup returns a
        /// non-null object; otherwise it stays null.
        /// </summary>
        public gardenix.fideliza.fideliza _ofideliza;
        public Configfideliza()
        {
            // Sets the database and table names first, because _Load and _Save build their SQL
            // from them.
            Inicialize();


            gardenix.fideliza.fideliza fideliza = FIDELIZA._Get_Objeto_Fideliza();

            if (fideliza != null)
            {
                _ofideliza = fideliza;
            }
        }

        /// <summary>
        /// Read from the global settings once per instance; only the _ewMante setter uses it, to
        /// give the freshly built grids their starting company key.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));


        string _cUrl = string.Empty;
        string _cFcobroFideliza = string.Empty;
        string _cFcobroRegalo = string.Empty;

        public string _Error_Message
        {
            get
            {
                return _cError_Message;
            }
            set
            {
                _cError_Message = value;
            }
        }

        public bool _Visible
        {
            get { return _bVisible; }
            // Every assignment of true builds a new visual control bound to this object, so
            // setting it twice replaces the earlier control. Assigning false keeps whatever
            // control already exists.
            set
            {
                _bVisible = value;

                if (_bVisible)
                {
                    _Visual = new Visual.UserControls.Configfideliza(this);
                    _Visual._Binding();
                }
            }
        }

        /// <summary>
        /// Constructor para la Configuración del Sistema Fideliza.
        /// </summary>
        /// <param name="tlVisual">IsVisual Boolean indica si el objeto mantiene una interface grafico (UserControl). </param>
        public Configfideliza(bool tlVisual)
        {
            Inicialize();


            // Writes the backing field directly rather than going through _Visible, so this
            // constructor never creates the visual control even when tlVisual is true.
            _bVisible = tlVisual;
        }

        /// <summary>
        /// Gives the header table's location to _Load and _Save; both constructors call it before
        /// doing anything else.
        /// </summary>
        private void Inicialize()
        {
            _DataBase = "TUEFID";
            _Tabla = "CONFTUEFID";
        }

        public string _Url
        {
            get { return _cUrl; }
            set
            {
                _cUrl = value;

            }
        }

        public int _CodigoTienda
        {
            get { return _nCodigoTienda; }
            set
            {
                _nCodigoTienda = value;

            }
        }

        public bool _AcumularPuntos
        {
            get { return _lAcumularPuntos; }
            set
            {
                _lAcumularPuntos = value;

            }
        }

        public string _FcobroFideliza
        {
            get { return _cFcobroFideliza; }
            set
            {
                _cFcobroFideliza = value;

            }
        }

        public string _FcobroRegalo
        {
            get { return _cFcobroRegalo; }
            set
            {
                _cFcobroRegalo = value;

            }
        }

        public bool _PresentarPantalla
        {
            get { return _lPresentarPantalla; }
            set
            {
                _lPresentarPantalla = value;

            }
        }

        public bool _AcumularDirectamente
        {
            get { return _lAcumularDirectamente; }
            set
            {
                _lAcumularDirectamente = value;

            }
        }

        public bool _LiquidarSecundarias
        {
            get { return _lLiquidarSecundarias; }
            set
            {
                _lLiquidarSecundarias = value;

            }
        }

        public bool _OrigenAbonos
        {
            get { return _lOrigenAbonos; }
            set
            {
                _lOrigenAbonos = value;

            }
        }

        public bool _MultiplesTiendas
        {
            get { return _lMultiplesTiendas; }
            set
            {
                _lMultiplesTiendas = value;

            }
        }

        //Colecciones anidadas
        public Multitiendas _Multitiendas
        {
            get
            {
                return _oMultitiendas;
            }
        }

        public ArticuloRegalos _ArticuloRegalos
        {
            get
            {
                return _oArticuloRegalos;
            }
        }

        /// <summary>
        /// Returns true without copying anything.
        /// </summary>
        public bool _Clonar()
        {
            return true;
        }

        public string _DataBase { get; set; }

        /// <summary>
        /// Returns true without deleting anything.
        /// </summary>
        public bool _Delete()
        {
            return true;
        }

        /// <summary>
        /// Fills every property from the header row whose empresa equals _ewMante._Codigo, then
        /// reloads both child grids for that code. It always returns true, so a failed query cannot
        /// be told apart from a successful one.
        /// </summary>
        public bool _Load()
        {
            DataTable loDatos = new DataTable();

            string lcEmpresa = this._ewMante._Codigo;
            DB.SQLExec("Select * From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " Where empresa = " + DB.SQLString(
                             lcEmpresa), ref loDatos);

            // Only exactly one matching row counts as found. Zero rows, or a duplicated company
            // code giving two rows, both go to the reset branch.
            if (loDatos != null && loDatos.Rows.Count == 1)
            {
                this._Url = Convert.ToString(loDatos.Rows[0]["URL"]);
                // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, so the numeric and flag
                // columns must hold values; Convert.ToString turns DBNull into an empty string
                // instead.
                this._CodigoTienda = Convert.ToInt32(loDatos.Rows[0]["CODTIEND"]);
                this._AcumularPuntos = Convert.ToBoolean(loDatos.Rows[0]["ACTPTOS"]);
                this._FcobroFideliza = Convert.ToString(loDatos.Rows[0]["FCOBFID"]);
                this._FcobroRegalo = Convert.ToString(loDatos.Rows[0]["FCOBREG"]);
                // One property stands for two columns. If PEDIRACGES is false and PEDIRACTPV is
                // true, the property becomes true, and _Save then writes true to both columns.
                this._PresentarPantalla = Convert.ToBoolean(loDatos.Rows[0]["PEDIRACGES"]) || Convert.ToBoolean(loDatos.Rows[0]["PEDIRACTPV"]);
                this._AcumularDirectamente = Convert.ToBoolean(loDatos.Rows[0]["ACUDIRECTO"]);
                this._LiquidarSecundarias = Convert.ToBoolean(loDatos.Rows[0]["LIQSECUND"]);
                this._OrigenAbonos = Convert.ToBoolean(loDatos.Rows[0]["DOCABOBLIG"]);
                this._MultiplesTiendas = Convert.ToBoolean(loDatos.Rows[0]["MULTITIEND"]);

                // The grids are keyed on the maintenance code here rather than on the global
                // company read when they were built, so after a load they always follow
                // _ewMante._Codigo.
                this._oArticuloRegalos._Claves._Empresa._Valor = this._ewMante._Codigo;
                this._oArticuloRegalos._Load();

                this._oMultitiendas._Claves._Empresa._Valor = this._ewMante._Codigo;
                this._oMultitiendas._Load();
            }
            else
            {
                // Without a single matching row every setting goes back to its default, and the
                // grids are reloaded with an empty company filter rather than being left with the
                // previous company's lines.
                this._Url = "";
                this._CodigoTienda = 0;
                this._AcumularPuntos = false;
                this._FcobroFideliza = "";
                this._FcobroRegalo = "";
                this._PresentarPantalla = false;
                this._AcumularDirectamente = false;
                this._LiquidarSecundarias = false;
                this._OrigenAbonos = false;
                this._MultiplesTiendas = false;

                this._oArticuloRegalos._Claves._Empresa._Valor = "";
                this._oArticuloRegalos._Load();

                this._oMultitiendas._Claves._Empresa._Valor = "";
                this._oMultitiendas._Load();
            }

            // Pushes the new values into the control when there is one; without this step an open
            // screen would go on showing the previous company's data.
            if (this._Visual != null)
            {
                this._Visual._Binding();
            }

            return true;
        }

        public IMante _Mante { get; set; }

        /// <summary>
        /// Each assignment builds both grids again with the global company code, registers them
        /// with the new maintenance object and loads them. Any earlier grid objects are simply
        /// replaced.
        /// </summary>
        public ewMante _ewMante
        {
            get { return _oewMante; }
            set
            {
                _oewMante = value;

                _oArticuloRegalos = new ArticuloRegalos(this._cEmpresa);
                this._ewMante._AddManteTRel(_oArticuloRegalos);
                _oArticuloRegalos._Load();

                _oMultitiendas = new Multitiendas(this._cEmpresa);
                this._ewMante._AddManteTRel(_oMultitiendas);
                _oMultitiendas._Load();
            }
        }

        /// <summary>
        /// Writes the header row for _ewMante._Codigo and then both grids. It returns true only
        /// when every update and both grid saves succeed.
        /// </summary>
        public bool _Save()
        {
            bool llOk = true;

            string lcSql;

            string lcEmpresa = this._ewMante._Codigo;
            DataTable loDatos = new DataTable();

            // Looks for the row first, so that an INSERT holding only the company key is issued
            // just when the row is missing; every UPDATE below relies on that row being there.
            DB.SQLExec("Select * From " + DB.SQLDatabase(this._DataBase, this._Tabla) + " Where empresa = " + DB.SQLString(
                           lcEmpresa), ref loDatos);
            if (loDatos != null && loDatos.Rows.Count == 0)
            {
                DB.SQLExec("Insert into " + DB.SQLDatabase(this._DataBase, this._Tabla) + " (empresa) Values (" + DB.SQLString(
                           lcEmpresa) + ")");
            }

            lcSql = string.Format("UPDATE {0} SET URL = {1} WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), DB.SQLString(this._Url), DB.SQLString(lcEmpresa));
            // The && short-circuits: after the first failed UPDATE, llOk is false and every later
            // header UPDATE is skipped without running.
            llOk = llOk && DB.SQLExec(lcSql);

            // string.Format puts the number, and below it each bool as True or False, inside
            // quotes instead of passing them through DB.SQLString as the text columns are.
            lcSql = string.Format("UPDATE {0} SET CODTIEND = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._CodigoTienda, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET ACTPTOS = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._AcumularPuntos, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET FCOBFID = {1} WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), DB.SQLString(this._FcobroFideliza), DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET FCOBREG = {1} WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), DB.SQLString(this._FcobroRegalo), DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET PEDIRACGES = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._PresentarPantalla, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            // PEDIRACTPV takes the same value as PEDIRACGES because both come from
            // _PresentarPantalla, so the two columns are always saved equal.
            lcSql = string.Format("UPDATE {0} SET PEDIRACTPV = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._PresentarPantalla, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET ACUDIRECTO = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._AcumularDirectamente, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET LIQSECUND = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._LiquidarSecundarias, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET DOCABOBLIG = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._OrigenAbonos, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);

            lcSql = string.Format("UPDATE {0} SET MULTITIEND = '{1}' WHERE empresa = {2} ", DB.SQLDatabase(this._DataBase, this._Tabla), this._MultiplesTiendas, DB.SQLString(lcEmpresa));
            llOk = llOk && DB.SQLExec(lcSql);


            // The grids are saved after the header. Their results are included in the returned
            // value, so a failed grid save returns false even if the header updates succeeded.
            llOk = this._oArticuloRegalos._Save() && llOk;



            // The _Save call sits on the left of &&, so this grid is saved even when the header or
            // the gift-article grid has already failed.
            llOk = this._oMultitiendas._Save() && llOk;

            return llOk;
        }

        /// <summary>
        /// Blocks saving only when a company code is present, multi-store mode is on and the store
        /// grid has no lines. For example, _MultiplesTiendas true with zero items shows the warning
        /// and returns false. A blank code, or the flag being off, always passes.
        /// </summary>
        public bool _Validar()
        {
            if( !string.IsNullOrWhiteSpace(_ewMante._Codigo) && _MultiplesTiendas && _Multitiendas._Items.Count == 0 )
            {
                FUNCTIONS._MessageBox("Debe especificar al menos un código de tienda en la configuración multitienda.", "Multitienda",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        public string _Tabla { get; set; }


        private string _cError_Message;
        private bool _bVisible;
        private int _nCodigoTienda;
        private bool _lAcumularPuntos;
        private bool _lPresentarPantalla;
        private bool _lAcumularDirectamente;
        private bool _lLiquidarSecundarias;
        private bool _lOrigenAbonos;
        private bool _lMultiplesTiendas;

        private Multitiendas _oMultitiendas;
        /// <summary>
        /// Store-code grid kept in its own table: each line pairs a numeric code with a series
        /// letter, and the letter's name is looked up for display only.
        /// </summary>
        public class Multitiendas : ewManteTRel<Multitiendas.Tienda, Multitiendas.Clave>
        {
            #region Constructores

            public Multitiendas()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Sets up the columns first and then fixes the company filter, so the first load is
            /// already limited to tcCodigoEmpresa.
            /// </summary>
            public Multitiendas(string tcCodigoEmpresa)
            {
                CrearEstructura();
                this._Claves._Empresa._Valor = tcCodigoEmpresa;
            }

            #endregion

            private void CrearEstructura()
            {
                this._DataBase = "Tuefid";
                this._Tabla = "Multitiend";
                this._Condicion = "";
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                // The mask allows at most three digits; Tienda._Codigo adds its own check and
                // ignores any value above 999.
                var loField = this._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Código",
                                       gridColumnsTypes.Número, new ewMascara("999"));
                loField = this._AddCampoTRel("_Letra", "Letra", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Serie");
                // The letter may not repeat across lines. It must exist as a Codigo in the Letras
                // table of the Comunes database, and the Nombre found there is copied into
                // _Nombre, also while lines are being loaded.
                loField._PermiteDuplicados = false;
                loField._Validar_Dato_BaseDatos = "Comunes";
                loField._Validar_Dato_Tabla = "Letras";
                loField._Validar_Dato_Clave = "Codigo";
                loField._Validar_Dato_Campos = "Nombre";
                loField._Validar_Asignar_Cargando = true;
                loField._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                // An empty column name and Updatable.No make this a display-only column, filled
                // from the _Letra lookup and never written back.
                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                this._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Cliname", "Cliname", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                // Columns that may be missing from the table are added only after checking that
                // they exist, so the grid works with both layouts of the table.
                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                {
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                {
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                {
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                {
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

            }

            /// <summary>
            /// Empresa filters the grid's rows, Codigo is the line key and Linea is marked as the
            /// line-number field; the values start empty or zero until the constructor sets the
            /// company.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Linea { get; set; }

                #region Constructor

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Codigo = new ClaveTRel();
                    this._Codigo._EsFiltro = false;
                    this._Codigo._EsClave = true;

                    this._Linea = new ClaveTRel();
                    this._Linea._EsCampoLinea = true;
                    this._Linea._EsFiltro = false;
                    this._Linea._EsClave = false;

                    this._Empresa._Valor = "";
                    this._Codigo._Valor = 0;
                    this._Linea._Valor = 0;
                }

                #endregion
            }


            public class Tienda : ILinTRel
            {
                string _cEmpresa = "";
                int _nCodigo;
                string _cLetra = "";
                string _cNombre = "";
                string _cCliname = "";
                int _nLinea;
                int _nCom_estado;
                DateTime _dCom_fecha = DateTime.Today;
                DateTime? _dCom_ini;
                string _cSucursal = "";

                Multitiendas loParent;

                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                public int _Codigo
                {
                    get { return _nCodigo; }
                    set
                    {
                        // A value above 999 is dropped and the stored code is left as it was, so
                        // setting 1200 after 45 still gives 45. Zero and negative values are
                        // stored as given.
                        if (value > 999)
                        {
                            value = _nCodigo;
                        }
                        else
                        {
                            _nCodigo = value;
                        }
                    }
                }

                public string _Letra
                {
                    get { return _cLetra; }
                    set
                    {
                        // Checks run only on a real change and only once the row is attached to a
                        // grid. A true result from CamposTRel_Validar_Valor rejects the new letter
                        // and puts back the old one.
                        if ( _cLetra != value )
                        {
                            if (loParent != null)
                            {
                                if (loParent.CamposTRel_Validar_Valor("_Letra", value, this))
                                {
                                    value = _cLetra;
                                }
                            }
                            _cLetra = value;
                        }
                    }
                }

                public string _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        _cNombre = value;
                    }
                }

                public string _Cliname
                {
                    get { return _cCliname; }
                    set
                    {

                        _cCliname = value;

                    }
                }

                public int _Linea
                {
                    get { return _nLinea; }
                    set
                    {
                        _nLinea = value;
                    }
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

                public DateTime? _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set
                    {
                        _cSucursal = value;
                    }
                }


                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        // The cast accepts null or a Multitiendas; any other object throws
                        // InvalidCastException.
                        loParent = (Multitiendas)value;
                    }
                }

                /// <summary>
                /// A line counts as complete only when it has a non-zero code and a non-empty
                /// letter.
                /// </summary>
                public bool Fila_Plena() => _Codigo != 0 && _Letra != "";
            }
        }

        ArticuloRegalos _oArticuloRegalos;
        /// <summary>
        /// Gift-article grid: each line pairs an article with a rate, and together the two must be
        /// unique for the company. Each field allows duplicates on its own because the setters
        /// check the pair.
        /// </summary>
        public class ArticuloRegalos : ewManteTRel<ArticuloRegalos.ArticuloRegalo, ArticuloRegalos.Clave>
        {
            #region Constructores

            public ArticuloRegalos()
            {
                CrearEstructura();
            }

            public ArticuloRegalos(string tcCodigoEmpresa)
            {
                CrearEstructura();
                this._Claves._Empresa._Valor = tcCodigoEmpresa;
            }

            #endregion

            private void CrearEstructura()
            {
                this._DataBase = "Tuefid";
                this._Tabla = "Art_reg";
                this._Condicion = "";
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                // The article must exist as a Codigo in the Articulo table of the Gestion
                // database, and its Nombre is copied into the display-only _Nombre column, also
                // while loading.
                var lofield = this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo");
                    lofield._PermiteDuplicados = true;
                    lofield._Validar_Dato_BaseDatos = "Gestion";
                    lofield._Validar_Dato_Tabla = "Articulo";
                    lofield._Validar_Dato_Clave = "Codigo";
                    lofield._Validar_Dato_Campos = "Nombre";
                    lofield._Validar_Asignar_Cargando = true;
                    lofield._Validar_Dato_CampoTRel_Asignar = "_Nombre";

                this._AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");

                    // The rate is checked against the Tarifas table, but unlike the article it
                    // names no column to copy its Nombre into.
                    lofield = this._AddCampoTRel("_Tarifa", "Tarifa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tarifa");
                    lofield._PermiteDuplicados = true;
                    lofield._Validar_Dato_BaseDatos = "Gestion";
                    lofield._Validar_Dato_Tabla = "Tarifas";
                    lofield._Validar_Dato_Clave = "Codigo";
                    lofield._Validar_Dato_Campos = "Nombre";
                    lofield._Validar_Asignar_Cargando = true;

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_estado"))
                {
                    this._AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_fecha"))
                {
                    this._AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Com_ini"))
                {
                    this._AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

                if (DB.SQLExisteCampo(this._DataBase, this._Tabla, "Sucursal"))
                {
                    this._AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }

            }

            /// <summary>
            /// Rate and article are both key parts, while Empresa only filters; together they
            /// identify a line within one company.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Tarifa { get; set; }
                public ClaveTRel _Articulo { get; set; }

                #region Constructor

                public Clave()
                {
                    this._Empresa = new ClaveTRel();
                    this._Empresa._EsFiltro = true;

                    this._Tarifa = new ClaveTRel();
                    this._Tarifa._EsCampoLinea = false;
                    this._Tarifa._EsFiltro = false;
                    this._Tarifa._EsClave = true;

                    this._Articulo = new ClaveTRel();
                    this._Articulo._EsCampoLinea = false;
                    this._Articulo._EsFiltro = false;
                    this._Articulo._EsClave = true;

                    this._Empresa._Valor = "";
                    this._Tarifa._Valor = "";
                    this._Articulo._Valor = "";
                }

                #endregion
            }

            public class ArticuloRegalo : ILinTRel
            {
                string _cEmpresa = "";
                /// <summary>
                /// Each line reads the company currency when it is created; _Tarifa compares every
                /// newly entered rate against this value.
                /// </summary>
                string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                string _cTarifa = "";
                string _cArticulo = "";
                string _cNombre = "";
                int _nCom_estado;
                DateTime _dCom_fecha = DateTime.Today;
                DateTime? _dCom_ini;
                string _cSucursal = "";

                ArticuloRegalos loParent;

                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                public string _Tarifa
                {
                    get { return _cTarifa; }
                    set
                    {
                        // Rejected values fall back to the stored rate; checks are skipped when
                        // the value does not change or the line has no parent grid.
                        if ( _cTarifa != value)
                        {
                            if (loParent != null)
                            {
                                if (loParent.CamposTRel_Validar_Valor("_Tarifa", value, this))
                                {
                                    value = _cTarifa;
                                }
                                else
                                {
                                    bool lbFound = false;
                                    // Looks through every line for one with the same new rate and
                                    // this line's article. This line cannot match itself, because
                                    // its own rate still holds the old, different value.
                                    IEnumerator loEnum = ((ArticuloRegalos)this._Parent)._Items.GetEnumerator();

                                    while ((loEnum.MoveNext()))
                                    {
                                        ArticuloRegalo loTarifa = (ArticuloRegalo)loEnum.Current;
                                        if (loTarifa._Tarifa == value && loTarifa._Articulo.Trim() == _Articulo)
                                        {
                                            lbFound = true;
                                        }
                                    }

                                    if (lbFound)
                                    {
                                        ((Mantegrid)(object)loParent._Grid)._Show_Error_Message("Ha introducido un valor que ya está asignado a otro registro." + Environment.NewLine +
                                        "No se permiten valores duplicados en este campo.");
                                        value = _cTarifa;
                                    }
                                    else
                                    {
                                        // Builds the rate object to check its properties. Two
                                        // tests run one after the other, so one value can raise
                                        // both messages, and either one alone is enough to keep
                                        // the old rate.
                                        Tarifa loTarifa = new Tarifa(value);

                                        // Rate types 2 and above are refused, and so are rates
                                        // without tax included; for example, a type 0 rate without
                                        // tax included is still refused.
                                        if (loTarifa._TipoTarifa >= 2 || !loTarifa._IVA_Inc)
                                        {
                                            ((Mantegrid)(object)loParent._Grid)._Show_Error_Message("Recuerde que la tarifa debe ser de tipo 'Manual' y con IVA incluido.");
                                            value = _cTarifa;
                                        }

                                        // The rate's currency must equal the company currency read
                                        // when this line was created.
                                        if (loTarifa._Moneda != _cMonedaEmpresa)
                                        {
                                            ((Mantegrid)(object)loParent._Grid)._Show_Error_Message("No se puede introducir una tarifa con divisa diferente a la divisa de la empresa");
                                            value = _cTarifa;
                                        }
                                    }
                                }
                            }
                            _cTarifa = value;
                        }
                    }
                }

                public string _Articulo
                {
                    get { return _cArticulo; }
                    set
                    {
                        // The stored article is trimmed before the comparison, so a value that
                        // differs only by trailing spaces counts as unchanged and is not stored.
                        if ( _cArticulo.Trim() != value)
                        {
                            if (loParent != null)
                            {
                                if (loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                {
                                    value = _cArticulo;
                                }
                                else
                                {
                                    bool lbFound = false;
                                    // Mirrors the rate check: a line whose trimmed article equals
                                    // the new value and whose rate equals this line's rate makes
                                    // the new article a duplicate, and the old article is kept.
                                    IEnumerator loEnum = ((ArticuloRegalos)this._Parent)._Items.GetEnumerator();

                                    while ((loEnum.MoveNext()))
                                    {
                                        ArticuloRegalo loTarifa = (ArticuloRegalo)loEnum.Current;
                                        if (loTarifa._Articulo.Trim() == value && loTarifa._Tarifa == _Tarifa)
                                        {
                                            lbFound = true;
                                        }
                                    }

                                    if (lbFound)
                                    {
                                        ((Mantegrid)(object)loParent._Grid)._Show_Error_Message("Ha introducido un valor que ya está asignado a otro registro." + Environment.NewLine +
                                        "No se permiten valores duplicados en este campo.");
                                        value = _cArticulo;
                                    }
                                }
                            }
                            _cArticulo = value;
                        }
                    }
                }

                public string _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        _cNombre = value;
                    }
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

                public DateTime? _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set
                    {
                        _cSucursal = value;
                    }
                }


                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        // The cast accepts null or an ArticuloRegalos; any other object throws
                        // InvalidCastException.
                        loParent = (ArticuloRegalos)value;

                    }
                }

                /// <summary>
                /// A line counts as complete only when both the rate and the article are non-empty.
                /// </summary>
                public bool Fila_Plena() => _Tarifa != "" && _Articulo != "";
            }
        }

        /// <summary>
        /// Backing field for _ewMante; assign it through the property so that the grids are rebuilt
        /// and registered.
        /// </summary>
        ewMante _oewMante;
    }
}
