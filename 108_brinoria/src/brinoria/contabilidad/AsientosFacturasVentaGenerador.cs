/*
 * Builds and saves the accounting entry for a sales invoice, either from caller-supplied tables of
 * VAT types and counter-accounts or by adding up the lines of a list of delivery notes into VAT
 * buckets and counter-entries. Setting the customer code loads that customer's currency,
 * surcharges, prompt-payment discount and withholding into the generator, and most of these
 * setters end by calling _Recalcular_Totales so the invoice totals stay current.
 * _GenerarFacturaRapida runs the full sequence: reset, fill properties, validate with
 * _GenerarAsientoFactura_Before_Errors, save with _GenerarAsientoFactura, then create collection
 * forecasts, book collections and run addon hooks. _GenerarFacturaRapidaAlbaranes hands
 * delivery-note invoicing to obveVanFRA and only reloads the resulting entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.cliente.Clases;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase para generar facturas de venta a través de albaranes v2.
    /// </summary>
    public class AsientosFacturasVentaGenerador
        : AsientosFacturasGenerador
    {
        #region Propiedades

        /// <summary>
        /// Lista de albaranes para facturar
        /// </summary>
        public List<obveVanTPV> _ListaAlbaranesFacturarGenerador
        {
            // Creates the list on first read, so callers such as _ClienteAlbaranes, the loading
            // loop and the forecast code always get a list object, even an empty one.
            get
            {
                if (_lstAlbaranesFacturar == null)
                {
                    _lstAlbaranesFacturar = new List<obveVanTPV>();
                }
                return _lstAlbaranesFacturar;
            }
            // Replacing the list rebuilds all VAT and counter-account data from the new delivery
            // notes. A non-empty list is silently dropped when Factualb_DatosPreviosOk returns
            // false, and the previous list stays in place. An empty list is always accepted and
            // still triggers a reload, which then produces an empty set of lines.
            set
            {
                // Si queremos enlazar albaranes para facturar y ya hemos declarado lineas es que el usuario se ha equivocado
                // y estaba esperando otra cosa.
                if (value.Count > 0 && this.Factualb_DatosPreviosOk() == false)
                    return;

                // The field must be assigned before the reload, because
                // _Factualb_CargarDatosAlbaranes_A_Generador and Calcular_Datos_Portes read the
                // new list through the property and the backing field.
                _lstAlbaranesFacturar = value;
                this._Factualb_CargarDatosAlbaranes_A_Generador();
            }
        }

        /// <summary>
        /// Porcentaje del recargo financiero
        /// </summary>
        public decimal _PrcRecFinan
        {
            get { return _nPrcRecFinan; }
            // The new value is stored before recalculating because _Recalcular_Totales reads
            // _PrcRecFinan. Listeners are notified on every assignment, but totals are recomputed
            // only when the percentage actually changes.
            set
            {
                bool lbPrcRecFinanCambio = _nPrcRecFinan != value;

                _nPrcRecFinan = value;
                this.NotifyPropertyChanged("_PrcRecFinan");

                if (lbPrcRecFinanCambio)
                {
                    this._Recalcular_Totales();
                }
            }
        }

        /// <summary>
        /// Importe total del recargo financiero
        /// </summary>
        public decimal _TotalRecFinan
        {
            get
            {
                return _nTotalRecFinan;
            }
            set
            {
                // No recalculation here: _Recalcular_Totales assigns this property itself, so
                // triggering it from the setter would re-enter that method.
                _nTotalRecFinan = value;
                this.NotifyPropertyChanged("_TotalRecFinan");
            }
        }

        /// <summary>
        /// Cliente de los albaranes a facturar, si coincide con el cliente de la factura
        /// o no se lee correctamente de los albaranes cargados devolverá "".
        /// </summary>
        public string _ClienteAlbaranes
        {
            // In delivery-note mode this returns the customer of the first loaded note, so that
            // mode needs at least one note in the list. In any other mode it returns an empty
            // string.
            get
            {
                string lcClienteAlba = "";

                if (this._ModoGenerador == ModoGenerador.FacturacionAlbaranes)
                {
                    lcClienteAlba = this._ListaAlbaranesFacturarGenerador[0]._Cabecera._Cliente;
                }

                return lcClienteAlba;
            }
        }

        /// <summary>
        /// Código de banco del cliente para la facturación
        /// </summary>
        public int _Banc_Cli
        {
            // _GenerarPrevisiones writes the bank it chose for the forecasts here, and
            // _DescargarDatos resets it to 0.
            get
            {
                return _nBanc_Cli;
            }
            set
            {
                _nBanc_Cli = value;
            }
        }

        /// <summary>
        /// Código de mandato para la generación de previsiones SEPA
        /// </summary>
        public string _Mandato
        {
            // _GenerarPrevisiones fills this in direct-entry mode, and Generar_Previsiones_Cobro
            // copies it onto the forecast. _DescargarDatos clears it.
            get { return _cMandato; }
            set { _cMandato = value; }
        }

        /// <summary>
        /// Facturación de en modo FACTURAS DE TICKETS
        /// </summary>
        public bool _ModoFacturaTickets
        {
            // _GenerarFacturaRapida sets this from _TipoFactura == 2, and
            // _ActualizarFacturaEnAlbaranes passes it to each delivery note when writing back the
            // invoice data. _DescargarDatos resets it to false.
            get
            {
                return _lModoFacturaTickets;
            }
            set
            {
                _lModoFacturaTickets = value;
            }
        }

        /// <summary>
        /// Declarar si es factura de tipo rectificativa
        /// </summary>
        public bool _FacturaRectificativa
        {
            get { return _lFacturaRectificativa; }
            set { _lFacturaRectificativa = value; }
        }

        /// <summary>
        /// Código del vendedor asignado a la factura
        /// </summary>
        public string _Vendedor
        {
            // When not blank, Generar_Previsiones_Cobro uses it as both seller and collector of
            // the forecast instead of the customer's own seller.
            get { return _cVendedor; }
            set { _cVendedor = value; }
        }

        /// <summary>
        /// Generar plantilla de documentos de venta para la factura
        /// </summary>
        public bool _FacturaGenPlantillasDocumentos
        {
            // When true, _GenerarAsientoFactura_Before_Errors skips capturing the customer's
            // payments on account, and _GenerarAsientoFactura skips applying them to the entry.
            get { return _lFacturaGenPlantillasDocumentos; }
            set { _lFacturaGenPlantillasDocumentos = value; }
        }

        /// <summary>
        /// Código del cliente
        /// </summary>
        public override string _CliPro
        {
            // Reading the code also creates the Cliente object if it is missing, so code that
            // reads _CliPro before using _oCliente gets a non-null object.
            get
            {
                if (this._oCliente == null)
                {
                    this._oCliente = new Cliente(this._cCliPro);
                }
                return this._cCliPro;
            }
            // Work is done only when the code actually changes; assigning the same code leaves
            // every related field untouched. A new code clears the miscellaneous-customer tax id
            // and name, becomes the entry's counter-account, reloads or re-points the Cliente,
            // copies its name, and then pulls currency, surcharges, discount and withholding
            // through ActualizarCamposRelacionados_Cliente.
            set
            {
                if (this._cCliPro != value)
                {
                    // The tax id and name typed for a miscellaneous customer belong to the
                    // previous customer, so they are cleared before switching.
                    this._cCifCliProVarios = "";
                    _cNombreCliProVarios = "";

                    this._cCliPro = value;
                    this._cContrapartidaAsiento = value;
                    if (this._oCliente == null)
                    {
                        this._oCliente = new Cliente(_cCliPro);
                    }
                    else
                    {
                        // Reuses the existing Cliente instance by changing its code instead of
                        // creating a new object.
                        this._oCliente._Codigo = this._cCliPro;
                    }
                    // The name is read after the code change so it belongs to the new customer;
                    // the invoice definitions later use it through _Nombre.
                    this._cNombre = this._oCliente._Nombre;
                    this.ActualizarCamposRelacionados_Cliente();
                }
            }
        }

        /// <summary>
        /// Nombre de la factura que aparece en listados como por ejemplo en la factura de venta impresa por defecto
        /// </summary>
        public override string _NombreCliProVarios
        {
            get
            {
                return _cNombreCliProVarios;
            }
            // An unchanged value returns at once. A non-blank name is refused without storing it
            // when _PermitirDeclararCliProVarios fails, and that method leaves the reason in
            // _Error_Message. A blank value is always accepted and switches the credit definition
            // back to the customer's own name.
            set
            {
                if (value == _cNombreCliProVarios)
                    return;

                if (!string.IsNullOrWhiteSpace(value) && _PermitirDeclararCliProVarios() == false)
                    return;

                _cNombreCliProVarios = value;
                if (!string.IsNullOrWhiteSpace(_cNombreCliProVarios))
                {
                    // Example: invoice "  00123" and name "TIENDA" give the credit definition "N/
                    // FRA. [00123] TIENDA".
                    _Definicion_Haber = "N/ FRA. [" + _cFactura.Trim() + "] " + _cNombreCliProVarios.Trim();
                }
                else
                {
                    _Definicion_Haber = "N/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();
                }
            }
        }

        /// <summary>
        /// Número de la factura, si no se declara al general el asiento generará un número por defecto y actualizará esta propiedad con el dato. Si se desea saber el número de la factura generada sin saber si se ha declarado o no esta propiedad, una vez generado el asiento de la factura esta propiedad contendrá el dato. Si la tabla de numeración de facturas tiene activa la seriación de facturas deberá declarar este dato de factura precedido por la serie de facturas, por ejemplo: BNº00123
        /// </summary>
        public override string _Factura
        {
            get
            {
                return _cFactura;
            }
            // Only a real change rebuilds the definitions. When _lDesLrgAsi is off the debit text
            // carries just the number, for example "N/ FRA. [00123]", while the credit text always
            // adds the customer name. A blank number empties both. Callers that set their own
            // definitions must do it after assigning the number, or this setter overwrites them.
            set
            {
                if (_cFactura != value)
                {
                    _cFactura = value;

                    if (!string.IsNullOrWhiteSpace(_cFactura))
                    {
                        if (!_lDesLrgAsi)
                            _Definicion_Debe = "N/ FRA. [" + _cFactura.Trim() + "]";
                        else
                            _Definicion_Debe = "N/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();

                        // The credit text uses the customer name from _Nombre, not the
                        // miscellaneous-customer name, so a name set through _NombreCliProVarios
                        // before the number is replaced here.
                        _Definicion_Haber = "N/ FRA. [" + _cFactura.Trim() + "] " + _Nombre.Trim();


                    }
                    else
                    {
                        _Definicion_Debe = "";
                        _Definicion_Haber = "";
                    }
                }
            }
        }

        /// <summary>
        /// Factura soporta retención
        /// </summary>
        public override bool _Retencion
        {
            get
            {
                return _lRetencion;
            }
            // Only a change does any work. It notifies, clears code and account, then derives the
            // percentage. Off gives 0. On with a customer: fiscal withholding takes percentage,
            // code and account from the customer's TipoRetencion; non-fiscal withholding uses the
            // customer's own percentage; otherwise the percentage is 0 and the account comes from
            // the "wc_retsopor" variable. On without a customer also gives 0.
            set
            {
                bool haCambiado = _lRetencion != value;

                _lRetencion = value;

                if (haCambiado)
                {
                    this.NotifyPropertyChanged("_Retencion");
                    _Retencion_Codigo = "";
                    _Retencion_Cuenta = "";

                    if (!_lRetencion)
                    {
                        _PrcRetencion = 0;
                    }
                    else
                    {
                        // _oCliente is dereferenced here on the basis that a non-blank code has
                        // already created it through the _CliPro setter.
                        if (!string.IsNullOrWhiteSpace(_cCliPro))
                        {
                            if (_oCliente._RetencionFiscal)
                            {
                                if (string.IsNullOrWhiteSpace(_oCliente._RetencionTipo))
                                    _PrcRetencion = 0;
                                else
                                {
                                    // The withholding type is chosen by assigning its _Codigo;
                                    // only after that are its percentage and the _CTA_RE_SOP
                                    // account read.
                                    var loTipoRetencion = new TipoRetencion();
                                    loTipoRetencion._Codigo = _oCliente._RetencionTipo;

                                    _PrcRetencion = loTipoRetencion._Retencion;
                                    _Retencion_Codigo = _oCliente._RetencionTipo;
                                    _Retencion_Cuenta = loTipoRetencion._CTA_RE_SOP;
                                }
                            }
                            else
                            {
                                if (_oCliente._RetencionNoFiscal)
                                {
                                    _PrcRetencion = _oCliente._RetencionNoFiscalTPC;
                                }
                                else
                                {
                                    _PrcRetencion = 0;

                                    _Retencion_Cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_retsopor"));
                                }
                            }
                        }
                        else
                        {
                            _PrcRetencion = 0;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Set to true at the start of each delivery note in the loading loop and cleared after the
        /// first non-recoverable-expense line that gets an account; the European VAT calculation
        /// adds shipping to the base only while it is true.
        /// </summary>
        private bool _lPrimeraLinea;
        /// <summary>
        /// Created lazily by _CliPro; many methods dereference it directly, so the customer code
        /// must be set before totals, forecasts or validation run.
        /// </summary>
        public Cliente _oCliente;
        private decimal _nPrcRecFinan;
        private decimal _nTotalRecFinan;
        protected int _nBanc_Cli;
        protected bool _lModoFacturaTickets;
        protected bool _lFacturaRectificativa;
        protected bool _lFacturaGenPlantillasDocumentos;

        /// <summary>
        /// Loaded in the constructor from "wc_recfinan"; receives the financial-surcharge credit
        /// line, and validation rejects an invoice with a surcharge when it is blank.
        /// </summary>
        protected string _lcCuentaRecFinan = "";

        //Lista de albaranes a facturar
        private List<obveVanTPV> _lstAlbaranesFacturar = new List<obveVanTPV>();
        protected string _cMandato = "";
        protected string _cVendedor = "";

        #region Constructores

        /// <summary>
        /// Loads the default sales, dollar-article, shipping, prompt-payment and
        /// financial-surcharge accounts and two feature flags from global variables once, when the
        /// object is created. A later change to those variables does not affect an existing
        /// generator.
        /// </summary>
        public AsientosFacturasVentaGenerador()
            : base()
        {
            _eTipoGenerador = TipoGenerador.FacturasVenta;

            _lcCtaContrapartida = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta"));
            _lcCtaContrapartidaArtDolar = Convert.ToString(EW_GLOBAL._GetVariable("wc_vdolar"));

            // With no dedicated dollar-article account, the general sales account is used, so
            // getCuentaContrapartidaLinea only reaches its last fallback when both are blank.
            if (string.IsNullOrWhiteSpace(_lcCtaContrapartidaArtDolar))
                _lcCtaContrapartidaArtDolar = _lcCtaContrapartida;

            _lcCuentaPortes = Convert.ToString(EW_GLOBAL._GetVariable("wc_portesven"));
            _lcCuentaDtoPronto = Convert.ToString(EW_GLOBAL._GetVariable("wc_vdtos"));
            _lcCuentaRecFinan = Convert.ToString(EW_GLOBAL._GetVariable("wc_recfinan"));

            _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            _llEntFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac"));
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Método de generación de facturas de vta con asiento directo a partir de parámetros de configuración pasados en un objeto de tipo ParamGenFactVenta.
        /// </summary>
        /// <param name="toCfgGenFactVenta">Objeto de tipo ParamGenFactVenta con la configuración y datos de la factura de venta a generar</param>
        /// <returns>Si ha ido bien devuelve true, si ha ido mal devuelve false y el mensaje de error estará en propiedad _Error_Message</returns>
        [ExcludeFromCodeCoverage]
        public bool _GenerarFacturaRapida(ParamGenFactVenta toCfgGenFactVenta)
        {
            // lbCambiado becomes true only when this call draws a new number from the invoice
            // sequence; the failure paths then hand that number back with
            // _Resta_Numero_Factura_Venta. A number supplied by the caller is never returned to
            // the sequence.
            bool lbCambiado = false;
            string lcValorSeriacion = "";

            // Input checks run in a fixed order: customer, VAT table, counter-account table,
            // agreement of both tables' totals, then the series. Each one sets _Error_Message and
            // returns before any generator state is reset.
            if (string.IsNullOrWhiteSpace(toCfgGenFactVenta._Cliente))
            {
                _Error_Message = "La cuenta de cliente está vacía";
                return false;
            }

            #region Compruebo obligatoriedad de datos a registrar en el generador de asientos

            if (toCfgGenFactVenta._DtTiposIva == null || toCfgGenFactVenta._DtTiposIva.Rows.Count == 0)
            {
                _Error_Message = "Los tipos de IVA de la factura no se han recibido correctamente.";
                return false;
            }
            else
            {
                // The VAT table must contain the columns "codigo" and "importe". Their amounts are
                // read as bases or as VAT-inclusive totals depending on _IvaIncluido.
                if (!toCfgGenFactVenta._DtTiposIva.Columns.Contains("codigo") || !toCfgGenFactVenta._DtTiposIva.Columns.Contains("importe"))
                {
                    _Error_Message = "El DataTable de tipos de IVA no tiene el formato correcto. Debería tener las columnas (codigo, importe).";
                    return false;
                }
            }

            if (toCfgGenFactVenta._DtContraPartidas == null || toCfgGenFactVenta._DtContraPartidas.Rows.Count == 0)
            {
                _Error_Message = "Las cuentas contrapartidas de la factura no se han recibido correctamente.";
                return false;
            }
            else
            {
                // The counter-account table must contain "cuenta" and "importe"; a "suplido"
                // column is optional and is checked further down.
                if (!toCfgGenFactVenta._DtContraPartidas.Columns.Contains("cuenta") || !toCfgGenFactVenta._DtContraPartidas.Columns.Contains("importe"))
                {
                    _Error_Message = "El DataTable de cuentas contrapartidas no tiene el formato correcto. Debería tener las columnas (cuenta, importe).";
                    return false;
                }
            }

            #endregion

            #region Compruebo el descuadre de los importes de tipos de IVA y entre los datatable recibidos

            if (this.hayDescuadreImpotesTablasConfiguracion(toCfgGenFactVenta))
            {
                // The tax label in the error message comes from the "wc_iva" variable instead of a
                // fixed word.
                string iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

                _Error_Message = "Los importes de " + iva + " no cuadran con los de las contrapartidas";
                return false;
            }

            #endregion


            #region Facturas con serie de facturas

            // A series is demanded only when no invoice number is given, because a supplied number
            // is used as it stands.
            if (_llSerFact && string.IsNullOrWhiteSpace(toCfgGenFactVenta._Factura) && string.IsNullOrWhiteSpace(toCfgGenFactVenta._SerieFra))
            {
                _Error_Message = "Está activado trabajar con series de facturas pero no ha declarado la serie de factura a la que generar la factura.";
                return false;
            }

            #endregion


            #region Acciones antes de facturar
            // The start-of-invoice addon hook runs before the generator is reset, so anything it
            // sets on this object can be cleared by the reset that follows.
            _Addons_Acciones_InicioFactura();
            #endregion


            #region Variables generales

            //Descargar cabecera
            this._DescargarDatos(true);
            // The full reset just before this line also clears the delivery-note list and the
            // due-date flags, so this object can be reused for another invoice. Direct-entry mode
            // and every assignment below must come after that reset.
            this._ModoGenerador = ModoGenerador.AsientoDirecto;
            this._ModoRepeticionFactura = false;

            _ModoFacturaTickets = toCfgGenFactVenta._TipoFactura == 2; // Factura tickets de haberse desactivado esta propiedad en la primera pasada cuando se realiza la segunda pasada para generar el asiento
                                                                       // pasará a generar factura ordinaria en vez de factura de tickets, por este motivo se debe declarar.

            _Fecha_Asiento = toCfgGenFactVenta._FechaAsiento;
            _Fecha_Factura = toCfgGenFactVenta._FechaFactura;
            // The date that due dates count from follows the company setting: operation date or
            // invoice date.
            _FechaOrigenGenvencim = EW_GLOBAL._Empresa._CalcularVencimientosFechaOperacion ? FechaOrigenGenVencim.FechaOperacion : FechaOrigenGenVencim.FechaFactura;

            if (toCfgGenFactVenta._FechaOperacion != null && toCfgGenFactVenta._FechaOperacion.HasValue)
                _Fecha_Operacion = toCfgGenFactVenta._FechaOperacion.Value;
            else
                _Fecha_Operacion = toCfgGenFactVenta._FechaFactura; // La fecha de operación si no se indica en el objeto de parámetros se queda con el valor de la fecha de factura

            // Only a positive operation number overrides the one already held by the generator.
            if (toCfgGenFactVenta._Operacion > 0)
                _Operacion = toCfgGenFactVenta._Operacion; //Nº de operación en ivrsec


            _GenerarPrev = toCfgGenFactVenta._GenerarPrev;
            _PresentarVencimientos = toCfgGenFactVenta._PresentarVencimientos;

            _ContabilizarCobroPago = toCfgGenFactVenta._ContabilizarCobro;
            _PresentarAsiento = toCfgGenFactVenta._PresentarAsiento;

            _Referencia = toCfgGenFactVenta._Referencia;


            _LinkForm = toCfgGenFactVenta._PresentarVencimientos || toCfgGenFactVenta._PresentarVencimientos || toCfgGenFactVenta._PresentarFechaBancoCobro;

            #endregion

            #region Cuenta del cliente

            // Assigning the customer here loads that customer's currency, surcharges, discount and
            // withholding. The overrides that follow can only replace those defaults because they
            // come after it.
            _CliPro = toCfgGenFactVenta._Cliente;

            // La contrapartida del asiento es el código del cliente
            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._ContrapartidaAsientos))
                _ContrapartidaAsiento = toCfgGenFactVenta._ContrapartidaAsientos;

            #endregion

            #region Número de la factura

            // Si no nos declaran el nº de factura lo sacamos de la tabla con SEQ, si nos declaran el nº de factura
            // asumiremos que lo hemos sacado de la tabla de SEQ
            if (string.IsNullOrWhiteSpace(toCfgGenFactVenta._Factura))
            {
                //Preguntar por serie de factura, si está activada en la tabla configura el número automáticamente
                lcValorSeriacion = CONTABILIDAD._Suma_Numero_Factura_Venta(this._cEmpresa, (_llSerFact ? toCfgGenFactVenta._SerieFra : ""), toCfgGenFactVenta._TipoFactura);

                // The next number is asked for per company and invoice type, and per series only
                // when series invoicing is on; an empty result is treated as failure before
                // anything is reserved in this object.
                if (String.IsNullOrWhiteSpace(lcValorSeriacion))
                {
                    _Error_Message = "Problema en la obtención del nº de factura " + ((_llSerFact && !String.IsNullOrWhiteSpace(toCfgGenFactVenta._SerieFra)) ? "para la serie de facturas '" + toCfgGenFactVenta._SerieFra + "'" : "") + ".";
                    return false;
                }

                // From here on the number was drawn by this call, so failure paths must return it.
                lbCambiado = true;

                //Si tenemos serie de factura el valor de la factura que hemos usado de referencia, a continuación le podemos añadir el valor de la serie de la factura, para reflejarlo en el asiento,
                //al hacerlo en la tabla de asientos nos organiza en la tabla de asientos por estos valores eligiendo el nº de factura más alto, si no ponemos la serie se quedaria el de la serie con el valor más alto 9 por encima de un valor mas alto de la factura numérica
                if (_llSerFact)
                {
                    // The series is placed before the drawn number, both on the generator and on
                    // the caller's parameter object, so the caller can read back the number used.
                    lcValorSeriacion = toCfgGenFactVenta._SerieFra + lcValorSeriacion;
                }

                // Actualizo el valor en ambas propiedadees
                toCfgGenFactVenta._Factura = lcValorSeriacion;
            }
            else
            {
                // A supplied number is trimmed and left-padded with spaces to 10 characters, for
                // example "123" becomes "       123".
                lcValorSeriacion = toCfgGenFactVenta._Factura.Trim().PadLeft(10, ' ');
            }

            // Assigning the number rebuilds both definitions, which is why the caller's own
            // definitions are applied only after this line.
            _Factura = lcValorSeriacion;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._DefinicionDebe))
                _Definicion_Debe = toCfgGenFactVenta._DefinicionDebe;
            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._DefinicionHaber))
                _Definicion_Haber = toCfgGenFactVenta._DefinicionHaber;

            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._Divisa))
                _Divisa = toCfgGenFactVenta._Divisa;

            // A zero exchange rate is ignored, so the rate set when the customer was assigned
            // stays.
            if (toCfgGenFactVenta._Cambio != decimal.Zero)
                _Cambio = toCfgGenFactVenta._Cambio;

            if (toCfgGenFactVenta._PrcDtoPP != null && toCfgGenFactVenta._PrcDtoPP.HasValue)
                _PrcDtoPP = toCfgGenFactVenta._PrcDtoPP.Value;

            // Assigning the percentage recalculates totals when it differs from the customer's
            // default.
            if (toCfgGenFactVenta._PrcRecFinan != null && toCfgGenFactVenta._PrcRecFinan.HasValue)
                _PrcRecFinan = toCfgGenFactVenta._PrcRecFinan.Value;

            #region Recargo de Equivalencia

            if (toCfgGenFactVenta._Recc != null && toCfgGenFactVenta._Recc.HasValue)
                _Recc = toCfgGenFactVenta._Recc.Value;

            // With _Recc active, forecasts are always generated, whatever the caller asked for.
            if (this._Recc && !this._GenerarPrev)
                this._GenerarPrev = true;

            #endregion

            #region Ivas

            // Decides below whether each VAT row's amount is a base or a VAT-inclusive total.
            _IvaIncluido = toCfgGenFactVenta._IvaIncluido;

            if (toCfgGenFactVenta._RecEquiv != null && toCfgGenFactVenta._RecEquiv.HasValue)
                _RecEquiv = toCfgGenFactVenta._RecEquiv.Value;

            #endregion

            #region Retenciones

            // The withholding settings are touched only when _AplicaRetCli has a value; otherwise
            // the customer's defaults stay and any _ConfiguracionParaRetencion is ignored. False
            // clears everything first; a configuration present afterwards switches withholding
            // back on with its own values.
            if (toCfgGenFactVenta._AplicaRetCli != null && toCfgGenFactVenta._AplicaRetCli.HasValue)
            {
                bool aplicaRetCli = toCfgGenFactVenta._AplicaRetCli.Value;

                if (aplicaRetCli == false)
                {
                    _Retencion = false;
                    _Retencion_Codigo = "";
                    _Retencion_Cuenta = "";
                    _RetencionSobreBase = false;
                    _RetencionSobreTotal = false;
                    _PrcRetencion = 0;
                }

                if (toCfgGenFactVenta._ConfiguracionParaRetencion != null &&
                    toCfgGenFactVenta._ConfiguracionParaRetencion.HasValue)
                {
                    RetencionGenFact configRetenciones = toCfgGenFactVenta._ConfiguracionParaRetencion.Value;

                    // Turning _Retencion on can make its setter derive defaults from the customer,
                    // so the explicit code, account, bases and percentage are assigned after it to
                    // overwrite them.
                    _Retencion = true;
                    _Retencion_Codigo = configRetenciones._Retencion_Codigo;
                    _Retencion_Cuenta = configRetenciones._Retencion_Cuenta;
                    _RetencionSobreBase = configRetenciones._RetencionSobreBase;
                    _RetencionSobreTotal = configRetenciones._RetencionSobreTotal;
                    _PrcRetencion = configRetenciones._PrcRetencion;
                }
            }

            #endregion

            #endregion

            #region Declaración líneas de impuestos (IVA) en _TipoIvaLineas (hasta 4 puede haber datos en esta propiedad)

            // Old VAT lines are discarded and each table row becomes one TipoIvaLinea bound to
            // this generator.
            _TipoIvaLineas.Clear();
            foreach (System.Data.DataRow dr in toCfgGenFactVenta._DtTiposIva.Rows)
            {
                TipoIvaLinea loTipoIVaLinea = new TipoIvaLinea(this);
                _TipoIvaLineas.Add(loTipoIVaLinea);

                loTipoIVaLinea._Codigo = Convert.ToString(dr["codigo"]);

                if (!toCfgGenFactVenta._IvaIncluido)
                    loTipoIVaLinea._Base = Convert.ToDecimal(dr["importe"]);
                else
                    loTipoIVaLinea._TotalIvaIncluido = Convert.ToDecimal(dr["importe"]);
            }

            #endregion

            #region Declaración de cuentes contrapartidas en _ContrapartidasLineas

            _ContrapartidasLineas.Clear();
            // Without a "suplido" column, no counter-line is flagged as a recoverable expense.
            bool lbExisteColSuplidos = toCfgGenFactVenta._DtContraPartidas.Columns.Contains("suplido");
            foreach (System.Data.DataRow dr in toCfgGenFactVenta._DtContraPartidas.Rows)
            {
                ContraPartidaLinea loContraPartida = new ContraPartidaLinea(this);
                _ContrapartidasLineas.Add(loContraPartida);

                loContraPartida._Cuenta = Convert.ToString(dr["cuenta"]);

                if (lbExisteColSuplidos)
                    loContraPartida._Suplido = Convert.ToBoolean(dr["suplido"]);

                loContraPartida._Importe = Convert.ToDecimal(dr["importe"]);
            }

            #endregion

            // Totals are recomputed once, after all VAT and counter-lines are loaded.
            this._Recalcular_Totales();

            //Hasta que no realicemos el generador de asiento con el cálculo de datos realizado 
            // no sabemos si se han producido errores al cálculo de los datos.
            //Generar antes de nada el asiento y si todo va bien hacer el resto de operaciones
            if (!_GenerarAsientoFactura_Before_Errors())
            {
                // Validation failed. If the number was drawn here, it goes back to the sequence
                // and the number is cleared so this object no longer carries it.
                if (lbCambiado)
                {
                    if (!String.IsNullOrWhiteSpace(this._Factura))
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Venta(this._cEmpresa, this._Factura);
                    }

                    this._Factura = "";
                }
                return false;
            }

            // When booking the collection, bank and date default to the parameters; the date falls
            // back to the entry date, and a blank bank falls back to "wc_ctacobroefec" and then to
            // "wc_banco". With _PresentarFechaBancoCobro a dialog lets the user choose both
            // instead.
            if (toCfgGenFactVenta._ContabilizarCobro)
            {
                bool pbAceptado = true;
                string pcNumBancoCobro = toCfgGenFactVenta._CuentaBancoCobro;
                Nullable<DateTime> pdFechaBancoCobro = toCfgGenFactVenta._FechaCobro != null && toCfgGenFactVenta._FechaCobro.HasValue ? toCfgGenFactVenta._FechaCobro : toCfgGenFactVenta._FechaAsiento;

                _ContabilizarCobroPago_Banco = pcNumBancoCobro;
                _ContabilizarCobroPago_Fecha = pdFechaBancoCobro;

                if (toCfgGenFactVenta._PresentarFechaBancoCobro)
                {

                    // Cancelling the dialog makes the whole call fail with a cancellation message,
                    // before the entry is generated.
                    if (CONTABILIDAD._Preguntar_Fecha_Banco(out pcNumBancoCobro, out pdFechaBancoCobro, this) != System.Windows.Forms.DialogResult.OK)
                    {
                        pbAceptado = false;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(pcNumBancoCobro))
                    {
                        pcNumBancoCobro = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
                        if (string.IsNullOrWhiteSpace(pcNumBancoCobro))
                            pcNumBancoCobro = Convert.ToString(EW_GLOBAL._GetVariable("wc_banco"));
                    }
                }

                if (pbAceptado)
                {
                    // The values are stored again because the dialog may have replaced the bank
                    // and date set just above.
                    this._ContabilizarCobroPago_Banco = pcNumBancoCobro;
                    this._ContabilizarCobroPago_Fecha = pdFechaBancoCobro;

                    //Hasta que no realicemos el generador de asiento con el cálculo de datos realizado 
                    // no sabemos si se han producido errores al cálculo de los datos.
                    //Generar antes de nada el asiento y si todo va bien hacer el resto de operaciones
                    if (!_Contabilizar_CobroPago_Before_Errors())
                        return false;
                }
                else
                {
                    this._Error_Message = "Usuario ha cancelado la introducción de banco/fecha para la contabilización del cobro.";
                    return false;
                }
            }


            // ------------ LLEGADOS AQUÍ SE GENERA LA FACTURA DE VENTA --------------------------

            _Error_Message = "";
            // The entry is saved here; a failure returns a drawn number in the same way as a
            // failed validation.
            if (!_GenerarAsientoFactura())
            {
                if (lbCambiado)
                {
                    if (!String.IsNullOrWhiteSpace(this._Factura))
                    {
                        CONTABILIDAD._Resta_Numero_Factura_Venta(this._cEmpresa, this._Factura);
                    }

                    this._Factura = "";
                }
                return false;
            }

            // --------------- Asiento generado ---------------
            IAsientos loAsiento = this._AsientoGenerado;

            // After saving, the entry must have more than one line and balance in company
            // currency, and also in the invoice currency when that differs; any breach returns
            // false with the difference in the message.
            if (loAsiento == null || loAsiento._Lineas.Count <= 1)
            {
                this._Error_Message = "No se ha generado el asiento de factura de venta correctamente.";
                return false;
            }

            if (loAsiento._TotalDebe - loAsiento._TotalHaber != 0)
            {
                this._Error_Message = "Asiento generado descuadrado en divisa empresa. Descuadre = " + (loAsiento._TotalDebe - loAsiento._TotalHaber).ToString();
                return false;
            }

            if (this._Divisa != this._cMonedaEmpresa && (loAsiento._TotalDebeDiv - loAsiento._TotalHaberDiv != 0))
            {
                this._Error_Message = "Asiento generado descuadrado en divisa (" + _Divisa + "). Descuadre = " + (loAsiento._TotalDebeDiv - loAsiento._TotalHaberDiv).ToString();
                return false;
            }

            // The saved entry is exposed to the caller before forecasts, collection booking and
            // display run.
            toCfgGenFactVenta._AsientoGenerado = this._AsientoGenerado;

            // Si hay giros para generar previsiones aprovechamos para generarlas.
            lcValorSeriacion = _AsientoGenerado._Lineas[0]._Asi;

            // Forecast splits come from _Giros, converted to percentages, or from _GirosPrc, which
            // wins when both are given. When the collection is booked right away, the split is
            // forced to a single zero-term instalment covering 100%. With neither list, null is
            // passed and Generar_Previsiones_Cobro uses the customer's own splits.
            if (toCfgGenFactVenta._GenerarPrev)
            {
                List<LineaGiro> lstLineaGiro = null;
                if (toCfgGenFactVenta._Giros != null && toCfgGenFactVenta._GirosPrc == null)
                {
                    //Se tiene que recibir un diccionario correcto con los giros correctos ya en %
                    List<int> lstGiros = toCfgGenFactVenta._Giros;

                    //Si es nulo, cuando el cliente tiene cobro automático o si en la tabla de giros del cliente 
                    // no hay ninguno parametrizado, aplicaremos como mínimo el primero de los giros (0)
                    if (this._ContabilizarCobroPago)
                    {
                        //Solo podemos aplicar un giro (0)
                        lstGiros = new List<int>();
                        lstGiros.Add(0);
                    }

                    lstLineaGiro = CONTABILIDAD._Giros2GirosPrc(lstGiros);
                }
                else if (toCfgGenFactVenta._GirosPrc != null)
                {
                    //Se tiene que recibir un List<LineaGiro> correcto
                    lstLineaGiro = toCfgGenFactVenta._GirosPrc;

                    if (this._ContabilizarCobroPago)
                    {
                        //Solo podemos aplicar un giro (0)
                        lstLineaGiro = new List<LineaGiro>();
                        lstLineaGiro.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
                    }
                }

                // A null total makes _GenerarPrevisiones use _TotalFacturaAsiento.
                this._GenerarPrevisiones(this._Recc, lstLineaGiro, this._Divisa, this._Cambio, null, this._Fecha_Operacion);

                if (toCfgGenFactVenta._PresentarVencimientos)
                {
                    this._AsientoGenerado._MostrarPrevisiones();
                }
            }

            if (this._Recc)
            {
                this._Actualizar_InfoRecc_RegIva();
            }


            // Collection booking runs after the forecasts because _Contabilizar_CobroPago books
            // the forecasts already stored for this invoice.
            if (toCfgGenFactVenta._ContabilizarCobro)
            {
                this._Contabilizar_CobroPago();
            }

            #region Acciones tras hacer la factura
            _Addons_Acciones_FinalFactura();
            #endregion


            #region Mostrar asiento
            // lcValorSeriacion holds the entry key read from the first saved line at this point.
            // After the entry is shown, it is loaded again by that key, and the caller gets null
            // if the reload finds no lines.
            if (toCfgGenFactVenta._PresentarAsiento)
            {
                _AsientoGenerado._Show();

                // Como se pueden haber producido desgloses en Meses, hay que volver a obtener el asiento actualizado 
                Asientos loAsientoAux = new Asientos(lcValorSeriacion, eTipoOrigenAsiento.Defecto);
                toCfgGenFactVenta._AsientoGenerado = loAsientoAux._Lineas.Count > 0 ? loAsientoAux : null;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Método de generación de facturas a partir de albaranes.
        /// </summary>
        /// <param name="toCfgGenFactVenta"></param>
        /// <returns></returns>
        public bool _GenerarFacturaRapidaAlbaranes(ParamGenFactAlbaranesVenta toCfgGenFactVenta)
        {
            // Each item of _ListaAlbaranes is read as a 10-character number followed by a
            // 2-character letter, so every item must be at least 12 characters long.
            System.Data.DataTable dtAlbaCabe = new System.Data.DataTable();
            Nullable<decimal> decCambio = 0;

            #region Comprobaciones

            // Every delivery note is checked before anything is created; the first note that is
            // missing or already invoiced stops the whole invoice.
            if (toCfgGenFactVenta._ListaAlbaranes.Count == 0)
            {
                _Error_Message = "No ha especificado ningún nº de albarán en la lista de albaranes a facturar. Debe dar valor a la propiedad _ListaAlbaranes del objeto de configuración.";
                return false;
            }

            // The inner join with the line table means a note without lines is reported as not
            // existing.
            foreach (String lcAlbaran in toCfgGenFactVenta._ListaAlbaranes)
            {
                // Obtiene el albarán
                DB.SQLExec("select distinct c.factura, c.cambio from " + DB.SQLDatabase("gestion", "c_albven") + " c "
                    + " inner join " + DB.SQLDatabase("gestion", "d_albven") + " d on c.empresa=d.empresa and c.numero=d.numero and c.letra=d.letra"
                    + " where c.empresa=" + DB.SQLString(this._cEmpresa) + " and c.numero=" + DB.SQLString(lcAlbaran.Substring(0, 10)) + " and c.letra=" + DB.SQLString(lcAlbaran.Substring(10, 2)), ref dtAlbaCabe);

                //No existe albarán
                if (dtAlbaCabe.Rows.Count == 0)
                {
                    _Error_Message = "El albarán " + lcAlbaran.Substring(10, 2).Trim() + "-" + lcAlbaran.Substring(0, 10).Trim() + " no existe, no se realizará la factura.";
                    return false;
                }

                //Ya está facturado
                if (!String.IsNullOrWhiteSpace(Convert.ToString(dtAlbaCabe.Rows[0]["factura"])))
                {
                    _Error_Message = "El albarán " + lcAlbaran.Substring(10, 2).Trim() + "-" + lcAlbaran.Substring(0, 10).Trim() + " ya está facturado, no se realizará la factura.";
                    return false;
                }

                // The exchange rate comes from the first note whose rate is non-zero; for example
                // rates 0, 1.1 and 1.2 give 1.1.
                if (decCambio == 0)
                    decCambio = Convert.ToDecimal(dtAlbaCabe.Rows[0]["cambio"]);
            }

            // If every note had a zero rate, the company-currency rate of 1 is used.
            if (decCambio == 0)
                decCambio = 1; // Cuando es moneda del sistema el cambio va a 1
                
            //En caso de haber algún número de factura declarado comprobamos que existe
            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._Factura) &&
                CONTABILIDAD._Existe_Factura_Venta(_cEmpresa, toCfgGenFactVenta._Factura.Trim().PadLeft(10), true))
            {
                this._Error_Message = "La factura " + toCfgGenFactVenta._Factura.Trim() + " ya existe, no se realizará la factura.";
                return false;
            }

            #endregion

            // The invoice itself, with its entry, is produced by obveVanFRA._Facturar; this method
            // only prepares its options and reads back the result.
            obveVanFRA fra = new obveVanFRA();

            //Guid de factura
            fra._GuidFactura = Guid.NewGuid().ToString().Trim();

            //-- Cargar albaranes --
            //Fecha
            fra._Cabecera._FechaFac = toCfgGenFactVenta._FechaFactura;

            // Tipo factura rectificativa
            fra._FacturaRectificativa = toCfgGenFactVenta._TipoFactura == 1;

            //Presentar previsiones
            fra._PresentarPrevisiones = toCfgGenFactVenta._PresentarVencimientos;

            //Contabilizar cobro directo
            fra._ContabilizarCobro = toCfgGenFactVenta._ContabilizarCobro;

            //Presentar pantalla e introducción de datos para contabilización de cobro
            fra._PresentarContabilizarCobro = fra._ContabilizarCobro ? toCfgGenFactVenta._PresentarContabilizarCobro : false;
            // The collection date and account are passed on only when the collection is booked;
            // otherwise they are null and empty.
            fra._ContabilizarCobroFecha = fra._ContabilizarCobro ? toCfgGenFactVenta._ContabilizarCobroFecha : null;
            fra._ContabilizarCobroCuenta = fra._ContabilizarCobro ? toCfgGenFactVenta._ContabilizarCobroCuenta : "";

            //Referencia
            fra._Cabecera._Referencia = toCfgGenFactVenta._Referencia;

            //Presentar pantalla de opciones de Entregas a Cuenta
            fra._PresentarEntregasACuentaCliente = toCfgGenFactVenta._PresentarEntregasACuentaCliente;

            //Número de factura
            string lcNumeroFactura = "", lcLetraFactura = "";
            if (!string.IsNullOrWhiteSpace(toCfgGenFactVenta._Factura))
            {
                if (this._llSerFact)
                {
                    // With series invoicing, the padded 10-character number is split into a
                    // 2-character letter and an 8-character number; for example "AB00000123" gives
                    // letter "AB" and number "00000123".
                    lcNumeroFactura = toCfgGenFactVenta._Factura.Trim().PadLeft(10).Substring(2, 8);
                    lcLetraFactura = toCfgGenFactVenta._Factura.Trim().PadLeft(10).Substring(0, 2);
                }
                else
                {
                    lcNumeroFactura = toCfgGenFactVenta._Factura.Trim().PadLeft(10);
                    lcLetraFactura = "";
                }
            }

            // An exchange rate given by the caller overrides the one taken from the notes.
            if (!fra._Facturar(toCfgGenFactVenta._ListaAlbaranes, lcNumeroFactura, lcLetraFactura,false,(toCfgGenFactVenta._Cambio != null && toCfgGenFactVenta._Cambio.HasValue)?toCfgGenFactVenta._Cambio:decCambio))
            {
                _Error_Message = fra._Mensaje_Error;
                return false;
            }

            if (string.IsNullOrWhiteSpace(toCfgGenFactVenta._Factura))
            {
                // When no number was given, the number that was assigned is reported back: with
                // series invoicing it is the letter followed by the number padded to 8 characters,
                // otherwise the number alone.
                toCfgGenFactVenta._Factura = (_llSerFact ? fra._Letra + fra._Numero.Trim().PadLeft(8) : fra._Numero);
            }

            // The entry is loaded by the key obveVanFRA reports; after being shown it is loaded
            // again, because the display can change it.
            Asientos loAsiento = new Asientos(fra._Asi, eTipoOrigenAsiento.Defecto);

            if (toCfgGenFactVenta._PresentarAsiento)
            {
                loAsiento._Show();
                loAsiento = new Asientos(fra._Asi, eTipoOrigenAsiento.Defecto);
            }

            toCfgGenFactVenta._AsientoGenerado = loAsiento._Lineas.Count > 0 ? loAsiento : null;

            // Releases the invoicing object's data once the entry has been read.
            fra._DescargarDatos();
            fra = null;
            return true;
        }

        /// <summary>
        /// Generar previsiones de cobro para cliente
        /// </summary>
        /// <param name="tlRecc">Recargo de equivalencia</param>
        /// <param name="tlstGiros">Lista de Giros en los que se ha de dividir el asiento para generar las previsiones</param>
        /// <param name="tcDivisa">Moneda</param>
        /// <param name="tnCambio">Cambio de la moneda de la factura</param>
        ///<param name="tnImporteTotal">Importe total sobre el cual se calculan los giros</param>
        /// <param name="tdFechaOper">Fecha de emisión de la previsión, por los importes de las letras generales</param>
        /// <returns></returns>
        [Obsolete("Método obsoleto a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice la sobrecarga de este mismo método que utiliza como parámetro para recibir los giros una List<LineaGiro>.")]
        public override bool _GenerarPrevisiones(bool tlRecc, List<int> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null)
        {
            //Para mantener activo_ el parámetro antiguo y no forzar cambios en las aplicaciones satélites actuales que utilizan este método lo mantenemos.
            //Pero con la nueva funcionalidad, este parámetro que se pasa en formato List<int> el método convertirá su contenido en List<LineaGiro>
            List<LineaGiro> lstLineaGiro = CONTABILIDAD._Giros2GirosPrc(tlstGiros);

            //Aplicamos los mismos giros para generar todos los vencimientos.
            return this._GenerarPrevisiones(tlRecc, lstLineaGiro, tcDivisa, tnCambio, tnImporteTotal, tdFechaOper);
        }

        /// <summary>
        /// Generar previsiones de cobro para cliente
        /// </summary>
        /// <param name="tlRecc">Recargo de equivalencia</param>
        /// <param name="tlstGiros">Lista de Giros en los que se ha de dividir el asiento para generar las previsiones</param>
        /// <param name="tcDivisa">Moneda</param>
        /// <param name="tnCambio">Cambio de la moneda de la factura</param>
        ///<param name="tnImporteTotal">Importe total sobre el cual se calculan los giros</param>
        /// <param name="tdFechaOper">Fecha de emisión de la previsión, por los importes de las letras generales</param>
        /// <returns></returns>
        public override bool _GenerarPrevisiones(bool tlRecc, List<LineaGiro> tlstGiros = null, string tcDivisa = "", decimal tnCambio = 1, decimal? tnImporteTotal = null, DateTime? tdFechaOper = null)
        {
            // Returns false without generating anything when forecasts already exist for this
            // invoice and period. The early return also skips the closing addon hook.
            bool lbResp = false;

            _Addons_GenerarPrevisiones(TipoExecute.Before);

            // With no currency given, the generator's currency and rate are used, and the company
            // currency at rate 1 when the generator has none; a zero rate becomes 1. A currency
            // passed in keeps the rate passed with it.
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                tcDivisa = this._Divisa;
                tnCambio = this._Cambio;

                if (string.IsNullOrWhiteSpace(tcDivisa))
                {
                    tcDivisa = this._cMonedaEmpresa;
                    tnCambio = 1;
                }

                if (tnCambio == decimal.Zero) tnCambio = 1;
            }


            // Forecasts are looked up by company, invoice number padded to 10 characters, and the
            // period derived from the invoice date.
            string cSql = "Select factura "
                        + " From " + DB.SQLDatabase("comunes", "previ_cl")
                        + " Where empresa = " + DB.SQLString(this._cEmpresa)
                        + "  and factura = " + DB.SQLString(this._Factura.Trim().PadLeft(10))
                        + "  and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(this._Fecha_Factura))
                        + " ";

            DataTable dtRetDS = new DataTable();
            // lbResp keeps the query outcome: if the lookup failed, the final && skips forecast
            // generation and the method returns false.
            lbResp = DB.SQLExec(cSql, ref dtRetDS);

            if (lbResp && dtRetDS.Rows.Count > 0)
            {
                _Error_Message = "No se generarán las previsiones de cobro, ya existen.";
                return false;
            }


            // Without an explicit total, the invoice total, including surcharges and recoverable
            // expenses, is used.
            tnImporteTotal = (tnImporteTotal == null) ? this._TotalFacturaAsiento : tnImporteTotal;

            int lnNum_Banco = 0;// Predeterminado, el que está como tal

            if (this._ModoGenerador == ModoGenerador.AsientoDirecto)
            {
                // In direct-entry mode the bank is chosen from the customer's payment form and
                // default bank, and a mandate is picked for that bank.
                lnNum_Banco = BancoPredet(this._oCliente._FormaPago, this._oCliente._Banco_Predeterminado());

                //Obtener mandato desde detalle/configuración del cliente, o en caso de no haber ninguno, alguno existente en la tabla de mandatos.
                _Mandato = Mandatos._MandatoPorDefecto(_oCliente._TRelMandatos, lnNum_Banco, this._LinkForm);
            }
            else
            {
                // In delivery-note mode the bank comes from the last note with a positive bank;
                // for example notes with banks 2, 0 and 3 give 3.
                lnNum_Banco = this._ListaAlbaranesFacturarGenerador.Where(x => x._Cabecera._Banc_Cli > 0).Select(x => x._Cabecera._Banc_Cli).LastOrDefault();

                // Bank 99 is kept as it is. A bank of 0, or a bank that the customer does not have
                // when the invoice customer differs from the notes' customer, is replaced by the
                // customer's default bank, or by 1 when that default is 0.
                if (lnNum_Banco != 99)
                {
                    // El banco del cliente, en modo albaranes albaranes tiene prioridad sobre el del declarado en el generador, 
                    // ya que el generador se rellena del mismo albarán, sobre todo si estamos trabajando con varios clientes.
                    if (lnNum_Banco == 0 || (this._ClienteAlbaranes != this._CliPro && _oCliente._Banco((lnNum_Banco.ToString().Trim())).Count == 0))
                    {
                        Dictionary<string, object> ldicBancoPredet = _oCliente._Banco_Predeterminado();
                        lnNum_Banco = Convert.ToInt32(ldicBancoPredet["codigo"]) != 0 ? Convert.ToInt32(ldicBancoPredet["codigo"]) : 1;
                    }
                }
            }

            _Banc_Cli = lnNum_Banco;

            // Only delivery-note invoicing passes the full-month option, taken from the first
            // note; direct entries pass null.
            bool? lbMesesCompletos = null;
            if (this._ModoGenerador != AsientosFacturasGenerador.ModoGenerador.AsientoDirecto)
            {
                if (this._ListaAlbaranesFacturarGenerador != null && this._ListaAlbaranesFacturarGenerador.Count > 0)
                {
                    lbMesesCompletos = this._ListaAlbaranesFacturarGenerador[0]._Cabecera._GirosMesesCompletos;
                }
            }

            // Non-fiscal withholding gets its own forecast: one 100% zero-term instalment for the
            // withheld amount, marked through the last argument. The main forecast then covers the
            // rest; for example a total of 1210 with 100 withheld gives forecasts of 100 and 1110.
            if (_Retencion && _TotalRetencion != 0 && _TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.NoFiscal)
            {
                lbResp = Generar_Previsiones_Cobro(tlRecc,
                                                    tcDivisa,
                                                    tnCambio,
                                                    _TotalRetencion,
                                                    lnNum_Banco,
                                                    new List<LineaGiro>() { new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 } },
                                                    tdFechaOper,
                                                    lbMesesCompletos,
                                                    true);
                //restamos el importe de la retención a la previsión total
                tnImporteTotal = tnImporteTotal - _TotalRetencion; 
            }

            lbResp = lbResp && Generar_Previsiones_Cobro(tlRecc,
                                                        tcDivisa,
                                                        tnCambio,
                                                        tnImporteTotal.Value,
                                                        lnNum_Banco,
                                                        tlstGiros,
                                                        tdFechaOper,
                                                        lbMesesCompletos);

            _Addons_GenerarPrevisiones(TipoExecute.After);
            return lbResp;
        }

        /// <summary>
        /// Comprueba si se puede declarar cliente varios
        /// </summary>
        /// <returns></returns>
        public override bool _PermitirDeclararCliProVarios()
        {
            // Both customer code and invoice number must exist before miscellaneous-customer data
            // is allowed. The nationality and withholding checks run only in direct-entry mode.
            if (string.IsNullOrWhiteSpace(this._CliPro))
            {
                _Error_Message = "Antes de introducir CIF y NOMBRE para clientes varios debe declarar el código de cliente al que se va a hacer la factura.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(this._Factura))
            {
                _Error_Message = "Antes de introducir CIF y NOMBRE para clientes varios debe declarar el nº de factura.";
                return false;
            }

            if (this._ModoGenerador == ModoGenerador.AsientoDirecto)
            {
                int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                // Non-national customers are still allowed when _Solucion is at most 1 or
                // "wn_AsesorContable" is positive.
                bool lbGestionAsesor = (EW_GLOBAL._Solucion <= 1 || lnAsesorContable > 0);
                if (this._oCliente._TipoCliente != Cliente.TipoCliente.Nacional && !lbGestionAsesor)
                {
                    _Error_Message = "La opción de clientes varios es exclusiva para clientes nacionales.";
                    return false;
                }

                if (this._oCliente._RetencionFiscal)
                {
                    _Error_Message = "La opción de clientes varios es exclusiva para clientes sin retenciones.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// En modo factura directa debe recuperar el cambio en base al cliente
        /// </summary>
        /// <param name="tcMoneda"></param>
        /// <returns></returns>
        public override decimal _ObtenerCambioAsientoGenerador(string tcMoneda)
        {
            // With a customer, the customer's agreed rate for the invoice date is used, even for
            // the company currency. Without one, the company currency returns 1 and any other
            // currency returns its latest quotation at the invoice date.
            decimal lnRespuesta = 0;

            if (!string.IsNullOrWhiteSpace(this._CliPro))
            {
                lnRespuesta = this._oCliente._CambioPactado(tcMoneda, this._Fecha_Factura);
            }
            else
            {
                if (tcMoneda == this._cMonedaEmpresa)
                    return 1;

                lnRespuesta = Divisa._Ultima_Cotizacion(tcMoneda, this._Fecha_Factura);
            }

            return lnRespuesta;
        }

        public override bool _HayArtSinRetencionEnAlba()
        {
            // Returns true as soon as any delivery-note line's article has _Retencion set, leaving
            // both loops; lines without an article are skipped, and no notes gives false.
            if (this._ListaAlbaranesFacturarGenerador.Count == 0) return false;

            bool lbHayArtSinRetencion = false;

            foreach (obveVanTPV loAlbaranFacturar in this._ListaAlbaranesFacturarGenerador)
            {
                foreach (obveVanLinTPV loAlbaranLinea in loAlbaranFacturar._Lineas)
                {
                    if (!string.IsNullOrWhiteSpace(loAlbaranLinea._Articulo))
                    {
                        if (loAlbaranLinea._oArticulo._Retencion)
                        {
                            lbHayArtSinRetencion = true;
                        }

                        // The article object loaded for the check is dropped from the line once
                        // its flag has been read.
                        loAlbaranLinea._oArticulo = null;

                        if (lbHayArtSinRetencion)
                            break;
                    }
                }

                if (lbHayArtSinRetencion)
                    break;
            }

            return lbHayArtSinRetencion;
        }

        public override void _ImportePrevisionesGeneradas(out decimal tnTotalPrevisiones, out bool tlTodasContabilizadas)
        {
            // Both outputs start at 0 and false. If the invoice has a number but no forecast loads
            // for it, the method returns with those values.
            tnTotalPrevisiones = 0;
            tlTodasContabilizadas = false;

            PrevisionCobro loPrevCobro = new PrevisionCobro(this._cEmpresa,FUNCTIONS._PeriodoPrevision(this._Fecha_Factura),this._Factura,1,0,0);

            if (!String.IsNullOrWhiteSpace(this._Factura)
                && string.IsNullOrWhiteSpace(loPrevCobro._Factura))
                return;


            List<PrevisionCobro> loLstPrevisiones = loPrevCobro._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
            tnTotalPrevisiones = loLstPrevisiones.Sum(x => x._Importe);
            // True when no non-zero forecast lacks an entry key; an empty list therefore gives a
            // total of 0 and true.
            tlTodasContabilizadas = loLstPrevisiones.Where(x => string.IsNullOrWhiteSpace(x._Asi) && x._Importe != 0).Count() == 0;

        }

        private string ContrapartidaCuentaEntrega(obveVanLinTPV toobveVanLinTPV)
        {
            // Applies only when "wl_fac_ent_cli" is on and the line has no article but does have
            // an account; otherwise the caller falls back to its usual account.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fac_ent_cli")) == false ||
                !string.IsNullOrWhiteSpace(toobveVanLinTPV._Articulo) ||
                string.IsNullOrWhiteSpace(toobveVanLinTPV._Cuenta))
            {
                return "";
            }

            string lcCuenta = string.Empty;

            string lcCuentaEntrega = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEnt"));
            // este parametro guarda la cuenta completa de entregas los tres primeros digitos s el movimiento en si (40000 por ejemplo)
            // si no viene cuenta se debe dejar vacio en el parametro
            if (!string.IsNullOrWhiteSpace(lcCuentaEntrega) && lcCuentaEntrega.Length > 3)
            {
                // Only the first three characters of the configured account are kept as a prefix;
                // for example "1234567" gives "123", so a line account "12300001" is returned and
                // "45600001" gives "". A configured value of three characters or fewer disables
                // the match.
                lcCuentaEntrega = lcCuentaEntrega.Substring(0, 3);
            }
            else
            {
                lcCuentaEntrega = string.Empty;
            }

            if (!string.IsNullOrWhiteSpace(lcCuentaEntrega) && toobveVanLinTPV._Cuenta.StartsWith(lcCuentaEntrega))
            {
                lcCuenta = toobveVanLinTPV._Cuenta;
            }

            return lcCuenta;
        }

        // -- Nueva factura directa, método tomado de obveVanFRA._Factualb_CargarDatosAlbaranes_A_Generador
        public override bool _Factualb_CargarDatosAlbaranes_A_Generador()
        {
            // Reads the VAT-type, family and recoverable-expense tables into dictionaries keyed by
            // code, then turns every VAT-typed line of every delivery note into VAT buckets and
            // counter-entries. Shipping, withholding, prompt-payment discount and rounding are
            // handled afterwards. Total recalculation stays suspended until the end, so partial
            // data never reaches the totals.
            System.Data.DataTable loTiposIva = new System.Data.DataTable();
            DataRow ldicTipoIva = null;

            System.Data.DataTable loFamilias = new System.Data.DataTable();
            DataRow ldicFamilias = null;

            System.Data.DataTable ltbSuplidos = new System.Data.DataTable();
            DataRow ldicSuplidos = null;

            bool lbRespContraPoblado = false;
            bool lb_P_VERDE = false;
            bool lb_Moneda_Albaran_Moneda_Factura = false;
            bool lb_PV_Inc_PV_Res = false;
            bool lbSoloPV = false;
            bool lbIVAIncluidoPortes = false, lbPP = false;

            decimal lnTotFactura = 0;
            decimal lnImporte = 0;
            decimal lnImporteIva = 0;
            decimal lnTipoIva = 0;
            decimal lnPuntoVerde = 0;
            decimal lnPuntoVerdeCtvaluacion = 0;
            decimal lnTotal_RetVarios = 0;
            decimal lnTotBaseIvaSinDtoPp = 0;
            decimal lnTotalDtoPpCalc = 0;
            decimal lnImportePortes = 0, lnImporteIvaPortes = 0;

            string lcAuxiliar = "";
            string lcCodigoBarrasArticulo = "";
            string lcCta = "";
            string lcCtaPuntoVerde = "";
            string lcTipoIvaPortes = "";
            string lcFamilia = "";
            string lcCodigoSuplido = "";
            // Default account for recoverable expenses, used when the article's concept has no
            // account of its own.
            string lcCuentaSuplidos = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctasuplidos"));
            // The customer's own counter-account, when set, takes precedence over account, family
            // or default accounts for every ordinary line.
            string lcCtaContrapartidaCliente = this._oCliente._Contrapartida;

            // Amounts come from the company-currency fields when multi-currency is off, the
            // invoice has no currency, or the currency is the company's; otherwise the currency
            // fields are used.
            lb_Moneda_Albaran_Moneda_Factura = !this._llDivisa || String.IsNullOrWhiteSpace(this._Divisa) || (this._Divisa == this._cMonedaEmpresa);
            // Punto verde amounts are handled only in company currency; lb_PV_Inc_PV_Res also
            // needs _llIm_Art_Resu.
            lb_P_VERDE = this._llPVerde && lb_Moneda_Albaran_Moneda_Factura;
            lb_PV_Inc_PV_Res = (this._llPVerde && this._llIm_Art_Resu) && lb_Moneda_Albaran_Moneda_Factura;

            DB.SQLExec("select codigo,iva,recarg from " + DB.SQLDatabase("gestion", "tipo_iva"), ref loTiposIva);
            var liciva = FUNCTIONS.DataTable2Dictionary(loTiposIva, "codigo");

            DB.SQLExec("select codigo, cta_venta from " + DB.SQLDatabase("gestion", "familias"), ref loFamilias);
            var lifamilias = FUNCTIONS.DataTable2Dictionary(loFamilias, "codigo");

            //Sacar la cuenta relacionada con en el parametro del concepto de suplido.
            DB.SQLExec("select codigo, cuenta from " + DB.SQLDatabase("comunes", "suplidos"), ref ltbSuplidos);
            var lifsuplidos = FUNCTIONS.DataTable2Dictionary(ltbSuplidos, "codigo");

            // The opening addon hook runs after the lookup tables are read and before the internal
            // lists are emptied.
            _Addons_Factualb_CargarDatosAlbaranes_A_Generador(TipoExecute.Before);

            // Vaciado de listas locales
            this.Vaciar_Listas_Internas();

            // Desactivar la actualización de totales al generador de asiento hasta que realicemos todos los cálculos
            this._NoRecalcularTotales = true;

            //Lista de las cuentas contrapartida.
            var llstContraPartidas = new List<Tuple<string, bool, Decimal, Decimal>>();
            // Used only when an invoice is repeated, to recompute each note's withholding under
            // _RepefacCondiRetencion.
            var loRetencion = new brinoria.docsven.Retencion();

            // The per-article withholding check is made only for fiscal withholding; otherwise the
            // flag stays false.
            _HayArtSinRetencionEnAlbaranes = _TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.Fiscal ? this._HayArtSinRetencionEnAlba() : false;

            // Shipping is totalled once for all notes before the loop, because the European VAT
            // calculation reads _PortesImporte while lines are processed.
            this.Calcular_Datos_Portes(ref lnImportePortes, ref lnImporteIvaPortes, ref lcTipoIvaPortes, ref lbIVAIncluidoPortes, ref lbPP, liciva);

            _PortesImporte = lnImportePortes;
            _PortesImporteIvaInc = lnImporteIvaPortes;
            _PortesIncluir_ProntoPago = lbPP;
            _PortesIva_Incluido = lbIVAIncluidoPortes;
            _PortesTipo_Iva = lcTipoIvaPortes;

            foreach (obveVanTPV loEditAlbaran in this._ListaAlbaranesFacturarGenerador)
            {
                // Lines without a VAT type are left out completely: they add neither VAT nor
                // counter-entries.
                IEnumerable<obveVanLinTPV> lstQLineasFactura = from x in loEditAlbaran._Lineas where !string.IsNullOrWhiteSpace(x._TipoIva) select x;
                // Resetting per note means shipping can be added to the first line of each note in
                // the European VAT calculation.
                _lPrimeraLinea = true;

                foreach (obveVanLinTPV loEditAlbaranLinea in lstQLineasFactura)
                {
                    #region Declarar por tipos de IVA importes
                    if (!loEditAlbaranLinea._Suplido)
                    {
                        // lcCodigoBarrasArticulo holds the line's _TipoIvaPV, the VAT type used
                        // for its punto verde.
                        lcAuxiliar = loEditAlbaranLinea._TipoIva;
                        lcCodigoBarrasArticulo = loEditAlbaranLinea._TipoIvaPV;

                        lnImporteIva = lb_Moneda_Albaran_Moneda_Factura == true ? loEditAlbaranLinea._ImporteIva : loEditAlbaranLinea._ImporteDivisaIva;
                        
                        // With VAT included, the base is derived from the line's _ImporteIva using
                        // the VAT rate, plus the surcharge rate when _lReqEquiv and _llRecIvaInc
                        // are both set; a code missing from the table uses rate 0.
                        if (this._IvaIncluido)
                        {
                            if (liciva.TryGetValue(lcAuxiliar, out ldicTipoIva))
                                lnTipoIva = Convert.ToDecimal(ldicTipoIva["iva"]) + (_lReqEquiv && _llRecIvaInc ? Convert.ToDecimal(ldicTipoIva["recarg"]) : 0);
                            else
                                lnTipoIva = 0;
                            lnImporte = FUNCTIONS._Calcular_Base(lnImporteIva, lnTipoIva);
                        }
                        else
                        {
                            lnImporte = lb_Moneda_Albaran_Moneda_Factura == true ? loEditAlbaranLinea._Importe : loEditAlbaranLinea._ImporteDivisa;
                        }

                        // Punto Verde
                        lbSoloPV = lb_P_VERDE && (!lb_PV_Inc_PV_Res || String.IsNullOrWhiteSpace(lcCodigoBarrasArticulo));

                        lnPuntoVerde = lb_P_VERDE == true ? loEditAlbaranLinea._PuntoVerde : 0;

                        if (lnPuntoVerde != 0)
                        {
                            if (lbSoloPV)
                            {
                                // busca el tipo del material
                                if (liciva.TryGetValue(lcAuxiliar, out ldicTipoIva))
                                    lnTipoIva = Convert.ToDecimal(ldicTipoIva["iva"]) + (_lReqEquiv && _llRecIvaInc ? Convert.ToDecimal(ldicTipoIva["recarg"]) : 0);
                                else
                                    lnTipoIva = 0;
                            }
                            else
                            {
                                // busca el tipo del punto verde
                                if (liciva.TryGetValue(lcCodigoBarrasArticulo, out ldicTipoIva))
                                    lnTipoIva = Convert.ToDecimal(ldicTipoIva["iva"]) + (_lReqEquiv && _llRecIvaInc ? Convert.ToDecimal(ldicTipoIva["recarg"]) : 0);
                                else
                                    lnTipoIva = 0;
                            }

                            // Gross punto verde is the amount times (1 + rate/100), rounded to the
                            // currency's decimals; for example 2.00 at 21% gives 2.42.
                            lnPuntoVerdeCtvaluacion = FUNCTIONS._Round(lnPuntoVerde * (1M + lnTipoIva / 100M), this._oDivisa._Decimales);
                        }
                        else
                            lnPuntoVerdeCtvaluacion = 0;

                        // Running total of bases including punto verde, used later as the base
                        // before prompt-payment discount.
                        lnTotFactura += lnImporte + (lb_P_VERDE == true ? lnPuntoVerde : 0);

                        if (!string.IsNullOrWhiteSpace(lcAuxiliar))
                        {
                            // The line's base and VAT go to the bucket for its own type, with the
                            // punto verde added when it is charged at that type.
                            this.Factualb_Anadir_TipoIva(lcAuxiliar, (lnImporte + (lbSoloPV == true ? lnPuntoVerde : 0)), false, (lnImporteIva + (lbSoloPV == true ? lnPuntoVerdeCtvaluacion : 0)));
                        }

                        if (lb_P_VERDE == true && lb_PV_Inc_PV_Res == true && !string.IsNullOrWhiteSpace(lcCodigoBarrasArticulo) && lnPuntoVerde != 0)
                        {
                            // A punto verde with its own type goes into a separate bucket for that
                            // type.
                            this.Factualb_Anadir_TipoIva(lcCodigoBarrasArticulo, lnPuntoVerde, false, (lnPuntoVerdeCtvaluacion));
                        }
                    }
                    else
                    {
                        // Recoverable-expense lines carry no VAT; their amount is only posted as a
                        // counter-entry.
                        lnImporte = lb_Moneda_Albaran_Moneda_Factura == true ? loEditAlbaranLinea._Importe : loEditAlbaranLinea._ImporteDivisa;
                    }
                    #endregion
                    #region Declarar línea de contrapartida
                    if (loEditAlbaranLinea._Suplido)
                    {
                        // Se aplica la cuenta de suplidos.
                        lcCta = lcCuentaSuplidos;

                        // The article's concept decides the account when it has one in the
                        // recoverable-expense table; otherwise the default account stays.
                        if (!String.IsNullOrWhiteSpace(loEditAlbaranLinea._Articulo))
                        {
                            lcCodigoSuplido = loEditAlbaranLinea._oArticulo._ConceptoSuplidos;
                            loEditAlbaranLinea._oArticulo = null;

                            if (lifsuplidos.TryGetValue(lcCodigoSuplido, out ldicSuplidos))
                            {
                                if (!String.IsNullOrWhiteSpace(Convert.ToString(ldicSuplidos["cuenta"])))
                                {
                                    lcCta = Convert.ToString(ldicSuplidos["cuenta"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Counter-account order for ordinary lines: payments-on-account account,
                        // then the customer counter-account, then, for type 2 articles or lines
                        // without an article, the line account through
                        // getCuentaContrapartidaLinea, and for other articles the family's sales
                        // account or the general sales account.
                        string lcCtaEnt = ContrapartidaCuentaEntrega(loEditAlbaranLinea);

                        if (string.IsNullOrWhiteSpace(lcCtaEnt))
                        {
                            lcCta = lcCtaContrapartidaCliente;
                        }
                        else
                        {
                            lcCta = lcCtaEnt;
                        }

                        if (string.IsNullOrWhiteSpace(lcCta))
                        {
                            if (!string.IsNullOrWhiteSpace(loEditAlbaranLinea._Articulo))
                            {
                                if (loEditAlbaranLinea._oArticulo._Tipo == 2) //Artículo Dolar
                                {
                                    lcCta = getCuentaContrapartidaLinea(loEditAlbaranLinea);
                                }
                                else
                                {
                                    lcFamilia = loEditAlbaranLinea._oArticulo._Familia;
                                    loEditAlbaranLinea._oArticulo = null;

                                    if (lifamilias.TryGetValue(lcFamilia, out ldicFamilias))
                                        lcCta = Convert.ToString(ldicFamilias["cta_venta"]);
                                    else
                                        lcCta = "";

                                    if (string.IsNullOrWhiteSpace(lcCta))
                                        lcCta = _lcCtaContrapartida;
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(loEditAlbaranLinea._TipoIva))
                            {
                                lcCta = getCuentaContrapartidaLinea(loEditAlbaranLinea);
                            }
                        }
                    }//Fin de suplido.

                    // Lines that end up with no account still added their VAT above but produce no
                    // counter-entry.
                    if (!String.IsNullOrWhiteSpace(lcCta))
                    {
                        lnTotalDtoPpCalc = 0;

                        if (!loEditAlbaranLinea._Suplido)
                        {
                            // Adds the notional VAT computed for exempt European types to this
                            // line's counter-entry amount.
                            lnTotalDtoPpCalc = _Factualb_CargarDatosAlbaranes_A_Generador_IVAEuropeo(loEditAlbaranLinea, liciva, lcAuxiliar);

                            // After the first ordinary line with an account, shipping is no longer
                            // added in the European VAT calculation.
                            _lPrimeraLinea = false;

                            // The counter-entry base includes the punto verde unless it is posted
                            // to the account of a separate punto verde article.
                            lnTotBaseIvaSinDtoPp = lnImporte + (lb_P_VERDE == true && (lb_PV_Inc_PV_Res == false || (lb_PV_Inc_PV_Res == true && String.IsNullOrWhiteSpace(loEditAlbaranLinea._oArticulo._PVerdeArticulo))) ? lnPuntoVerde : 0);
                        }
                        else
                        {
                            lnTotBaseIvaSinDtoPp = lnImporte;
                        }

                        // Tuple items read later: account, recoverable-expense flag, base amount,
                        // and the extra amount that is rounded separately.
                        this.Factualb_Anadir_Contrapartida(llstContraPartidas, lcCta, lnTotBaseIvaSinDtoPp, loEditAlbaranLinea._Suplido, lnTotalDtoPpCalc);


                        // A punto verde with its own article is posted to that article's family
                        // sales account, or to the general sales account when the family has none.
                        if (!loEditAlbaranLinea._Suplido && lb_P_VERDE == true && lb_PV_Inc_PV_Res == true && lnPuntoVerde != 0 && !String.IsNullOrWhiteSpace(loEditAlbaranLinea._oArticulo._PVerdeArticulo))
                        {
                            Articulo oPV = new Articulo(loEditAlbaranLinea._oArticulo._PVerdeArticulo, "", "");
                            lcFamilia = oPV._Familia;
                            if (lifamilias.TryGetValue(lcFamilia, out ldicFamilias))
                                lcCtaPuntoVerde = Convert.ToString(ldicFamilias["cta_venta"]);
                            else
                                lcCtaPuntoVerde = "";

                            if (string.IsNullOrWhiteSpace(lcCtaPuntoVerde))
                                lcCtaPuntoVerde = _lcCtaContrapartida;

                            this.Factualb_Anadir_Contrapartida(llstContraPartidas, lcCtaPuntoVerde, lnPuntoVerde, false, 0);
                        }

                        loEditAlbaranLinea._oArticulo = null;
                    }//Fin de comprobar que la cuenta de contrapartida no sea vacía.
                    #endregion
                }


                #region Total retención
                if (_Retencion && _PrcRetencion != 0 && this._HayArtSinRetencionEnAlbaranes)
                {
                    // Normal invoicing takes each note's stored withholding; a repeated invoice
                    // recomputes it from the note under _RepefacCondiRetencion.
                    lnTotal_RetVarios += !this._ModoRepeticionFactura ? loEditAlbaran._Pie._RetencionDoc : loRetencion._Calcular_Retencion(loEditAlbaran, this._RepefacCondiRetencion);
                }
                #endregion

            }//Fin del bucle que recorre la lista de albaranes.

            #region Cálculo de la base antes de proceder al cálculo del prontipago para guardar su valor.
            // With VAT included, each bucket's base is derived again from its accumulated gross
            // _ImpIvaInc_Auxi, so the bucket is not a sum of separately derived line bases.
            if (this._IvaIncluido)
            {
                foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas)
                {
                    lnTipoIva = loTipoIva._PrcIva + (_lReqEquiv && _llRecIvaInc ? loTipoIva._PrcRecEquiv : 0);
                    loTipoIva._Base = FUNCTIONS._Calcular_Base(loTipoIva._ImpIvaInc_Auxi, lnTipoIva);
                }
            }

            // Stored for _Recalcular_Totales, which uses it instead of a percentage-based
            // withholding when articles are flagged.
            if (_Retencion && _HayArtSinRetencionEnAlbaranes && lnTotal_RetVarios != 0)
            {
                // Guardamos el dato para que posteriormente se proceda al cálculo de la retención
                this._TotalRetencionAlbaranes = lnTotal_RetVarios;
            }

            // calcula la base del capítulo de portes
            if (this._PortesImporte != 0)
            {
                // Shipping included in prompt-payment discount is added to the running total and
                // to its VAT bucket before the discount runs, so it is discounted too. Its
                // counter-entry is added whenever shipping is non-zero, even without a VAT type.
                if (this._PortesIncluir_ProntoPago && !string.IsNullOrWhiteSpace(this._PortesTipo_Iva))
                {
                    lnTotFactura += this._PortesImporte;

                    if (!this._IvaIncluido)
                    {
                        this.Factualb_Anadir_TipoIva(this._PortesTipo_Iva, this._PortesImporte, false, this._PortesImporteIvaInc);
                    }
                    else
                    {
                        this.Factualb_Anadir_TipoIva(this._PortesTipo_Iva, this._PortesImporteIvaInc, true, this._PortesImporteIvaInc);
                    }
                }

                this.Factualb_Anadir_Contrapartida(llstContraPartidas, this._lcCuentaPortes, this._PortesImporte, false, 0);
            }
            #endregion

            #region Calcular el descuento pronto pago

            decimal lnTotalDtoPp = 0;
            if (this._PrcDtoPP != 0)
            {
                foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas)
                {
                    // Discount is rounded per bucket and subtracted from the base; for example a
                    // base of 200.00 at 2% gives a discount of 4.00 and a base of 196.00.
                    decimal dtoPP = FUNCTIONS._Round(loTipoIva._Base * this._PrcDtoPP / 100, this._oDivisa._Decimales);
                    lnTotalDtoPp += dtoPP;
                    lnImporte = FUNCTIONS._Round(loTipoIva._Base - dtoPP, this._oDivisa._Decimales);
                    loTipoIva._Base = lnImporte;
                }

                this._TotalDtoPP = lnTotalDtoPp;
            }
            // With no discount and VAT included, each base is rounded and the bucket's VAT is
            // adjusted so base, VAT and included surcharge add up to the gross exactly; for
            // example base 8.26, VAT 1.73 and gross 10.00 leave a difference of -0.01, making the
            // VAT 1.74.
            if (this._PrcDtoPP == 0 && _IvaIncluido)
            {
                lnTotFactura = 0;
                decimal _lnTotalRecargo = 0;
                foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas)
                {
                    lnTipoIva = loTipoIva._PrcIva + (_lReqEquiv && _llRecIvaInc ? loTipoIva._PrcRecEquiv : 0);
                    loTipoIva._Base = FUNCTIONS._Round(FUNCTIONS._Calcular_Base(loTipoIva._ImpIvaInc_Auxi, lnTipoIva), this._oDivisa._Decimales);

                    if (this._llRecIvaInc && this._lReqEquiv)
                        _lnTotalRecargo = loTipoIva._TotalRecEquiv;
                    else
                        _lnTotalRecargo = 0.0M;

                    decimal diferenciaBase = loTipoIva._Base + loTipoIva._TotalIva + _lnTotalRecargo - loTipoIva._ImpIvaInc_Auxi;

                    if (diferenciaBase != 0)
                        loTipoIva._TotalIva = FUNCTIONS._Round(loTipoIva._TotalIva - diferenciaBase, this._oDivisa._Decimales);

                    lnTotFactura += loTipoIva._Base;
                }
            }

            // In the discount case this is the total before the discount was taken; in the
            // VAT-included case without discount it is the sum of the rounded bases.
            _TotalBaseAntesPP = lnTotFactura;

            // calcula la base del capítulo de portes
            if (this._PortesImporte != 0
                && !this._PortesIncluir_ProntoPago
                && !string.IsNullOrWhiteSpace(this._PortesTipo_Iva))
            {
                if (!this._PortesIva_Incluido)
                {
                    this.Factualb_Anadir_TipoIva(this._PortesTipo_Iva, this._PortesImporte, false, this._PortesImporteIvaInc);
                }
                else
                {
                    this.Factualb_Anadir_TipoIva(this._PortesTipo_Iva, this._PortesImporteIvaInc, true, this._PortesImporteIvaInc);
                }
            }
            #endregion

            #region Registro de las contrapartidas

            //Registrar el resultado del bucle en el objeto _ContrapartidasLineas
            decimal lnTotalApuntesCPs = 0, lnTotalApuntesCPsRedondeados = 0;
            decimal lnTotalDtoPpRedondeoFinal = 0;
            decimal lnTotalImportePorApunte;
            int iCont = 0;

            // Each tuple becomes a counter-line whose amount is the base, rounded only when VAT is
            // included, plus the separately rounded extra amount.
            foreach (Tuple<string, bool, Decimal, Decimal> loContraPartida in llstContraPartidas)
            {
                iCont = iCont + 1;

                ContraPartidaLinea loNuevaContrapartida = new ContraPartidaLinea(this);
                loNuevaContrapartida._Cuenta = loContraPartida.Item1;

                if (this._IvaIncluido)
                    lnTotalImportePorApunte = FUNCTIONS._Round(loContraPartida.Item3, this._oDivisa._Decimales);
                else
                    lnTotalImportePorApunte = loContraPartida.Item3;

                loNuevaContrapartida._Importe = lnTotalImportePorApunte + FUNCTIONS._Round(loContraPartida.Item4, this._oDivisa._Decimales);
                lnTotalApuntesCPs += loContraPartida.Item4;
                lnTotalApuntesCPsRedondeados += FUNCTIONS._Round(loContraPartida.Item4, this._oDivisa._Decimales);

                // On the last line, a gap of exactly 0.01 between the rounded total of the extra
                // amounts and the sum of their rounded values is added to it; for example three
                // extras of 0.333 round to 0.99 while their total rounds to 1.00, so the last line
                // gets +0.01.
                if (iCont == llstContraPartidas.Count)
                {
                    lnTotalApuntesCPs = FUNCTIONS._Round(lnTotalApuntesCPs, this._oDivisa._Decimales);
                    lnTotalDtoPpRedondeoFinal = Math.Abs(lnTotalApuntesCPs) - Math.Abs(lnTotalApuntesCPsRedondeados);

                    if (Math.Abs(lnTotalDtoPpRedondeoFinal).CompareTo(0.01M) == 0)
                        loNuevaContrapartida._Importe += lnTotalDtoPpRedondeoFinal;
                }

                loNuevaContrapartida._Suplido = loContraPartida.Item2;

                this._ContrapartidasLineas.Add(loNuevaContrapartida);
            }

            //Si no se han declarado cuentas contrapartida para los albaranes en el generador de factura declararemos la cuenta de contrapartida general de venta
            if (llstContraPartidas.Count == 0)
            {
                ContraPartidaLinea loNuevaContrapartida = new ContraPartidaLinea(this);
                loNuevaContrapartida._Cuenta = this._lcCtaContrapartida;
                loNuevaContrapartida._Importe = 0;
                this._ContrapartidasLineas.Add(loNuevaContrapartida);
            }
            #endregion

            // Activar la actualización de totales al generador de asiento ahora que hemos hecho todos los cálculos
            this._NoRecalcularTotales = false;
            // Totals are recalculated once, after turning recalculation back on, now that all
            // buckets and counter-lines are in place.
            this._Recalcular_Totales();

            _Addons_Factualb_CargarDatosAlbaranes_A_Generador(TipoExecute.After);

            return lbRespContraPoblado;
        }

        private decimal _Factualb_CargarDatosAlbaranes_A_Generador_IVAEuropeo(obveVanLinTPV toLineaAlbaran, Dictionary<string, DataRow> toDicTipoIva, string tcTipoIva)
        {
            // Acts only when the line's VAT type matches a bucket that has a code, a positive rate
            // and the exempt flag. The line base, plus shipping on the first line, before or after
            // discount depending on _PortesIncluir_ProntoPago, is taxed at the VAT rate plus the
            // surcharge when the line's customer has it; the result is returned unrounded.
            // Example: 100 with 10 discountable shipping at 2% gives 107.80, which at 21% returns
            // 22.638.
            decimal lnTotalDtoPPCalc = 0;

            if
            (
                (from x in this._lisTipoIvaLineas
                 where !string.IsNullOrWhiteSpace(x._Codigo) && x._Codigo == tcTipoIva && x._PrcIva > 0 && x._IvaExento == true
                 select x).Count() > 0
            )
            {
                DataRow dr = null;
                decimal lnBase = 0;
                decimal lnTipoIva = 0;


                lnBase = (this._llDivisa == true && this._Divisa != _cMonedaEmpresa) == true ? toLineaAlbaran._ImporteDivisa : toLineaAlbaran._Importe;

                //Sumar a la base el valor de los portes ya que no habra ningún tipo de descuento sobre ellos.
                if (this._PortesImporte != 0 && this._PortesIncluir_ProntoPago == true && this._lPrimeraLinea == true)
                {
                    lnBase = FUNCTIONS._Round(lnBase + this._PortesImporte, this._oDivisa._Decimales);
                }

                if (this._PrcDtoPP != 0)
                {
                    decimal dtoPP = FUNCTIONS._Round(lnBase * this._PrcDtoPP / 100, this._oDivisa._Decimales);
                    lnBase = FUNCTIONS._Round(lnBase - dtoPP, this._oDivisa._Decimales);
                }

                if (this._PortesImporte != 0 && this._PortesIncluir_ProntoPago == false && this._lPrimeraLinea == true)
                {
                    lnBase = FUNCTIONS._Round(lnBase + this._PortesImporte, this._oDivisa._Decimales);
                }

                bool lbRecargo = false;
                // A Cliente is loaded and disposed for every qualifying line to read that line
                // customer's surcharge setting.
                using (Cliente oClient = new Cliente(toLineaAlbaran._Cliente))
                {
                    lbRecargo = oClient._Recargo;
                }
                
                if (toDicTipoIva.TryGetValue(tcTipoIva, out dr))
                {
                    lnTipoIva = Convert.ToDecimal(dr["iva"]) + (lbRecargo == true ? Convert.ToDecimal(dr["recarg"]) : 0);
                }
                else
                    lnTipoIva = 0;

                lnTotalDtoPPCalc += lnBase * (lnTipoIva / 100);
            }

            return lnTotalDtoPPCalc;
        }

        public override bool _GenerarAsientoFactura_Before_Warnings()
        {
            // Addon checks before, base checks, then addon checks after; the first false stops the
            // sequence.
            _Warning_Message = "";

            // Acciones de los addons
            if (!_Addons_GenerarAsientoFactura_Before_Warnings(TipoExecute.Before))
                return false;

            // Las comprobaciones a nivel de aplicación
            if (!base._GenerarAsientoFactura_Before_Warnings())
                return false;



            // Acciones de los addons
            if (!_Addons_GenerarAsientoFactura_Before_Warnings(TipoExecute.After))
                return false;
            return true;
        }


        public override bool _GenerarAsientoFactura_Before_Errors()
        {
            _Error_Message = "";


            // Acciones de los addons
            if (!_Addons_GenerarAsientoFactura_Before_Errors(TipoExecute.Before))
                return false;
            #region Comprobación número factura

            // With series invoicing, a number of at least 10 characters whose characters 2 to 9
            // are blank is rejected; for example "AB" followed by eight spaces. Shorter numbers
            // skip this check.
            if (_llSerFact && _Factura.Length >= 10 && string.IsNullOrWhiteSpace(_Factura.Substring(2, 8)))
            {
                _Error_Message = "No ha declarado número de factura.";
                return false;
            }

            #endregion

            if (!base._GenerarAsientoFactura_Before_Errors())
                return false;


            #region Comprobación número factura

            // The last argument tells the existence check whether the invoice comes from delivery
            // notes.
            if (CONTABILIDAD._Existe_Factura_Venta(this._cEmpresa, this._Factura, _ModoGenerador == ModoGenerador.FacturacionAlbaranes))
            {
                _Error_Message = "La factura de venta '" + this._Factura + "' ya existe, introduzca otro número de factura.";
                return false;
            }

            #endregion


            if (string.IsNullOrWhiteSpace(this._CliPro))
            {
                _Error_Message = "No ha declarado el código cliente al que realizar la factura.";
                return false;
            }


            #region Comprobar parametrización de cada tipo de IVA declarado para la factura

            string lcCtaAux = "";
            string lcRecEqui = "";
            string lcCodigoTipoIVA = "";

            // Only buckets with a code need a VAT account, and a surcharge account when they carry
            // surcharge.
            foreach (TipoIvaLinea loTipoIva in this._TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)))
            {
                if (string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Rep))
                {
                    _Error_Message = "No está declarada la cuenta contable de " + _lcIva + " repercutido en el tipo de " + _lcIva + " '" + loTipoIva._Codigo + "' en el mantenimiento de tipos de " + _lcIva + ".";
                    return false;
                }

                if (loTipoIva._TotalRecEquiv != 0 && string.IsNullOrWhiteSpace(loTipoIva._Cta_Re_Rep))
                {
                    _Error_Message = "No está declarada la cuenta contable de recargo de equivalencia repercutido en el tipo de " + _lcIva + " '" + loTipoIva._Codigo + "' en el mantenimiento de tipos de " + _lcIva + ".";
                    return false;
                }

                // With _Recc, the cash-criterion accounts for the type must resolve; a failure
                // there returns false with whatever message that method set.
                if (this._Recc)
                {
                    //Recuperar la cuenta del iva solo a nivel de aclaración
                    lcCodigoTipoIVA = "";
                    lcCtaAux = "";
                    lcRecEqui = "";

                    if (!this.Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta.IVARepercutido, this._Fecha_Factura, loTipoIva._Codigo, loTipoIva._TotalRecEquiv, false, out lcCtaAux, out lcRecEqui, out lcCodigoTipoIVA))
                        return false;
                }
            }

            if (_TotalRecFinan != 0 && string.IsNullOrWhiteSpace(this._lcCuentaRecFinan))
            {
                _Error_Message = "La factura que se dispone a realizar '" + this._Factura.Trim() + "' tiene recargo financiero pero en la configuración de empresa no está declarada la cuenta contable de recargo financiero.";
                return false;
            }

            string lcIvaDesc = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            // Accounts that are filled in must exist in the chart of accounts; the surcharge
            // account is checked only when the invoice carries surcharge.
            foreach (TipoIvaLinea loTipoIva in this._TipoIvaLineas)
            {
                if (!string.IsNullOrWhiteSpace(loTipoIva._Cta_Iv_Rep) && !CONTABILIDAD._Cuenta_Existe(loTipoIva._Cta_Iv_Rep))
                {
                    _Error_Message = "La cuenta contable de " + lcIvaDesc + " repercutido '" + loTipoIva._Cta_Iv_Rep + "' no existe.";
                    return false;
                }

                if (this._RecEquiv && this._TotalRecEquiv != 0 && !string.IsNullOrWhiteSpace(loTipoIva._Cta_Re_Rep) && !CONTABILIDAD._Cuenta_Existe(loTipoIva._Cta_Re_Rep))
                {
                    _Error_Message = "La cuenta contable de recargo repercutido '" + loTipoIva._Cta_Re_Rep + "' no existe.";
                    return false;
                }
            }

            #endregion


            #region Comprobación de las contrapartidas y asiento inversor en facturas rectificativas

            // Payments on account are captured only for delivery-note invoices in company currency
            // that have no payments already taken from the notes, are not collection or template
            // invoices, and have no withholding.
            if (this._llEntFac
                && this._Divisa == this._cMonedaEmpresa
                && this._ModoGenerador == ModoGenerador.FacturacionAlbaranes
                && this._EntregasAlbaranes == 0 // Cuando se factura por albaranes el que genera la factura es el que recalcula los importes y crea el asiento
                && !this._FacturandoCobroPago
                && !this._FacturaGenPlantillasDocumentos
                && this._TotalRetencion == 0) // en factura rectificativa no hay que actualiar nada
            {
                this.EntregasCliPro_CaptarEntregas();
            }
            #endregion


            // Acciones de los addons
            if (!_Addons_GenerarAsientoFactura_Before_Errors(TipoExecute.After))
                return false;

            return true;
        }

        /// <summary>
        /// Recalcula el total del prontopago, el vencimiento, el vencimiento IVA + Venciminento, sin factura, etc.
        /// </summary>
        public override void _Recalcular_Totales()
        {
            // Does nothing while loading is in progress. The base class first computes bases, VAT
            // and surcharge; this method then adds withholding, financial surcharge and
            // recoverable expenses to _TotalFacturaAsiento.
            if (this._NoRecalcularTotales)
                return;

            base._Recalcular_Totales();

            decimal lnRetencion = 0;
            decimal lnTotalBase = 0;
            if (this._Retencion && this._PrcRetencion != 0)
            {
                // Withholding is worked out from a percentage for direct entries, for non-fiscal
                // withholding, and for delivery notes without flagged articles; otherwise the
                // amount summed from the notes is used.
                if (this._ModoGenerador == ModoGenerador.AsientoDirecto
                    || this._TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.NoFiscal
                    || (this._ModoGenerador == ModoGenerador.FacturacionAlbaranes && !this._HayArtSinRetencionEnAlbaranes)) // ratencion aplicada sobre total, vamos viendo en las variables externas
                {
                    if (this._RetencionSobreBase)
                    {
                        // When subject and non-subject VAT types are mixed, the non-subject base
                        // is left out; for example base 1000 with 200 non-subject at 15% withholds
                        // 120.
                        lnTotalBase = this._nTotalBaseIva - ((this._NumTiposIVaSujetos > 0 && this._NumTiposNoIVaSujetos > 0) ? this._nTotalBaseIvaNoSujeto : 0);

                        if (this._ModoGenerador == ModoGenerador.FacturacionAlbaranes &&
                            this._TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.NoFiscal &&
                            this._PortesIva_Incluido)
                        {
                            // Shipping is removed from the base for non-fiscal withholding on
                            // delivery notes when it was entered with VAT included.
                            lnTotalBase = lnTotalBase - this._PortesImporte;
                        }

                        this._TotalBaseCalcRetencion = lnTotalBase;
                        lnRetencion = FUNCTIONS._Round(lnTotalBase * this._PrcRetencion / 100, this._oDivisa._Decimales);
                    }
                    else if (this._RetencionSobreTotal)
                    {
                        lnTotalBase = this._TotalBaseIva + this._TotalIva + this._TotalRecEquiv - ((this._NumTiposIVaSujetos > 0 && this._NumTiposNoIVaSujetos > 0) ? (this._TotalBaseIvaNoSujeto - this._TotalCuotaIvaNoSujeto - this._TotalCuotaRecargoNoSujeto) : 0);

                        this._TotalBaseCalcRetencion = lnTotalBase;
                        lnRetencion = FUNCTIONS._Round(lnTotalBase * this._PrcRetencion / 100, this._oDivisa._Decimales);
                    }
                }
                else // es retención fisicalización y de albaranes
                {
                    // The base is derived back from the notes' amount; for example 15 withheld at
                    // 15% gives a base of 100. The outer check guarantees the percentage is not
                    // zero.
                    this._TotalBaseCalcRetencion = FUNCTIONS._Round(this._TotalRetencionAlbaranes * 100 / this._PrcRetencion, this._oDivisa._Decimales);
                    lnRetencion = this._TotalRetencionAlbaranes;
                }
            }
            else // Factura sin retención
            {
                this._TotalBaseCalcRetencion = 0;
                lnRetencion = 0;
            }

            this._TotalRetencion = lnRetencion;
            // Only fiscal withholding reduces the invoice total; for example 1000 base, 210 VAT
            // and 150 fiscal withholding give 1060. Non-fiscal withholding becomes its own
            // forecast instead.
            this._TotalFacturaAsiento = this._TotalBaseIva + this._TotalIva + this._TotalRecEquiv - (this._TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.Fiscal ? this._TotalRetencion : 0);

            // ------ Calcula el recargo financiero

            if (this._TotalBaseIva == 0 || this._PrcRecFinan == 0)
            {
                this._TotalRecFinan = 0;
            }
            else
            {
                // On delivery notes, shipping not subject to discount is left out of the surcharge
                // base; for example 1000 base, 50 such shipping and 2% give 19.00.
                decimal lnBase = this._TotalBaseIva;
                if (this._ModoGenerador == ModoGenerador.FacturacionAlbaranes && !this._PortesIncluir_ProntoPago)
                {
                    lnBase = lnBase - this._PortesImporte;
                }

                this._TotalRecFinan = FUNCTIONS._Round((lnBase) * this._PrcRecFinan / 100, this._oDivisa._Decimales);
            }

            this._TotalFacturaAsiento += this._TotalRecFinan;

            // importe total de la factura + el recargo financiero + el total de los suplidos.
            this._TotalFacturaAsiento += this._TotalSuplidos;
        }

        /// <summary>
        /// Descarga de datos
        /// </summary>
        /// <param name="tlDescargarTodo">Debe descargar otra información fuera de la pestaña</param>
        public override void _DescargarDatos(bool tlDescargarTodo = false)
        {
            // Datos Albaranes a facturar
            this._ListaAlbaranesFacturarGenerador.Clear();

            // Datos de facturación
            this._PrcRecFinan = 0;
            // Clears this class's own invoice data before the base reset. The due-date flags are
            // reset only on a full reset, so due dates then count from the invoice date.
            this._TotalRecFinan = 0;
            this._Banc_Cli = 0;
            this._Mandato = "";

            this._ModoFacturaTickets = false;
            _FacturaRectificativa = false;
            _RepefacCondiRetencion.Clear();

            base._DescargarDatos(tlDescargarTodo);

            if (tlDescargarTodo)
            {
                this._VencimPorFechaAsiento = false;
                this._VencimPorFechaFactura = true;
                this._VencimPorFechaOperacion = false;
            }
        }

        /// <summary>
        /// Genera los datos de la factura en los albaranes a facturar
        /// </summary>
        /// <returns></returns>
        public override bool _ActualizarFacturaEnAlbaranes()
        {
            // The entry key is read from the first saved line; without it no delivery note is
            // touched and the method fails.
            bool lbResp = true;
            bool lbRespUpdate = false;

            this._Addons_Actualizar_Factura_Albaranes(TipoExecute.Before);

            string lcAsiento = "";
            if (this._AsientoGenerado != null && this._AsientoGenerado._Lineas.Count > 0)
            {
                lcAsiento = this._AsientoGenerado._Lineas[0]._Asi;
            }

            if (!string.IsNullOrWhiteSpace(lcAsiento))
            {
                // Every note is updated even after a failure, and the result is true only if all
                // updates succeed. The invoice customer is written to the notes only when it
                // differs from theirs.
                foreach (obveVanTPV loAlbaranFacturar in this._ListaAlbaranesFacturarGenerador)
                {
                    lbRespUpdate = loAlbaranFacturar._Actualizar_Campo_Factura(this._Factura, this._Fecha_Factura, lcAsiento, ((this._CliPro != this._ClienteAlbaranes) ? this._CliPro : ""), this._ModoFacturaTickets);
                    lbResp &= lbRespUpdate;
                }

                if (!lbResp)
                {
                    this._Error_Message = "No se pudo actualizar los datos de la factura (número, fecha, etc.) en la cabecera de los albaranes de venta a facturar.";
                }
            }
            else
            {
                lbResp = false;
                this._Error_Message = "No se ha podido detectar el campo ASI del asiento de la factura para actualizarlo en la cabecera de los albaranes.";
            }

            this._Addons_Actualizar_Factura_Albaranes(TipoExecute.After);
            return lbResp;
        }

        /// <summary>
        /// Opens the form without waiting and links it to this generator in both directions, so the
        /// form edits this same object.
        /// </summary>
        public override bool _Show()
        {
            // Crear el formulario de facturas de venta
            brinoria.contabilidad.Form.frmAsientosFacturasVentasGenerador loFormFactura = new Form.frmAsientosFacturasVentasGenerador();
            loFormFactura._AsientosFacturasGenerador = this;
            loFormFactura._AsientosFacturasGenerador._LinkForm = true;
            loFormFactura._AsientosFacturasGenerador._LinkFormGenerador = true;
            ((AsientosFacturasGenerador)loFormFactura._AsientosFacturasGenerador)._oFormGenerador = loFormFactura;
            loFormFactura.Show();

            return true;
        }

        /// <summary>
        /// Modal version; returns true only when the form closes with OK, and the form is disposed
        /// afterwards.
        /// </summary>
        public override bool _ShowDialog()
        {
            bool lbResp = false;

            using (brinoria.contabilidad.Form.frmAsientosFacturasVentasGenerador loFormFactura = new Form.frmAsientosFacturasVentasGenerador())
            {
                // Crear el formulario de facturas de venta
                loFormFactura._AsientosFacturasGenerador = this;
                loFormFactura._AsientosFacturasGenerador._LinkForm = true;
                loFormFactura._AsientosFacturasGenerador._LinkFormGenerador = true;
                ((AsientosFacturasGenerador)loFormFactura._AsientosFacturasGenerador)._oFormGenerador = loFormFactura;

                if (loFormFactura.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    lbResp = true;
                }
            }

            return lbResp;
        }

        /// <summary>
        /// Generar el asiento de la factura
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public override bool _GenerarAsientoFactura()
        {
            // The entry is built in this order: customer debit line; ordinary then
            // recoverable-expense counter-lines; VAT and surcharge credit lines; prompt-payment
            // debit; financial surcharge credit; fiscal withholding debit; exempt VAT record;
            // payments on account. It is then balanced and saved, and failures are logged.
            bool lbResp = true;

            _Error_Message = _Warning_Message = "";
            _Error_Num = _Warning_Num = 0;

            #region Acciones previas de los Addons
            // An addon can cancel the generation before any entry is created.
            if (!this._Addons_GenerarAsientoFactura(TipoExecute.Before, false))
            {
                return false;
            }
            #endregion


            // A missing GUID is generated here, so the entry and the forecasts created later share
            // the same value.
            if (string.IsNullOrWhiteSpace(this._GuidFactura))
                _GuidFactura = Guid.NewGuid().ToString().Trim();


            Asientos loAsiento = new Asientos();
            loAsiento._New(this._cEmpresa, eTipoOrigenAsiento.GeneradorVentas);

            loAsiento._Fecha = this._Fecha_Asiento;
            loAsiento._Factura = this._Factura;
            loAsiento._GuidFactura = this._GuidFactura;

            loAsiento._Divisa = this._Divisa;
            loAsiento._Cambio = this._Cambio;
            loAsiento._CuentaContrapartidaAsiento = this._ContrapartidaAsiento;
            loAsiento._Cif = this._CifCliProVarios;
            loAsiento._Nombre = this._NombreCliProVarios;
            loAsiento._Referencia = this._Referencia;

            // Linea del debe
            // _CliPro debemos pasar la cuenta del cliente "_CliPro" y nos buscara direccion rep.postal, si hubiera cif codigo contrapartida, o lo que corresponda
            // _TotalFacturaAsiento a apuntar al debe del cliente en divisa de la empresa/origen o divisa
            // _Definicion_Debe para el concepto del apunte al debe del cliente
            Asiento_NuevaLinea(loAsiento, this._CliPro, this._Definicion_Debe, this._TotalFacturaAsiento, Asientos.DebeHaber.Debe);

            if (_Operacion > 0)
                loAsiento._Operacion = _Operacion; //Nº de operación en ivrsec

            // Añadir a la clase los registros contrapartida(s)
            foreach (ContraPartidaLinea loSuplido in this._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && !x._Suplido))
            {
                loSuplido._AsientoLinea._oAsiento = loAsiento;
                loSuplido._AsientoLinea._Definicion = this._Definicion_Haber;

                loAsiento._AddLinea(loSuplido._AsientoLinea);
            }

            foreach (ContraPartidaLinea loSuplido in this._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && x._Suplido))
            {
                loSuplido._AsientoLinea._oAsiento = loAsiento;
                loSuplido._AsientoLinea._Definicion = this._Definicion_Haber;

                loAsiento._AddLinea(loSuplido._AsientoLinea);
            }

            // Linea del haber - IVA con las cuentas de los parámetros del iva
            // debemos pasar el código del iva (lcTipoIvaCodigo), la base (_nTotalBaseIva), el porcentaje del recargo financiero
            // para generar el asiento del iva repercutido(_TotalIva) (361) y la del recargo financiero:_TotalRecFinan (760)

            string lcCuentaIvaRepercutido = "";
            string lcCuentaReIvaRepercutido = "";
            string lcCodigoTipoIva = "";

            int lnLineaGenerada = 0;
            foreach (TipoIvaLinea loTipoIva in _TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)))
            {
                if (loTipoIva._IvaExento == false)
                {
                    lcCuentaIvaRepercutido = loTipoIva._Cta_Iv_Rep; // Cuenta del Iva
                    lcCuentaReIvaRepercutido = loTipoIva._Cta_Re_Rep; // Cuenta del recargo Iva

                    lcCodigoTipoIva = "";

                    if (this._Recc)
                    {
                        //Recuperar la cuenta del iva solo a nivel de aclaración
                        Obtener_Cuentas_IvaRecEquiv_CriterioCaja(eTipoCuenta.IVARepercutido, this._Fecha_Factura, loTipoIva._Codigo, loTipoIva._TotalRecEquiv, false, out lcCuentaIvaRepercutido, out lcCuentaReIvaRepercutido, out lcCodigoTipoIva);
                    }

                    AsientosLinea loAsientoLinea = Asiento_NuevaLinea(loAsiento, lcCuentaIvaRepercutido, this._Definicion_Haber, loTipoIva._TotalIva, Asientos.DebeHaber.Haber);
                    // The financial surcharge is attached only to the VAT record of the first
                    // generated VAT line.
                    this.AsientoFacturaLinea_AñadirRegIva(loAsientoLinea, loTipoIva, 0, null, "", (lnLineaGenerada == 0 ? this._TotalRecFinan : 0), 0, false);

                    lnLineaGenerada++;

                    // A surcharge line is added when the bucket carries surcharge, and also with a
                    // zero amount when the customer has surcharge, the type is flagged _Iva0, and
                    // a surcharge account exists.
                    if (loTipoIva._TotalRecEquiv != 0 || (this._oCliente._Recargo == true && loTipoIva._Iva0 == true && loTipoIva._TotalRecEquiv == 0 && !string.IsNullOrWhiteSpace(lcCuentaReIvaRepercutido)))
                    {
                        Asiento_NuevaLinea(loAsiento, lcCuentaReIvaRepercutido, this._Definicion_Haber, loTipoIva._TotalRecEquiv, Asientos.DebeHaber.Haber);
                    }
                }

            }

            // Creamos las líneas para el pronto pago
            // debemos pasar el importe total del descuento de pronto pago calculado en esta clase antes de cualquier acción _TotalDtoPP
            // generamos la linea al debe para domiciliar la cuenta a la 699 y al haber para sacar la cuenta original
            if (this._TotalDtoPP != 0)
            {
                Asiento_NuevaLinea(loAsiento, this._lcCuentaDtoPronto, this._Definicion_Haber, this._TotalDtoPP, Asientos.DebeHaber.Debe);
            }

            // Creamos las líneas para el recargo financiero
            // debemos pasar el importe total del recargo financiero calculado en esta clase antes de cualquier acción _TotalRecFinan
            // generamos la línea al haber en la cuenta de recargo financiero
            if (this._TotalRecFinan != 0)
            {
                Asiento_NuevaLinea(loAsiento, this._lcCuentaRecFinan, this._Definicion_Haber, this._TotalRecFinan, Asientos.DebeHaber.Haber);
            }

            // Only fiscal withholding is posted in the entry; non-fiscal withholding appears only
            // as a forecast.
            if (this._TotalRetencion != 0 && this._TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.Fiscal)
            {
                AsientosLinea loAsientoLinea = Asiento_NuevaLinea(loAsiento, this._Retencion_Cuenta, this._Definicion_Haber, this._TotalRetencion, Asientos.DebeHaber.Debe);
                AsientoFacturaLinea_AñadirRegRetencion(loAsientoLinea, this._CliPro, eTipoCuenta.RetencionSoportada);
            }

            // Only the first exempt bucket with a code is recorded.
            if ((from x in _TipoIvaLineas where !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento select x).Count() > 0)
            {
                TipoIvaLinea linea = ((from x in _TipoIvaLineas where !string.IsNullOrWhiteSpace(x._Codigo) && x._IvaExento select x).FirstOrDefault());
                this.AsientoFacturaLinea_AñadirRegIvaExento(loAsiento, linea);
            }

            // Si el cliente tiene entregas a cuenta, y llegados aquí pasa en primer lugar por EntregasCliPro_Captar_Entregas y se generan las entregas
            if (_llEntFac
            && this._Divisa == this._cMonedaEmpresa
            && this._ModoGenerador == ModoGenerador.FacturacionAlbaranes
            && this._EntregasAlbaranes == 0
            && !this._FacturandoCobroPago
            && !this._FacturaGenPlantillasDocumentos)
            {
                this.EntregasCliPro_Aplicar_EnAsientoFactura(loAsiento);
            }

            // Entries with VAT included are balanced through Cuadrar_Asiento to absorb rounding
            // differences.
            if (_IvaIncluido == true)
            {
                Cuadrar_Asiento(loAsiento);
            }

            if (this._llDivisa == true && !string.IsNullOrWhiteSpace(this._Divisa) && this._Divisa != this._cMonedaEmpresa)
            {
                Revisar_Descuadre_Asiento_MonedaEmpresa(loAsiento);
            }

            // On success the entry is kept in _AsientoGenerado and payments on account are
            // settled; on failure nothing is kept.
            lbResp = loAsiento._Save();

            if (lbResp)
            {
                this._AsientoGenerado = loAsiento;

                // Una vez ha sido guardado el asiento, se procede a liquidar las entregas a cuenta
                if (_llEntFac && this._Divisa == this._cMonedaEmpresa && this._ModoGenerador == ModoGenerador.FacturacionAlbaranes && this._EntregasAlbaranes == 0)
                    this._EntregasCliProLiquidadas = this.EntregasCliPro_Liquidar_Aplicadas_A_Factura();
            }
            else
            {
                // The message shown to the user keeps line breaks, while the log entry replaces
                // them with " - " so it fits on one line.
                string lcErrAsi = loAsiento._Mensaje_Error;
                if (!string.IsNullOrWhiteSpace(lcErrAsi))
                {
                    lcErrAsi = lcErrAsi + Environment.NewLine + Environment.NewLine + "No se ha podido generar el asiento de la factura " + this._Factura.Trim() + ".";
                }
                else
                {
                    lcErrAsi = "No se ha podido generar el asiento de la factura " + this._Factura.Trim() + ", error no determinado.";
                }

                this._Error_Message = lcErrAsi;

                lcErrAsi = lcErrAsi.Replace(Environment.NewLine + Environment.NewLine, " - ");
                lcErrAsi = lcErrAsi.Replace(Environment.NewLine, " - ");

                DB.Escribir_En_Log_Error(DB.Modo_Registro.SIEMPRE, null, "ASIENTO FRA. VTA. NO GENERADO, FACTURA (" + this._Factura.Trim() + "): " + lcErrAsi.Replace(Environment.NewLine, "--"));
            }

            // Acciones de los Addons
            this._Addons_GenerarAsientoFactura(TipoExecute.After, lbResp);

            return lbResp;
        }

        /// <summary>
        /// Generar cobro de una factura que ya existe
        /// </summary>
        /// <returns></returns>
        public override bool _Contabilizar_CobroPago()
        {
            // If no forecast for this company and invoice number loads, there is nothing to book
            // and the method returns true without running the closing addon hook.
            bool lbResp = false;
            this._Addons_Contabilizar_CobroPago(TipoExecute.Before, false);

            PrevisionCobro loPreviCobro = new PrevisionCobro(this._cEmpresa,FUNCTIONS._PeriodoPrevision(this._Fecha_Factura),this._Factura,1,0,0);

            if (loPreviCobro._Empresa != this._cEmpresa ||
                loPreviCobro._Factura != this._Factura)
                return true;

            List<PrevisionCobro> loLstPrevisiones = loPreviCobro._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
            lbResp = true;
            foreach (PrevisionCobro loPrevision in loLstPrevisiones)
            {
                // Only forecasts flagged for booking are booked. Company-currency forecasts use
                // their stored amount and rate; foreign ones use the currency amount and the
                // latest quotation at the booking date, or the stored rate when that quotation is
                // 0 or 1.
                if (loPrevision._ContabCob)
                {
                    bool lbMonedaEmpresa = !this._llDivisa || (string.IsNullOrWhiteSpace(loPrevision._Divisa) || loPrevision._Divisa == this._cMonedaEmpresa);

                    decimal lnNewCambio = 0;
                    if (lbMonedaEmpresa)
                    {
                        lnNewCambio = loPrevision._Cambio;
                    }
                    else
                    {
                        lnNewCambio = Divisa._Ultima_Cotizacion(loPrevision._Divisa, this._ContabilizarCobroPago_Fecha.Value);

                        if (lnNewCambio == 0 || lnNewCambio == 1)
                            lnNewCambio = loPrevision._Cambio;
                    }

                    if (this._LinkForm)
                        loPrevision._Mostrar_Mensajes = true;

                    // Every forecast is booked, and the result is false if any one of them fails.
                    lbResp &= loPrevision._Contabilizar(_ContabilizarCobroPago_Banco, this._ContabilizarCobroPago_Fecha.Value, lbMonedaEmpresa ? loPrevision._Importe : loPrevision._ImporteDiv, lnNewCambio);
                }
            }

            _Addons_Contabilizar_CobroPago(TipoExecute.After, lbResp);

            return lbResp;
        }

        /// <summary>
        /// Cargar extensiones personalizadas para el generador de asientos de factura de venta.
        /// </summary>
        protected override void _Addons_Cargar()
        {
            // Addons are loaded once per generator, and only when the addon system has any loaded;
            // the key "asientosfacturasventa" selects the sales-invoice extensions.
            if (!AddonsController.Instance.AddonsManager.HasAddonsLoaded())
            {
                return;
            }

            if (this._Addons.Count > 0)
            {
                return;
            }

            AddonsController.Instance.Commands.CargarExtensionesAsientosFactura(this, "asientosfacturasventa");
        }


        /// <summary>
        /// Metodo que determina si se puede cambiar la divisa o no.
        /// </summary>
        /// <returns></returns>
        protected override bool CambioDivisaPermitir(string tcNewDivisa, out string lcMensaje)
        {
            bool lbResp = true;
            lcMensaje = "";

            // The base class rules run first; a financial surcharge then also blocks the currency
            // change.
            lbResp = base.CambioDivisaPermitir(tcNewDivisa, out lcMensaje);

            if (lbResp && this._TotalRecFinan != 0)
            {
                lcMensaje = "Hay datos monetarios cargados en el generador de asientos de factura." + Environment.NewLine +
                            "No es posible cambiar la divisa.";
                return false;
            }
            return lbResp;
        }

        protected override System.Data.DataTable Factualb_Obtener_TiposIva_Albaranes()
        {
            // Returns an empty table when there is no customer or no delivery note. Otherwise it
            // lists the distinct non-blank VAT types of the notes' non-recoverable-expense lines.
            System.Data.DataTable loRespuesta = new System.Data.DataTable();

            if (string.IsNullOrWhiteSpace(this._CliPro))
                return loRespuesta;

            if (this._ListaAlbaranesFacturarGenerador.Count == 0)
                return loRespuesta;

            string lcAuxAlbaran = "";
            foreach (obveVanTPV loAlbaranFacturar in this._ListaAlbaranesFacturarGenerador)
            {
                // Builds one "(numero=... and letra=...)" clause per note joined by " or ", then
                // removes the trailing " or ".
                lcAuxAlbaran += "(numero=" + DB.SQLString(loAlbaranFacturar._Numero) + " and letra=" + DB.SQLString(loAlbaranFacturar._Letra) + ") or ";
            }

            if (!string.IsNullOrWhiteSpace(lcAuxAlbaran))
            {
                lcAuxAlbaran = lcAuxAlbaran.Substring(0, lcAuxAlbaran.Length - (" or ".Length));
            }

            DB.SQLExec("select distinct tipo_iva from " + DB.SQLDatabase("gestion", "d_albven") + " where empresa=" + DB.SQLString(this._cEmpresa) + " "
            + (!string.IsNullOrWhiteSpace(lcAuxAlbaran) ? " and (" + lcAuxAlbaran + ")" : "")
            + " and tipo_iva!=' ' and suplido=" + DB.SQLFalse(), ref loRespuesta);

            return loRespuesta;
        }

        protected override int obtenerTipoCliPro()
        {
            return (int)_oCliente._TipoCliente;
        }

        protected override bool validarDecimales()
        {
            if (!base.validarDecimales())
                return false;

            // Decimals come from the generator's currency, or from the company currency when none
            // is set; for example 12.345 with 2 decimals fails the check.
            int decimales = 0;
            if (this._oDivisa == null || string.IsNullOrWhiteSpace(this._oDivisa._Codigo))
            {
                Divisa oDivisa = new Divisa(_cMonedaEmpresa);
                decimales = Convert.ToInt32(oDivisa._Decimales);
            }
            else
            {
                decimales = Convert.ToInt32(this._oDivisa._Decimales);
            }
            if (_TotalRecFinan != 0 && _TotalRecFinan - FUNCTIONS._Round(_TotalRecFinan, decimales) != 0)
            {
                _Error_Message = string.Format("El importe total del recargo financiero ({0}) no está redondeado a {1} decimales tal como indica la moneda de la empresa.", _TotalRecFinan, decimales);
                return false;
            }

            if (this._TotalRetencion != 0 && this._TipoRetFiscNoFisc == TipoRetencionFiscNoFisc.Fiscal && _TotalRetencion - FUNCTIONS._Round(_TotalRetencion, decimales) != 0)
            {
                _Error_Message = string.Format("El importe total de la retención ({0}) no está redondeado a {1} decimales tal como indica la moneda de la empresa.", _TotalRetencion, decimales);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Para recuperar la cuenta a apuntar en la linea de asiento 
        /// de facturación, si las líneas de albarán tienen ya la cuenta declarada la cogerá tal cual,
        /// si no tiene declarada la cuenta tomará la contrapartida dolar en caso de tenerla declarada en el mantenimiento de la familia,
        /// si no la tiene declarada tomar la cuenta de contrapartida de ventas anteriormente declarada.
        /// </summary>
        /// <param name="toLineaAlbaran">Linea del albarán de donde recuperar los datos.</param>
        /// <returns>Cuenta en la que imputar el asiento de facturación.</returns>
        private string getCuentaContrapartidaLinea(obveVanLinTPV toLineaAlbaran)
        {
            // Because the constructor already falls back to the sales account, the last step here
            // is reached only when both default accounts are blank.
            string lcCuenta = "";

            lcCuenta = toLineaAlbaran._Cuenta;

            if (String.IsNullOrWhiteSpace(lcCuenta))
            {
                lcCuenta = this._lcCtaContrapartidaArtDolar;
                if (String.IsNullOrWhiteSpace(lcCuenta))
                {
                    lcCuenta = this._lcCtaContrapartida;
                }
            }

            return lcCuenta;
        }

        /// <summary>
        /// Cuadra el asiento de la factura: el descuadre entre el total debe y el total haber (en moneda de la empresa o en divisa)
        /// se imputa al haber de la última línea cuya cuenta empieza por el mismo prefijo que la cuenta de contrapartida de ventas
        /// (sin contar la cuenta de descuento pronto pago) y, si no la hay, se resta del debe de la línea del cliente.
        ///</summary>
        private void Cuadrar_Asiento(brinoria.interficies.IAsientos toAsiento)
        {
            // Works in company currency when multi-currency is off or the invoice is in the
            // company currency, and in the invoice currency otherwise.
            bool lbDivisaOriginal = !this._llDivisa || (!string.IsNullOrWhiteSpace(this._Divisa) && this._Divisa == this._cMonedaEmpresa);
            decimal lnDescuadre = lbDivisaOriginal ? toAsiento._TotalDebe - toAsiento._TotalHaber : toAsiento._TotalDebeDiv - toAsiento._TotalHaberDiv;

            if (lnDescuadre != 0)
            {
                // The sales account must have at least two characters. Lines with shorter accounts
                // and the prompt-payment account are never used to absorb the difference; for
                // example debit 121.00 against credit 120.99 adds 0.01 to the last matching line's
                // credit.
                string lcPrefijoCVentas = this._lcCtaContrapartida.Trim().Substring(0, 2);
                var lastOrDefault = toAsiento._Lineas.Where(lnlinia => lnlinia._Cuenta.Trim().Length > 1
                && lnlinia._Cuenta.Trim().Substring(0, 2) == lcPrefijoCVentas && lnlinia._Cuenta != this._lcCuentaDtoPronto).LastOrDefault();

                if (lastOrDefault != null)
                {
                    if (lbDivisaOriginal)
                        lastOrDefault._Haber += lnDescuadre;
                    else
                        lastOrDefault._HaberDiv += lnDescuadre;

                    return;
                }

                var FirstOrDefault = toAsiento._Lineas.Where(lnlinia => lnlinia._Cuenta == this._CliPro).FirstOrDefault();

                if (FirstOrDefault != null)
                {
                    if (lbDivisaOriginal)
                        FirstOrDefault._Debe -= lnDescuadre;
                    else
                        FirstOrDefault._DebeDiv -= lnDescuadre;
                }
            }
        }

        /// <summary>
        /// Calcula los importes de portes y su tipo de iva segun lo descrito en las lineas del albaran
        /// </summary>
        /// <param name="tnImporte">Importe sin IVA</param>
        /// <param name="tnImporteIva">Importe con IVA</param>
        /// <param name="tcTipoIva">Tipo de iva</param>
        /// <param name="tlIvaIncluido">Tipo de iva 1, iva incluido 0 no</param>
        /// <param name="tlIncluirProntoPago">Tiene que incluir descuento pronto pago</param>
        private void Calcular_Datos_Portes(ref decimal tnImporte, ref decimal tnImporteIva, ref string tcTipoIva, ref bool tlIvaIncluido, ref bool tlIncluirProntoPago, Dictionary<string, DataRow> toDicTipoIva)
        {
            // Outputs start at zero, so a list without delivery notes returns no shipping.
            tnImporte = tnImporteIva = 0;
            tlIncluirProntoPago = tlIvaIncluido = false;
            tcTipoIva = "";

            if (this._ListaAlbaranesFacturarGenerador.Count == 0)
                return;

            decimal lnTipoIva = 0;
            string lcDivisa = this._Divisa;
            bool lbDivisa = this._llDivisa && lcDivisa != this._cMonedaEmpresa;
            bool lbFistInteration = false;
            DataRow dr = null;

            // Only notes whose shipping goes on the invoice, has a VAT type and has a non-zero
            // amount count; the first of them sets the VAT type and flags for all.
            IEnumerable<obveVanTPV> lstQAlbaranLineas = from x in _lstAlbaranesFacturar where x._Pie._Portes._Incluir_EnFactura && !string.IsNullOrWhiteSpace(x._Pie._Portes._Tipo_Iva) && (x._Pie._Portes._Importe != 0 || x._Pie._Portes._ImporteDivisa != 0) select x;
            foreach (obveVanTPV loAlbaranConPorte in lstQAlbaranLineas)
            {
                if (!lbFistInteration)
                {
                    //Los datos del tipo de iva solo debemos cargarlos la primera vez
                    tlIvaIncluido = loAlbaranConPorte._Pie._Portes._Iva_Incluido;
                    tlIncluirProntoPago = loAlbaranConPorte._Pie._Portes._Incluir_ProntoPago;
                    tcTipoIva = loAlbaranConPorte._Pie._Portes._Tipo_Iva;

                    if (toDicTipoIva.TryGetValue(tcTipoIva, out dr))
                    {
                        lnTipoIva = Convert.ToDecimal(dr["iva"]);
                    }
                    else
                        lnTipoIva = 0;

                    lbFistInteration = true;
                }

                // Discountable shipping always adds to the net amount; other shipping adds to the
                // net or the gross amount depending on its own VAT-included flag.
                if (!loAlbaranConPorte._Pie._Portes._Incluir_ProntoPago)
                {
                    if (!loAlbaranConPorte._Pie._Portes._Iva_Incluido)
                    {
                        tnImporte += lbDivisa ? loAlbaranConPorte._Pie._Portes._ImporteDivisa : loAlbaranConPorte._Pie._Portes._Importe;
                    }
                    else
                    {
                        tnImporteIva += lbDivisa ? loAlbaranConPorte._Pie._Portes._ImporteDivisa : loAlbaranConPorte._Pie._Portes._Importe;
                    }
                }
                else
                {
                    tnImporte += lbDivisa ? loAlbaranConPorte._Pie._Portes._ImporteDivisa : loAlbaranConPorte._Pie._Portes._Importe;
                }
            }

            // The missing figure is derived from the first note's flag using the VAT rate only,
            // without surcharge; for example net 50 at 21% gives gross 60.50.
            if (!tlIvaIncluido)
            {
                if (tnImporte != 0)
                {
                    tnImporteIva = tnImporte + FUNCTIONS._Round(tnImporte * lnTipoIva / 100, this._oDivisa._Decimales);
                }
            }
            else
            {
                if (tnImporteIva != 0)
                {
                    tnImporte = FUNCTIONS._Round(FUNCTIONS._Calcular_Base(tnImporteIva, lnTipoIva), this._oDivisa._Decimales);
                }
            }

        }

        /// <summary>
        /// Generar previsiones para la factura en curso
        /// </summary>
        /// <param name="tlRecc"></param>
        /// <param name="tcDivisa"></param>
        /// <param name="tnCambio"></param>
        /// <param name="tnImporteTotal"></param>
        /// <param name="tnDomicilioBanco"></param>
        /// <param name="tlstGiros"></param>
        /// <param name="tdFechaOper"></param>
        /// <param name="tlMesesCompletos"></param>
        /// <param name="tlPrevRetNoFisc"></param>
        /// <returns></returns>
        private bool Generar_Previsiones_Cobro(bool tlRecc, string tcDivisa, decimal tnCambio, decimal tnImporteTotal, int tnDomicilioBanco, List<LineaGiro> tlstGiros = null, DateTime? tdFechaOper = null, bool? tlMesesCompletos = null, bool tlPrevRetNoFisc = false)
        {
            // Fills one forecast and lets Generar_Vencimientos split it into instalments; any
            // exception becomes the error message and a false result.
            bool lbResp = true;

            try
            {
                //Inicializar datos

                if (string.IsNullOrWhiteSpace(tcDivisa))
                {
                    tcDivisa = this._cMonedaEmpresa;
                    tnCambio = 1;
                }

                List<LineaGiro> lstGiros = new List<LineaGiro>();

                Cliente loCli = this._oCliente;

                // Without given instalments, the customer's own are used; with none at all, one
                // zero-term instalment of 100% is created.
                if (tlstGiros == null)
                {
                    lstGiros = loCli._GirosPrc();
                }
                else
                {
                    lstGiros = tlstGiros;
                }

                // Inicializando los datos de giro, por si el cliente no tiene Giros.
                if (lstGiros.Count == 0)
                {
                    lstGiros.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
                }

                using (PrevisionCobro loPrevision = new PrevisionCobro())
                {
                    loPrevision._oCliente = loCli;

                    loPrevision._Cliente = loCli._Codigo;

                    loPrevision._Divisa = tcDivisa;
                    loPrevision._Cambio = tnCambio;

                    // Due dates count from the invoice date unless only the operation-date flag is
                    // set.
                    DateTime ldFechaVencim = this._VencimPorFechaFactura ? this._Fecha_Factura : this._VencimPorFechaOperacion ? this._Fecha_Operacion : this._Fecha_Factura;

                    loPrevision._Fecha_Emision = Convert.ToDateTime(this._Fecha_Factura);
                    loPrevision._Num_Banco = tnDomicilioBanco;
                    loPrevision._Fecha_Operacion = tdFechaOper != null ? tdFechaOper : Convert.ToDateTime(this._Fecha_Factura);
                    loPrevision._Fecha_Vencim = Convert.ToDateTime(ldFechaVencim);

                    List<IAsientosLinea> llAsientoLinea = (
                        from l in this._AsientoGenerado._Lineas
                        select l
                        ).Select(l => l).Where(l => l._Cuenta == loCli._Codigo).ToList();

                    if (llAsientoLinea != null && llAsientoLinea.Count > 0)
                    {
                        // The concept is copied from the customer's line in the entry, with the
                        // "<<NúmeroAutomático1>>" placeholder replaced by that line's invoice
                        // number.
                        if(llAsientoLinea[0]._Definicion.Contains("<<NúmeroAutomático1>>")){
                            loPrevision._Concepto = llAsientoLinea[0]._Definicion.Replace("<<NúmeroAutomático1>>", llAsientoLinea[0]._Factura.ToString().Trim());
                        }
                        else{
                            loPrevision._Concepto = llAsientoLinea[0]._Definicion;
                        }
                        
                    }

                    loPrevision._Forma_Pago = !string.IsNullOrWhiteSpace(this._Fpag) ? this._Fpag : loCli._FormaPago;
                    loPrevision._Vendedor = !string.IsNullOrWhiteSpace(this._Vendedor) ? this._Vendedor : loCli._Vendedor;
                    loPrevision._Cobrador = !string.IsNullOrWhiteSpace(this._Vendedor) ? _Vendedor : loCli._Vendedor;

                    loPrevision._Mandato = this._Mandato;

                    // The amount goes into the currency field only for a foreign-currency invoice
                    // with multi-currency on; otherwise into the company-currency field.
                    if (this._llDivisa && !string.IsNullOrWhiteSpace(tcDivisa) && tcDivisa != this._cMonedaEmpresa)
                    {
                        loPrevision._ImporteDiv = tnImporteTotal;
                    }
                    else
                    {
                        loPrevision._Importe = tnImporteTotal;
                    }

                    loPrevision._Recc = tlRecc;
                    loPrevision._Empresa = this._cEmpresa;
                    loPrevision._Ejercicio = FUNCTIONS._PeriodoPrevision(this._Fecha_Factura);

                    // The main forecast gets order 1, the non-fiscal withholding forecast order 0.
                    loPrevision._Orden = !tlPrevRetNoFisc ? 1 : 0;
                    loPrevision._GuidFactura = this._GuidFactura;
                    loPrevision._Factura = this._Factura.Trim().PadLeft(10);
                    loPrevision._Impago = "N";
                    loPrevision._Impreso = "N";
                    loPrevision._Referencia = this._AsientoGenerado != null ? this._AsientoGenerado._Referencia : "";

                    //Datos SII
                    loPrevision._SIIFraMod = this._AsientoGenerado != null && this._AsientoGenerado._DatosSII != null ? this._AsientoGenerado._DatosSII._SIIFraMod.Trim() : "";

                    //Cobrar-Pagar en contabilidad
                    loPrevision._ContabCob = this._ContabilizarCobroPago;

                    loPrevision.Generar_Vencimientos(lstGiros, tlPrevRetNoFisc, tlMesesCompletos);
                }

                // After the forecasts are stored, the customer's credit limit usage is
                // recalculated and saved.
                new clsLimiteCredito
                    {
                        _CodigoCliente = Convert.ToString(loCli._Codigo)
                    }
                        ._RecalcularYGuardar(true, false);
            }
            catch (Exception loEx)
            {
                _Error_Message = loEx.Message;
                lbResp = false;
            }

            return lbResp;
        }

        /// <summary>
        /// Fica el error de CliPro si el cliente esta vació.  Si nu esta vacio y el error esta informádo lo actualiza.
        /// </summary>
        private bool PermiteDeclararCliVarios(string tcCampo)
        {
            // Applies the same rules as _PermitirDeclararCliProVarios, except that nationality and
            // withholding are checked in every mode and the message names the field being set.
            if (string.IsNullOrWhiteSpace(this._CliPro))
            {
                _Error_Message = "No puede indicar " + tcCampo + " para el cliente sin haber antes declarado antes el código de cliente.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(this._Factura))
            {
                _Error_Message = "No puede indicar " + tcCampo + " para el cliente sin haber declarado antes el número de factura.";
                return false;
            }

            if (this._oCliente._TipoCliente != Cliente.TipoCliente.Nacional)
            {
                _Error_Message = "La opción de cliente varios es exclusiva para clientes nacionales." + Environment.NewLine + Environment.NewLine + "No está permitido indicar " + tcCampo + " para cliente varios.";
                return false;
            }

            if (this._oCliente._RetencionFiscal)
            {
                _Error_Message = "La opción de cliente varios es exclusiva para clientes sin retenciones." + Environment.NewLine + Environment.NewLine + "No está permitido indicar " + tcCampo + " para el cliente varios.";
                return false;
            }

            return true;
        }

        private void ActualizarCamposRelacionados_Cliente()
        {
            //Recargo Equivalencia
            this._RecEquiv = _oCliente._Recargo;

            //moneda del cliente
            this._Divisa = !string.IsNullOrWhiteSpace(_oCliente._Moneda) ? _oCliente._Moneda : this._cMonedaEmpresa;

            if (_oCliente._TipoCliente == Cliente.TipoCliente.Comunitario || _oCliente._TipoCliente == Cliente.TipoCliente.Extracomunitario)
            {
                if (this._RecEquiv)
                    this._RecEquiv = false;
            }
            this._TipoIva_Cambiar_RecEquiv();

            //Recargo Financiero
            this._PrcRecFinan = _oCliente._RecargoFinanciero;

            //Descuento PP
            this._PrcDtoPP = _oCliente._ProntoPago;

            //Retencion
            _Retencion = _oCliente._RetencionFiscal || _oCliente._RetencionNoFiscal;
            if ((this._Retencion))
            {
                if (_oCliente._RetencionNoFiscal)
                {
                    this._TipoRetFiscNoFisc = TipoRetencionFiscNoFisc.NoFiscal;
                    if (_oCliente._RetencionNoFiscalBaseFactura == Cliente.TipoRetencion.SobreBase)
                    {
                        _RetencionSobreBase = true;
                        _RetencionSobreTotal = false;
                    }
                    else if (_oCliente._RetencionNoFiscalBaseFactura == Cliente.TipoRetencion.SobreFactura)
                    {
                        _RetencionSobreTotal = true;
                        _RetencionSobreBase = false;
                    }
                }
                else
                {
                    this._TipoRetFiscNoFisc = TipoRetencionFiscNoFisc.Fiscal;
                    if (_oCliente._RetencionBaseFactura == Cliente.TipoRetencion.SobreBase)
                    {
                        _RetencionSobreBase = true;
                        _RetencionSobreTotal = false;
                    }
                    else if (_oCliente._RetencionBaseFactura == Cliente.TipoRetencion.SobreFactura)
                    {
                        _RetencionSobreTotal = true;
                        _RetencionSobreBase = false;
                    }
                }

            }
            else
            {
                _RetencionSobreTotal = false;
                _RetencionSobreBase = false;
                this._TipoRetFiscNoFisc = TipoRetencionFiscNoFisc.Fiscal;
            }

            //Recargo de equivalencia en operación sujeta al IVa general
            if (this._llRecc)
            {
                if (this._oCliente._TipoCliente == Cliente.TipoCliente.Comunitario || this._oCliente._TipoCliente == Cliente.TipoCliente.Extracomunitario)
                {
                    this._Recc = false;
                }
                else
                {
                    bool lbRECC = this._llRecc ? (this._oCliente._RECC) : false;
                    if (this._llDivisa && this._Divisa != this._cMonedaEmpresa && lbRECC)
                        lbRECC = false;

                    this._Recc = lbRECC;
                }
            }

            this._Recalcular_Totales();
        }

        private Cliente.TipoCliente obtenerTipoCliente()
        {
            // Reads the type from _oCliente, so a customer must already be set.
            return this._oCliente._TipoCliente;
        }
        #endregion

    }
}
