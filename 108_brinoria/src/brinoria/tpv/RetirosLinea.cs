/*
 * Represents one withdrawal line of a parent Retiros, stored as one row of TPV COB_PAGO and posted
 * as a two-line accounting entry. A line is built either from a loaded row (marked stored) or
 * empty with the company currency and the parent's operator. Its two amounts are kept in step
 * through the exchange rate whenever one of them is set. _Save inserts the row or updates it, and
 * only then calls _Asentar, because posting needs the line number and writes the entry id back
 * into the row. _Delete removes the row, the entry and the line from the parent's list, and the
 * remaining members supply print and report data.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.tpv.Forms;
using brinoria.contabilidad;
using brinoria.tpv.Clases;
using brinoria.tpv;
using brinoria.interficies;
using brinoria.reports;
using brinoria.empresa;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv
{
    /// <summary>
    /// Besides persistence, the class serves the printing and report interfaces, whose data is
    /// built from this single line plus its parent's company, till and date.
    /// </summary>
    public class RetirosLinea : ewEntidad, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {

        #region Variables privadas
        /// <summary>
        /// Created on first read of _DocPrint and reused afterwards, so settings assigned to it
        /// persist for this line.
        /// </summary>
        private DocPrintTPVRetiroLinea _oDocPrintTPV;

        private decimal _nImporte;
        private decimal _nImporteDiv;
        /// <summary>
        /// Cached currency object, replaced by the _Moneda setter and rebuilt by _Divisa when its
        /// code no longer matches.
        /// </summary>
        private Divisa _oDivisa;

        private Retiros _oRetiro;
        private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");
        /// <summary>
        /// These settings are read once, when the instance is created. When this one is false, the
        /// amount setters never convert and both amounts stay equal.
        /// </summary>
        protected internal bool _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        protected internal string _lcMoneda_Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// When true, _Asentar returns success at once, so lines are saved without any accounting
        /// entry.
        /// </summary>
        protected internal bool _llNoAsientos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noasientos"));
        #endregion
        #region Propiedades privadas
        #region Propiedades Comunes
        /// <summary>
        /// Holds the rate only while _lCambioAsignado is true; otherwise the _Cambio getter
        /// overwrites it with a fresh quote on each read.
        /// </summary>
        private decimal _nCambio = 1;
        private bool _lCambioAsignado = false;
        /// <summary>
        /// -1 means "not stored yet"; _Save replaces it with the number it inserts, and _Delete
        /// only touches the database when it is 0 or more.
        /// </summary>
        private int _nLinea = -1;

        private string _cMoneda = string.Empty;
        private string _cOperario = string.Empty;
        private string _cNombreOperario = string.Empty;
        private string _cConcepto = string.Empty;
        /// <summary>
        /// Identifier of the posted entry; empty until _Asentar saves one, and trimmed when loaded
        /// so the emptiness test in _Asentar works.
        /// </summary>
        private string _cAsi = string.Empty;
        /// <summary>
        /// When not blank, _Asentar uses this account as the credit side instead of looking up the
        /// till's cash account.
        /// </summary>
        public string _CuentaOrigenDelImporte { get; set; } = string.Empty;

        /// <summary>
        /// True for a line built without a row; cleared when loaded from a row or after a
        /// successful insert.
        /// </summary>
        private bool _lNova = true;

        /// <summary>
        /// Database and table shared by the insert, update, delete and entry-id update statements.
        /// </summary>
        private string _Database = "TPV";
        private string _Tabla = "COB_PAGO";
        #endregion
        #endregion
        #region Constructores

        /// <summary>
        /// Standalone line with its own empty parent; currency and operator stay empty because the
        /// setters are not called here.
        /// </summary>
        public RetirosLinea()
        {
            _oRetiro = new Retiros();
        }
        /// <summary>
        /// The row branch marks the line as stored, so the next _Save issues an UPDATE keyed by the
        /// loaded LINEA instead of an INSERT.
        /// </summary>
        public RetirosLinea(Retiros toRetiro, DataRow tdrRow = null)
        {
            _oRetiro = toRetiro;
            if (tdrRow != null)
            {
                _nCambio = Convert.ToDecimal(tdrRow["CAMBIO"]);
                _nImporte = Convert.ToDecimal(tdrRow["IMPORTE"]);
                _nImporteDiv = Convert.ToDecimal(tdrRow["IMPORTEDIV"]);
                _nLinea = Convert.ToInt32(tdrRow["LINEA"]);
                // Goes through the setter: an unknown currency code leaves _cMoneda empty, and a
                // valid one clears _lCambioAsignado.
                _Moneda = Convert.ToString(tdrRow["MONEDA"]);
                _cOperario = Convert.ToString(tdrRow["OPERARIO"]);
                _cNombreOperario = Convert.ToString(tdrRow["NOMBRE_OPERARIO"]);
                _cConcepto = Convert.ToString(tdrRow["CONCEPTO"]);
                _cAsi = Convert.ToString(tdrRow["ASI"]).Trim();

                _lNova = false;
                // Must come after the _Moneda assignment, which resets the flag; otherwise the
                // stored CAMBIO would be replaced by today's quote on the first read.
                _lCambioAsignado = true;
            }
            else
            {
                // Both assignments go through the validating setters, so an unknown currency or
                // operator code leaves the field at its empty default.
                _Moneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _Operario = _oRetiro._Operario; 
            }
        }

        #endregion
        #region Propiedades Públicas
        #region Propiedades comunes

        public Retiros _Retiro
        {
            get { return _oRetiro; }
        }

        /// <summary>
        /// Without an assigned rate, today's latest quote for the currency is taken; a rate set
        /// through the setter or loaded from the row is kept until the currency changes.
        /// </summary>
        public decimal _Cambio
        {
            // While unassigned, the getter stores the quote but leaves the flag unset, so every
            // read queries the rate again and a change of day gives a new rate.
            get { return _lCambioAsignado ? _nCambio : _nCambio = Divisa._Ultima_Cotizacion(_cMoneda, DateTime.Today); }
            set { _nCambio = value; _lCambioAsignado = true; }
        }

        public string _Operario
        {
            get { return _cOperario; }
            // Looks the code up in COMUNES OPERARIO; an unknown code, or a failed query, leaves
            // both the code and the name unchanged without any error.
            set
            {
                string lcCommand = string.Empty;
                DataTable ldt_Operario = new DataTable();
                lcCommand = "SELECT Operario.codigo, Operario.nombre "
                          + " FROM " + DB.SQLDatabase("COMUNES", "OPERARIO") + " Operario"
                          + " WHERE Operario.codigo = " + DB.SQLString(value);
                if (DB.SQLExec(lcCommand, out ldt_Operario) && ldt_Operario.Rows.Count > 0)
                {
                    _cOperario = value;
                    _cNombreOperario = Convert.ToString(ldt_Operario.Rows[0]["NOMBRE"]);
                }
            }
        }

        public string _NombreOperario
        {
            get { return _cNombreOperario; }
        }

        public int _Linea
        {
            get { return _nLinea; }
        }

        public bool _Nova
        {
            get { return _lNova; }
        }

        public string _Moneda
        {
            get { return _cMoneda; }
            // Acts only on a change to a code that exists as a Divisa. Clearing the rate flag
            // makes the next _Cambio read fetch today's quote for the new currency.
            set
            {
                if (_cMoneda != value)
                {
                    Divisa loDivisa = new Divisa(value);
                    if (loDivisa._Existe_Registro())
                    {
                        _cMoneda = value;
                        _oDivisa = loDivisa;
                        _lCambioAsignado = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the currency object when none is cached or its code differs from _Moneda, so
        /// symbol, name and CME always follow the current code.
        /// </summary>
        public Divisa _Divisa
        {
            get
            {
                if (_oDivisa == null || _oDivisa._Codigo != _Moneda)
                {
                    _oDivisa = new Divisa(_Moneda);
                }
                return _oDivisa;
            }
        }

        public string _SimboloDivisa
        {
            get
            {
                return _Divisa._ObtenerSimboloDivisa();
            }
        }

        public string _NombreMoneda
        {
            get
            {
                return _Divisa._Nombre;
            }
        }

        public bool _Cme
        {
            get
            {
                return _Divisa._CME;
            }
        }

        public decimal _Importe
        {
            get { return _nImporte; }
            // Set _Moneda and the rate before the amount: the other amount is derived from the
            // rate at the moment of assignment and is not recomputed later. When conversion does
            // not apply, both amounts receive the same value.
            set
            {
                _nImporte = value;
                if (_llDivisa && _cMoneda != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")))
                    _nImporteDiv = brinoria.ewbase.Divisa._DivExacto(_Cambio, value, _cMoneda);
                else
                    _nImporteDiv = value;
            }
        }

        public decimal _ImporteDiv
        {
            get { return _nImporteDiv; }
            // Same rule in the opposite direction: the last trailing argument selects the inverse
            // conversion, so setting either amount fills the other.
            set
            {
                _nImporteDiv = value;
                if (_llDivisa && _cMoneda != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")))
                    _nImporte = brinoria.ewbase.Divisa._DivExacto(_Cambio, value, _cMoneda, true);
                else
                    _nImporte = value;
            }
        }
        public string _Concepto
        {
            get { return _cConcepto; }
            set { _cConcepto = value; }
        }
        #endregion
        #endregion
        #region Métodos
        #region Métodos Públicos
        #region Comunes
        /// <summary>
        /// Returns the row delete's result; the entry deletion that follows does not change it. A
        /// line never stored is only taken off the parent's list.
        /// </summary>
        public override bool _Delete()
        {
            string lcCommand = string.Empty;
            bool llReturn = true;

            if (_nLinea >= 0)
            { // hacer delete en BBDD
                // The key includes operator and cash count, so a row whose operator was changed in
                // memory but not saved will not match.
                llReturn = DB.SQLExec("Delete from " + DB.SQLDatabase(_Database, _Tabla) +
                                       " Where empresa   = " + DB.SQLString(_oRetiro._Empresa) +
                                       "  and caja      = " + DB.SQLString(_oRetiro._Caja, 4) +
                                       "  and operario  = " + DB.SQLString(_Operario) +
                                       "  and fecha     = " + DB.SQLString(_oRetiro._Fecha) +
                                       "  and linea     = " + DB.SQLString(_Linea) +
                                       "  and arqueo    = " + DB.SQLString(_oRetiro._Arqueo));

                // Deletes the entry named by _cAsi and disposes the Asientos object at the end of
                // the statement.
                using (Asientos loAsi = new Asientos(_cAsi, eTipoOrigenAsiento.Defecto)) loAsi._Delete(_cAsi);
            }

            // Keeps the parent's detail list consistent with the database for stored and unsaved
            // lines alike.
            _oRetiro._lisDetalleRet.Remove(this);
            return llReturn;
        }

        public override bool _Save()
        {
            string lcCommand = string.Empty;
            // Audit value written to USUARIO: application user, machine name and OS user joined
            // with '#', the first two upper-cased.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();

            int lnLin = 0;
            // A negative line number marks a line not yet stored. The next number is the highest
            // LINEA for this company and till on the withdrawal's date, plus one. With no rows
            // MAX returns NULL and numbering starts at 1; with a maximum of 4 the new line gets 5.
            if (_nLinea < 0)
            {
                lcCommand = "SELECT MAX(LINEA) AS LINEA FROM " + DB.SQLDatabase(_Database, _Tabla)
                    + " WHERE EMPRESA = " + DB.SQLString(_oRetiro._Empresa)
                    + " AND CAJA = " + DB.SQLString(_oRetiro._Caja.ToString().Trim())
                    + " AND FECHA = " + DB.SQLString(_oRetiro._Fecha);
                DataTable ldtTemp = new DataTable();
                DB.SQLExec(lcCommand, out ldtTemp);
                if (!ldtTemp.Rows[0].IsNull("LINEA"))
                    lnLin = (Int32)ldtTemp.Rows[0]["LINEA"];
                lnLin++;
                string lcOper = "R";
                // ASI is written empty here; _Asentar fills it once the entry has been saved and
                // has an id.
                lcCommand = "Insert Into " + DB.SQLDatabase(_Database, _Tabla) + "(USUARIO, EMPRESA, CAJA, OPERARIO, FECHA, LINEA, MONEDA, OPERACION, IMPORTE, IMPORTEDIV, CONCEPTO, ASI, CAMBIO, EJERCICIO, ARQUEO)" +
                            " Values(" +
                            DB.SQLString(lcUsuario) + ", " +
                            DB.SQLString(_oRetiro._Empresa) + ", " +
                            DB.SQLString(_oRetiro._Caja.ToString().Trim()) + ", " +
                            DB.SQLString(_Operario) + ", " +
                            DB.SQLString(_oRetiro._Fecha) + ", " +
                            DB.SQLString(lnLin) + ", " +
                            DB.SQLString(_Moneda) + ", " +
                            DB.SQLString(lcOper) + ", " +
                            DB.SQLString(_Importe) + ", " +
                            DB.SQLString(_ImporteDiv) + ", " +
                            DB.SQLString(_Concepto) + ", " +
                            DB.SQLString(String.Empty) + ", " +
                            DB.SQLString(_Cambio) + ", " +
                            DB.SQLString(_oRetiro._Ejercicio) + ", " +
                            DB.SQLString(_oRetiro._Arqueo) + ")";

            }
            else
            {
                // Only the editable fields are rewritten; USUARIO and ASI keep their values, and
                // the row is located by company, till, date, line and cash count.
                lcCommand = "UPDATE " + DB.SQLDatabase(_Database, _Tabla) + "  SET IMPORTE = " + DB.SQLString(_Importe)
                            + ", IMPORTEDIV = " + DB.SQLString(_ImporteDiv)
                            + ", EJERCICIO = " + DB.SQLString(_oRetiro._Ejercicio, 4)
                            + ", CAMBIO = " + DB.SQLString(_Cambio)
                            + ", OPERARIO = " + DB.SQLString(_Operario)
                            + ", CONCEPTO = " + DB.SQLString(_Concepto)
                            + ", MONEDA = " + DB.SQLString(_Moneda)
                            + " WHERE EMPRESA = " + DB.SQLString(_oRetiro._Empresa)
                            + " AND CAJA = " + DB.SQLString(_oRetiro._Caja, 4)
                            + " AND FECHA = " + DB.SQLString(_oRetiro._Fecha)
                            + " AND LINEA = " + DB.SQLString(_Linea)
                            + " AND ARQUEO = " + DB.SQLString(_oRetiro._Arqueo) + " ";
            }

            // On failure _nLinea stays negative, so a later _Save computes a new number and
            // attempts the insert again.
            if (!DB.SQLExec(lcCommand)) return false;

            // The number and the new flag are set only once the insert has succeeded.
            if (_nLinea < 0)
            {
                _nLinea = lnLin;
                _lNova = false;
            }

            // Posting runs on every successful save, inserts and updates alike, so the entry
            // follows the current amounts and accounts.
            if (!_Asentar()) return false;

            return true;
        }
        /// <summary>
        /// Opens the breakdown form for the whole parent withdrawal rather than for this line
        /// alone.
        /// </summary>
        public virtual void _Show()
        {
            frmRetirosDesglose frmDatosPagos = new frmRetirosDesglose();
            frmDatosPagos._Retiro = _oRetiro;
            frmDatosPagos._ShowDialog();
        }
        /// <summary>
        /// Saving first ensures the line has its number, which _Nombre and the report title use,
        /// before the document is printed.
        /// </summary>
        public bool _Print()
        {
            _Save();

            return _DocPrint._Print();
        }
        #endregion
        #region Avanzadas
        private bool _Asentar()
        {
            if (_llNoAsientos)
                return true;

            string lcCommand = string.Empty;
            bool llNuevo = false;
            bool llReturn = true;
            Asientos loAsi;
            string lcCuentaOrigen = string.Empty;
            string lcCuentaDestino = string.Empty;
            DateTime ldFecAsiento = DateTime.Today;
            decimal ldTotalPago = 0;

            // A stored id whose entry has no lines is treated as new, so the header is filled
            // again and the id rewritten.
            if (_cAsi != String.Empty)
            {
                loAsi = new Asientos(_cAsi, eTipoOrigenAsiento.Defecto);
                if (loAsi._Lineas.Count <= 0)
                {
                    llNuevo = true;
                }
            }
            else
            {
                llNuevo = true;
                loAsi = new Asientos();
            }

            // Converted total used for both debit and credit, so the entry balances by
            // construction.
            ldTotalPago = brinoria.ewbase.Divisa._DivExacto(_Cambio,_Importe, _Moneda);
            // RETIRADO column of the till's CAJAS row gives the debit account.
            lcCuentaDestino = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", _oRetiro._Caja.ToString().Trim(), "RETIRADO", "TPV"));
            if (!string.IsNullOrWhiteSpace(_CuentaOrigenDelImporte))
            {
                lcCuentaOrigen = _CuentaOrigenDelImporte;
            }
            else
            {
                lcCuentaOrigen = _GetCuentaEfectivo(_Moneda);
            }
            // Only records a message for the caller through _Error_Message.
            if (string.IsNullOrEmpty(lcCuentaOrigen))
            {
                _Error_Message = "No se han encontrado cuentas contables asociadas a las formas de cobro de la caja " + _oRetiro._Caja.ToString().Trim();

            }

            if (llNuevo == true)
            {
                loAsi._Empresa = _oRetiro._Empresa;
                loAsi._Fecha = _oRetiro._Fecha;
                loAsi._Factura = String.Empty;
                loAsi._Proveedor = String.Empty;
                loAsi._Divisa = _cMoneda;
                loAsi._Arqueo = _oRetiro._Arqueo;
                // Fixed indices 0 and 1 make a later re-posting overwrite these same two lines
                // instead of adding more.
                _LineaAsientoRetiro(loAsi, lcCuentaOrigen, "RETIRO DE LA CAJA " + _oRetiro._Caja.ToString().Trim(), Asientos.DebeHaber.Haber, 0, ldTotalPago, _Importe);
                _LineaAsientoRetiro(loAsi, lcCuentaDestino, "RETIRO DE LA CAJA " + _oRetiro._Caja.ToString().Trim(), Asientos.DebeHaber.Debe, 1, ldTotalPago, _Importe);
                llReturn = loAsi._Save();
                if (llReturn)
                    _cAsi = loAsi._Lineas[1]._Asi.ToString().Trim();

                if (llReturn == true)
                {
                    lcCommand = string.Empty;
                    // Relies on _Linea already holding the inserted number, which is why _Save
                    // assigns it before calling _Asentar.
                    lcCommand = "UPDATE " + DB.SQLDatabase(_Database, _Tabla) + "  SET ASI = " + DB.SQLString(loAsi._Lineas[1]._Asi).ToString().Trim()
                                      + " WHERE EMPRESA = " + DB.SQLString(_oRetiro._Empresa)
                                      + " AND CAJA = " + DB.SQLString(_oRetiro._Caja, 4)
                                      + " AND MONEDA = " + DB.SQLString(_Moneda)
                                      + " AND FECHA = " + DB.SQLString(_oRetiro._Fecha)
                                      + " AND LINEA = " + DB.SQLString(_Linea)
                                      + " AND ARQUEO = " + DB.SQLString(_oRetiro._Arqueo) + " ";
                    if (DB.SQLExec(lcCommand) == false)
                        llReturn = false;
                }
            }
            else
            { 
                // For an existing entry only invoice and date are refreshed in the header;
                // company, currency and cash count keep their stored values while both lines are
                // rewritten in place.
                loAsi._Factura = String.Empty;
                loAsi._Fecha = _oRetiro._Fecha;
                _LineaAsientoRetiro(loAsi, lcCuentaOrigen, "RETIRO DE LA CAJA " + _oRetiro._Caja.ToString().Trim(), Asientos.DebeHaber.Haber, 0, ldTotalPago, _Importe);
                _LineaAsientoRetiro(loAsi, lcCuentaDestino, "RETIRO DE LA CAJA " + _oRetiro._Caja.ToString().Trim(), Asientos.DebeHaber.Debe, 1, ldTotalPago, _Importe);
                llReturn = loAsi._Save();
            }
            return llReturn;
        }
        /// <summary>
        /// Reuses the entry line at tnIndice when it exists, otherwise appends one. On an empty
        /// entry, calls with 0 then 1 therefore create lines in that order. Only the side selected
        /// by tenumDebeHabe is assigned.
        /// </summary>
        private void _LineaAsientoRetiro(IAsientos toAsiento, string tcCuenta, string tcDefinicion, Asientos.DebeHaber tenumDebeHabe, int tnIndice, decimal tdDebeHabe, decimal tdDebeHabeDiv)
        {
            IAsientosLinea loLinea;
            if (toAsiento._Lineas.Count > tnIndice)
            {
                loLinea = toAsiento._Lineas[tnIndice];
            }
            else
            {
                loLinea = toAsiento._AddLinea();
            }
            loLinea._Definicion = tcDefinicion;
            loLinea._Cuenta = tcCuenta;
            if (tenumDebeHabe == Asientos.DebeHaber.Debe)
            {
                loLinea._Debe = tdDebeHabe;
                loLinea._DebeDiv = tdDebeHabeDiv;
            }
            else
            {
                loLinea._Haber = tdDebeHabe;
                loLinea._HaberDiv = tdDebeHabeDiv;
            }

        }
        /// <summary>
        /// Joins the payment forms with the till's forms, keeping cash forms in the given currency
        /// for this company and till. Returns the first row's CUENTA, or an empty string when there
        /// is no row or the value is NULL.
        /// </summary>
        public string _GetCuentaEfectivo(string lcDivisa)
        {
            DataTable dt = new DataTable();
            DB.SQLExec($"SELECT b.CUENTA AS CUENTA FROM {DB.SQLDatabase("TPV", "F_COBROS")} a INNER JOIN {DB.SQLDatabase("TPV", "CAJ_FCOB")} b ON a.CODIGO=b.FORMA_COB WHERE b.EMPRESA = {DB.SQLString(_Retiro._Empresa)} AND b.CAJA = {DB.SQLString(_Retiro._Caja.Trim())} AND a.MONEDA = {DB.SQLString(lcDivisa)} AND a.EFECTIVO= 1 ", out dt);
            if (dt.Rows.Count <= 0 || dt.Rows[0].IsNull("CUENTA"))
                return string.Empty;

            return Convert.ToString(dt.Rows[0]["CUENTA"]);
        }

        /// <summary>
        /// True when the till has a cash account for the line's currency, which is the account
        /// _Asentar falls back on.
        /// </summary>
        public bool _ValidaCuentaEfectivo()
        {
            string lcCuenta = _GetCuentaEfectivo(_Moneda);
            return !string.IsNullOrEmpty(lcCuenta);
        }
        #endregion
        #endregion
        #endregion
        #region Interface IDocumentoImprimible
        /// <summary>
        /// The first read creates the printer with the copy count from the company's TPV
        /// configuration. The setter accepts only DocPrintTPVRetiroLinea and ignores any other
        /// value.
        /// </summary>
        public IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new DocPrintTPVRetiroLinea(this)
                    {
                        _Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes,
                    };
                }
                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPVRetiroLinea)
                {
                    _oDocPrintTPV = (DocPrintTPVRetiroLinea)value;
                }

            }
        }

        /// <summary>
        /// The company always comes from the parent; assignments are ignored.
        /// </summary>
        public string _Empresa 
        {
            get { return _oRetiro._Empresa; }
            set { }
        }
        public string _Fecha
        {
            // Parent's date in the application's custom date format.
            get { return _oRetiro._Fecha.ToString(EW_GLOBAL._CustomFormatDate); }
        }
        public string _Nombre
        {
            get { return $"RETIROS{_Linea}"; }
        }
        public string _ReportBase
        {
            get { return "IRETIROS"; }
            set { }
        }
        public string _ReportTitlePreview
        {
            get { return _Nombre; }
            set { }
        }

        /// <summary>
        /// Returns true without doing anything.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }

        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Report filters come from the company; the result is null when _NewEmpresa returns
            // null.
            return Empresa._NewEmpresa(_Empresa)?._Obtener_Filtros_SageReports();
        }

        /// <summary>
        /// Builds a one-row table for the report. IMPORTE carries the company's grand-total mask
        /// when the line's currency is the company currency, otherwise the currency's own mask.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable loDtDatosReporting = new DataTable();
            loDtDatosReporting.Columns.Add("FECHA");
            loDtDatosReporting.Columns.Add("OPERARIO");
            loDtDatosReporting.Columns.Add("NOMBRE_OPERARIO");
            loDtDatosReporting.Columns.Add("CAJA");
            loDtDatosReporting.Columns.Add("NOMBRE_CAJA");
            loDtDatosReporting.Columns.Add("IMPORTE");
            loDtDatosReporting.Columns.Add("CONCEPTO");

            ewMascara loMascara = _Moneda == EW_GLOBAL._Empresa._Moneda ? new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal))) : _Divisa._MascaraImporte;
            loDtDatosReporting.Columns["IMPORTE"].ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);
            loDtDatosReporting.Columns.Add("DIVISA");
            loDtDatosReporting.Columns.Add("SIMBOLO_DIVISA");
            loDtDatosReporting.Columns.Add("NOMBRE_DIVISA");
            loDtDatosReporting.Columns.Add("IMPORTE_SIMBOLO");

            DataRow ldrNewRow = loDtDatosReporting.NewRow();
            ldrNewRow["FECHA"] = _Fecha;
            ldrNewRow["OPERARIO"] = _Operario;
            ldrNewRow["NOMBRE_OPERARIO"] = _NombreOperario;
            ldrNewRow["CAJA"] = _oRetiro._Caja;
            // Till name read from the CAJAS row whose CODIGO is the trimmed till code.
            ldrNewRow["NOMBRE_CAJA"] = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", _oRetiro._Caja.Trim(), "NOMBRE","TPV").ToString());            
            // IMPORTE takes _ImporteDiv, while IMPORTE_SIMBOLO shows _Importe formatted by the
            // currency, so the two columns can hold different amounts for a foreign currency.
            ldrNewRow["IMPORTE"] = _ImporteDiv;
            ldrNewRow["CONCEPTO"] = _Concepto;
            ldrNewRow["DIVISA"] = _Moneda;
            ldrNewRow["SIMBOLO_DIVISA"] = _Divisa._ObtenerSimboloDivisa();
            ldrNewRow["NOMBRE_DIVISA"] = _Divisa._Nombre;
            ldrNewRow["IMPORTE_SIMBOLO"] = _Divisa._FormatImporte(_Importe);
            loDtDatosReporting.Rows.Add(ldrNewRow);

            return loDtDatosReporting;
        }
        #endregion
    }
}
