/*
 * Groups supplier payment forecasts from the COMUNES PREVIS table under one number, and stores new
 * forecasts under that number in the FACTURA column. The nested detail keeps no table of its own.
 * Each line is a PREVIS row, and saving or deleting a line sets or clears that row's REFUNDIR and
 * PAGADA columns. Line setters check a typed invoice, order and supplier against PREVIS, then fill
 * the line, retotal the header and mark the row. The header keeps a Proveedor object in step with
 * its supplier code and offers a batch add flow and a create flow that undoes marks and the drawn
 * number on failure.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.contabilidad.Form;
using System.Runtime;
using brinoria.ewbase.Attributes;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Header of a payment-forecast grouping. Members such as _Numero, _Periodo, _Divisa, _Recc,
    /// _Num_Banco and _PrevisionesGenerar are inherited and used here without being declared. This
    /// class adds the PREVIS storage, the supplier object, the checks on source forecasts, and the
    /// create, add and delete flows. Detail changes are written straight to PREVIS by the nested
    /// detail class. Generated forecasts are written by _GenerarPrevisionesEnBd or by
    /// _CrearAgrupacion.
    /// </summary>
    public class AgrupacionPrevisionesPago : AgrupacionPrevisiones
    {
        /// <summary>
        /// clase creada para el detalle del agrupación de previsiones de pago
        /// </summary>
        public class AgrupacionPrevisionesPagoDetalle: ewManteTRel<AgrupacionPrevisionesPagoDetalle.Linea, AgrupacionPrevisionesPagoDetalle.Clave>
        {
            /// <summary>
            /// Clave de los registros del detalle del agrupación de previsiones de pago
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Key parts of a detail line. _Load and _Save fill _Empresa, _Cuenta and _Numero
                /// from the header, and those three are the only ones flagged with _EsFiltro. No
                /// part is flagged as a line field.
                /// </summary>
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _Periodo { get; set; }
                public ClaveTRel _Cuenta { get; set; }
                public ClaveTRel _Factura { get; set; }
                public ClaveTRel _Orden { get; set; }
                public ClaveTRel _Pendiente { get; set; }
                public ClaveTRel _Fecha_Emision { get; set; }

                public Clave()
                {
                    // Every part is created and flagged in the constructor, so a Clave never holds
                    // a null part when the base class reads it.
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._EsCampoLinea = false;
                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;
                    _Numero._EsCampoLinea = false;
                    _Periodo = new ClaveTRel();
                    _Periodo._EsFiltro = false;
                    _Periodo._EsCampoLinea = false;
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = true;
                    _Cuenta._EsCampoLinea = false;
                    _Factura = new ClaveTRel();
                    _Factura._EsFiltro = false;
                    _Factura._EsCampoLinea = false;
                    _Orden = new ClaveTRel();
                    _Orden._EsFiltro = false;
                    _Orden._EsCampoLinea = false;
                    _Pendiente = new ClaveTRel();
                    _Pendiente._EsFiltro = false;
                    _Pendiente._EsCampoLinea = false;
                    _Fecha_Emision = new ClaveTRel();
                    _Fecha_Emision._EsFiltro = false;
                    _Fecha_Emision._EsCampoLinea = false;
                }
            }

            /// <summary>
            /// Linea del detalle del agrupación de previsiones de pago
            /// </summary>
            public class Linea : ILinTRel, IAgrupacionPrevisionesLinea
            {
                /// <summary>
                /// The string backing fields start empty, so the trimmed comparisons in the setters
                /// below can run on a fresh line without null checks.
                /// </summary>
                private string _cEmpresa = "";
                [ReportProperty("Empresa", "", "Empresa:")]
                public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }
                private string _cNumero = "";
                [ReportProperty("Numero", "", "Nº agrupación:")]
                public string _Numero { get { return _cNumero; } set { _cNumero = value; } }
                private int _nPeriodo;
                [ReportProperty("Periodo", "", "Periodo:")]
                public int _Periodo { get { return _nPeriodo; } set { _nPeriodo = value; } }
                private string _cCuenta = "";
                [ReportProperty("Cuenta", "", "Cuenta:")]
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set 
                    {
                        // The old value is kept so the change test compares trimmed text.
                        // Assigning the same code with different padding therefore does nothing at
                        // all.
                        string lcProveedorAntes = _cCuenta;

                        // A null code becomes empty before it goes through
                        // FUNCTIONS._Punto_Por_Ceros, so the comparisons and IsNullOrWhiteSpace
                        // tests below always get a string.
                        if (value == null) value = "";
                        value = FUNCTIONS._Punto_Por_Ceros(value, 0);
                        if (value.Trim() != lcProveedorAntes.Trim())
                        {
                            if (_oParent != null)
                                if (_oParent.CamposTRel_Validar_Valor("_Cuenta", value, this)) value = _cCuenta;
                            // While the parent detail is loading, the value came from the store
                            // and is assigned without touching PREVIS. This reads _oParent
                            // directly, so a line needs its parent before _Cuenta is set.
                            if (!_oParent._isLoading)
                            {
                                // A supplier change looks up the forecast only when invoice and
                                // order are already filled. With either one missing, the code is
                                // just stored, which lets the three key columns be typed in any
                                // order.
                                if (!string.IsNullOrWhiteSpace(_cFactura) && _nOrden != 0 && !string.IsNullOrWhiteSpace(value))
                                {
                                    brinoria.docscompra.PrevisionPago toPrevis;
                                    // On success the code is stored and
                                    // rellenarLineaDatosPrevisionPago copies the forecast into the
                                    // line, totals the header and marks the PREVIS row. On failure
                                    // the stored code stays as it was and only the supplier name
                                    // is cleared. The reason is left in the header's
                                    // _Error_Message_LineaAgrupacion.
                                    if (validarPrevisionPago(_cFactura, _nOrden, value, out toPrevis))
                                    {
                                        _cCuenta = value;
                                        rellenarLineaDatosPrevisionPago(toPrevis);
                                    }
                                    else
                                        _NombreCuenta = "";
                                }
                                else
                                    _cCuenta = value;
                                
                            }
                            else _cCuenta = value;
                        }
                    }
                }
                /// <summary>
                /// Filled by the field check set up for the Cuenta column, which reads NOMBRE from
                /// GESTION cuentas, and cleared when a supplier change fails validation.
                /// </summary>
                private string _cNombrecuenta = "";
                [ReportProperty("Nombrecuenta", "", "Nombre:")]
                public string _NombreCuenta { get { return _cNombrecuenta; } set { _cNombrecuenta = value; } }
                private string _cFactura = "";
                [ReportProperty("Factura", "", "Factura:")]
                public string _Factura
                {
                    get { return _cFactura; }
                    set 
                    {
                        // The invoice width is read from the global length table each time the
                        // setter runs, and it is the same width used for the header number.
                        int nLenFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                        string lcFacturaAntes = _cFactura;

                        // Invoice numbers are kept right-aligned: the text is trimmed, then
                        // left-padded with spaces to the field width. With a width of 10, "123" is
                        // stored as seven spaces followed by "123", and null becomes ten spaces.
                        if (value == null) value = new string(' ', nLenFactura);
                        value = value.Trim().PadLeft(nLenFactura, ' ');
                        // The comparison is on trimmed text, so retyping the same invoice with
                        // other spacing changes nothing and triggers no lookup.
                        if (value.Trim() != lcFacturaAntes.Trim())
                        {
                            // Reads _oParent._isLoading without a null test, so the line must
                            // already be attached to its detail before _Factura is assigned.
                            if (!_oParent._isLoading)
                            {
                                // The same rule as for _Cuenta applies: the lookup runs only when
                                // order and supplier are set too. If validation fails, the
                                // previous invoice is kept and no other field is cleared.
                                if (!string.IsNullOrWhiteSpace(value) && _nOrden != 0 && !string.IsNullOrWhiteSpace(_cCuenta))
                                {
                                    brinoria.docscompra.PrevisionPago toPrevis;
                                    if (validarPrevisionPago(value, _nOrden, _cCuenta, out toPrevis))
                                    {
                                        _cFactura = value;
                                        rellenarLineaDatosPrevisionPago(toPrevis);
                                    }
                                }
                                else _cFactura = value;
                            }
                            else _cFactura = value;
                        }
                    }
                }
                private int _nOrden;
                [ReportProperty("Orden", "", "Orden:")]
                public int _Orden
                {
                    get { return _nOrden; }
                    set 
                    {
                        // The order is compared as a plain integer, and zero counts as "not set"
                        // in the lookup test below.
                        int lnOrdenAntes = _nOrden;

                        if (value != lnOrdenAntes)
                        {
                            if (!_oParent._isLoading)
                            {
                                // With invoice and supplier present, a non-zero order is stored
                                // only if the forecast passes every rule in validarPrevisionPago.
                                // Setting the order to 0 just stores it without a lookup.
                                if (!string.IsNullOrWhiteSpace(_cFactura) && value != 0 && !string.IsNullOrWhiteSpace(_cCuenta))
                                {
                                    brinoria.docscompra.PrevisionPago toPrevis;
                                    if (validarPrevisionPago(_cFactura, value, _cCuenta, out toPrevis))
                                    {
                                        _nOrden = value;
                                        rellenarLineaDatosPrevisionPago(toPrevis);
                                    }
                                }
                                else _nOrden = value;
                            }
                            else _nOrden = value;
                        }
                    }
                }
                /// <summary>
                /// The payment-method code of the line is copied from the forecast's _Forma_Pago
                /// when the line is filled.
                /// </summary>
                private string _cFpag = "";
                [ReportProperty("Fpago", "", "F.Pago:")]
                public string _Fpag
                {
                    get { return _cFpag; }
                    // Null becomes empty. A change of trimmed text goes through the parent's field
                    // check, where a true result keeps the old code. The value is then stored, and
                    // _oParent._Exportar_Null is called after every change.
                    set { if (value == null) value = ""; if (_cFpag.Trim() != value.Trim()) { if (_oParent != null) if (_oParent.CamposTRel_Validar_Valor("_Fpag", value, this)) value = _cFpag; _cFpag = value; _oParent._Exportar_Null(); } }
                }
                private string _cNombrefpag = "";
                [ReportProperty("Nombrefpag", "", "Nombre:")]
                public string _NombreFpag { get { return _cNombrefpag; } set { _cNombrefpag = value; } }
                /// <summary>
                /// The three dates default to today for a new line and are overwritten with the
                /// forecast's own dates when the line is filled.
                /// </summary>
                private DateTime? _dFecha_Emision = DateTime.Today;
                [ReportProperty("FecEmision", "dd/MM/yyyy", "Fecha emisión:")]
                public DateTime? _Fecha_Emision { get { return _dFecha_Emision; } set { _dFecha_Emision = value; } }
                private DateTime? _dFecha_Operacion = DateTime.Today;
                [ReportProperty("FecOperacion", "dd/MM/yyyy", "Fecha operación:")]
                public DateTime? _Fecha_Operacion { get { return _dFecha_Operacion; } set { _dFecha_Operacion = value; } }
                private DateTime? _dFecha_Vencim = DateTime.Today;
                [ReportProperty("FecVencim", "dd/MM/yyyy", "Fecha vencimiento:")]
                public DateTime? _Fecha_Vencim { get { return _dFecha_Vencim; } set { _dFecha_Vencim = value; } }
                /// <summary>
                /// Together with company, period, supplier, invoice and order, this value
                /// identifies one PREVIS row in every UPDATE below. It is never typed, only copied
                /// from the chosen forecast.
                /// </summary>
                private int _nPendiente;
                [ReportProperty("Pendiente", "", "Pendiente:")]
                public int _Pendiente { get { return _nPendiente; } set { _nPendiente = value; } }
                /// <summary>
                /// Company-currency amount of the forecast. The header totals are computed from the
                /// lines by _Totalizar in the base class.
                /// </summary>
                private decimal _nImporte;
                [ReportProperty("Importe", "", "Importe:")]
                public decimal _Importe { get { return _nImporte; } set { _nImporte = value; } }
                /// <summary>
                /// The amount in the forecast's own currency and its rate, both copied from the
                /// forecast.
                /// </summary>
                private decimal _nImporteDiv;
                [ReportProperty("ImporteDiv", "", "Importe (Div):")]
                public decimal _ImporteDiv { get { return _nImporteDiv; } set { _nImporteDiv = value; } }
                private decimal _nCambio;
                [ReportProperty("Cambio", "", "Cambio:")]
                public decimal _Cambio { get { return _nCambio; } set { _nCambio = value; } }
                private string _cDivisa = "";
                [ReportProperty("Divisa", "", "Divisa:")]
                public string _Divisa { get { return _cDivisa; } set { _cDivisa = value; } }
                /// <summary>
                /// The default bank number is 99, and _CuentaBancaria skips its lookup while the
                /// line keeps that value.
                /// </summary>
                private int _nNumBanco = 99;
                public int _Num_Banco { get { return _nNumBanco; } set { _nNumBanco = value; } }
                [ReportProperty("Banco", "", "Cuenta bancaria:")]
                public string _CuentaBancaria 
                { 
                    // Computed on every read. With a bank number other than 99, it reads the
                    // GESTION BANC_PRO row for that bank code and this supplier. It then formats
                    // the row's account type, IBAN and account columns through
                    // FUNCTIONS._Formatear_Cuenta_Bancaria. When the bank is 99 or no row matches,
                    // it returns an empty string.
                    get 
                    {
                        string tcCuentaBancaria = "";
                        DataTable dtCuent = new DataTable();

                        if (_Num_Banco != 99)
                        {
                            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE CODIGO = {1} AND PROVEEDOR = {2}",
                            brinoria.db.DB.SQLDatabase("GESTION", "BANC_PRO"),
                            _Num_Banco,
                            brinoria.db.DB.SQLString(_Cuenta)), ref dtCuent);
                        }
                        if (dtCuent.Rows.Count > 0)
                        {
                            // When the user has option "0084" enabled, symbols are not allowed in
                            // the formatted account.
                            bool lPermitirSimbolo = !usuario.Usuario._This._Opcesp("0084");
                            tcCuentaBancaria = brinoria.functions.FUNCTIONS._Formatear_Cuenta_Bancaria(Convert.ToString(dtCuent.Rows[0]["tipocta"]), Convert.ToString(dtCuent.Rows[0]["iban"]), Convert.ToString(dtCuent.Rows[0]["cuentaiban"]).Trim(), lPermitirSimbolo);
                        }

                        // The table is disposed whether or not a query filled it.
                        FUNCTIONS._DisposeDatatable(dtCuent);

                        return tcCuentaBancaria; 
                    } 
                }

                /// <summary>
                /// Set through _Parent, which casts any object to the detail type, so assigning an
                /// object of another type throws InvalidCastException.
                /// </summary>
                protected AgrupacionPrevisionesPagoDetalle _oParent;
                public object _Parent { get { return _oParent; } set { _oParent = (AgrupacionPrevisionesPagoDetalle)value; } }

                /// <summary>
                /// The header is reached through the parent detail. Validation uses it for error
                /// messages, totals, supplier, currency, RECC and the link-form flags.
                /// </summary>
                public AgrupacionPrevisionesPago _oAgrupacion { get  { return _oParent._oAgrupacion; } }

                public Linea() { }

                /// <summary>
                /// A line is full when invoice, order and supplier are all set. Only full lines
                /// have a PREVIS row that _DeleteItem unmarks, and addPrevisiones reuses the
                /// current line only while it is not full.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Factura) && _Orden != 0 && !string.IsNullOrWhiteSpace(_Cuenta);
                }

                /// <summary>
                /// Checks that a typed invoice, order and supplier name exactly one usable
                /// forecast, and loads that forecast into toPrevisionPago. Each failure stores a
                /// message in the header's _Error_Message_LineaAgrupacion and returns false. The
                /// out object is created first, so callers always receive an instance.
                /// </summary>
                private bool validarPrevisionPago(string tcFactura, int tnOrden, string tcProveedor, out brinoria.docscompra.PrevisionPago toPrevisionPago)
                {
                    // The company comes from the global wc_empresa variable, not from the line.
                    string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    toPrevisionPago = new brinoria.docscompra.PrevisionPago();
                    DataTable tableFacturas = CONTABILIDAD._PrevisionesPagoFacturaOrden(lcEmpresa, tcProveedor, tcFactura, tnOrden);
                    // No PREVIS row exists at all for this company, supplier, invoice and order.
                    if (tableFacturas.Rows.Count == 0)
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de pago introducida no existe.";
                        return false;
                    }

                    // A row counts as pending when its remesa is 0 and its asi is empty. If rows
                    // exist but none of them is pending, the remitted-or-paid message is returned.
                    DataView auxView_ = tableFacturas.DefaultView;
                    auxView_.RowFilter = "remesa=0 and asi=''";
                    DataTable tableFacturasPend = auxView_.ToTable();
                    if (tableFacturasPend.Rows.Count == 0 && tableFacturas.Rows.Count > 0)
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de pago introducida ya está remesada o pagada.";
                        return false;
                    }

                    int lnEjercicio = 0;
                    int lnPendiente = 0;
                    // Several pending rows can share an invoice and order, differing in period or
                    // pendiente. With the form linked, the user picks one in a dialog. Without a
                    // form, the first pending row is taken.
                    if (tableFacturasPend.Rows.Count > 1)
                    {
                        if (_oAgrupacion._LinkForm || _oAgrupacion._lLinkadoFormulario)
                        {
                            // Hides the technical columns and sets the captions for the selection
                            // dialog. The table is new on each call, so the extended properties
                            // are added only once per table.
                            tableFacturasPend.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["importediv"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["remesa"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["asi"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["pagada"].ExtendedProperties.Add("NoVisible", true);
                            tableFacturasPend.Columns["numereb"].Caption = "Orden";
                            tableFacturasPend.Columns["emision"].Caption = "Emisión";
                            tableFacturasPend.Columns["vencim"].Caption = "Vencimiento";

                            // The dialog is set up read-only and sized to its rows. Afterwards
                            // only _DataRowSelect is read, to get period and pendiente.
                            Seleccionar FormSeleccionarFactura = new Seleccionar();
                            FormSeleccionarFactura._Boto_Aceptar = true;
                            FormSeleccionarFactura.MinimumSize = new System.Drawing.Size(400, 250);
                            FormSeleccionarFactura.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                            FormSeleccionarFactura._Ajustar_Alto_A_Registros = true;
                            FormSeleccionarFactura._HeightMin = 250;
                            FormSeleccionarFactura._Texto_Cancelar = "&Salir";
                            FormSeleccionarFactura._ReadOnly = true;
                            FormSeleccionarFactura._Solo_lectura = true;
                            FormSeleccionarFactura._Redimensionable = false;
                            FormSeleccionarFactura._MultipleSeleccion = true;
                            FormSeleccionarFactura._Titulo = "Previsiones de pago pendientes con idéntico nº de factura y orden";
                            FormSeleccionarFactura._Texto_Aceptar = "S&eleccionar";
                            FormSeleccionarFactura._DataTable = tableFacturasPend;

                            bool lResultado = false;
                            bool lSalir = false;
                            // Each pass sets one of the two flags: OK with a selected row sets
                            // lResultado, and anything else sets lSalir. The dialog is therefore
                            // shown once. Closing it without a selection returns false and leaves
                            // no error message.
                            do
                            {
                                FormSeleccionarFactura._ShowDialog();

                                if (System.Windows.Forms.DialogResult.OK == FormSeleccionarFactura.DialogResult && FormSeleccionarFactura._DataRowSelect != null)
                                {
                                    lnEjercicio = Convert.ToInt32(FormSeleccionarFactura._DataRowSelect["periodo"]);
                                    lnPendiente = Convert.ToInt32(FormSeleccionarFactura._DataRowSelect["pendiente"]);

                                    lResultado = true;
                                }
                                else lSalir = true;
                            } while (!lResultado && !lSalir);

                            if (!lResultado)  return false;
                        }
                        else
                        {
                            // Without a form, the first pending row is used without asking.
                            lnEjercicio = Convert.ToInt32(tableFacturasPend.Rows[0]["periodo"]);
                            lnPendiente = Convert.ToInt32(tableFacturasPend.Rows[0]["pendiente"]);
                        }
                    }
                    else
                    {
                        lnEjercicio = Convert.ToInt32(tableFacturasPend.Rows[0]["periodo"]);
                        lnPendiente = Convert.ToInt32(tableFacturasPend.Rows[0]["pendiente"]);
                    }

                    // Key of the candidate line. If the detail already holds a line with the same
                    // company, period, supplier, invoice, order and pendiente, the forecast is
                    // refused as a duplicate.
                    Dictionary<string, object> tdicIndice = new Dictionary<string, object>();
                    tdicIndice["_Empresa"] = lcEmpresa;
                    tdicIndice["_Periodo"] = lnEjercicio;
                    tdicIndice["_Cuenta"] = tcProveedor;
                    tdicIndice["_Factura"] = tcFactura;
                    tdicIndice["_Orden"] = tnOrden;
                    tdicIndice["_Pendiente"] = lnPendiente;
                    if (_oParent._GetItem(tdicIndice) != null)
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de pago introducida ya está incorporada a la agrupación.";
                        return false;
                    }

                    // The full forecast is loaded by its six-part key before it is compared with
                    // the header.
                    toPrevisionPago._Empresa = lcEmpresa;
                    toPrevisionPago._Ejercicio = lnEjercicio;
                    toPrevisionPago._Proveedor = tcProveedor;
                    toPrevisionPago._Factura = tcFactura;
                    toPrevisionPago._Numereb = tnOrden;
                    toPrevisionPago._Pendiente = lnPendiente;
                    toPrevisionPago._Load();
                    // The forecast must match the header's supplier, currency and RECC flag. It
                    // must also not be in a promissory note (_Num_Pag) or in any grouping
                    // (_Refundir). The checks run in this order and stop at the first failure.
                    if (toPrevisionPago._Proveedor != _oAgrupacion._Proveedor)
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "El proveedor de la previsión de pago (" + toPrevisionPago._Proveedor + ") no coincide con el proveedor de la agrupación (" + _oAgrupacion._Proveedor + ").";
                        return false;
                    }

                    if (toPrevisionPago._Divisa != _oAgrupacion._Divisa)
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La divisa de la previsión de pago (" + toPrevisionPago._Divisa + ") no coincide con la divisa de la agrupación (" + _oAgrupacion._Divisa + ").";
                        return false;
                    }

                    if (toPrevisionPago._Recc != _oAgrupacion._Recc)
                    {
                        // Both flags are turned into words only to build the message.
                        string lcReccPrevisPago = toPrevisionPago._Recc ? "acogida" : "no acogida";
                        string lcReccAgrupacion = _oAgrupacion._Recc ? "acogida" : "no acogida";
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La condición de régimen especial de criterio de caja (RECC) de la previsión de pago (" + lcReccPrevisPago + 
                                                                      "), no coincide con la condición de régimen especial de criterio de caja seleccionada en la cabecera de la agrupación (" + lcReccAgrupacion + ").";
                        return false;
                    }

                    if (!string.IsNullOrWhiteSpace(toPrevisionPago._Num_Pag))
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de pago introducida ya está incluida en un pagaré (" + toPrevisionPago._Num_Pag.Trim() + ").\r\n\r\n" +
                                                                      "Para gestionar el pago deberá hacerlo desde el pagaré.";
                        return false;
                    }

                    if (!string.IsNullOrWhiteSpace(toPrevisionPago._Refundir))
                    {
                        _oAgrupacion._Error_Message_LineaAgrupacion = "La previsión de pago introducida está incluida en una agrupación de previsiones (" + toPrevisionPago._Refundir.Trim() + ").\r\n\r\n" +
                                                                      "No se puede agregar esta previsión.";
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Copies the validated forecast into the line, retotals the header with bank
                /// update, and then calls _SaveItem, which marks the PREVIS row with the group
                /// number. The assignments go through the setters: _Fpag runs the parent's field
                /// check, and _Cuenta does nothing when the code is unchanged.
                /// </summary>
                private void rellenarLineaDatosPrevisionPago(brinoria.docscompra.PrevisionPago toPrevisionPago)
                {
                    int lnBanco = _oAgrupacion._Num_Banco;

                    _Cuenta = toPrevisionPago._Proveedor;
                    _Periodo = toPrevisionPago._Ejercicio;
                    _Pendiente = toPrevisionPago._Pendiente;
                    _Fpag = toPrevisionPago._Forma_Pago;
                    _Fecha_Emision = toPrevisionPago._Fecha_Emision;
                    _Fecha_Operacion = toPrevisionPago._Fecha_Operacion;
                    _Fecha_Vencim = toPrevisionPago._Fecha_Vencim;
                    _Divisa = toPrevisionPago._Divisa;
                    _Cambio = toPrevisionPago._Cambio;
                    _Importe = toPrevisionPago._Importe;
                    _ImporteDiv = toPrevisionPago._ImporteDiv;
                    _Num_Banco = toPrevisionPago._Num_Banco;

                    _oAgrupacion._Totalizar(true);

                    _oParent._SaveItem(this);

                    // The bank warning is shown after _Totalizar(true). It appears only when the
                    // header reports different banks among the lines, the header bank equals the
                    // supplier's default bank, and the form is linked.
                    if (_oAgrupacion._VariosBancosEnDetalle && _oAgrupacion._Num_Banco == _oAgrupacion._Num_BancoPredetCuenta && _oAgrupacion._LinkForm)
                        FUNCTIONS._MessageBox("Atención, las previsiones añadidas a la agrupación tienen diferentes cuentas bancarias.\r\n\r\n" +
                                              "Se ha informado la cuenta bancaria por defecto del proveedor como cuenta bancaria de la agrupación.","Agrupación de previsiones");
                }
            }

            /// <summary>
            /// The company currency is read once per detail instance. Its Divisa supplies the
            /// amount mask and the symbol used in the Importe column title.
            /// </summary>
            protected string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            protected ewMascara mascaraGranTotal;
            protected int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            public AgrupacionPrevisionesPago _oAgrupacion { get { return (AgrupacionPrevisionesPago)_ewMantePrincipal; } }

            /// <summary>
            /// Raised by _Load and by the header's addPrevisiones, so the line setters store values
            /// without PREVIS lookups or dialogs. The setters read this flag on every change.
            /// </summary>
            public bool _isLoading;
            
            /// <summary>
            /// The invoice width is used only to size the Factura column.
            /// </summary>
            protected int _nLenFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

            /// <summary>
            /// The structure is built in the constructor, so every detail instance has its columns
            /// before any load.
            /// </summary>
            public AgrupacionPrevisionesPagoDetalle() { crearEstructura(); }

            /// <summary>
            /// Maps each line property to a PREVIS column and sets how the grid shows it. Only
            /// Factura and Orden are editable, and every other column is filled from the chosen
            /// forecast. Names differ from columns: _Numero maps to REFUNDIR, _Cuenta to PROVEEDOR,
            /// _Orden to NUMEREB and _Fpag to TIPOPAG.
            /// </summary>
            private void crearEstructura()
            {
                Divisa toDiv = new Divisa(this._lcMonedaEmpresa);
                mascaraGranTotal = toDiv._MascaraImporte;

                this._DataBase = "COMUNES";
                this._Tabla = "PREVIS";
                // Lines are returned ordered by due date. No extra condition is set, so the key
                // filters decide which rows are read.
                this._OrdenarPor = "VENCIM";
                this._Condicion = "";
                this._Titulo_Browser = "";

                // ----------------------------------
                ewCampoTRel __Ewca = _AddCampoTRel("_Empresa", "Empresa");
                // The company column is hidden and read-only, and is filled from the header key.
                ewCampoTRel CampoEmpresa = __Ewca;
                CampoEmpresa._AnchoColumna = 7;
                CampoEmpresa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                CampoEmpresa._Editable = false;
                CampoEmpresa._Error_Duplicados = "";
                CampoEmpresa._Error_Validar_Dato = "";
                CampoEmpresa._ExpandirPunto = false;
                CampoEmpresa._FormatString = "";
                CampoEmpresa._PermiteDuplicados = true;
                CampoEmpresa._TipoColumna = gridColumnsTypes.Texto;
                CampoEmpresa._Titulo = "Empresa";
                CampoEmpresa._Updatable = true;
                CampoEmpresa._Validar_Asignar_Cargando = false;
                CampoEmpresa._Validar_Dato_BaseDatos = "";
                CampoEmpresa._Validar_Dato_Campos = "";
                CampoEmpresa._Validar_Dato_CampoTRel_Asignar = "";
                CampoEmpresa._Validar_Dato_Clave = "";
                CampoEmpresa._Validar_Dato_Tabla = "";
                CampoEmpresa._Visible = false;
                // ----------------------------------
                ewCampoTRel __Ewca1 = _AddCampoTRel("_Numero", "Refundir");
                // _Numero is bound to the REFUNDIR column. A PREVIS row belongs to the group whose
                // number that column holds.
                ewCampoTRel Numero = __Ewca1;
                Numero._AnchoColumna = 7;
                Numero._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Numero._Editable = false;
                Numero._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                Numero._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                Numero._ExpandirPunto = false;
                Numero._FormatString = "";
                Numero._PermiteDuplicados = true;
                Numero._TipoColumna = gridColumnsTypes.Texto;
                Numero._Titulo = "Número";
                Numero._Updatable = true;
                Numero._Validar_Asignar_Cargando = false;
                Numero._Validar_Dato_BaseDatos = "";
                Numero._Validar_Dato_Campos = "";
                Numero._Validar_Dato_CampoTRel_Asignar = "";
                Numero._Validar_Dato_Clave = "";
                Numero._Validar_Dato_Tabla = "";
                Numero._Visible = false;
                // ----------------------------------
                ewCampoTRel __Ewca2 = _AddCampoTRel("_Periodo", "Periodo");
                // The period is a hidden numeric column and part of each row's key in the UPDATE
                // statements.
                ewCampoTRel Periodo = __Ewca2;
                Periodo._AnchoColumna = 7;
                Periodo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Periodo._Editable = false;
                Periodo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                Periodo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                Periodo._ExpandirPunto = false;
                Periodo._FormatString = "";
                Periodo._PermiteDuplicados = true;
                Periodo._TipoColumna = gridColumnsTypes.Número;
                Periodo._Titulo = "Periodo";
                Periodo._Updatable = true;
                Periodo._Validar_Asignar_Cargando = false;
                Periodo._Validar_Dato_BaseDatos = "";
                Periodo._Validar_Dato_Campos = "";
                Periodo._Validar_Dato_CampoTRel_Asignar = "";
                Periodo._Validar_Dato_Clave = "";
                Periodo._Validar_Dato_Tabla = "";
                Periodo._Visible = false;
                // ----------------------------------
                ewCampoTRel __Ewca3 = _AddCampoTRel("_Cuenta", "Proveedor");
                // The supplier column is hidden. Its value is checked against GESTION cuentas by
                // CODIGO, also while loading, and NOMBRE is written into _NombreCuenta.
                ewCampoTRel Cuenta = __Ewca3;
                Cuenta._AnchoColumna = 6;
                Cuenta._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Cuenta._Editable = false;
                Cuenta._Error_Duplicados = "";
                Cuenta._Error_Validar_Dato = "La cuenta introducida no existe.";
                Cuenta._ExpandirPunto = true;
                Cuenta._FormatString = "";
                Cuenta._PermiteDuplicados = true;
                Cuenta._TipoColumna = gridColumnsTypes.Texto;
                Cuenta._Titulo = "Proveedor";
                Cuenta._Updatable = true;
                Cuenta._Validar_Asignar_Cargando = true;
                Cuenta._Validar_Dato_BaseDatos = "GESTION";
                Cuenta._Validar_Dato_Campos = "NOMBRE";
                Cuenta._Validar_Dato_CampoTRel_Asignar = "_NombreCuenta";
                Cuenta._Validar_Dato_Clave = "CODIGO";
                Cuenta._Validar_Dato_Tabla = "cuentas";
                Cuenta._Visible = false;
                // ----------------------------------
                ewCampoTRel __Ewca4 = _AddCampoTRel("_Factura", "Factura");
                ewCampoTRel Factura = __Ewca4;
                // Column width for invoices of up to 20 characters is a fixed 12. Wider invoices
                // are scaled by 1.7, so a width of 34 gives a column of 20.
                if (_nLenFactura <= 20)
                {
                    Factura._AnchoColumna = 12;
                    Factura._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                }
                else Factura._AnchoColumna = (int)(_nLenFactura / 1.7);

                Factura._Editable = true;
                Factura._Error_Duplicados = "";
                Factura._Error_Validar_Dato = "";
                Factura._ExpandirPunto = false;
                Factura._FormatString = "";
                Factura._PermiteDuplicados = true;
                Factura._TipoColumna = gridColumnsTypes.Texto;
                Factura._Titulo = "Factura";
                Factura._Updatable = true;
                Factura._Validar_Asignar_Cargando = false;
                Factura._Validar_Dato_BaseDatos = "";
                Factura._Validar_Dato_Campos = "";
                Factura._Validar_Dato_CampoTRel_Asignar = "";
                Factura._Validar_Dato_Clave = "";
                Factura._Validar_Dato_Tabla = "";
                Factura._Visible = true;
                // Buttons open the PREV_PAG maintenance for the row and a browser over comunes
                // previs keyed by Factura. The Orden column gets the same pair.
                Factura._Mante = new brinoria.botones.btMante();
                Factura._Mante._NombreManteNet = "PREV_PAG";
                Factura._Mante._Tooltip = "Acceder al mantenimiento de la previsión de pago seleccionada.";
                Factura._Browser = new brinoria.botones.btBrowser();
                Factura._Browser._Campos = "Factura, Proveedor";
                Factura._Browser._Campo_Predet = "Factura";
                Factura._Browser._Clave = "Factura";
                Factura._Browser._DataBase = "comunes";
                Factura._Browser._Tabla = "previs";
                Factura._Browser._Titulo = "Listado de previsiones de pago pendientes.";
                Factura._Browser._Titulos_Campos = "Factura, Proveedor";
                Factura._Browser.NombreMantenimiento = "PREV_PAG";
                Factura._Browser._Tooltip = "Buscar y añadir previsiones de pago a la agrupación";
                // ----------------------------------
                ewCampoTRel __Ewca5 = _AddCampoTRel("_Orden", "Numereb");
                ewCampoTRel Orden = __Ewca5;
                Orden._AnchoColumna = 4;
                // A four-digit mask limits the typed order number.
                Orden._Mascara = new ewMascara("9999");
                Orden._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Orden._Editable = true;
                Orden._Error_Duplicados = "";
                Orden._Error_Validar_Dato = "";
                Orden._ExpandirPunto = false;
                Orden._FormatString = "";
                Orden._PermiteDuplicados = true;
                Orden._TipoColumna = gridColumnsTypes.Entero;
                Orden._Titulo = "Orden";
                Orden._Updatable = true;
                Orden._Validar_Asignar_Cargando = false;
                Orden._Validar_Dato_BaseDatos = "";
                Orden._Validar_Dato_Campos = "";
                Orden._Validar_Dato_CampoTRel_Asignar = "";
                Orden._Validar_Dato_Clave = "";
                Orden._Validar_Dato_Tabla = "";
                Orden._Visible = true;
                Orden._Mante = new brinoria.botones.btMante();
                Orden._Mante._NombreManteNet = "PREV_PAG";
                Orden._Mante._Tooltip = "Acceder al mantenimiento de la previsión de pago seleccionada";
                Orden._Browser = new brinoria.botones.btBrowser();
                Orden._Browser._Campos = "Factura, Proveedor";
                Orden._Browser._Campo_Predet = "Factura";
                Orden._Browser._Clave = "Factura";
                Orden._Browser._DataBase = "comunes";
                Orden._Browser._Tabla = "previs";
                Orden._Browser._Titulo = "Listado de previsiones de pago pendientes.";
                Orden._Browser._Titulos_Campos = "Factura, Proveedor";
                Orden._Browser.NombreMantenimiento = "PREV_PAG";
                Orden._Browser._Tooltip = "Buscar y añadir previsiones de pago a la agrupación";
                // ----------------------------------
                ewCampoTRel __Ewca6 = _AddCampoTRel("_Pendiente", "Pendiente");
                // Hidden, and used to tell apart forecasts that share invoice and order.
                ewCampoTRel Pendiente = __Ewca6;
                Pendiente._AnchoColumna = 4;
                Pendiente._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Pendiente._Editable = false;
                Pendiente._Error_Duplicados = "";
                Pendiente._Error_Validar_Dato = "";
                Pendiente._ExpandirPunto = false;
                Pendiente._FormatString = "";
                Pendiente._PermiteDuplicados = true;
                Pendiente._TipoColumna = gridColumnsTypes.Entero;
                Pendiente._Titulo = "Pendiente";
                Pendiente._Updatable = true;
                Pendiente._Validar_Asignar_Cargando = false;
                Pendiente._Validar_Dato_BaseDatos = "";
                Pendiente._Validar_Dato_Campos = "";
                Pendiente._Validar_Dato_CampoTRel_Asignar = "";
                Pendiente._Validar_Dato_Clave = "";
                Pendiente._Validar_Dato_Tabla = "";
                Pendiente._Visible = false;
                // ----------------------------------
                ewCampoTRel __Ewca7 = _AddCampoTRel("_Fpag", "Tipopag");
                // The payment-method code is checked against GESTION fpag by CODIGO, and NOMBRE
                // fills _NombreFpag.
                ewCampoTRel FormaPago = __Ewca7;
                FormaPago._AnchoColumna = 5;
                FormaPago._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FormaPago._Editable = false;
                FormaPago._Error_Duplicados = "";
                FormaPago._Error_Validar_Dato = "";
                FormaPago._ExpandirPunto = true;
                FormaPago._FormatString = "";
                FormaPago._PermiteDuplicados = true;
                FormaPago._TipoColumna = gridColumnsTypes.Texto;
                FormaPago._Titulo = "F.Pago";
                FormaPago._Updatable = true;
                FormaPago._Validar_Asignar_Cargando = true;
                FormaPago._Validar_Dato_BaseDatos = "GESTION";
                FormaPago._Validar_Dato_Campos = "NOMBRE";
                FormaPago._Validar_Dato_CampoTRel_Asignar = "_NombreFpag";
                FormaPago._Validar_Dato_Clave = "CODIGO";
                FormaPago._Validar_Dato_Tabla = "fpag";
                FormaPago._Visible = true;
                FormaPago._Mante = new brinoria.botones.btMante();
                FormaPago._Mante._NombreManteNet = "FPAGO";
                FormaPago._Mante._Tooltip = "Acceder al mantenimiento de la forma de pago de la previsión seleccionada";
                // ----------------------------------
                ewCampoTRel __Ewca8 = _AddCampoTRel("_NombreFpag", "");
                // The name column fills the remaining grid width and is never written back,
                // because _Updatable is false.
                ewCampoTRel NombreFpag = __Ewca8;
                NombreFpag._AnchoColumna = 0;
                NombreFpag._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                NombreFpag._Editable = false;
                NombreFpag._Error_Duplicados = "";
                NombreFpag._Error_Validar_Dato = "";
                NombreFpag._ExpandirPunto = false;
                NombreFpag._FormatString = "";
                NombreFpag._PermiteDuplicados = true;
                NombreFpag._TipoColumna = gridColumnsTypes.Texto;
                NombreFpag._Titulo = "Nombre";
                NombreFpag._Updatable = false;
                NombreFpag._Validar_Asignar_Cargando = true;
                NombreFpag._Validar_Dato_BaseDatos = "GESTION";
                NombreFpag._Validar_Dato_Campos = "NOMBRE";
                NombreFpag._Validar_Dato_CampoTRel_Asignar = "_NombreFpag";
                NombreFpag._Validar_Dato_Clave = "CODIGO";
                NombreFpag._Validar_Dato_Tabla = "FPAG";
                NombreFpag._Visible = true;
                // ----------------------------------
                ewCampoTRel __Ewca9 = _AddCampoTRel("_Fecha_Emision", "Emision");
                // The three date columns are shown but not editable.
                ewCampoTRel FechaEmision = __Ewca9;
                FechaEmision._AnchoColumna = 6;
                FechaEmision._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaEmision._Editable = false;
                FechaEmision._Error_Duplicados = "";
                FechaEmision._Error_Validar_Dato = "";
                FechaEmision._ExpandirPunto = false;
                FechaEmision._FormatString = "";
                FechaEmision._PermiteDuplicados = true;
                FechaEmision._TipoColumna = gridColumnsTypes.Fecha;
                FechaEmision._Titulo = "Emisión";
                FechaEmision._Updatable = true;
                FechaEmision._Validar_Asignar_Cargando = false;
                FechaEmision._Validar_Dato_BaseDatos = "";
                FechaEmision._Validar_Dato_Campos = "";
                FechaEmision._Validar_Dato_CampoTRel_Asignar = "";
                FechaEmision._Validar_Dato_Clave = "";
                FechaEmision._Validar_Dato_Tabla = "";
                FechaEmision._Visible = true;
                // ----------------------------------
                ewCampoTRel __Ewca10 = _AddCampoTRel("_Fecha_Operacion", "Fec_oper");
                ewCampoTRel FechaOperacion = __Ewca10;
                FechaOperacion._AnchoColumna = 6;
                FechaOperacion._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaOperacion._Editable = false;
                FechaOperacion._Error_Duplicados = "";
                FechaOperacion._Error_Validar_Dato = "";
                FechaOperacion._ExpandirPunto = false;
                FechaOperacion._FormatString = "";
                FechaOperacion._PermiteDuplicados = true;
                FechaOperacion._TipoColumna = gridColumnsTypes.Fecha;
                FechaOperacion._Titulo = "Operación";
                FechaOperacion._Updatable = true;
                FechaOperacion._Validar_Asignar_Cargando = false;
                FechaOperacion._Validar_Dato_BaseDatos = "";
                FechaOperacion._Validar_Dato_Campos = "";
                FechaOperacion._Validar_Dato_CampoTRel_Asignar = "";
                FechaOperacion._Validar_Dato_Clave = "";
                FechaOperacion._Validar_Dato_Tabla = "";
                FechaOperacion._Visible = true;
                // ----------------------------------
                ewCampoTRel __Ewca11 = _AddCampoTRel("_Fecha_Vencim", "Vencim");
                ewCampoTRel FechaVencim = __Ewca11;
                FechaVencim._AnchoColumna = 6;
                FechaVencim._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                FechaVencim._Editable = false;
                FechaVencim._Error_Duplicados = "";
                FechaVencim._Error_Validar_Dato = "";
                FechaVencim._ExpandirPunto = false;
                FechaVencim._FormatString = "";
                FechaVencim._PermiteDuplicados = true;
                FechaVencim._TipoColumna = gridColumnsTypes.Fecha;
                FechaVencim._Titulo = "Vencimiento";
                FechaVencim._Updatable = true;
                FechaVencim._Validar_Asignar_Cargando = false;
                FechaVencim._Validar_Dato_BaseDatos = "";
                FechaVencim._Validar_Dato_Campos = "";
                FechaVencim._Validar_Dato_CampoTRel_Asignar = "";
                FechaVencim._Validar_Dato_Clave = "";
                FechaVencim._Validar_Dato_Tabla = "";
                FechaVencim._Visible = true;
                // ----------------------------------
                ewCampoTRel __Ewca13 = _AddCampoTRel("_Divisa", "Divisa");
                // The currency and rate columns are read-only. Cambio uses a mask with six
                // decimals.
                ewCampoTRel CampoDivisa = __Ewca13;
                CampoDivisa._AnchoColumna = 4;
                CampoDivisa._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                CampoDivisa._Editable = false;
                CampoDivisa._Error_Duplicados = "";
                CampoDivisa._Error_Validar_Dato = "";
                CampoDivisa._ExpandirPunto = false;
                CampoDivisa._FormatString = "";
                CampoDivisa._PermiteDuplicados = true;
                CampoDivisa._TipoColumna = gridColumnsTypes.Texto;
                CampoDivisa._Titulo = "Divisa";
                CampoDivisa._Updatable = true;
                CampoDivisa._Validar_Asignar_Cargando = false;
                CampoDivisa._Validar_Dato_BaseDatos = "";
                CampoDivisa._Validar_Dato_Campos = "";
                CampoDivisa._Validar_Dato_CampoTRel_Asignar = "";
                CampoDivisa._Validar_Dato_Clave = "";
                CampoDivisa._Validar_Dato_Tabla = "";
                CampoDivisa._Visible = true;
                // ----------------------------------
                ewCampoTRel __Ewca14 = _AddCampoTRel("_Cambio", "Cambio");
                ewCampoTRel Cambio = __Ewca14;
                Cambio._AnchoColumna = 7;
                Cambio._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Cambio._Editable = false;
                Cambio._Error_Duplicados = "";
                Cambio._Error_Validar_Dato = "";
                Cambio._ExpandirPunto = false;
                Cambio._FormatString = "";
                Cambio._PermiteDuplicados = true;
                Cambio._TipoColumna = gridColumnsTypes.Número;
                Cambio._Titulo = "Cambio";
                Cambio._Updatable = true;
                Cambio._Validar_Asignar_Cargando = false;
                Cambio._Validar_Dato_BaseDatos = "";
                Cambio._Validar_Dato_Campos = "";
                Cambio._Validar_Dato_CampoTRel_Asignar = "";
                Cambio._Validar_Dato_Clave = "";
                Cambio._Validar_Dato_Tabla = "";
                Cambio._Visible = true;
                Cambio._Mascara = new ewMascara("999.999999");
                // ----------------------------------
                ewCampoTRel __Ewca16 = _AddCampoTRel("_Importe", "Importe");
                ewCampoTRel Importe = __Ewca16;
                Importe._AnchoColumna = 7;
                Importe._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                Importe._Editable = false;
                Importe._Error_Duplicados = "";
                Importe._Error_Validar_Dato = "";
                Importe._ExpandirPunto = false;
                Importe._FormatString = "";
                Importe._PermiteDuplicados = true;
                Importe._TipoColumna = gridColumnsTypes.Número;
                // The title shows the company currency symbol, or its abbreviation when there is
                // no symbol. Both amount columns use the company currency mask.
                Importe._Titulo = "Importe (" + (!string.IsNullOrWhiteSpace(toDiv._Simbolo) ? toDiv._Simbolo.Trim() : toDiv._Abrev.Trim()) + ")";
                Importe._Updatable = true;
                Importe._Validar_Asignar_Cargando = false;
                Importe._Validar_Dato_BaseDatos = "";
                Importe._Validar_Dato_Campos = "";
                Importe._Validar_Dato_CampoTRel_Asignar = "";
                Importe._Validar_Dato_Clave = "";
                Importe._Validar_Dato_Tabla = "";
                Importe._Visible = true;
                Importe._Mascara = mascaraGranTotal;

                // ----------------------------------
                ewCampoTRel __Ewca17 = _AddCampoTRel("_ImporteDiv", "Importediv");
                ewCampoTRel ImporteDiv = __Ewca17;
                ImporteDiv._AnchoColumna = 7;
                ImporteDiv._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                ImporteDiv._Editable = false;
                ImporteDiv._Error_Duplicados = "";
                ImporteDiv._Error_Validar_Dato = "";
                ImporteDiv._ExpandirPunto = false;
                ImporteDiv._FormatString = "";
                ImporteDiv._PermiteDuplicados = true;
                ImporteDiv._TipoColumna = gridColumnsTypes.Número;
                ImporteDiv._Titulo = "Importe Div.";
                ImporteDiv._Updatable = true;
                ImporteDiv._Validar_Asignar_Cargando = false;
                ImporteDiv._Validar_Dato_BaseDatos = "";
                ImporteDiv._Validar_Dato_Campos = "";
                ImporteDiv._Validar_Dato_CampoTRel_Asignar = "";
                ImporteDiv._Validar_Dato_Clave = "";
                ImporteDiv._Validar_Dato_Tabla = "";
                ImporteDiv._Visible = true;
                ImporteDiv._Mascara = mascaraGranTotal;
                // ----------------------------------
                ewCampoTRel __Ewca18 = _AddCampoTRel("_Num_Banco", "Num_Banco");
                // The bank number is hidden with zero width but still written back.
                ewCampoTRel mNumBanco = __Ewca18;
                mNumBanco._AnchoColumna = 0;
                mNumBanco._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                mNumBanco._Editable = false;
                mNumBanco._Error_Duplicados = "";
                mNumBanco._Error_Validar_Dato = "";
                mNumBanco._ExpandirPunto = false;
                mNumBanco._FormatString = "";
                mNumBanco._PermiteDuplicados = true;
                mNumBanco._TipoColumna = gridColumnsTypes.Número;
                mNumBanco._Titulo = "Num_Banco";
                mNumBanco._Updatable = true;
                mNumBanco._Validar_Asignar_Cargando = false;
                mNumBanco._Validar_Dato_BaseDatos = "";
                mNumBanco._Validar_Dato_Campos = "";
                mNumBanco._Validar_Dato_CampoTRel_Asignar = "";
                mNumBanco._Validar_Dato_Clave = "";
                mNumBanco._Validar_Dato_Tabla = "";
                mNumBanco._Visible = false;
            }

            /// <summary> Cargar los diferentes items del detalle del documento </summary>
            public override void _Load()
            {
                // Copies company, supplier and number from the header into the filter keys. If any
                // of them is blank, no query runs and the lines are cleared. _isLoading wraps the
                // load so the setters do not revalidate each row read.
                AgrupacionPrevisionesPago toData = (AgrupacionPrevisionesPago)_ewMantePrincipal;

                this._Claves._Empresa._Valor = toData._Empresa;
                this._Claves._Cuenta._Valor = toData._Proveedor;
                this._Claves._Numero._Valor = toData._Numero;

                this._isLoading = true;
                if (!string.IsNullOrWhiteSpace(toData._Empresa) && !string.IsNullOrWhiteSpace(toData._Proveedor) && !string.IsNullOrWhiteSpace(toData._Numero))
                    base._Load();
                else this._Items.Clear();
                this._isLoading = false;
            }

            public override bool _Save()
            {
                // The same key copy runs before saving, so base._Save works with the header's
                // current values.
                AgrupacionPrevisionesPago toData = (AgrupacionPrevisionesPago)_ewMantePrincipal;

                this._Claves._Empresa._Valor = toData._Empresa;
                this._Claves._Cuenta._Valor = toData._Proveedor;
                this._Claves._Numero._Valor = toData._Numero;
                
                return base._Save();
            }

            public override bool _Delete()
            {
                return base._Delete();
            }

            /// <summary>
            /// Removes the line through the base class. Only when that succeeds and the line was
            /// full is its PREVIS row released, by clearing REFUNDIR and setting PAGADA to 'N'.
            /// Totals are refreshed after any successful removal, including that of an incomplete
            /// line.
            /// </summary>
            public override bool _DeleteItem(AgrupacionPrevisionesPagoDetalle.Linea toItem)
            {
                bool lResultado = false;


                lResultado = base._DeleteItem(toItem);
                if (lResultado)
                {
                    if (toItem.Fila_Plena())
                    {
                        DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previs") +
                                   " set refundir='', pagada='N' Where " +
                                   "empresa=" + DB.SQLString(toItem._Empresa) +
                                   " and proveedor=" + DB.SQLString(toItem._Cuenta) +
                                   " and factura=" + DB.SQLString(toItem._Factura) +
                                   " and numereb=" + DB.SQLString(toItem._Orden) +
                                   " and pendiente=" + DB.SQLString(toItem._Pendiente) +
                                   " and periodo=" + DB.SQLString(toItem._Periodo));
                    }

                    this._oAgrupacion._Totalizar(true);
                }

                return lResultado;
            }

            /// <summary>
            /// Writes no detail row. Marking the PREVIS row with the group number and PAGADA 'S' is
            /// what makes it part of the group. The row is found by company, supplier, invoice,
            /// order, pendiente and period, and the result of DB.SQLExec is returned.
            /// </summary>
            public override bool _SaveItem(AgrupacionPrevisionesPago.AgrupacionPrevisionesPagoDetalle.Linea toItem)
            {
                return DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previs") +
                                  " set refundir=" + DB.SQLString(toItem._Numero) + ", pagada=" + DB.SQLString("S") +
                                  " Where empresa=" + DB.SQLString(toItem._Empresa) +
                                  " and proveedor=" + DB.SQLString(toItem._Cuenta) +
                                  " and factura=" + DB.SQLString(toItem._Factura) +
                                  " and numereb=" + DB.SQLString(toItem._Orden) +
                                  " and pendiente=" + DB.SQLString(toItem._Pendiente) +
                                  " and periodo=" + DB.SQLString(toItem._Periodo));
            }

            /// <summary>
            /// Releases a row given as a DataRow, converting the key columns from it. Any exception
            /// is logged and turned into false instead of propagating.
            /// </summary>
            protected override bool _BorrarRegistro(DataRow dataroweliminar)
            {
                bool lResult = true;

                try
                {
                    lResult = DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previs") +
                                        " set refundir='', pagada='N' Where " +
                                        "empresa=" + DB.SQLString(Convert.ToString(dataroweliminar["empresa"])) +
                                        " and proveedor=" + DB.SQLString(Convert.ToString(dataroweliminar["proveedor"])) +
                                        " and factura=" + DB.SQLString(Convert.ToString(dataroweliminar["factura"])) +
                                        " and numereb=" + DB.SQLString(Convert.ToInt32(dataroweliminar["numereb"])) +
                                        " and pendiente=" + DB.SQLString(Convert.ToInt32(dataroweliminar["pendiente"])) +
                                        " and periodo=" + DB.SQLString(Convert.ToInt32(dataroweliminar["periodo"])));
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    lResult = false;
                }

                return lResult;
            }
            
            /// <summary>
            /// The same release for a Linea, using its property values as the key.
            /// </summary>
            protected override bool _BorrarRegistro(AgrupacionPrevisionesPagoDetalle.Linea loItem)
            {
                bool lResult = true;

                try
                {
                    lResult = DB.SQLExec("Update " + DB.SQLDatabase("comunes", "previs") +
                                        " set refundir='', pagada='N' Where " +
                                        "empresa=" + DB.SQLString(loItem._Empresa) +
                                        " and proveedor=" + DB.SQLString(loItem._Cuenta) +
                                        " and factura=" + DB.SQLString(loItem._Factura) +
                                        " and numereb=" + DB.SQLString(loItem._Orden) +
                                        " and pendiente=" + DB.SQLString(loItem._Pendiente) +
                                        " and periodo=" + DB.SQLString(loItem._Periodo));
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    lResult = false;
                }

                return lResult;
            }

            /// <summary>
            /// Releases, in one statement, every PREVIS row of this company and supplier whose
            /// REFUNDIR equals the group number. It uses the key values last set by _Load or _Save.
            /// On error the message goes to the header's _Error_Message.
            /// </summary>
            protected override bool _BorrarTodosRegistros()
            {
                bool lResultado = true;

                try
                {
                    lResultado = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "PREVIS") + " SET REFUNDIR='', PAGADA='N' WHERE EMPRESA=" + DB.SQLString(_Claves._Empresa._Valor) +
                                            " AND PROVEEDOR=" + DB.SQLString(Convert.ToString(_Claves._Cuenta._Valor)) +
                                            " AND REFUNDIR=" + DB.SQLString(Convert.ToString(_Claves._Numero._Valor)));
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    _oAgrupacion._Error_Message = ex.Message;
                    lResultado = false;
                }

                return lResultado;
            }

        }

        #region ESTRUCTURA DEL MANTENIMIENTO

        /// <summary>
        /// The single detail instance, created in Inicializar and registered with _AddManteTRel.
        /// addPrevisiones and _GenerarPrevisionesEnBd work on it directly.
        /// </summary>
        private AgrupacionPrevisionesPagoDetalle agrupacionPrevisionesDetalle;

        /// <summary>
        /// Backing field for _oProveedor, written by the _Proveedor setter and by adicionalesLoad.
        /// </summary>
        private Proveedor _oPro;

        public AgrupacionPrevisionesPago()
        {
        }

        /// <summary>
        /// Opens an existing grouping. The number is trimmed and left-padded to the invoice width,
        /// then checked together with the supplier. If either is blank or no PREVIS row matches,
        /// the object keeps its defaults. The supplier is set before the number.
        /// </summary>
        public AgrupacionPrevisionesPago(string tcNumero, string tcProveedor)
        {
            if (!string.IsNullOrWhiteSpace(tcNumero) && !string.IsNullOrWhiteSpace(tcProveedor))
            {
                if (_ExisteAgrupacion(Convert.ToString(tcNumero).Trim().PadLeft(_nLenNumfactura, ' ') + tcProveedor))
                {
                    this._Proveedor = tcProveedor;
                    this._Numero = Convert.ToString(tcNumero).Trim().PadLeft(_nLenNumfactura, ' ');
                }
            }
        }

        /// <summary>
        /// The finaliser only drops the supplier reference.
        /// </summary>
        ~AgrupacionPrevisionesPago()
        {
            _oPro = null;
        }

        [FieldName("Proveedor")]
        [DisplayNameAttribute("Proveedor:")]
        [DocumentoBase.ReportProperty("Proveedor", "", "Proveedor::")]
        [DefaultValueAttribute("")]
        [DataTypeAttribute(DataType.Text)]
        public string _Proveedor // Codigo del proveedor
        {
            // Read from the generic field store under the mapped column name Proveedor.
            get { return Convert.ToString(_Campo(GetFieldName("_Proveedor"))); }
            set
            {
                // lCargar starts true and every branch leaves it true, so the defaults block runs
                // on each assignment.
                bool lCargar = true;
                string tcProveedor = "";

                // The raw value is stored. The normalised code from FUNCTIONS._Punto_Por_Ceros is
                // used only for the Proveedor object and the blank test.
                this._Campo(GetFieldName("_Proveedor"), value);

                tcProveedor = FUNCTIONS._Punto_Por_Ceros(value);

                if (_oProveedor == null)
                {
                    _oProveedor = new brinoria.docscompra.Proveedor(tcProveedor);
                    lCargar = true;
                }
                else
                {
                    // An existing Proveedor object is pointed at the new code instead of being
                    // recreated.
                    if (tcProveedor != _oProveedor._Codigo)
                    {
                        _oProveedor._Codigo = tcProveedor;
                        lCargar = true;
                    }
                }

                if (lCargar)
                {
                    // Supplier defaults are copied only while entering or editing, or when a shown
                    // record has its code cleared. RECC and currency are copied each time. The
                    // default bank is taken when a code is present, and both bank numbers are
                    // zeroed when not. Viewing a stored group keeps its own values.
                    if (_EstadoAgrupacion == EstadoAgrupacion.EntrandoNuevo || _EstadoAgrupacion == EstadoAgrupacion.EditandoRegistro || (_EstadoAgrupacion == EstadoAgrupacion.MostrandoRegistro && string.IsNullOrWhiteSpace(tcProveedor)))
                    {
                        this._Recc = _oProveedor._RECC;
                        this._Divisa = _oProveedor._Moneda;
                        if (!string.IsNullOrWhiteSpace(tcProveedor))
                        {
                            // _Banco_Predeterminado can return null. In that case the default bank
                            // number stays as it was.
                            Dictionary<string, object> toBancoPred = _oProveedor._Banco_Predeterminado();
                            if (toBancoPred != null)
                            {
                                this._Num_BancoPredetCuenta = Convert.ToInt32(toBancoPred["codigo"]);
                            }
                        }
                        else
                        {
                            this._Num_Banco = 0;
                            this._Num_BancoPredetCuenta = 0;
                        }
                    }
                }
            }
        }

        public Proveedor _oProveedor
        {
            get { return _oPro; }
            set { _oPro = value; }
        }

        /// <summary>
        /// Each access runs a query and loads every generated forecast again.
        /// </summary>
        public List<brinoria.docscompra.PrevisionPago> _ListaPrevisionesGeneradas { get { return getListaPrevisionesGeneradas(); } }

        [FieldName("Tipopag")]
        [DisplayNameAttribute("Forma de pago:")]
        [DocumentoBase.ReportProperty("Fpag", "", "F.Pago::")]
        [DefaultValueAttribute("")]
        [DataTypeAttribute(DataType.Text)]
        public override string _Fpag // Forma de pago. apunte de caja en su caso        
        {
            // The payment method is stored in the TIPOPAG column of the header row.
            get { return Convert.ToString(_Campo(GetFieldName("_Fpag"))); }
            set { this._Campo(GetFieldName("_Fpag"), value); }
        }

        /// <summary>
        /// The base class takes the account from the supplier code, and the payment days and
        /// holidays from _oProveedor, which must already be set when these are read.
        /// </summary>
        public override string _Cuenta { get { return _Proveedor; } }
        public override int _DiaPago1 { get { return _oProveedor._DiaPago1; } }
        public override int _DiaPago2 { get { return _oProveedor._DiaPago2; } }
        public override IVacaciones _oCliProVacaciones { get { return _oProveedor; } }

        /// <summary>
        /// The print helper is created on first read through Activator, with this header as
        /// constructor argument, and then cached. A set replaces the cached object.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (xok == null)
                {
                    xok = (DocPrintAgrupacionPrevisionesPago)Activator.CreateInstance(typeof(DocPrintAgrupacionPrevisionesPago), new object[] { this });
                }
                return (DocPrintAgrupacionPrevisionesPago)xok;
            }
            set
            {
                xok = value;
            }
        }

        #endregion

        // ----------------
        // METODOS
        // ----------------
        #region METODOS

        /// <summary>
        /// metodo que vacia algunas propiedades con el uso y el tiempo
        /// </summary>
        protected override void _DescargarDatos()
        {
            // The base clears the data first. The type is set back to Pago afterwards, so an
            // emptied header still reports payment.
            base._DescargarDatos();
            this._TipoAgrupacionPrevisiones = TipoAgrupacionPrevisiones.Pago;
        }

        // Inicializa el documento
        protected override void Inicializar()
        {
            // Header rows live in COMUNES PREVIS keyed by EMPRESA, FACTURA and PROVEEDOR, so the
            // group number sits in the invoice column of its generated forecasts. New numbers come
            // from the REFUNDIRP counter in GESTION EMPRESA, with the row chosen by CODIGO.
            this._TipoAgrupacionPrevisiones = TipoAgrupacionPrevisiones.Pago;

            // The number width equals the purchase-invoice width because the number is stored in
            // FACTURA.
            _nLenNumfactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

            this._Clave = "EMPRESA,FACTURA,PROVEEDOR";
            this._DataBase = "COMUNES";
            this._Tabla = "PREVIS";


            this._TituloMantenimiento = "Agrupación de previsiones pago";
            this._TituloCabecera = "Agrupación de previsiones pago";
            this._TituloMenu = "Agrupación de previsiones pago";
            this._Pantalla = "AGRUPREP";
            this._FormManteBaseType = typeof(brinoria.contabilidad.Form.frmAgrupacionPrevisionesPago);
            this._DetalleDocumentoType = typeof(AgrupacionPrevisionesPagoDetalle);
            this._TypeLinea = typeof(AgrupacionPrevisionesPagoDetalle.Linea);

            this._cBdTablaContadorAgrupacion = "GESTION";
            this._cTablaContadorAgrupacion = "EMPRESA";
            this._cCampoEmpresaTablaContadorAgrupacion = "CODIGO";
            this._cCampoContadorAgrupacion = "REFUNDIRP";

            // The detail is created and registered here, so it exists before any load or save of
            // the header.
            agrupacionPrevisionesDetalle = new AgrupacionPrevisionesPagoDetalle();
            this._AddManteTRel(this.agrupacionPrevisionesDetalle);

            this._ReportTitlePreview = this._TituloMantenimiento;
            this._ReportBase = "AV_REFUNP";
        }

        /// <summary>
        /// After a load, the Proveedor object is created or pointed at the loaded code, so
        /// supplier-based members match the record.
        /// </summary>
        protected override void adicionalesLoad()
        {
            if (_oProveedor == null)
            {
                _oProveedor = new Proveedor(_Proveedor);
            }
            else
            {
                if (_oProveedor._Codigo != _Proveedor)
                {
                    _oProveedor._Codigo = _Proveedor;
                }
            }
        }

        /// <summary>
        /// Rechecks every forecast already generated for the group. Each one is loaded by the code
        /// "company|period|supplier|number|order|pendiente", and each problem found appends a
        /// message line. All forecasts are checked, and true is returned only when no message was
        /// built.
        /// </summary>
        protected override bool comprobacionesPrevisionesOk(out string tcMensajeError)
        {
            tcMensajeError = "";
            brinoria.docscompra.PrevisionPago toPrev = null;

            foreach (PrevisionGenerar toPrevGen in _PrevisionesGenerar)
            {
                toPrev = new brinoria.docscompra.PrevisionPago();
                toPrev._Codigo = _cEmpresa + "|" +
                                 _Periodo.ToString() + "|" +
                                 _Proveedor + "|" +
                                 _Numero + "|" +
                                 toPrevGen._Orden.ToString().Trim() + "|" +
                                 toPrevGen._Pendiente.ToString().Trim();
                toPrev._Load();

                // A forecast counts as paid when it has an asi value, the asiento flag, or PAGADA
                // 'S'.
                if (!string.IsNullOrWhiteSpace(toPrev._Asi) || toPrev._Asiento || toPrev._Pagada == "S")
                    tcMensajeError += "La previsión de pago " + toPrev._Factura.Trim() + "/" + toPrev._Numereb.ToString().Trim() + " está pagada." + Environment.NewLine;

                if (toPrev._Remesa != 0)
                    tcMensajeError += "La previsión de pago " + toPrev._Factura.Trim() + "/" + toPrev._Numereb.ToString().Trim() + " está incluida en la remesa de pago " + toPrev._Remesa.ToString().Trim() + "." + Environment.NewLine;

                if (!string.IsNullOrWhiteSpace(toPrev._Num_Pag))
                    tcMensajeError += "La previsión de pago " + toPrev._Factura.Trim() + "/" + toPrev._Numereb.ToString().Trim() + " está incluida en el pagaré '" + toPrev._Num_Pag.Trim() + "'." + Environment.NewLine;

                if (!string.IsNullOrWhiteSpace(toPrev._Refundir))
                    tcMensajeError += "La previsión de pago " + toPrev._Factura.Trim() + "/" + toPrev._Numereb.ToString().Trim() + " está incluida en la agrupación de previsiones de pago '" + toPrev._Refundir.Trim() + "'." + Environment.NewLine;
            }

            return string.IsNullOrWhiteSpace(tcMensajeError);
        }

        /// <summary>
        /// Generated forecasts are the PREVIS rows whose invoice equals the group number for this
        /// company, supplier and period. With no number, an empty table is returned without a
        /// query.
        /// </summary>
        protected override DataTable getDataTablePrevisionesGeneradas()
        {
            DataTable tableAux = new DataTable();

            if (string.IsNullOrWhiteSpace(_Numero)) return tableAux;

            DB.SQLExec("select empresa, proveedor, factura, periodo, numereb, pendiente, remesa, banco, num_pag, refundir, " +
                       "asiento, emision, vencim, fec_oper, importe, importediv from " + DB.SQLDatabase("COMUNES", "PREVIS") +
                       " where empresa=" + DB.SQLString(_cEmpresa) +
                       " and proveedor=" + DB.SQLString(_Proveedor) +
                       " and factura=" + DB.SQLString(_Numero) +
                       " and periodo=" + DB.SQLString(_Periodo) +
                       " order by numereb", ref tableAux);

            return tableAux;
        }

        /// <summary>
        /// Draws counter values until one is not used as an invoice in PREVIS for this company by
        /// any supplier. lnContador counts attempts from 1 and the loop continues while it is at
        /// most 30, so at most 31 numbers are drawn. On failure tcNumero holds the last value
        /// drawn.
        /// </summary>
        protected override bool sumaNumero(ref string tcNumero)
        {
            bool lSumadoOk = false;
            int lnContador = 0;

            tcNumero = "";
            do
            {
                tcNumero = obtenerNuevoNumeroAgrupacion();
                lSumadoOk = !string.IsNullOrWhiteSpace(tcNumero) && !existeSoloNumeroAgrupacion(tcNumero);
                lnContador++;
            }
            while (!lSumadoOk && lnContador <= 30);

            return lSumadoOk;
        }
    
        protected override void asignarPropiedadesDetalle()
        {
            // Points the base class at this detail and its line type.
            this.detalleDocumento = this.agrupacionPrevisionesDetalle;
            this._DetalleDocumentoType = typeof(AgrupacionPrevisionesPagoDetalle);
            this._TypeLinea = typeof(AgrupacionPrevisionesPagoDetalle.Linea);
        }

        /// <summary>
        /// Proposed exchange rate. With a supplier, it is the supplier's agreed rate for the
        /// currency at _Fecha. Without one, it is 1 for a blank or company currency, otherwise the
        /// last quote at _Fecha.
        /// </summary>
        protected override decimal obtenerCambioProvisional(string tcMoneda)
        {
            decimal lnCambio = 0;
            if (!string.IsNullOrWhiteSpace(_Proveedor))
            {
                lnCambio = _oProveedor._CambioPactado(tcMoneda, _Fecha);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(tcMoneda) || tcMoneda == _cMonedaEmpresa) return 1;
                lnCambio = Divisa._Ultima_Cotizacion(tcMoneda, _Fecha);
            }

            return lnCambio;
        }

        /// <summary>
        /// Reads raw field values, so the check uses the stored supplier code, not the normalised
        /// one.
        /// </summary>
        public override bool _MultiClave_Completa()
        {
            bool lResultado = false;

            string lcEmpresa = Convert.ToString(_Campo(GetFieldName("_Empresa")));
            string lcNumero = Convert.ToString(_Campo(GetFieldName("_Numero")));
            string lcProveedor = Convert.ToString(_Campo(GetFieldName("_Proveedor")));

            if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero) && !string.IsNullOrWhiteSpace(lcProveedor))
                lResultado = true;

            return lResultado;
        }

        /// <summary>
        /// Clears the three key parts and returns the empty code that _Delete assigns to _Codigo.
        /// </summary>
        public override string Vaciar_Codigo()
        {
            this._Campo(Convert.ToString(GetFieldName("_Empresa")), "");
            this._Campo(Convert.ToString(GetFieldName("_Numero")), "");
            this._Campo(Convert.ToString(GetFieldName("_Proveedor")), "");

            return "";
        }

        /// <summary>
        /// With both number and supplier set, deletes through the base class and gives the number
        /// back to the counter only on success. Otherwise nothing is deleted: the document is
        /// unlocked unless in use, any number drawn is returned, the code is cleared and the header
        /// waits for a code. That branch returns true.
        /// </summary>
        public override bool _Delete()
        {
            bool lResult = true;
            string lcFactura = _Numero;
            string lcCuenta = _Proveedor;

            if (!string.IsNullOrWhiteSpace(lcFactura) && !string.IsNullOrWhiteSpace(lcCuenta))
            {
                lResult = base._Delete();
                if (lResult) _Resta_Numero(lcFactura);

                return lResult;
            }
            else
            {
                if (lResult)
                {
                    if (!_EnUso) _Bloquear_Documento(false);
                    if (!string.IsNullOrWhiteSpace(lcFactura)) _Resta_Numero(lcFactura);
                    _Codigo = Vaciar_Codigo();
                    _Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                }
            }

            return lResult;
        }

        /// <summary>
        /// Shows the form first and then loads the document into it when a code is set. _ShowDialog
        /// loads first and then shows the form modally.
        /// </summary>
        public override void _Show()
        {
            _FormMante = new frmAgrupacionPrevisionesPago(this);
            _FormMante._Show();

            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
        }

        /// <summary>
        /// tcNumero must be the padded number followed by the supplier code. The first
        /// _nLenNumfactura characters are the number and the next _nDigitos the supplier, so a
        /// shorter string makes Substring throw ArgumentOutOfRangeException. Returns true when any
        /// PREVIS row has that company, supplier and invoice.
        /// </summary>
        public override bool _ExisteAgrupacion(string tcNumero)
        {
            bool lResult = false;
            DataTable tableAux = new DataTable();
            string lcCodigoPrevision = tcNumero.Substring(0, _nLenNumfactura);
            string lcProvPrevision = tcNumero.Substring(_nLenNumfactura, _nDigitos);

            DB.SQLExec("select factura from " + DB.SQLDatabase(_DataBase, _Tabla) + " where " +
                       "empresa=" + DB.SQLString(_cEmpresa) +
                       " and proveedor=" + DB.SQLString(lcProvPrevision) +
                       " and factura=" + DB.SQLString(lcCodigoPrevision), ref tableAux);

            if (tableAux.Rows.Count != 0)
            {
                lResult = true;
            }

            FUNCTIONS._DisposeDatatable(tableAux);

            return lResult;
        }

        /// <summary>
        /// metodo que carga los registros del detalle de la previsiones de pago pertenecientes a la agrupacion para poder comprobar la marca de las previsiones de pago cuando se modifica una agrupacion
        /// </summary>        
        public override bool _LoadPrevisionesGenerar()
        {
            // Rebuilds _PrevisionesGenerar from the stored generated forecasts with an order above
            // 0. A forecast is marked as paid when its asiento flag is set, and impagado is always
            // reset to 0. Errors are logged, kept in _Error_Message and returned as false, leaving
            // whatever entries were already added.
            bool lResult = true;
            
            try
            {
                this._PrevisionesGenerar.Clear();

                DataTable tableAux = new DataTable();
                DB.SQLExec("select numereb, vencim, importe, importediv, pendiente, asiento from " + DB.SQLDatabase("COMUNES", "PREVIS") +
                           " where empresa=" + DB.SQLString(this._cEmpresa) +
                           " and periodo=" + DB.SQLString(this._Periodo) +
                           " and proveedor=" + DB.SQLString(this._Proveedor) + 
                           " and factura=" + DB.SQLString(this._Numero) +
                           " and numereb>0" +
                           "order by numereb", ref tableAux);
                foreach (DataRow rowAux in tableAux.Rows)
                {
                    PrevisionGenerar PrevisionGenerar = new PrevisionGenerar(this);
                    PrevisionGenerar._Orden = Convert.ToInt32(rowAux["numereb"]);
                    PrevisionGenerar._Impagado = 0;
                    PrevisionGenerar._Pendiente = Convert.ToInt32(rowAux["pendiente"]);
                    PrevisionGenerar._Fecha_Vencim = Convert.ToDateTime(rowAux["vencim"]);
                    PrevisionGenerar._Importe = Convert.ToDecimal(rowAux["importe"]);
                    PrevisionGenerar._ImporteDiv = Convert.ToDecimal(rowAux["importediv"]);
                    PrevisionGenerar._CobradaPagada = Convert.ToBoolean(rowAux["asiento"]);

                    this._PrevisionesGenerar.Add(PrevisionGenerar);
                }

                FUNCTIONS._DisposeDatatable(tableAux);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// metodo que elimina todas las previsiones de pago que estan en la agrupacion. se ejecuta desde el save de la cabecera
        /// </summary>        
        public override bool _EliminarPrevisionesGeneradasEnBd()
        {
            // Deletes each generated forecast listed in _PrevisionesGenerar. Company, number,
            // supplier and a non-zero period must all be set. One PrevisionPago object is reused,
            // and only entries whose load ends in MostrandoRegistro are deleted, so missing ones
            // are skipped.
            bool lResult = true;

            try 
            {
                if (string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Numero) || string.IsNullOrWhiteSpace(this._Proveedor) ||
                    this._Periodo == 0)
                {
                    _Error_Message = "No está situado en una agrupación de previsiones de pago. No está declarado el número de la agrupación, el proveedor o el periodo de la agrupación.";
                    return false;
                }

                brinoria.docscompra.PrevisionPago toPrevisionPago = new brinoria.docscompra.PrevisionPago();
                foreach (PrevisionGenerar toPrevGenerar in _PrevisionesGenerar)
                {
                    toPrevisionPago._Codigo = this._cEmpresa + "|" + this._Periodo.ToString().Trim() + "|" + this._Proveedor +
                                              "|" + this._Numero + "|" + toPrevGenerar._Orden.ToString().Trim() + "|" + 
                                              toPrevGenerar._Pendiente.ToString().Trim();
                    toPrevisionPago._Load();
                    if (toPrevisionPago._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro) toPrevisionPago._Delete();          
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// metodo que guarda en la tabla de previsiones las previsiones que estan en el detalle de la agrupacion
        /// </summary>
        public override bool _GenerarPrevisionesEnBd()
        {
            // Writes the forecasts in _PrevisionesGenerar as new PREVIS rows under the group
            // number, with orders 1, 2, 3 in list order. Number, supplier, non-zero period,
            // currency, operation date and a non-empty list are required, and each missing one
            // returns false with its own message.
            bool lResultado = true;
            try 
            {
                if (string.IsNullOrWhiteSpace(this._Numero) || string.IsNullOrWhiteSpace(this._Numero) || string.IsNullOrWhiteSpace(this._Proveedor) ||
                    this._Periodo == 0)
                {
                    _Error_Message = "No está situado en una agrupación de previsiones de pago. No está declarado el número de la agrupación, o el proveedor, o el periodo de la agrupación.";
                    return false;
                }

                if (string.IsNullOrWhiteSpace(this._Divisa))
                {
                    _Error_Message = "No ha especificado una moneda para la creación de la agrupación";
                    return false;
                }
                
                DateTime? lFecha = this._Fecha;
                if (!this._Fecha_Operacion.HasValue)
                {
                    _Error_Message = "No ha especificado una fecha de operación para la agrupación";
                    return false;
                }
                
                if (this._PrevisionesGenerar.Count == 0)
                {
                    _Error_Message = "No ha especificado una lista de previsiones a generar para la agrupación";
                    return false;
                }

                // A concept text is built only when exactly one forecast is generated, listing
                // every detail line as invoice/order. Lines A1/1 and B2/3 give "FRAS. A1/1, B2/3";
                // the trailing comma and space are cut before the prefix is added.
                string lcConcepto = "";
                if (this._PrevisionesGenerar.Count == 1)
                {
                    foreach (AgrupacionPrevisionesPagoDetalle.Linea loItem in this.agrupacionPrevisionesDetalle._Items)
                        lcConcepto += loItem._Factura.Trim() + "/" + loItem._Orden.ToString().Trim() + ", ";

                    if (!string.IsNullOrWhiteSpace(lcConcepto))
                        lcConcepto = lcConcepto.Substring(0, lcConcepto.Length - 2);

                    lcConcepto = "FRAS. " + lcConcepto;
                }

                int lnOrden = 1;
                foreach (PrevisionGenerar loPrevGen in this._PrevisionesGenerar)
                {
                    // Strips the time from the header dates before each forecast is built.
                    fechasSinHora();

                    brinoria.docscompra.PrevisionPago toPrevisionPago = new brinoria.docscompra.PrevisionPago();
                    // Bank 0 is replaced by 1. The supplier's _FactBanco and the header's issue
                    // date, payment method, RECC, period, rate and currency go into each new
                    // forecast, with pendiente 0.
                    toPrevisionPago._New(this._Proveedor, this._cEmpresa, this._Numero, lnOrden, 0, loPrevGen._Importe, Convert.ToDateTime(this._Fecha), loPrevGen._Fecha_Vencim, this._Divisa, (this._Num_Banco != 0 ? this._Num_Banco : 1),
                                         this._oProveedor._FactBanco, Convert.ToDateTime(this._Fecha_Operacion), this._Fpag, this._Recc, this._Periodo, this._Cambio, loPrevGen._ImporteDiv, "", loPrevGen._GuidFactura);
                    // _Save is called here only in the single-forecast case, with the concept
                    // attached.
                    if (this._PrevisionesGenerar.Count == 1)
                    {
                        toPrevisionPago._Concepto = lcConcepto;
                        toPrevisionPago._Save();
                    }
                    lnOrden++;
                }

                // Afterwards deletes this group's row with order 0 for the period held in _lcAny.
                DB.SQLExec("delete from " + DB.SQLDatabase("COMUNES", "PREVIS") + " where " +
                           "empresa=" + DB.SQLString(this._Empresa) + " and " +
                           "proveedor=" + DB.SQLString(this._Proveedor) + " and " +
                           "factura=" + DB.SQLString(this._Numero) + " and " +
                           "periodo=" + DB.SQLString(this._lcAny) + " and " +
                           "numereb=0");
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lResultado = false;
            }

            return lResultado;
        }

        /// <summary>
        /// After the base totals, the open form is refreshed so the grid shows them. With no form,
        /// only the totals change.
        /// </summary>
        public override void _Totalizar(bool tlActualizarNum_Banco = false)
        {
            base._Totalizar(tlActualizarNum_Banco);

            if (_FormMante != null)
            {
                ((frmAgrupacionPrevisiones)(this._FormMante))._Refresh();
            }
        }

        /// <summary>
        /// Adds the supplier's parameters and the bank name and account to the report parameters.
        /// The bank is resolved through a txtCuentaBancariaCuentaContable for the supplier's
        /// account. The header bank is passed only when it is above 0 and not 99. Without a
        /// supplier object, both values are empty strings.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string lcCuentaBancaria = "";
            string lcNombreBanco = "";
            Dictionary<string, object> tdicParamAdicionales = base._Obtener_Filtros_SageReports(tdicParametros);
            if (_oProveedor != null)
            {
                Dictionary<string, object> tdicParamAgregar = _oProveedor._Obtener_Filtros_SageReports(tdicParametros);
                _AddValuesToDiccionary(tdicParamAgregar, ref tdicParamAdicionales);

                txtCuentaBancariaCuentaContable uc_cuentaBancaria = new txtCuentaBancariaCuentaContable();
                uc_cuentaBancaria._CuentaContable = new Cuenta(_oProveedor._Codigo);
                if (_Num_Banco > 0 && _Num_Banco != 99)
                {
                    uc_cuentaBancaria._Banco = Convert.ToString(_Num_Banco);
                }
                lcCuentaBancaria = uc_cuentaBancaria._Cuenta;
                lcNombreBanco = uc_cuentaBancaria._Nom_Banco;
            }
            tdicParamAdicionales.Add("wc_NombreBanco", lcNombreBanco);
            tdicParamAdicionales.Add("wc_CuentaBancaria", lcCuentaBancaria);
            return tdicParamAdicionales;
        }

        /// <summary>
        /// Moves this group's PREVIS rows (company, number, period) from the old supplier code to
        /// the new one. Does nothing if either code is blank.
        /// </summary>
        public void _ActualizarProveedor(string tcProveedorAnterior, string tcProveedorNuevo)
        {
            if (string.IsNullOrWhiteSpace(tcProveedorAnterior) || string.IsNullOrWhiteSpace(tcProveedorNuevo)) return;

            DB.SQLExec("Update " + DB.SQLDatabase("COMUNES", "PREVIS") + " set proveedor=" + DB.SQLString(tcProveedorNuevo) +
                       " Where empresa=" + DB.SQLString(this._Empresa) + " and proveedor=" + DB.SQLString(tcProveedorAnterior) + " and factura=" + DB.SQLString(this._Numero) + " and " +
                                        "periodo=" + DB.SQLString(this._Periodo));
        }

        /// <summary>
        /// metodo añade las previsiones de pago de la lista que recibe
        /// </summary>        
        /// <returns></returns>
        public bool _AddPrevisiones(List<brinoria.docscompra.PrevisionPago> toLstPrevis, out List<brinoria.docscompra.PrevisionPago> tolstPrevisNoAnadidas, bool tlSave = false)
        {
            // Adds forecasts to a group that is already loaded: company, number, period and
            // supplier must be set. Forecasts that are paid, remitted or already present come back
            // in tolstPrevisNoAnadidas. With tlSave the header is saved too.
            bool lResultado = true;
            this._Error_Message = "";
            tolstPrevisNoAnadidas = new List<brinoria.docscompra.PrevisionPago>();

            try
            {
                if (string.IsNullOrWhiteSpace(this._Empresa) || string.IsNullOrWhiteSpace(this._Numero) || this._Periodo == 0 ||
                    string.IsNullOrWhiteSpace(this._Proveedor))
                {
                    this._Error_Message = "No está cargada ninguna agrupación a la cual añadir previsiones.";
                    return false;
                }

                lResultado = addPrevisiones(toLstPrevis, out tolstPrevisNoAnadidas);
                if (!lResultado)
                    return false;

                if (tlSave)
                {
                    lResultado = this._Save();
                    if (!lResultado)
                    {
                        // On a failed save, _Error_Save takes precedence, and the generic text is
                        // used only if no message was set at all.
                        if (!string.IsNullOrWhiteSpace(_Error_Save))
                            this._Error_Message = _Error_Save;
                        if (string.IsNullOrWhiteSpace(this._Error_Message))
                            this._Error_Message = "No se han podido añadir las previsiones a la agrupación correctamente.";
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lResultado = false;
            }

            return lResultado;
        }
    
        /// <summary>
        /// Creates a group in one call: validate the parameters, draw a new number, mark the source
        /// forecasts with it, then create the new forecasts. A failure in marking clears REFUNDIR
        /// and PAGADA on every source forecast and gives the number back with restaNumero. On an
        /// exception, only the number is given back.
        /// </summary>
        public bool _CrearAgrupacion(ParamCreacionAgrupacionPrevisionesPago toParamCreacion, List<brinoria.docscompra.PrevisionPago> toLstPrevis, 
                                     out string tcNumeroAgrupacion, out string tcMensajeError)
        {
            bool lResultado = true;
            tcMensajeError = "";
            tcNumeroAgrupacion = "";

            try
            {
                if (!crearAgrupValidarParametros(toParamCreacion, toLstPrevis, out tcMensajeError))
                    return false;

                // Numbers are drawn with sumaNumero, which tries at most 31 values.
                if (!this.sumaNumero(ref tcNumeroAgrupacion))
                {
                    tcMensajeError = "No se ha poddio obtener un nuevo número de agrupación para la agrupación a crear.";
                    return false;
                }

                // If marking fails partway, the unmarking pass below runs over the whole list,
                // including forecasts that were never marked.
                lResultado = crearAgrupMarcarPrevisiones(toLstPrevis, true, tcNumeroAgrupacion, out tcMensajeError);
                if (!lResultado)
                {
                    this.restaNumero(tcNumeroAgrupacion);
                    string lcMensajeErrorAux = "";
                    crearAgrupMarcarPrevisiones(toLstPrevis, false, "", out lcMensajeErrorAux);
                    return false;
                }

                // If this step fails, the number is given back and the source forecasts are
                // unmarked. The new forecasts are deleted inside crearAgrupCrearPrevisiones.
                lResultado = crearAgrupCrearPrevisiones(toParamCreacion, tcNumeroAgrupacion, out tcMensajeError);
                if (!lResultado)
                {
                    this.restaNumero(tcNumeroAgrupacion);
                    string lcMensajeErrorAux = "";
                    crearAgrupMarcarPrevisiones(toLstPrevis, false, "", out lcMensajeErrorAux);
                    return false;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                tcMensajeError = ex.Message;
                lResultado = false;
                if (!string.IsNullOrWhiteSpace(tcNumeroAgrupacion)) this.restaNumero(tcNumeroAgrupacion);
            }

            return lResultado;
        }

        /// <summary>
        /// Attaches the grid to the detail and applies the shared visual settings to its inner
        /// ewgrid.
        /// </summary>
        public void _Set_GridDetalleAgrupacionPrevisiones(Mantegrid mantegrid)
        {
            this.agrupacionPrevisionesDetalle._Grid = mantegrid;
            ewgrid GridView = mantegrid._Grid;
            ajustesVisualesGrid(GridView);
        }

        /// <summary>
        /// Loads the document before showing the form modally, the reverse of _Show.
        /// </summary>
        public void _ShowDialog()
        {
            _FormMante = new frmAgrupacionPrevisionesPago(this);
            if (!string.IsNullOrWhiteSpace(this._Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
            ((FormBaseDocumento)_FormMante).ShowDialog();
        }
        

        #endregion

        /// <summary>
        /// Checks whether an invoice equal to the first _nLenNumfactura characters exists in the
        /// header table for this company, under any supplier. A shorter string is looked up as an
        /// empty invoice.
        /// </summary>
        private bool existeSoloNumeroAgrupacion(string tcNumero)
        {
            bool lResult = false;
            DataTable tableAux = new DataTable();
            string lcCodigoPrevision = "";

            if (tcNumero.Length >= _nLenNumfactura) lcCodigoPrevision = tcNumero.Substring(0, _nLenNumfactura);

            DB.SQLExec("select factura from " + DB.SQLDatabase(_DataBase, _Tabla) + " where " +
                       "empresa=" + DB.SQLString(_cEmpresa) + " and " +
                       "factura=" + DB.SQLString(lcCodigoPrevision), ref tableAux);

            if (tableAux.Rows.Count != 0)
            {
                lResult = true;
            }

            FUNCTIONS._DisposeDatatable(tableAux);

            return lResult;
        }

        /// <summary>
        /// Checks the creation parameters in order and stops at the first gap. The two totals must
        /// then agree: _Importe is summed in company currency, _ImporteDiv otherwise, on both
        /// lists. Sources of 100 and 50 against generated forecasts of 75 and 75 pass. Against 140
        /// they fail, with both totals formatted by the currency mask.
        /// </summary>
        private bool crearAgrupValidarParametros(ParamCreacionAgrupacionPrevisionesPago toParamCreacion, List<brinoria.docscompra.PrevisionPago> toLstPrevis,
                                                 out string tcMensajeError)
        {
            tcMensajeError = "";
            decimal lnImporteTotal = 0.0M, lnImporteGenerar = 0.0M;

            if (string.IsNullOrWhiteSpace(toParamCreacion._Proveedor))
            {
                tcMensajeError = "No ha especificado el código de proveedor para la creación de la agrupación.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(toParamCreacion._Divisa))
            {
                tcMensajeError = "No ha especificado una moneda para la creación de la agrupación";
                return false;
            }

            if (!toParamCreacion._Fecha_Emision.HasValue)
            {
                tcMensajeError = "No ha especificado una fecha de emisión para la agrupación";
                return false;
            }

            if (!toParamCreacion._Fecha_Operacion.HasValue)
            {
                tcMensajeError = "No ha especificado una fecha de operación para la agrupación";
                return false;
            }

            if (toLstPrevis.Count == 0)
            {
                tcMensajeError = "No ha especificado una lista de previsiones a utilizar para generar para la agrupación";
                return false;
            }

            if (toParamCreacion._PrevisionesGenerar.Count == 0)
            {
                tcMensajeError = "No ha especificado una lista de previsiones a generar para la agrupación";
                return false;
            }

            Divisa toDiv = new Divisa(toParamCreacion._Divisa);
            
            lnImporteTotal = toLstPrevis.Sum(x => toParamCreacion._Divisa == _cMonedaEmpresa ? x._Importe : x._ImporteDiv);
            lnImporteGenerar = toParamCreacion._PrevisionesGenerar.Sum(x => toParamCreacion._Divisa == _cMonedaEmpresa ? x._Importe : x._ImporteDiv);

            if (lnImporteTotal != lnImporteGenerar)
            {
                string lcDivisa = toParamCreacion._Divisa != _cMonedaEmpresa ? "en divisa" : "";
                tcMensajeError = "El importe total " + lcDivisa + " de las previsiones a generar (" + 
                                 lnImporteGenerar.ToString(toDiv._MascaraImporte._Mascara_Net).Trim() + ") no coincide con el importe total " + lcDivisa + 
                                 " de las previsiones utilizadas en la agrupación (" + lnImporteTotal.ToString(toDiv._MascaraImporte._Mascara_Net).Trim() + ").";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Marks each forecast with the number and PAGADA 'S' when tlMarcar is true, or clears both
        /// to empty. While marking, once an update fails, &amp;&amp; skips the remaining statements
        /// and the result stays false. While unmarking, every statement runs and the result is that
        /// of the last one.
        /// </summary>
        private bool crearAgrupMarcarPrevisiones(List<brinoria.docscompra.PrevisionPago> toLstPrevis, bool tlMarcar, string tcNumeroAgrupacion, out string tcMensajeError)
        {
            bool lResultado = true;
            string lcSql = "";
            tcMensajeError = "";

            try
            {
                foreach (brinoria.docscompra.PrevisionPago toPrev in toLstPrevis)
                {
                    lcSql = "Update " + DB.SQLDatabase("COMUNES", "PREVIS") +
                            " set refundir=" + (tlMarcar ? DB.SQLString(tcNumeroAgrupacion) : DB.SQLString("")) +
                            ", pagada=" + (tlMarcar ? DB.SQLString("S") : DB.SQLString("")) +
                            " Where empresa=" + DB.SQLString(toPrev._Empresa) + " and proveedor=" + DB.SQLString(toPrev._Proveedor) +
                            " and factura=" + DB.SQLString(toPrev._Factura) + " and numereb=" + DB.SQLString(toPrev._Numereb) + " and pendiente=" + DB.SQLString(toPrev._Pendiente) +
                            " and periodo=" + DB.SQLString(toPrev._Ejercicio);
                    lResultado = (tlMarcar ? lResultado : true) && DB.SQLExec(lcSql);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                tcMensajeError = ex.Message;
                lResultado = false;
            }

            return lResultado;
        }

        /// <summary>
        /// Builds one new forecast per parameter entry, with orders from 1, pendiente 0 and the
        /// supplier's _FactBanco. If anything throws, the rows for orders 1 up to the list size
        /// with pendiente 0 are deleted for this number and period, whether or not each one was
        /// written.
        /// </summary>
        private bool crearAgrupCrearPrevisiones(ParamCreacionAgrupacionPrevisionesPago toParamCreacion, string tcNumeroAgrupacion, out string tcMensajeError)
        {
            bool lResultado = true;
            tcMensajeError = "";

            try
            {
                int lnOrden = 1;
                Proveedor toProv = new Proveedor(toParamCreacion._Proveedor);
                foreach (PrevisionGenerar toPrevGenerar in toParamCreacion._PrevisionesGenerar)
                {
                    brinoria.docscompra.PrevisionPago toPrevisionPago = new brinoria.docscompra.PrevisionPago();
                    toPrevisionPago._New(toParamCreacion._Proveedor, this._cEmpresa, tcNumeroAgrupacion, lnOrden, 0, toPrevGenerar._Importe, Convert.ToDateTime(toParamCreacion._Fecha_Emision),
                                         toPrevGenerar._Fecha_Vencim, toParamCreacion._Divisa, toParamCreacion._Num_banco, toProv._FactBanco, Convert.ToDateTime(toParamCreacion._Fecha_Operacion),
                                         toParamCreacion._Fpag, toParamCreacion._Recc, toParamCreacion._Periodo, toParamCreacion._Cambio,toPrevGenerar._ImporteDiv, "", toPrevGenerar._GuidFactura);
                    lnOrden++;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                tcMensajeError = ex.Message;
                lResultado = false;

                int lnItemGenerar = 1;
                foreach (PrevisionGenerar toPrevGenerar in toParamCreacion._PrevisionesGenerar)
                {
                    DB.SQLExec("delete from  " + DB.SQLDatabase("COMUNES", "PREVIS") + " Where empresa=" + DB.SQLString(this._cEmpresa) + " and proveedor=" + DB.SQLString(toParamCreacion._Proveedor) +
                               " and factura=" + DB.SQLString(tcNumeroAgrupacion) + " and numereb=" + DB.SQLString(lnItemGenerar) + " and pendiente=" + DB.SQLString(0) + " and " +
                               "periodo=" + DB.SQLString(toParamCreacion._Periodo));
                    lnItemGenerar++;
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Loads every PREVIS row stored under the group number for this company, supplier and
        /// period as a PrevisionPago, ordered by order number. Returns an empty list when there is
        /// no number.
        /// </summary>
        private List<brinoria.docscompra.PrevisionPago> getListaPrevisionesGeneradas()
        {
            List<brinoria.docscompra.PrevisionPago> lstPrev = new List<brinoria.docscompra.PrevisionPago>();

            if (string.IsNullOrWhiteSpace(_Numero)) return lstPrev;

            string lcSql = "select empresa, proveedor, factura, periodo, numereb, pendiente from " + DB.SQLDatabase("COMUNES", "PREVIS") +
                           " where empresa=" + DB.SQLString(_cEmpresa) + " and proveedor=" + DB.SQLString(_Proveedor) + " and factura=" + DB.SQLString(_Numero) + 
                           " and periodo=" + DB.SQLString(_Periodo) + " order by numereb";
            DataTable dt = new DataTable();
            DB.SQLExec(lcSql, ref dt);

            int lnNumereb = 0;
            int lnPendiente = 0;
            foreach (DataRow loFila in dt.Rows)
            {
                lnNumereb = Convert.ToInt32(loFila["numereb"]);
                lnPendiente = Convert.ToInt32(loFila["pendiente"]);

                PrevisionPago toPrev = new PrevisionPago();
                toPrev._Empresa = this._cEmpresa;
                toPrev._Ejercicio = this._Periodo;
                toPrev._Proveedor = this._Proveedor;
                toPrev._Factura = this._Numero;
                toPrev._Numereb = lnNumereb;
                toPrev._Pendiente = lnPendiente;
                toPrev._Load();

                lstPrev.Add(toPrev);
            }

            FUNCTIONS._DisposeDatatable(dt);
            
            return lstPrev;
        }

        /// <summary>
        /// Core of _AddPrevisiones. _isLoading is raised for the whole run, so the line setters
        /// store values without the interactive PREVIS checks and dialog. It is lowered at the end,
        /// also after an exception. Totals are computed once, after the loop.
        /// </summary>
        private bool addPrevisiones(List<brinoria.docscompra.PrevisionPago> toLstPrevis, out List<brinoria.docscompra.PrevisionPago> tolstPrevisNoAnadidas)
        {
            bool lResultado = true;
            this.agrupacionPrevisionesDetalle._isLoading = true;

            tolstPrevisNoAnadidas = new List<brinoria.docscompra.PrevisionPago>();
            try
            {
                Dictionary<string, object> tdicIndices = new Dictionary<string, object>();
                
                // The index dictionary is reused for every forecast, and its entries are
                // overwritten before each lookup.
                tdicIndices["_Empresa"] = "";
                tdicIndices["_Periodo"] = 0;
                tdicIndices["_Cuenta"] = "";
                tdicIndices["_Factura"] = "";
                tdicIndices["_Orden"] = 0;
                tdicIndices["_Pendiente"] = 0;
                tdicIndices["_Emision"] = DateTime.Today;

                bool lNuevoItem = false;
                int lnLinea = 0;

                foreach (brinoria.docscompra.PrevisionPago toPrev in toLstPrevis)
                {
                    // Remitted, posted or paid forecasts are returned as not added, without a
                    // line.
                    if (toPrev._Remesa != 0 || toPrev._Asiento || !string.IsNullOrWhiteSpace(toPrev._Asi) || toPrev._Pagada == "S")
                    {
                        tolstPrevisNoAnadidas.Add(toPrev);
                        continue;
                    }

                    tdicIndices["_Empresa"] = toPrev._Empresa;
                    tdicIndices["_Periodo"] = toPrev._Ejercicio;
                    tdicIndices["_Cuenta"] = toPrev._Proveedor;
                    tdicIndices["_Factura"] = toPrev._Factura;
                    tdicIndices["_Orden"] = toPrev._Numereb;
                    tdicIndices["_Pendiente"] = toPrev._Pendiente;
                    tdicIndices["_Emision"] = toPrev._Fecha_Emision;
                    // A forecast already present in the detail with the same key is also returned
                    // as not added.
                    AgrupacionPrevisionesPagoDetalle.Linea loLinea = agrupacionPrevisionesDetalle._GetItem(tdicIndices);
                    if (loLinea != null)
                    {
                        tolstPrevisNoAnadidas.Add(toPrev);
                        continue;
                    }

                    // The first forecast added fills the current line when one exists and is not
                    // full, such as a blank row being typed. Every later forecast gets a new line,
                    // and so does the first when there is no current line or it is full.
                    if (lnLinea == 0)
                    { 
                        if (agrupacionPrevisionesDetalle._CurrentItem == null)
                            lNuevoItem = true;
                        else
                        {
                            if (agrupacionPrevisionesDetalle._CurrentItem.Fila_Plena())
                                lNuevoItem = true;
                            else
                                lNuevoItem = false;
                        }
                    }
                    else
                        lNuevoItem = true;

                    if (lNuevoItem)
                        loLinea = agrupacionPrevisionesDetalle._NewItem();
                    else
                        loLinea = agrupacionPrevisionesDetalle._CurrentItem;

                    loLinea._Periodo = toPrev._Ejercicio;
                    loLinea._Factura = toPrev._Factura;
                    loLinea._Orden = toPrev._Numereb;
                    loLinea._Pendiente = toPrev._Pendiente;
                    loLinea._Cuenta = toPrev._Proveedor;
                    loLinea._Fpag = toPrev._Forma_Pago;
                    loLinea._Fecha_Emision = toPrev._Fecha_Emision;
                    loLinea._Fecha_Operacion = toPrev._Fecha_Operacion;
                    loLinea._Fecha_Vencim = toPrev._Fecha_Vencim;
                    loLinea._Cambio = toPrev._Cambio;
                    loLinea._Divisa = toPrev._Divisa;
                    loLinea._Importe = toPrev._Importe;
                    loLinea._ImporteDiv = toPrev._ImporteDiv;
                    loLinea._Num_Banco = toPrev._Num_Banco;

                    // Marks the PREVIS row with the group number. lnLinea counts only forecasts
                    // actually added, so skipped ones do not affect the reuse of the current line.
                    agrupacionPrevisionesDetalle._SaveItem(loLinea);
                    lnLinea++;
                }

                _Totalizar(true);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lResultado = false;
            }

            agrupacionPrevisionesDetalle._isLoading = false;
            return lResultado;
        }

    }
}
