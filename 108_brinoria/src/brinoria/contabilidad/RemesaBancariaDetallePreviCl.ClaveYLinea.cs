/*
 * Un-remits bank collection forecast rows and holds the key and line types for the remittance
 * detail that lists them. The key selects PREVI_CL rows by company and remittance number. Clearing
 * the remittance first releases the mandates used by loaded lines and then detaches every matching
 * PREVI_CL row from the remittance. Promissory-note remittances are skipped entirely. On each
 * line, the invoice and order setters cooperate: once both are set outside a load, the pair is
 * validated against a collection forecast, and the line is filled from it.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.usuario;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro
     {
        /// <summary>
        /// Clase contenida en aplicacion Prevision Cobros
        /// esta clase contiene métodos utilizables por otras clases que compartan su espacio de nombres
        /// </summary>
        public partial class RemesaBancariaDetallePreviCl : ewManteTRel<RemesaBancariaDetallePreviCl.Linea, RemesaBancariaDetallePreviCl.Clave>
        {

            /// <summary>
            /// Returns true for promissory-note remittances without touching the database.
            /// Otherwise it returns the outcome of the PREVI_CL update, or false if that update
            /// throws. Results of the mandate updates are overwritten by that final assignment.
            /// </summary>
            protected override bool _BorrarTodosRegistros()
            {
                // Promissory-note remittances neither release mandates nor clear PREVI_CL rows
                // here.
                if (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares)
                {
                    return true;
                }

                bool _result = true;

                // Walks the loaded lines so each mandate used by this remittance gets its counter
                // reduced before the rows are detached.
                foreach (Linea _oLinea in _Items)
                {
                    // Both fields must be non-blank. A line with a mandate but a blank Tipade19
                    // leaves the mandate row untouched.
                    if (!String.IsNullOrWhiteSpace(_oLinea._Mandato) && !String.IsNullOrWhiteSpace(_oLinea._Tipade19))
                    {
                        // Subtracts one per line, so two lines sharing mandate M reduce numefpro
                        // by two. estpro is reset to 0 each time.
                        _result = DB.SQLExec("update " + DB.SQLDatabase("comunes", "mandatos") + " " +
                                            "set numefpro=numefpro-1, " +
                                                "estpro=0 " +
                                            "where mandato=" + DB.SQLString(_oLinea._Mandato));
                    }
                }

                try
                {
                    // Matches every PREVI_CL row of the company carrying this remittance number,
                    // not only the loaded lines. REMESA becomes 0, FECREME null and TIPADE19
                    // empty, so those rows become available for another remittance.
                    _result = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                                   " SET REMESA=0, FECREME=null" +
                                   ",TIPADE19=''" +
                                   " WHERE EMPRESA=" + DB.SQLString(_Claves._Empresa._Valor) +
                                   " AND REMESA=" + Convert.ToString(_Claves._Numero._Valor).Trim()
                                   );
                }
                catch (Exception ex)
                {
                    // The exception is logged and its message is copied to the owning remittance
                    // so the caller can show it. The method then reports failure instead of
                    // rethrowing.
                    DB.Registrar_Error(ex);
                    _oRemesa._Error_Message = ex.Message;
                    _result = false;
                }

                return _result;
            }

            /// <summary>
            /// Key of the detail. Company and remittance number act as filters when loading.
            /// Period, invoice, order, unpaid and pending are carried as key parts but neither
            /// filter nor count as line fields.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Periodo { get; set; }
                public ClaveTRel _Factura { get; set; }
                public ClaveTRel _Orden { get; set; }
                public ClaveTRel _Impagado { get; set; }
                public ClaveTRel _Pendiente { get; set; }
                public Clave()
                {
                    // Every part is created here, so callers can set _Valor without null checks.
                    _Empresa = new ClaveTRel(); _Empresa._EsFiltro = true; _Empresa._EsCampoLinea = false;
                    _Numero = new ClaveTRel(); _Numero._EsFiltro = true; _Numero._EsCampoLinea = false;
                    _Periodo = new ClaveTRel(); _Periodo._EsFiltro = false; _Periodo._EsCampoLinea = false;
                    _Factura = new ClaveTRel(); _Factura._EsFiltro = false; _Factura._EsCampoLinea = false;
                    _Orden = new ClaveTRel(); _Orden._EsFiltro = false; _Orden._EsCampoLinea = false;
                    _Impagado = new ClaveTRel(); _Impagado._EsFiltro = false; _Impagado._EsCampoLinea = false;
                    _Pendiente = new ClaveTRel(); _Pendiente._EsFiltro = false; _Pendiente._EsCampoLinea = false;
                }
            }

            public partial class Linea : ILinTRel, IRemesaBancariaLineaPrevision, IRemesaBancariaLinea
            {
                /// <summary>
                /// Company code; defaults to empty rather than null.
                /// </summary>
                private string _cEmpresa = "";
                /// <summary>
                /// CARGAR EMPRESA
                /// </summary> 
                [DocumentoBase.ReportProperty("Empresa", "", "Empresa:")]
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

                private int _cNumero;
                /// <summary>
                /// Codigo de remesa
                /// </summary> 
                [DocumentoBase.ReportProperty("Numero", "", "Nº Remesa:")]
                public int _Numero { get { return _cNumero; } set { _cNumero = value; } }

                /// <summary>
                /// Return period; starts at 0.
                /// </summary>
                private int _nPeriodo = 0;
                /// <summary>
                /// Periodo de devolucion
                /// </summary> 
                [DocumentoBase.ReportProperty("Periodo", "", "Periodo:")]
                public int _Periodo { get { return _nPeriodo; } set { _nPeriodo = value; } }

                /// <summary>
                /// Issue date defaults to the day the line object is created, as do the due and
                /// remittance dates below.
                /// </summary>
                private DateTime? _dEmision = DateTime.Today;
                /// <summary>
                /// Fecha de emision
                /// </summary> 
                [DocumentoBase.ReportProperty("FecEmision", "dd/MM/yyyy", "Fecha emisión:")]
                public DateTime? _Emision { get { return _dEmision; } set { _dEmision = value; } }

                private String _cFactura = "";
                /// <summary>
                /// FACTURA
                /// No puede cambiar la factura de un registro en la remesa.
                /// Se debería borrar la línea y pasar a insertar una nueva, recalculando los importes y datos asociados.
                /// </summary>
                [DocumentoBase.ReportProperty("Factura", "", "Factura:")]
                public string _Factura { get { return _cFactura; } set
                    {
                        // The previous value is kept so the change test below compares old and new
                        // after normalisation.
                        string cFactura = _cFactura;
                        // A null invoice becomes blank and ends up as ten spaces after padding.
                        if (value == null) value = new String(' ', 10);                        
                        // Invoices are right-aligned to ten characters, e.g. "123" becomes seven
                        // spaces plus "123". Longer values stay whole, since PadLeft never
                        // truncates.
                        value = value.Trim().PadLeft(10, ' ');
                        
                        // The comparison is on trimmed text, so " 123" replacing "123" changes
                        // nothing and triggers no lookup.
                        if (value.Trim() != cFactura.Trim())
                        {
                            // While the parent is loading stored rows, the value is taken as is,
                            // with no forecast lookup. _Parent must already be assigned because it
                            // is dereferenced here.
                            if (_oParent._isLoading)
                            {
                                _cFactura = value;
                                return;
                            }
                            // The lookup needs both halves of the forecast key: a non-blank
                            // invoice and a non-zero order. If validarPrevisionCobro returns
                            // false, the old invoice is kept and nothing is filled.
                            if (!string.IsNullOrWhiteSpace(value) && _nOrden != 0)
                            {
                                PrevisionCobro oPrevision;

                                if (validarPrevisionCobro(value, _nOrden, out oPrevision))
                                {
                                    _cFactura = value;
                                    
                                    // Runs only after the invoice is stored, so the fill sees the
                                    // new invoice together with the current order.
                                    rellenarLineaDatosPrevisionCobro(oPrevision);

                                }
                            }
                            else
                            {
                                // A blank invoice or a still-zero order is stored without any
                                // lookup, which lets the two fields be entered in either order.
                                _cFactura = value;
                            }
                        }
                    } }

                /// <summary>
                /// Order within the invoice; together with the invoice it identifies the forecast
                /// row.
                /// </summary>
                private int _nOrden;
                /// <summary>
                /// ORDEN
                /// </summary>
                [DocumentoBase.ReportProperty("Orden", "", "Orden:")]
                public int _Orden
                {
                    get
                    {
                        return _nOrden;
                    }
                    set
                    {
                        int nOrden = _nOrden;

                        // Mirrors the invoice setter: equal values are ignored, loading assigns
                        // directly, and otherwise the pair is validated.
                        if (value != nOrden)
                        {
                            if (_oParent._isLoading)
                            {
                                _nOrden = value;
                                return;
                            }
                            // Uses the already padded invoice, so the forecast lookup sees the
                            // same format the invoice setter produced.
                            if (!string.IsNullOrWhiteSpace(_cFactura) && value != 0)
                            {
                                PrevisionCobro oPrevision;

                                // A rejected order leaves _nOrden unchanged, and the line keeps
                                // its earlier data.
                                if (validarPrevisionCobro(_cFactura, value, out oPrevision))
                                {
                                    _nOrden = value;

                                    rellenarLineaDatosPrevisionCobro(oPrevision);

                                }
                            }
                            else
                            {
                                _nOrden = value;
                            }
                        }
                    }
                }

                /// <summary>
                /// Unpaid counter; starts at 0.
                /// </summary>
                private int _nImpagado = 0;
                /// <summary>
                /// Impagado
                /// </summary> 
                [DocumentoBase.ReportProperty("Impagado", "", "Impagado:")]
                public int _Impagado { get { return _nImpagado; } set { _nImpagado = value; } }

                /// <summary>
                /// Amount still pending; starts at 0.
                /// </summary>
                private decimal _nPendiente = 0;
                /// <summary>
                /// IMPORTE PENDIENTE
                /// </summary>
                [DocumentoBase.ReportProperty("Pendiente", "", "Pendiente:")]
                public decimal _Pendiente { get { return _nPendiente; } set { _nPendiente = value; } }

                /// <summary>
                /// Customer account. It also keys the bank lookup in _CuentaBancaria and is
                /// required by Fila_Plena.
                /// </summary>
                private String _cCuenta = "";
                /// <summary>
                /// CARGAR CUENTA
                /// No puede cambiar en una instancia de crear la remesa
                /// </summary>  
                [DocumentoBase.ReportProperty("Cuenta", "", "Cuenta:")]
                public String _Cuenta { get { return _cCuenta; }
                    set
                    {
                        // Null becomes empty so the trimmed comparisons below cannot throw.
                        if (value == null) value = "";
                        // Whitespace-only differences are not treated as a change.
                        if (_cCuenta.Trim() != value.Trim())
                        {
                            // A true result from the parent's validation restores the previous
                            // account, so true here means the new value is refused.
                            if (_oParent != null && _oParent.CamposTRel_Validar_Valor("_Cuenta", value, this)) value = _cCuenta;
                            _cCuenta = value;
                            // The parent's export state is reset whenever a change was attempted,
                            // even when the value was reverted. Unlike the line above, this call
                            // does not check _oParent for null.
                            _oParent._Exportar_Null();
                        }
                    } }

                private String _cNombrecuenta = "";
                /// <summary>
                /// CARGAR NOMBRE DE CLIENTE
                /// </summary> 
                [DocumentoBase.ReportProperty("Nombrecuenta", "", "Nombre:")]
                public String _NombreCuenta { get { return _cNombrecuenta; } set { _cNombrecuenta = value; } }

                private DateTime? _dVencim = DateTime.Today;
                /// <summary>
                /// CARGAR VENCIMIENTO
                /// </summary> 
                [DocumentoBase.ReportProperty("Vencim", "dd/MM/yyyy", "Vencimiento:")]
                public DateTime? _Vencim { get { return _dVencim; } set { _dVencim = value; } }

                /// <summary>
                /// Amount in euros; the currency amount, exchange rate and currency code follow
                /// separately.
                /// </summary>
                private decimal _nImporte;
                /// <summary>
                /// CARGAR IMPORTE EN EUROS
                /// </summary> 
                [DocumentoBase.ReportProperty("Importe", "", "Importe:")]
                public decimal _Importe { get { return _nImporte; } set { _nImporte = value; } }

                private String _cConcepto = "";
                /// <summary>
                /// CARGAR CONCEPTO
                /// </summary> 
                [DocumentoBase.ReportProperty("Concepto", "", "Concepto:")]
                public String _Concepto { get { return _cConcepto; } set { _cConcepto = value; } }

                private decimal _nImporteDiv;
                /// <summary>
                /// Importe en Divisa
                /// </summary>
                [DocumentoBase.ReportProperty("ImporteDiv", "", "Importe (Div):")]
                public decimal _ImporteDiv { get { return _nImporteDiv; } set { _nImporteDiv = value; } }

                private decimal _nCambio = 0;
                /// <summary>
                /// Cambio de Importe
                /// </summary>
                [DocumentoBase.ReportProperty("Cambio", "", "Cambio:")]
                public decimal _Cambio { get { return _nCambio; } set { _nCambio = value; } }

                private String _cDivisa = "";
                /// <summary>
                /// Divisa del importe
                /// </summary>
                [DocumentoBase.ReportProperty("Divisa", "", "Divisa:")]
                public String _Divisa { get { return _cDivisa; } set { _cDivisa = value; } }

                private DateTime? _dFecReme = DateTime.Today;
                /// <summary>
                /// CARGAR FECHA DE REMESA
                /// </summary> 
                [DocumentoBase.ReportProperty("Fecreme", "", "Fecha remesa:")]
                public DateTime? _FecReme { get { return _dFecReme; } set { _dFecReme = value; } }

                /// <summary>
                /// 99 acts as a "no bank chosen" marker; with it, _CuentaBancaria returns an empty
                /// string without querying.
                /// </summary>
                private int _nNumBanco = 99;
                /// <summary>
                /// Número de banco de cliente
                /// Sólo se usa para cuando el tipo de documento es Giro por banco (0)
                /// </summary>
                public int _NumBanco { get { return _nNumBanco; } set { _nNumBanco = value; } }

                /// <summary>
                /// Cuenta bancaria del cliente
                /// Sólo se usa para cuando el tipo de documento es Giro por banco (0)
                /// </summary>
                [DocumentoBase.ReportProperty("BANCO", "", "Cuenta bancaria:")]
                public String _CuentaBancaria
                {
                    // Recomputed from the database on every read; nothing is cached on the line.
                    get
                    {
                        String _cuenta = "";

                        if (_NumBanco != 99)
                        {
                            DataTable dtCliente = new DataTable();
                            // Looks up the customer bank by the bank number and the line's account
                            // used as customer code.
                            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE CODIGO = {1} AND CLIENTE = {2}", 
                                                    DB.SQLDatabase("GESTION", "BANC_CLI"),
                                                    _NumBanco,
                                                    DB.SQLString(_Cuenta)), 
                                        ref dtCliente);

                            // Only the first matching row is formatted; with no rows the result
                            // stays empty.
                            if (dtCliente.Rows.Count > 0)
                            {
                                // Masking is requested when the current user's _Opcesp check for
                                // option "0084" returns false.
                                bool bCifrado = !Usuario._This._Opcesp("0084");
                                // Passes the account type, IBAN and trimmed IBAN account number,
                                // so the shown format depends on that helper.
                                _cuenta = FUNCTIONS._Formatear_Cuenta_Bancaria(
                                    Convert.ToString(dtCliente.Rows[0]["tipocta"]),
                                    Convert.ToString(dtCliente.Rows[0]["iban"]),
                                    Convert.ToString(dtCliente.Rows[0]["cuentaiban"]).Trim(),
                                    bCifrado);
                            }
                        }
                        return _cuenta;
                    }
                }

                /// <summary>
                /// Mandate code; blank means the line releases no mandate when the remittance is
                /// cleared.
                /// </summary>
                private String _cMandato = "";
                /// <summary>
                /// Mandato que se le enviará al cliente para Cobrar.
                /// </summary>
                [DocumentoBase.ReportProperty("Mandato", "", "Mandato:")]
                public String _Mandato { get { return _cMandato; } set { _cMandato = value; } }

                /// <summary>
                /// Collection type for the mandate; it must be non-blank, together with the
                /// mandate, for the counter release to run.
                /// </summary>
                private String _cTipade19 = "";
                /// <summary>
                /// Tipo de Cobro por el cual se cobrará el mandato.
                /// </summary>
                [DocumentoBase.ReportProperty("Tipade19", "", "Tipade19:")]
                public String _Tipade19 { get { return _cTipade19; } set { _cTipade19 = value; } }

                /// <summary>
                /// The setter casts, so assigning any object that is not a
                /// RemesaBancariaDetallePreviCl throws. Null is accepted.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return _oParent;
                    }
                    set
                    {
                        _oParent = (RemesaBancariaDetallePreviCl)value;
                    }
                }
                protected RemesaBancariaDetallePreviCl _oParent;
                /// <summary>
                /// Reaches the remittance through the parent, so it fails if no parent was
                /// assigned.
                /// </summary>
                public RemesaBancariaCobro _oRemesa
                {
                    get
                    {
                        return _oParent._oRemesa;
                    }
                }

                /// <summary>
                /// A line counts as complete only with a non-blank invoice, a non-zero order and a
                /// non-blank account. For example, invoice "       123" with order 0 returns false.
                /// </summary>
                public bool Fila_Plena()
                {
                    if (!string.IsNullOrWhiteSpace(_Factura)
                        && _Orden != 0 &&
                        !string.IsNullOrWhiteSpace(_Cuenta)
                        ) return true;
                    else return false;
                }
            }
        }
    }    
}
