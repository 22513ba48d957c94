/*
 * Models a sales operator record for the point of sale. Each operator has fourteen yes/no options
 * stored as separate rows in the COMUNES OPC_USER table, keyed by operator code and a
 * two-character option code. Setting _Codigo reloads those options through _Load, and _Save writes
 * each one back by inserting or updating its row after the base record is saved. The same class
 * switches the current operator held in the global variable wc_operariotpv, and prints an operator
 * card from a one-row table whose name matches the report table name set by DocPrintOperario.
 * PermisoOperario is a separate maintenance record over the Opcoper table.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase
{
    /// <summary>
    /// Print helper for an operator card; it reuses the point-of-sale document printer and only
    /// fixes the report table name.
    /// </summary>
    public class DocPrintOperario : brinoria.tpv.Clases.DocPrintTPV
    {
        /// <summary>
        /// Passes the choice of report action straight to the inherited Obtener_accion.
        /// </summary>
        protected override reports.Report.ReportAction _ObtenerAccion()
        {
            return this.Obtener_accion();
        }

        /// <summary>
        /// Sets _TableName to "articulo" so the report binds to the table built by
        /// Operario._Obtener_Datos_SageReports, which carries the same name.
        /// </summary>
        public override reports.Report _CrearReport()
        {
            reports.Report lo = base._CrearReport();
            lo._TableName = "articulo";
            return lo;
        }

        public DocPrintOperario(brinoria.interficies.IDocumentoImprimible toDoc):base(toDoc)
        {
        }
    }

    /// <summary>
    /// Each permission is held in a private bool, loaded from and saved to OPC_USER by option code,
    /// and read through a property that can override the stored value for the current session.
    /// </summary>
    public class Operario : ewMante, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider
    {
        /// <summary>
        /// Option codes are the OPCTPV values of OPC_USER rows; _Load, _Save and _GetValorOpcion
        /// all map them to the backing fields below, so a new option needs a constant, a field, and
        /// an entry in each of those three methods.
        /// </summary>
        public const string OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS = "01";
        public const string OPC_PERMITIR_MODIFICAR_CABECERA = "02";
        public const string OPC_VENTA_HABITUAL_TICKETS = "03";
        public const string OPC_VENTA_HABITUAL_ALBARANES = "04";
        public const string OPC_VENTA_HABITUAL_FACTURAS = "05";
        public const string OPC_PERMITIR_MODIFICAR_PRECIOS = "06";
        public const string OPC_PERMITIR_MODIFICAR_DESCUENTOS = "07";
        public const string OPC_PERMITIR_DESARQUEAR = "08";
        public const string OPC_PERMITIR_UNIDADES_0 = "09";
        public const string OPC_PERMITIR_PRECIOS_0 = "10";
        public const string OPC_PERMITIR_BORRAR_MODIFICAR_COBROS = "11";
        public const string OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR = "12";
        public const string OPC_TACTIL_PERMITIR_BORRAR_LINEAS = "13";
        public const string OPC_PERMITIR_MODIFICAR_UNIDADES = "14";

        /// <summary>
        /// Backing fields hold the stored option values as loaded; the public getters may return
        /// true instead, so code that needs the stored value reads these fields or calls
        /// _GetValorOpcion.
        /// </summary>
        private bool _lPermitir_Borrar_Modificar_Lineas;
        private bool _lPermitir_Modificar_Cabecera;
        private bool _lVenta_Habitual_Tickets;
        private bool _lVenta_Habitual_Albaranes;
        private bool _lVenta_Habitual_Facturas;
        private bool _lPermitir_Modificar_Precios;
        private bool _lPermitir_Modificar_Descuentos;
        private bool _lPermitir_DesArquear;
        private bool _lPermitir_Unidades_0;
        private bool _lPermitir_Precios_0;
        private bool _lPermitir_Borrar_Modificar_Cobros;
        private bool _lNo_Borrar_Lineas_Despues_Imprimir_TACTIL;
        private bool _lPermitir_Borrar_Lineas_TACTIL;
        private bool _lPermitir_Modificar_Unidades;
        /// <summary>
        /// Not tied to any option code, so it is never loaded from or saved to OPC_USER; it only
        /// changes how the permission getters behave.
        /// </summary>
        private bool _lManteOperarios;


        /// <summary>
        /// Assigning a code reloads the record and all its options at once, so every assignment,
        /// including the ones in the constructors and in the clone initializer, causes a query.
        /// </summary>
        public override String _Codigo
        {
            get { return base._Codigo; }
            set
            {
                base._Codigo = value;
                _Load();
            }
        }
        public bool _Permitir_Borrar_Modificar_Lineas
        {
            // Parsed as (_lManteOperarios || user != "SUPERVISOR") ? (_llOperario ? stored : true)
            // : true. Example: user "SUPERVISOR" with _lManteOperarios false gives true whatever
            // is stored; with _lManteOperarios true and _llOperario false it also gives true; only
            // when _llOperario is true does the stored value come back. The other permission
            // getters below use the same rule.
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Borrar_Modificar_Lineas : true) : true; }
            set
            {
                _lPermitir_Borrar_Modificar_Lineas = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Modificar_Cabecera
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Modificar_Cabecera : true) : true; }
            set
            {
                _lPermitir_Modificar_Cabecera = value;
                _Exportar_Null();
            }
        }
        /// <summary>
        /// The three habitual-sale options return the stored value directly, with no session
        /// override.
        /// </summary>
        public bool _Venta_Habitual_Tickets
        {
            get { return _lVenta_Habitual_Tickets; }
            set
            {
                _lVenta_Habitual_Tickets = value;
                _Exportar_Null();
            }
        }
        public bool _Venta_Habitual_Albaranes
        {
            get { return _lVenta_Habitual_Albaranes; }
            set
            {
                _lVenta_Habitual_Albaranes = value;
                _Exportar_Null();
            }
        }
        public bool _Venta_Habitual_Facturas
        {
            get { return _lVenta_Habitual_Facturas; }
            set
            {
                _lVenta_Habitual_Facturas = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Modificar_Precios
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Modificar_Precios : true) : true; }
            set
            {
                _lPermitir_Modificar_Precios = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Modificar_Descuentos
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Modificar_Descuentos : true) : true; }
            set
            {
                _lPermitir_Modificar_Descuentos = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_DesArquear
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_DesArquear : true) : true; }
            set
            {
                _lPermitir_DesArquear = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Unidades_0
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Unidades_0 : true) : true; }
            set
            {
                _lPermitir_Unidades_0 = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Precios_0
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Precios_0 : true) : true; }
            set
            {
                _lPermitir_Precios_0 = value;
                _Exportar_Null();
            }
        }
        public bool _Permitir_Borrar_Modificar_Cobros
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Borrar_Modificar_Cobros : true) : true; }
            set
            {
                _lPermitir_Borrar_Modificar_Cobros = value;
                _Exportar_Null();
            }
        }
        public bool _No_Borrar_Lineas_Despues_Imprimir_TACTIL
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lNo_Borrar_Lineas_Despues_Imprimir_TACTIL : true) : true; }
            set
            {
                _lNo_Borrar_Lineas_Despues_Imprimir_TACTIL = value;
                _Exportar_Null();
            }
        }

        public bool _Permitir_Borrar_Lineas_TACTIL
        {
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Borrar_Lineas_TACTIL : true) : true; }
            set
            {
                _lPermitir_Borrar_Lineas_TACTIL = value;
                _Exportar_Null();
            }
        }

        ///<summary>["14"] Operarios. Permitir modificar las unidades</summary>		
        public bool _Permitir_Modificar_Unidades
        {
            // Same override rule as the other permission getters: stored value only when the
            // session has _llOperario set and the user is not "SUPERVISOR", or _lManteOperarios is
            // set.
            get { return _lManteOperarios || _lcUsuario != "SUPERVISOR" ? (_llOperario ? _lPermitir_Modificar_Unidades : true) : true; }
            set
            {
                _lPermitir_Modificar_Unidades = value;
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Turning this on makes the permission getters return the stored values for a "SUPERVISOR"
        /// user as well, as long as _llOperario is set.
        /// </summary>
        public bool _ManteOperarios
        {
            get { return _lManteOperarios; }
            set
            {
                _lManteOperarios = value;
                _Exportar_Null();
            }
        }
        public String _Password
        {
            // Reads the edited value of the CLAVE field, trimmed; with no CLAVE field loaded it
            // gives an empty string and the setter does nothing.
            get { return _lisCampos.ContainsKey("CLAVE") ? _lisCampos["CLAVE"]._NewVal.ToString().Trim() : string.Empty; }
            set { if (_lisCampos.ContainsKey("CLAVE")) { _lisCampos["CLAVE"]._NewVal = value; _Exportar_Null(); } }
        }

        new public String _Fecha
        {
            // Hides the inherited member and always gives today's date in the current culture's
            // short format.
            get { return DateTime.Now.ToShortDateString(); }
        }
        /// <summary>
        /// The setter is empty, so the company always comes from the global wc_empresa variable.
        /// </summary>
        new public String _Empresa { get { return Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")); } set { } }

        public string _ReportBase { get { return "operario_tarjeta"; } set { } }
        /// <summary>
        /// Code is placeholder 0 and name is placeholder 1, so code "12" and name "Caja" give
        /// "Operario Caja(12)".
        /// </summary>
        public string _ReportTitlePreview { get { return string.Format("Operario {1}({0})", _Codigo, _Nombre); } set { } }
        /// <summary>
        /// Read once from the globals when the instance is created; later changes to wc_usuario or
        /// wl_Operari are not seen by an existing instance.
        /// </summary>
        protected internal string _lcUsuario = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_usuario"));
        protected internal Boolean _llOperario = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Operari"));

        public brinoria.interficies.IDocPrint _DocPrint
        {
            get
            {                
                // Created lazily on first read, configured to load report files through
                // ewReportsFiles, and kept for later calls.
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintOperario(this);
                    ((DocPrintOperario)_oDocPrintTPV)._TipoPathReport = reports.Report.TipoReport.ewReportsFiles;
                }
                return _oDocPrintTPV;
            }
            set
            {
                // A null assignment is ignored, so once created the getter never gives null.
                if (value != null)
                    _oDocPrintTPV = value;
            }
        }
        brinoria.interficies.IDocPrint _oDocPrintTPV = null;

        /// <summary>
        /// Table, database and key are set before _Codigo because the _Codigo setter triggers
        /// _Load, which needs them.
        /// </summary>
        public Operario()
        {
            _Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "Operario";
            this._Pantalla = "OPERARIOS";
            this._Codigo = String.Empty;
            _FormManteBaseType = typeof(formul.Forms.frmOperario);
        }

        /// <summary>
        /// The _Codigo assignment already loads the record, so the explicit _Load that follows
        /// loads it a second time.
        /// </summary>
        public Operario(String tcCodigo)
        {
            _Clave = "Codigo";
            this._DataBase = "Comunes";
            this._Tabla = "Operario";
            this._Pantalla = "OPERARIOS";
            this._Codigo = tcCodigo;
            this._Load();
            _FormManteBaseType = typeof(formul.Forms.frmOperario);
        }

        public virtual Operario _Clonar()
        {
            // The initializer's _Codigo assignment loads once with the table and database already
            // set by the constructor; the copied _lTodos only takes effect in the explicit _Load
            // that follows.
            Operario loClon = new Operario() { _Clave = this._Clave, _Codigo = this._Codigo, _DataBase = this._DataBase, _lTodos = this._lTodos, _Tabla = this._Tabla };
            loClon._Load();
            return loClon;
        }

        /// <summary>
        /// Returns the stored option value and bypasses the session override in the property
        /// getters; an unknown code gives false. Example: "06" returns _lPermitir_Modificar_Precios
        /// even when the user is "SUPERVISOR".
        /// </summary>
        public bool _GetValorOpcion(string tcCodigo)
        {
            switch (tcCodigo)
            {
                case Operario.OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS:
                    return this._lPermitir_Borrar_Modificar_Lineas;
                case Operario.OPC_PERMITIR_MODIFICAR_CABECERA:
                    return this._lPermitir_Modificar_Cabecera;
                case Operario.OPC_VENTA_HABITUAL_TICKETS:
                    return this._lVenta_Habitual_Tickets;
                case Operario.OPC_VENTA_HABITUAL_ALBARANES:
                    return this._lVenta_Habitual_Albaranes;
                case Operario.OPC_VENTA_HABITUAL_FACTURAS:
                    return this._lVenta_Habitual_Facturas;
                case Operario.OPC_PERMITIR_MODIFICAR_PRECIOS:
                    return this._lPermitir_Modificar_Precios;
                case Operario.OPC_PERMITIR_MODIFICAR_DESCUENTOS:
                    return this._lPermitir_Modificar_Descuentos;
                case Operario.OPC_PERMITIR_DESARQUEAR:
                    return this._lPermitir_DesArquear;
                case Operario.OPC_PERMITIR_UNIDADES_0:
                    return this._lPermitir_Unidades_0;
                case Operario.OPC_PERMITIR_PRECIOS_0:
                    return this._lPermitir_Precios_0;
                case Operario.OPC_PERMITIR_BORRAR_MODIFICAR_COBROS:
                    return this._lPermitir_Borrar_Modificar_Cobros;
                case Operario.OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR:
                    return this._lNo_Borrar_Lineas_Despues_Imprimir_TACTIL;
                case Operario.OPC_TACTIL_PERMITIR_BORRAR_LINEAS:
                    return this._lPermitir_Borrar_Lineas_TACTIL;
                case Operario.OPC_PERMITIR_MODIFICAR_UNIDADES:
                    return this._lPermitir_Modificar_Unidades;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Saves the base record first; if that fails, OPC_USER is not touched and false is
        /// returned.
        /// </summary>
        public override bool _Save()
        {
            bool lb = base._Save();
            if (!lb)
                return false;

            DataTable loDt = new DataTable();
            // Fetches the operator's existing option rows so each option can be updated when its
            // row exists or inserted when it does not.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "OPC_USER")} WHERE operario = " + DB.SQLString(this._Codigo), ref loDt);

            // With no rows yet (a new operator, or one saved before options existed), the else
            // branch inserts all fourteen options.
            if (loDt != null && loDt.Rows.Count > 0)
            {
                // Keying the table on opctpv lets Rows.Find look up each option row by its code.
                loDt.PrimaryKey = new DataColumn[] { loDt.Columns["opctpv"] };

                // Each call runs only while lb is still true, so the first failed write skips the
                // rest; writes that already ran are not undone. The stored fields are saved, not
                // the getter values, so the session override never reaches the database.
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_COBROS, this._lPermitir_Borrar_Modificar_Cobros, loDt.Rows.Find(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_COBROS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS, _lPermitir_Borrar_Modificar_Lineas, loDt.Rows.Find(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_DESARQUEAR, _lPermitir_DesArquear, loDt.Rows.Find(Operario.OPC_PERMITIR_DESARQUEAR) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_CABECERA, _lPermitir_Modificar_Cabecera, loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_CABECERA) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_DESCUENTOS, _lPermitir_Modificar_Descuentos, loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_DESCUENTOS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_PRECIOS, _lPermitir_Modificar_Precios, loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_PRECIOS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_PRECIOS_0, _lPermitir_Precios_0, loDt.Rows.Find(Operario.OPC_PERMITIR_PRECIOS_0) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_UNIDADES_0, _lPermitir_Unidades_0, loDt.Rows.Find(Operario.OPC_PERMITIR_UNIDADES_0) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR, _lNo_Borrar_Lineas_Despues_Imprimir_TACTIL, loDt.Rows.Find(Operario.OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_TACTIL_PERMITIR_BORRAR_LINEAS, _lPermitir_Borrar_Lineas_TACTIL, loDt.Rows.Find(Operario.OPC_TACTIL_PERMITIR_BORRAR_LINEAS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_ALBARANES, _lVenta_Habitual_Albaranes, loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_ALBARANES) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_FACTURAS, _lVenta_Habitual_Facturas, loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_FACTURAS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_TICKETS, _lVenta_Habitual_Tickets, loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_TICKETS) == null);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_UNIDADES, _lPermitir_Modificar_Unidades, loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_UNIDADES) == null);
            }
            else
            {
                // Every option is inserted because no row exists for this operator.
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_COBROS, _lPermitir_Borrar_Modificar_Cobros, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS, _lPermitir_Borrar_Modificar_Lineas, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_DESARQUEAR, _lPermitir_DesArquear, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_CABECERA, _lPermitir_Modificar_Cabecera, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_DESCUENTOS, _lPermitir_Modificar_Descuentos, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_PRECIOS, _lPermitir_Modificar_Precios, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_PRECIOS_0, _lPermitir_Precios_0, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_UNIDADES_0, _lPermitir_Unidades_0, true);
                lb = lb && _SaveOpcUser(Operario.OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR, _lNo_Borrar_Lineas_Despues_Imprimir_TACTIL, true);
                lb = lb && _SaveOpcUser(Operario.OPC_TACTIL_PERMITIR_BORRAR_LINEAS, _lPermitir_Borrar_Lineas_TACTIL, true);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_ALBARANES, _lVenta_Habitual_Albaranes, true);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_FACTURAS, _lVenta_Habitual_Facturas, true);
                lb = lb && _SaveOpcUser(Operario.OPC_VENTA_HABITUAL_TICKETS, _lVenta_Habitual_Tickets, true);
                lb = lb && _SaveOpcUser(Operario.OPC_PERMITIR_MODIFICAR_UNIDADES, _lPermitir_Modificar_Unidades, true);
            }

            // True only if the base save and every option write succeeded.
            return lb;
        }

        /// <summary>
        /// Defaults to updating, so a caller that leaves tlNew out needs the row to exist already.
        /// </summary>
        public bool _SaveOpcUser(string tcCodigo, bool tlValor, bool tlNew = false)
        {
            if (tlNew)
                return _InsertOpcUser(tcCodigo, tlValor);
            else
                return _UpdateOpcUser(tcCodigo, tlValor);
        }

        /// <summary>
        /// Inserts one option row for the current _Codigo, so _Codigo must already hold the saved
        /// operator's code.
        /// </summary>
        protected bool _InsertOpcUser(string tcCodigo, bool tlValor)
        {            
            return DB.SQLExec("insert into " + DB.SQLDatabase("COMUNES", "OPC_USER") + " (OPCTPV,OPERARIO,VALOR) " +
                " values (" + DB.SQLString(tcCodigo) + ", " + DB.SQLString(this._Codigo) + ", " + DB.SQLString(tlValor) + ")");
        }
        
        /// <summary>
        /// Updates only the row matching both the current operator and this option code; if no such
        /// row exists, the outcome depends on what DB.SQLExec reports.
        /// </summary>
        protected bool _UpdateOpcUser(string tcCodigo, bool tlValor)
        {
            return DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "OPC_USER") + " set VALOR = " + DB.SQLString(tlValor) +
                " where OPERARIO = " + DB.SQLString(this._Codigo) + " and OPCTPV = " + DB.SQLString(tcCodigo));
        }

        /// <summary>
        /// Loads the base record first so that _Codigo and _Estado are current before the options
        /// are set.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            // A blank code and the new-entry state both take the defaults branch instead of
            // reading OPC_USER.
            if (string.IsNullOrWhiteSpace(_Codigo) || this._Estado == _EstadosMantenimiento.EntrandoNuevo)
            {
                // New entry gives true for most options; a blank code in any other state gives
                // false for all of them. Each property setter also calls _Exportar_Null.
                bool lDef = (this._Estado == _EstadosMantenimiento.EntrandoNuevo);

                _Permitir_Borrar_Modificar_Lineas = lDef;
                _Permitir_Modificar_Precios = lDef;
                _Permitir_Modificar_Descuentos = lDef;
                _Permitir_Unidades_0 = lDef;
                _Permitir_Modificar_Unidades = lDef;
                _Permitir_Modificar_Cabecera = lDef;
                _Venta_Habitual_Tickets = lDef;
                _Venta_Habitual_Albaranes = false; // Se pone el false por defecto, para que se pueda seleccionar el codigo de venta habitual en los combos cuando la venta habitual no esté seleccionada
                _Venta_Habitual_Facturas = false; // Se pone el false por defecto, para que se pueda seleccionar el codigo de venta habitual en los combos cuando la venta habitual no esté seleccionada                
                _Permitir_DesArquear = lDef;
                _Permitir_Precios_0 = lDef;
                _Permitir_Borrar_Modificar_Cobros = lDef;
                _Permitir_Borrar_Lineas_TACTIL = lDef;
                // Stays false even for a new entry, like the two habitual-sale options above.
                _No_Borrar_Lineas_Despues_Imprimir_TACTIL = false;
                // Cleared only in this branch; a loaded operator keeps the CLAVE value from the
                // base load.
                _Password = string.Empty;
            }
            else
            {
                // Reads every option row for this operator in one query and picks rows by code
                // below.
                DataTable loDt = new DataTable();
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "OPC_USER")} WHERE operario = " + DB.SQLString(this._Codigo), ref loDt);

                // With no rows the fields keep whatever they held before, such as values from an
                // operator loaded earlier on this instance.
                if (loDt != null && loDt.Rows.Count > 0)
                {
                    loDt.PrimaryKey = new DataColumn[] { loDt.Columns["opctpv"] };

                    // Each option is assigned only when its row exists; a missing row leaves the
                    // previous value in place. Values go through the property setters, so
                    // _Exportar_Null runs for each one found.
                    DataRow loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_LINEAS);
                    if (loRow != null)
                        _Permitir_Borrar_Modificar_Lineas = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_PRECIOS);
                    if (loRow != null)
                        _Permitir_Modificar_Precios = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_DESCUENTOS);
                    if (loRow != null)
                        _Permitir_Modificar_Descuentos = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_UNIDADES_0);
                    if (loRow != null)
                        _Permitir_Unidades_0 = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_PRECIOS_0);
                    if (loRow != null)
                        _Permitir_Precios_0 = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_CABECERA);
                    if (loRow != null)
                        _Permitir_Modificar_Cabecera = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_TICKETS);
                    if (loRow != null)
                        _Venta_Habitual_Tickets = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_ALBARANES);
                    if (loRow != null)
                        _Venta_Habitual_Albaranes = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_VENTA_HABITUAL_FACTURAS);
                    if (loRow != null)
                        _Venta_Habitual_Facturas = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_DESARQUEAR);
                    if (loRow != null)
                        _Permitir_DesArquear = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_BORRAR_MODIFICAR_COBROS);
                    if (loRow != null)
                        _Permitir_Borrar_Modificar_Cobros = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_TACTIL_NO_BORRAR_LINEAS_DESPUES_IMPRIMIR);
                    if (loRow != null)
                        _No_Borrar_Lineas_Despues_Imprimir_TACTIL = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_TACTIL_PERMITIR_BORRAR_LINEAS);
                    if (loRow != null)
                        _Permitir_Borrar_Lineas_TACTIL = Convert.ToBoolean(loRow["valor"]);

                    loRow = loDt.Rows.Find(Operario.OPC_PERMITIR_MODIFICAR_UNIDADES);
                    if (loRow != null)
                        _Permitir_Modificar_Unidades = Convert.ToBoolean(loRow["valor"]);
                }
            }
        }

        /// <summary>
        /// Deletes only when _Existen_Registros returns false for GESTION tables C_ALBVEN and
        /// C_PEDIVE on the OPERARIO column; in every refusal or failure the reason is left in
        /// _Error_Message.
        /// </summary>
        public override bool _Delete()
        {
            if (!this._Existen_Registros("GESTION", new List<string>() { "C_ALBVEN", "C_PEDIVE" }, "OPERARIO"))
            {
                if (base._Delete())
                {
                    // The option rows are removed after the operator row; if that fails, the
                    // operator is already deleted, so the method still returns true with the
                    // message set.
                    if (!DB.SQLExec($"DELETE FROM {DB.SQLDatabase("COMUNES", "OPC_USER")} WHERE OPERARIO = " + DB.SQLString(this._Codigo)))
                        this._Error_Message = "Ha sucedido un error borrando los permisos del operario";
                    return true;
                }
                else
                    this._Error_Message = "Ha sucedido un error borrando el operario";
            }
            else
                this._Error_Message= string.Format("Existen registros vinculados {0} ({1})",this._Nombre, this._Codigo);

            // Reached when the check finds records or the base delete fails.
            return false;
        }

        /// <summary>
        /// Prints only when the print dialog is confirmed; on cancel nothing is sent.
        /// </summary>
        public void _Imprimir_Tarjeta(Boolean tlEditar = false)
        {
            if (_Show_Print())
                _DocPrint._Print();            
        }

        /// <summary>
        /// Comprueba que tenga acceso el módulo de TPV
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarAcceso()
        {
            string lcMensaje = "";
            // Checks the "ACTIV_OPE" access of the current user.
            switch (usuario.Usuario._This._Acceso("ACTIV_OPE", false))
            {
                case formul._TiposAccesosPantalla.Completo:
                    return true;
                case formul._TiposAccesosPantalla.BajaSuscripcion:
                    lcMensaje = "ACCESO DENEGADO a la función 'Activar / Desactivar operario', el módulo de TPV está de baja de suscripción.";
                    break;
                case formul._TiposAccesosPantalla.Denegado:
                case formul._TiposAccesosPantalla.SoloLectura:
                    lcMensaje = "ACCESO DENEGADO. No tiene acceso al módulo de TPV. Si desea acceder a este módulo consulte con su supervisor";
                    break;                
            }

            // Full access returns before this point; subscription-off, denied and read-only show
            // an error box, while any other access value returns false with no message.
            if (!string.IsNullOrWhiteSpace(lcMensaje))
                FUNCTIONS._MessageBox(lcMensaje, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);

            return false;
        }

        /// <summary>
        /// Muestra o no el buscador de operarios para establecer un operario en el sistema de venta.
        /// </summary>
        /// <returns></returns>
        public bool _ActivarDesactivarOperario()
        {
            // Cuando ya tiene asignado un operario que no haga la llamada
            if (!string.IsNullOrWhiteSpace(global.EW_GLOBAL._GetVariable("wc_OperarioTPV").ToString()))
                return this._DesactivarOperario();
            else return this._ActivarOperario();
        }

        /// <summary>
        /// Needs full access; clears the global current operator and then the code, and clearing
        /// the code reloads the instance through the blank-code branch of _Load.
        /// </summary>
        public bool _DesactivarOperario()
        {
            if (this._ComprobarAcceso())
            {
                global.EW_GLOBAL._SetVariable("wc_operariotpv", "");
                this._Codigo = "";

                return true;
            }

            return false;
        }

        public bool _ActivarOperario()
        {
            if (this._ComprobarAcceso())
            {
                string lcOperario = "";

                // Modal selector; its chosen code is read only when the dialog closes with OK.
                formul.FormBase loForm = new formul.Forms.frmSelOper();
                ((formul.Forms.frmSelOper)loForm)._ShowDialog();

                if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    lcOperario = ((formul.Forms.frmSelOper)loForm)._Operario;
                loForm = null;

                // A cancelled dialog leaves the code empty, so the load and _Existe_Registro
                // decide that no operator was activated.
                this._Codigo = lcOperario;
                this._Load();
                // The global operator is set only for a code that exists; otherwise the global
                // keeps its previous value and false is returned.
                if (this._Existe_Registro())
                {
                    brinoria.@global.EW_GLOBAL._SetVariable("wc_operariotpv", lcOperario);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// _DocPrint must be a DocPrintTPV, or the cast throws. The dialog starts from the
        /// printer's current copies and printer, and its choices are copied back only on OK.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1) 
        {
            tpv.Clases.DocPrintTPV loDocPrint = ((brinoria.tpv.Clases.DocPrintTPV)_DocPrint);
            usuario.Usuario loUsuario = usuario.Usuario._This;
            formul.Forms.frmReportAction loForm;
            loForm = new formul.Forms.frmReportAction();
            loForm._UserControlAdicional = loDocPrint._UserControlAdicional;
            loForm._ReportBase = this._ReportBase;
            loForm._Nombre = ((brinoria.interficies.IDocumentoImprimible)this)._Nombre;
            // Copies are converted to a 16-bit integer for the dialog, so a count above 32767
            // throws OverflowException.
            loForm._PrinterCopies = Convert.ToInt16(loDocPrint._Numero_Copias);
            loForm._MostrarExportacionCSV = false;
            loForm._MostrarOpcionColores = false;
            loForm._Printer = loDocPrint._Printer;
            loForm._ShowEditMode = true;
            loForm._ShowDialog();
            if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                loDocPrint._Vista_Preliminar = loForm._VistaPreliminar;
                loDocPrint._Ruta_Fichero = loForm._FilePath;
                loDocPrint._Numero_Copias = loForm._PrinterCopies;
                loDocPrint._Printer = loForm._Printer;
                loDocPrint._Exportar = loForm._Exportar;
                loDocPrint._EditMode = loForm._EditMode;
                loDocPrint._FieldRandomBackColor = loForm._FieldRandomBackColor;                
                loDocPrint._Formato_exportacion = loForm._FormatoExportacion;
                return true;
            }
            // Cancelling leaves every print setting as it was.
            return false;            
        }

        /// <summary>
        /// Supplies no report filters: a new empty dictionary on each call, whatever parameters are
        /// passed.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();
            return ldicFiltros;
        }

        /// <summary>
        /// Builds the one-row table the operator card prints from: the operator name and a code
        /// string.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string lc_Valor = "";
            DataTable dt = new DataTable();
            // Code and password are trimmed and wrapped as "@code#password@" plus a carriage
            // return. Example: code " 12 " and password "ab" give "@12#ab@\r".
            lc_Valor = string.Format("@{0}#{1}@\r", this._Codigo.Trim(), this._Password.Trim());

            // Must match the "articulo" table name set in DocPrintOperario._CrearReport.
            dt.TableName = "articulo";
            dt.Columns.Add("operario");
            dt.Columns.Add("barras");
            dt.Rows.Add(new object[] { this._Nombre, lc_Valor });
            return dt;

        }
    }

	/// <summary>
	/// Maintenance record over the Opcoper table in the Comunes database, keyed by Codigo, with no
	/// fields or logic of its own.
	/// </summary>
	public class PermisoOperario : ewMante {       

		public PermisoOperario()
		{
			this._Clave = "Codigo";
			this._DataBase = "Comunes";
			this._Tabla = "Opcoper";
			this._Codigo = String.Empty;
		}

		/// <summary>
		/// Sets table, database and key before the code, then loads the record for that code.
		/// </summary>
		public PermisoOperario(String tcCodigo)
		{
			this._Clave = "Codigo";
			this._DataBase = "Comunes";
			this._Tabla = "Opcoper";
			this._Codigo = tcCodigo;
			this._Load();
		}
	}
}
