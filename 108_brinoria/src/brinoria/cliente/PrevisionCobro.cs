/*
 * Holds one collection forecast record. Most properties read and write a named column through the
 * inherited _Campo accessor and convert the value with Convert. A few setters keep related values
 * in step: _Factura also stamps the company, _Cliente keeps a cached Cliente object aligned with
 * the column, _Divisa can fetch the client's agreed exchange rate, and _Importe and _ImporteDiv
 * keep the company-currency amount and the foreign-currency amount together. Printing goes through
 * a DocPrintPrevisionCobro object that _DocPrint creates on first use. The report name and titles
 * are read from that object. Set _Cliente, then _Divisa and _Cambio, before _ImporteDiv, because
 * each step reads the values the earlier ones leave behind.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using brinoria.functions;
using brinoria.@global;
using brinoria.contabilidad;

using brinoria.cliente.DataAccess.Interfaz;
using CallaBex.ERP.SEPA;
using brinoria.reports;

namespace brinoria.cliente
{
    /// <summary>
    /// Previsión de Cobro
    /// </summary>
    public partial class PrevisionCobro : ewbase.ewMante, IDivisaOperable, IDivisaOperableTipoCambio, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IMarcaImpreso, IPrevisionCobroRECC, IPrevisionRECC
    {
        #region Variables
        /// <summary>
        /// Company-currency Divisa object. The foreign-currency branch of the _ImporteDiv setter
        /// dereferences it to get the number of decimals, so it has to be assigned before that
        /// setter receives an amount in another currency.
        /// </summary>
        private Divisa _loDivMonedaEmpresa;
        /// <summary>
        /// Cached client object. The _Cliente and _ClienteERP accessors keep it in step with the
        /// CLIENTE column, and the _Divisa setter uses it to look up the agreed exchange rate.
        /// </summary>
        private Cliente _oCli;
        /// <summary>
        /// In-memory selection flag exposed through _Sel. It is not a column, so it is not written
        /// to the record.
        /// </summary>
        private Boolean _lSel;
        private Boolean _lCobroParcial;
        internal DateTime? _dFechaIni;
        internal DateTime? _dFechaFin;
        /// <summary>
        /// Backing field for _DocPrint. It stays null until the getter first runs, or until the
        /// setter receives a DocPrintPrevisionCobro.
        /// </summary>
        private DocPrintPrevisionCobro _oDocPrint;
        public bool _Mostrar_Mensajes;
        /// <summary>
        /// Backing field for _GenerarDiferenciasCobro. Like _lSel, it is held in memory and is not
        /// written through _Campo.
        /// </summary>
        private bool _lForzarDiferenciasCobro;
        public bool _Linkado = false;
        /// <summary>
        /// Exchange-rate type behind _TipoCambio. It is not stored in a column and is filled by the
        /// _Divisa setter when that setter looks up the client's agreed rate.
        /// </summary>
        eTipoCambio leTipoCambio;
        /// <summary>
        /// Delivered amounts held in memory, exposed through _Entrega and _EntregaDiv. The
        /// _EntregaDiv accessors link the two when the currency is the company's.
        /// </summary>
        private decimal _nEntrega;
        private decimal _nEntregaDiv;        
        private IPrevisionCobroDA _previsionCobroDA;

        /// <summary>
        /// Reading this name goes through _DocPrint, so the first read also creates the print
        /// object and loads its copy count.
        /// </summary>
        string IDocumentoImprimible._Nombre
        {
            get
            {
                return ((DocPrintPrevisionCobro)this._DocPrint)._Recibo._Nombre;
            }
        }
        /// <summary>
        /// Uses _Fecha, so a record with no emission date prints today's date in the global custom
        /// date format.
        /// </summary>
        string IDocumentoImprimible._Fecha
        {
            get
            {
                return this._Fecha.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }
        /// <summary>
        /// In-memory switch with no column behind it, so its value does not survive a reload of the
        /// record.
        /// </summary>
        public bool _GenerarDiferenciasCobro
        {
            get { return this._lForzarDiferenciasCobro; }
            set { this._lForzarDiferenciasCobro = value; }
        }

        #endregion

        /// <summary>Distingue si la prevision es de contabilidad de cobrado or no </summary> 
        public bool _ContabCob
        {
            // Read through Convert.ToBoolean from the CONTABCOB column and written back with the
            // same column name.
            get { return Convert.ToBoolean(_Campo("CONTABCOB")); }
            set { _Campo("CONTABCOB", value); }
        }

        public string _GuidFactura
        {
            get { return Convert.ToString(_Campo("INVOICEID")); }
            set { _Campo("INVOICEID", value); }
        }

        [DefaultValue("")]
        public String _Usuario
        {
            get { return Convert.ToString(_Campo("USUARIO")); }
            set { _Campo("USUARIO", value); }
        }
        [DefaultValue("")]
        public String _Empresa
        {
            get { return Convert.ToString(_Campo("EMPRESA")); }
            set { _Campo("EMPRESA", value); }
        }

        /// <summary>
        /// Factura de la previsión
        /// </summary>
        [DefaultValue("")]
        public String _Factura
        {
            get { return Convert.ToString(_Campo("FACTURA")); }
            set
            {
                _Campo("FACTURA", value);
                // Assigning an invoice also overwrites EMPRESA with the current company code
                // _lcEmpresa. Any _Empresa value set earlier is therefore replaced when _Factura
                // is set afterwards.
                _Campo("EMPRESA", this._lcEmpresa);
            }
        }

        public Cliente _oCliente
        {
            get { return _oCli; }
            set { _oCli = value; }
        }
        [DefaultValue("")]
        public String _Cliente
        {
            get { return Convert.ToString(_Campo("CLIENTE")); }
            set
            {
                // The column keeps the value exactly as given. The cached Cliente receives the
                // code after FUNCTIONS._Punto_Por_Ceros has transformed it, so the column and the
                // object's _Codigo can differ.
                _Campo("CLIENTE", value);
                string loCadena = "";
                loCadena = FUNCTIONS._Punto_Por_Ceros(value, 0);

                // The first assignment creates the Cliente from the transformed code. Later
                // assignments change its _Codigo only when the code differs, and the same object
                // is reused.
                if ((_oCliente == null))
                {
                    _oCliente = new Cliente(loCadena);
                }
                else
                {
                    if ((loCadena != _oCliente._Codigo))
                    {
                        _oCliente._Codigo = loCadena;
                    }
                }
            }
        }
        [DefaultValue("")]
        public String _ClienteERP
        {
            get
            {
                // Compares the cached object's code with the raw column value, not with the
                // transformed code. When they differ, a new Cliente is built from the column value
                // on this read and replaces the one the _Cliente setter set up.
                if ((_oCliente == null || _oCliente._Codigo != _Cliente))
                {
                    _oCliente = new Cliente(_Cliente);

                }
                return Convert.ToString(_oCliente._ClienteERP);
            }
        }
        [DefaultValue("")]
        public String _Banco
        {
            get { return Convert.ToString(_Campo("BANCO")); }
            set { _Campo("BANCO", value); }
        }
        [DefaultValue("")]
        public String _BancoPrevisto
        {
            get { return Convert.ToString(_Campo("BANCO_PREV")); }
            set { _Campo("BANCO_PREV", value); }
        }
        [DefaultValue("")]
        public String _Forma_Pago
        {
            get { return Convert.ToString(_Campo("F_PAGO")); }
            set { _Campo("F_PAGO", value); }
        }
        [DefaultValue("")]
        public String _Pagare
        {
            get { return Convert.ToString(_Campo("PAGARE")); }
            set { _Campo("PAGARE", value); }
        }
        /// <summary>
        /// Concepto de la remesa
        /// </summary>
        [DefaultValue("")]
        public String _Concepto
        {
            get { return Convert.ToString(_Campo("CONCEPTO")); }
            set { _Campo("CONCEPTO", value); }
        }
        /// <summary>
        /// Para refundir las previsiones de una factura seleccionada
        /// </summary>
        [DefaultValue("")]
        public String _Refundir
        {
            get { return Convert.ToString(_Campo("REFUNDIR")); }
            set { _Campo("REFUNDIR", value); }
        }

        [DefaultValue("")]
        public String _Divisa
        {
            get { return Convert.ToString(_Campo("DIVISA")); }
            set
            {
                // Blank or whitespace values return before anything is written, so the DIVISA
                // column and _loDivisa keep the previous currency.
                if (String.IsNullOrWhiteSpace(value))
                    return;

                _Campo("DIVISA", value);
                // _loDivisa is dereferenced without a null check, so the Divisa object has to
                // exist before a currency is assigned.
                this._loDivisa._Codigo = value;
                // The rate is looked up only when _Cambio is still zero and a client is cached, so
                // an exchange rate that is already set is kept. The lookup uses the emission date,
                // or today when there is none, and also fills the rate type.
                if (_Cambio == 0 && this._oCli != null)
                {
                    eTipoCambio teTipoCambio = eTipoCambio.Indeterminado;
                    decimal loCambio = this._oCli._CambioPactado(this._Divisa, _Fecha_Emision.HasValue ? _Fecha_Emision.Value : DateTime.Today, out teTipoCambio);
                    _TipoCambio = teTipoCambio;
                    _Cambio = loCambio;
                }

            }
        }
        [DefaultValue("")]
        public String _Vendedor
        {
            get { return Convert.ToString(_Campo("VENDEDOR")); }
            set { _Campo("VENDEDOR", value); }
        }
        [DefaultValue("")]
        public String _Cobrador
        {
            get { return Convert.ToString(_Campo("COBRADOR")); }
            set { _Campo("COBRADOR", value); }
        }
        [DefaultValue("")]
        public String _Asi
        {
            get { return Convert.ToString(_Campo("ASI")); }
            set { _Campo("ASI", value); }
        }
        [DefaultValue("")]
        public String _Mandato
        {
            get { return Convert.ToString(_Campo("MANDATO")); }
            set { _Campo("MANDATO", value); }
        }
        [DefaultValue("")]
        public String _Tipade19
        {
            get { return Convert.ToString(_Campo("TIPADE19")); }
            set { _Campo("TIPADE19", value); }
        }
        [DefaultValue("")]
        public String _Impreso
        {
            get { return Convert.ToString(_Campo("IMPRESO")); }
            set { _Campo("IMPRESO", value); }
        }
        [DefaultValue("")]
        public String _Impago
        {
            get { return Convert.ToString(_Campo("IMPAGO")); }
            set { _Campo("IMPAGO", value); }
        }
        [DefaultValue(false)]
        public bool _lImpago
        {
            // Compares case-insensitively with "S". An empty value or any other text gives false.
            get { return (_Impago.ToUpper() == "S" ? true : false); }
        }

        [DefaultValue(0)]
        public int _Ejercicio
        {
            get { return Convert.ToInt32(_Campo("PERIODO")); }
            set { _Campo("PERIODO", value); }
        }
        [DefaultValue(2)]
        public int _TipoGasto
        {
            get { return Convert.ToInt32(_Campo("TIPOGASTO")); }
            set { _Campo("TIPOGASTO", value); }
        }
        [DefaultValue(0)]
        public int _Orden
        {
            get { return Convert.ToInt32(_Campo("ORDEN")); }
            set { _Campo("ORDEN", value); }
        }
        [DefaultValue(0)]
        public int _Impagado
        {
            get { return Convert.ToInt32(_Campo("IMPAGADO")); }
            set { _Campo("IMPAGADO", value); }
        }
        [DefaultValue(0)]
        public int _Pendiente
        {
            get { return Convert.ToInt32(_Campo("PENDIENTE")); }
            set { _Campo("PENDIENTE", value); }
        }
        [DefaultValue(0)]
        public int _Remesa
        {
            get { return Convert.ToInt32(_Campo("REMESA")); }
            set { _Campo("REMESA", value); }
        }
        [DefaultValue(0)]
        public int _Num_Banco
        {
            get { return Convert.ToInt32(_Campo("NUM_BANCO")); }
            set { _Campo("NUM_BANCO", value); }
        }

        public Divisa _oDivisa
        {
            get { return this._loDivisa; }
            set { this._loDivisa = value; }
        }
        [DefaultValue(0.000)]
        public decimal _Cambio
        {
            get { return Convert.ToDecimal(_Campo("CAMBIO")); }
            set { _Campo("CAMBIO", value); }
        }
        public eTipoCambio _TipoCambio
        {
            get { return this.leTipoCambio; }
            set { this.leTipoCambio = value; }
        }
        [DefaultValue(0.000)]
        public decimal _Imppagare
        {
            get { return Convert.ToDecimal(_Campo("IMPPAGARE")); }
            set { _Campo("IMPPAGARE", value); }
        }
        [DefaultValue(0.000)]
        public decimal _Importe
        {
            get { return Convert.ToDecimal(_Campo("IMPORTE")); }
            set
            {
                // When sales in other currencies are off, no currency is set, or the currency is
                // the company's, both amount columns take the same value. For example, setting 100
                // stores 100 in IMPORTE and 100 in IMPORTEDIV.
                if (!this._llDivisaVentas || String.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == this._lcMonedaEmpresa)
                {
                    _Campo("IMPORTE", value);
                    _Campo("IMPORTEDIV", value);
                    return;
                }
                // In a foreign-currency record, a value equal to the stored IMPORTE is ignored. A
                // different value sets _Error_Message but is still written to IMPORTE, and
                // IMPORTEDIV is left unchanged, so the two amounts stop matching the rate.
                if (value != Convert.ToDecimal(this._Campo("IMPORTE")))
                {
                    this._Error_Message = "La previsión se generó en moneda diferente a la de la empresa, imposible modificar el importe en moneda de la empresa directamente, debe modificar el importe en divisa.";
                    _Campo("IMPORTE", value);
                }
            }

        }
        [DefaultValue(0.000)]
        public decimal _ImporteDiv
        {
            get { return Convert.ToDecimal(_Campo("IMPORTEDIV")); }
            set
            {
                // Same-currency case: mirrors the _Importe setter and writes the value to both
                // columns.
                if (!this._llDivisaVentas || String.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == this._lcMonedaEmpresa)
                {
                    _Campo("IMPORTEDIV", value);
                    _Campo("IMPORTE", value);
                    return;
                }

                _Campo("IMPORTEDIV", value);
                // Converts the foreign amount to the company currency with the stored _Cambio and
                // rounds it to the company mask's decimals. Set _Divisa and _Cambio first,
                // otherwise the conversion reads a stale rate or a zero rate.
                decimal value1 = Divisa._Convertir_Importe_Moneda(value, this._Divisa, this._lcMonedaEmpresa, this._Cambio, this._loDivMonedaEmpresa._MascaraImporte._Num_Decimales);
                _Campo("IMPORTE", value1);
            }

        }
        [DefaultValue(null)]
        public DateTime _Fecha
        {
            // Falls back to today when EMISION is empty. Setting this property writes the emission
            // date through _Fecha_Emision.
            get { return (_Fecha_Emision == null ? DateTime.Today : _Fecha_Emision.Value); }
            set { _Fecha_Emision = value; }
        }
        [DefaultValue(0.000)]
        public decimal _Entrega
        {
            get { return _nEntrega; }
            set { _nEntrega = value; }
        }

        [DefaultValue(0.000)]
        public decimal _EntregaDiv
        {
            get
            {
                // Compares with the company currency held in EW_GLOBAL. When they match, reading
                // copies _nEntrega into the currency value, so both report the same figure. In
                // another currency the two values are independent.
                if (_Divisa == EW_GLOBAL._Empresa._Moneda)
                    _nEntregaDiv = _nEntrega;
                return _nEntregaDiv;
            }
            set
            {
                _nEntregaDiv = value;
                // In the company currency, setting the currency-side delivery also sets _Entrega.
                // For example, assigning 50 leaves both at 50.
                if (_Divisa == EW_GLOBAL._Empresa._Moneda)
                    _nEntrega = value;
            }
        }

        public string _Mensaje_Info_Cambio
        {
            get { return _cMensaje_Info_Cambio; }
            set { _cMensaje_Info_Cambio = value; }
        }
        [DefaultValue(false)]
        public bool _Asiento
        {
            get { return Convert.ToBoolean(_Campo("ASIENTO")); }
            set { _Campo("ASIENTO", value); }
        }
        [DefaultValue(false)]
        public bool _Recc
        {
            get { return Convert.ToBoolean(_Campo("RECC")); }
            set { _Campo("RECC", value); }
        }

        [DefaultValue(false)]
        public bool _Cheque
        {
            get { return Convert.ToBoolean(_Campo("CHEQUE")); }
            set { _Campo("CHEQUE", value); }
        }
        [DefaultValue(false)]
        public bool _CobroAgrup
        {
            get { return Convert.ToBoolean(_Campo("COBROAGRUP")); }
            set { _Campo("COBROAGRUP", value); }
        }
        [DefaultValue(false)]
        public bool _Sel
        {
            get { return _lSel; }
            set { _lSel = value; }
        }

        [DefaultValue(null)]
        public DateTime? _Fecha_Emision
        {
            get
            {

                // A non-empty value is cast to DateTime. The getter writes the date back without
                // its time part, so reading the property also truncates the stored column. The
                // other date getters below do the same, except _ImpagoGastosBancariosFecha.
                object Value = _Campo("EMISION");
                if (Value != DBNull.Value && Value != null)
                {
                    // Writing back here means a value such as 10:30 on a given day is stored as
                    // midnight of that day after the first read.
                    _Campo("EMISION", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;
                }
                else
                    return null;
            }
            set { _Campo("EMISION", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Vencim
        {
            get
            {
                object Value = _Campo("VENCIM");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("VENCIM", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;
                }
                else
                    return null;
            }
            set { _Campo("VENCIM", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Remesa
        {
            get
            {

                object Value = _Campo("FECREME");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("FECREME", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;

                }
                else
                    return null;
            }
            set { _Campo("FECREME", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Operacion
        {
            get
            {
                object Value = _Campo("FEC_OPER");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("FEC_OPER", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;

                }
                else
                    return null;
            }
            set { _Campo("FEC_OPER", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Vencim2
        {
            get
            {
                object Value = _Campo("VENCIM2");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("VENCIM2", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;
                }
                else
                    return null;
            }
            set { _Campo("VENCIM2", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Descuento
        {
            get
            {
                object Value = _Campo("FECHADES");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("FECHADES", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;
                }
                else
                    return null;
            }
            set { _Campo("FECHADES", value); }
        }
        [DefaultValue(null)]
        public DateTime? _Fecha_Cobro
        {
            get
            {
                object Value = _Campo("COBRO");
                if (Value != DBNull.Value && Value != null)
                {
                    _Campo("COBRO", ((DateTime)Value).Date);
                    return ((DateTime)Value).Date;
                }
                return null;
            }

            set { _Campo("COBRO", value); }
        }
        [DefaultValue(false)]
        public bool _ImpagoGastosBancariosContabilizar
        {
            get { return Convert.ToBoolean(_Campo("CONTGASTOS")); }
            set { _Campo("CONTGASTOS", value); }
        }
        [DefaultValue(null)]
        public DateTime? _ImpagoGastosBancariosFecha
        {
            get
            {
                // Unlike the other date getters, this one returns the truncated date but does not
                // write it back, so FEC_GAS keeps any time part.
                object Value = _Campo("FEC_GAS");
                if (Value != DBNull.Value && Value != null)
                    return ((DateTime)Value).Date;
                return null;
            }
            set { _Campo("FEC_GAS", value); }
        }
        [DefaultValue("Text")]
        public string _ImpagoGastosBancariosDivisa
        {
            get { return Convert.ToString(_Campo("DIV_GAS")); }
            set { _Campo("DIV_GAS", value); }
        }
        [DefaultValue(0.000)]
        public decimal _ImpagoGastosBancariosCambio
        {
            get { return Convert.ToDecimal(_Campo("CAMBIO_GAS")); }
            set { _Campo("CAMBIO_GAS", value); }
        }
        [DefaultValue(0.000)]
        public decimal _ImpagoGastosBancariosImporte
        {
            get { return Convert.ToDecimal(_Campo("GASTOS")); }
            set { _Campo("GASTOS", value); }
        }
        [DefaultValue("")]
        public string _ImpagoGastosBancariosCuenta
        {
            get { return Convert.ToString(_Campo("CTA_IMPAGO")); }
            set { _Campo("CTA_IMPAGO", value); }
        }
        [DefaultValue(false)]
        public bool _ImpagoNuevaFacturaGenerar
        {
            get { return Convert.ToBoolean(_Campo("GENFACTURA")); }
            set { _Campo("GENFACTURA", value); }
        }
        [DefaultValue("")]
        public string _ImpagoNuevaFacturaNumero
        {
            get { return Convert.ToString(_Campo("FACGASTOS")); }
            set { _Campo("FACGASTOS", value); }
        }
        [DefaultValue("")]
        public string _ImpagoNuevaFacturaCuenta
        {
            get { return Convert.ToString(_Campo("CTAFACTURA")); }
            set { _Campo("CTAFACTURA", value); }
        }
        [DefaultValue("")]
        public string _ImpagoNuevaFacturaTipoIva
        {
            get { return Convert.ToString(_Campo("IVAFACTURA")); }
            set { _Campo("IVAFACTURA", value); }
        }
        [DefaultValue(false)]
        public bool _ImpagoNuevaFacturaContabilizar
        {
            get { return Convert.ToBoolean(_Campo("CONT_FACT")); }
            set { _Campo("CONT_FACT", value); }
        }
        [DefaultValue(false)]
        public bool _ImpagoRepercutirGastos
        {
            get { return Convert.ToBoolean(_Campo("REPGASTOS")); }
            set { _Campo("REPGASTOS", value); }
        }
        [DefaultValue(0.000)]
        public decimal _ImpagoRepercutirImporte
        {
            get { return Convert.ToDecimal(_Campo("REPIMPORTE")); }
            set { _Campo("REPIMPORTE", value); }
        }
        [DefaultValue(false)]
        public bool _ImpagoRepercutirFacturaGenerar
        {
            get { return Convert.ToBoolean(_Campo("GENREPFACT")); }
            set { _Campo("GENREPFACT", value); }
        }
        [DefaultValue("")]
        public string _ImpagoRepercutirTipoIva
        {
            get { return Convert.ToString(_Campo("IVAREPFACT")); }
            set { _Campo("IVAREPFACT", value); }
        }
        [DefaultValue("")]
        public string _ImpagoRepercutirCuenta
        {
            get { return Convert.ToString(_Campo("CTAREPFACT")); }
            set { _Campo("CTAREPFACT", value); }
        }

        [DefaultValue("")]
        public string _Observacion
        {
            get { return _cObservacion; }
            set { _cObservacion = value; }
        }
        public bool _Cobrada
        {
            // A record counts as collected as soon as BANCO holds any non-empty text.
            get { return this._Banco != ""; }
        }
        [DefaultValue(0.000)]
        public decimal _CambioDivisaCobro
        {
            get
            {
                // Returns zero for records that have not been collected. For collected ones, it
                // opens the journal entry identified by _Asi, takes its exchange rate and disposes
                // the entry. This happens on every read, so each read builds a new Asientos.
                decimal CambioDivisaCobro = new decimal();
                if (this._Cobrada)
                {
                    using (Asientos asientos = new Asientos(_Asi, eTipoOrigenAsiento.Defecto))
                    {
                        if (asientos != null)
                        {
                            CambioDivisaCobro = asientos._Cambio;
                        }
                    }
                }
                return CambioDivisaCobro;
            }
        }

        public IDocPrint _DocPrint
        {
            get
            {
                // The print object is created on first use, so every path that needs printing
                // data, including the report name and titles, triggers this creation.
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintPrevisionCobro(this);
                    // The copy count comes from the invoicing configuration key "recibos" and is
                    // converted to int. Convert.ToInt32 throws when the configured text is not a
                    // valid number.
                    _oDocPrint._Numero_Copias = Convert.ToInt32( EW_GLOBAL._diccionarioCfgFact.GetValue("recibos"));
                }
                return _oDocPrint;
            }
            set
            {
                // uso con InvokeMember
                if (value is DocPrintPrevisionCobro)
                {
                    this._oDocPrint = (DocPrintPrevisionCobro)value;
                    this._oDocPrint._Numero_Copias = Convert.ToInt32( EW_GLOBAL._diccionarioCfgFact.GetValue("recibos"));
                }

            }
        }

        public string _ReportBase
        {
            get
            {
                // Reads the report base from the print object's receipt. The setter below is
                // empty, so assigned values are discarded.
                return ((DocPrintPrevisionCobro)this._DocPrint)._Recibo._ReportBase;
            }
            set
            { }
        }

        public string _ReportTitlePreview
        {
            get
            {
                // Preview title also comes from the receipt of the lazily created print object.
                // Assignments are discarded in the same way.
                return ((DocPrintPrevisionCobro)this._DocPrint)._Recibo._ReportTitlePreview;
            }
            set
            { }
        }

        /// <summary>
        /// Numereb
        /// </summary>
        public object _Numereb
        {
            // Only this class can assign the value, because the setter is private.
            get;
            private set;
        }

        [DefaultValue("")]
        public String _Referencia
        {
            // Stored in the REFERENCIA column through _Campo, like the other text properties.
            get { return Convert.ToString(_Campo("REFERENCIA")); }
            set { _Campo("REFERENCIA", value); }
        }

        [DefaultValue("")]
        public String _SIIFraMod
        {
            get { return Convert.ToString(_Campo("SIIFRAMOD")); }
            set { _Campo("SIIFRAMOD", value); }
        }

        public override string _Nombre
        {
            get
            {
                // Overrides the base name with a plain backing field, _cNombre, instead of a
                // column read through _Campo.
                return _cNombre;
            }

            set
            {
                _cNombre = value;
            }
        }
    }
}
