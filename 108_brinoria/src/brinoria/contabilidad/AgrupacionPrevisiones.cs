/*
 * Holds the header of a grouping of collection or payment forecasts and derives from its lines,
 * held in detalleDocumento, the replacement forecasts kept in _PrevisionesGenerar. _Totalizar sums
 * the lines into _TotalImporte and _TotalImporteDiv and fixes the exchange rate and bank number.
 * _ProponerPrevisionesGenerar or _RepartoProporPrevisionesGenerar then split that total across new
 * forecasts, whose due dates _ActVencimPrevisionesGenerar can shift. _Comprobaciones_Cerrar must
 * pass before _Cerrar writes the forecasts to the database, and _Editar deletes them again and
 * reopens the record. Numbers come from a per-company counter row, raised by
 * obtenerNuevoNumeroAgrupacion and lowered by restaNumero, and carry an "A" prefix that the
 * navigation filter also requires; maintenance state events keep _EstadoAgrupacion in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.contabilidad.Form;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.ewbase.Clases;
using brinoria.empresa;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Abstract base: the virtual members that return true, an empty table or a rate of one do
    /// nothing else here. Loading, saving and numbering of forecasts therefore depend on overrides,
    /// as do the account, payment days, holidays and payment method declared near the end of the
    /// properties region.
    /// </summary>
    public abstract class AgrupacionPrevisiones : DocumentoBase, IAgrupacionPrevisiones, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, System.ComponentModel.INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// Raised only from the _Error_Message_LineaAgrupacion setter, and only for a non-blank
        /// message, so resetting the message to empty never reaches listeners.
        /// </summary>
        public delegate void _Error_Message_LineaAgrupacion_After_Handler(string tcMissatge);
        public event _Error_Message_LineaAgrupacion_After_Handler _Error_Message_LineaAgrupacion_After;

        /// <summary>
        /// Raised from _Totalizar, always with true, when the total in the grouping's own currency
        /// has changed while forecasts to generate already exist, so a listener can react before
        /// those forecasts no longer match the lines.
        /// </summary>
        public delegate void _TotalImporteCambiado_After_Handler(bool tlImporteCambiado);
        public event _TotalImporteCambiado_After_Handler _TotalImporteCambiado_After;

        /// <summary>
        /// Fired through NotifyPropertyChanged by the _Divisa setter when the currency really
        /// changes and by the _Num_Banco setter when the value differs from the stored one.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    
        #region Variables
        //Variables privadas de la clase de cabeceras

        public enum EstadoAgrupacion
        {
            /// <summary>
            /// Values are assigned by agrupacionPrevisionesBase_Actualizar_Estado_Documento,
            /// _Editar and _Cerrar. EntrandoNuevo makes the _Divisa setter fetch a provisional
            /// rate, EditandoRegistro blocks deletion, and MostrandoRegistro stops _Totalizar
            /// before it can raise its total-changed event.
            /// </summary>
            EsperandoCodigo,
            MostrandoRegistro,
            EntrandoNuevo,
            EditandoRegistro
        }

        /// <summary>
        /// Width of the number key. _Numero pads to it with spaces and obtenerNuevoNumeroAgrupacion
        /// pads the counter with zeros to one less, leaving room for the "A" prefix. At zero,
        /// PadLeft leaves _Numero unchanged.
        /// </summary>
        protected int _nLenNumfactura = 0;
                
        protected void NotifyPropertyChanged(string tcNombrePropiedad)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(tcNombrePropiedad));
            }
        }

        //Variables propias de la clase
        protected string _cMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
         
        /// <summary>
        /// Like _cMonedaEmpresa, these values are read from the global variables once, while each
        /// instance is built, so an instance keeps them even if the globals change later. _lnAny
        /// and _lcAny hold the same year as a number and as text.
        /// </summary>
        protected bool _lEfecRemc = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efec_remc"));
        protected int _lnAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
        protected string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        protected bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        protected bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        protected bool _llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        /// <summary>
        /// Set by agrupacionPrevisionesBaseConstructor to whether the year before _lcAny appears
        /// among _Ejercicios; it stays false when that constructor returns early for a company that
        /// is not normal.
        /// </summary>
        protected bool _lExisteEjerAnt;

        protected DateTime _dFechaIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime _dFechaFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        protected int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        /// <summary>
        /// Database, table, company column and counter column of the per-company counter row; the
        /// numbering methods splice these strings straight into their SQL text, and they start
        /// empty here.
        /// </summary>
        protected string _cBdTablaContadorAgrupacion = "";
        protected string _cTablaContadorAgrupacion = "";
        protected string _cCampoEmpresaTablaContadorAgrupacion = "";
        protected string _cCampoContadorAgrupacion = "";

        /// <summary>
        /// _loDivisa follows the grouping's currency because the _Divisa setter writes its code;
        /// its masks round split amounts and format report values. _loDivisaEmpresa is built for
        /// the company currency and supplies the decimals and masks used for company-currency
        /// amounts.
        /// </summary>
        private Divisa _loDivisa = new Divisa();
        private Divisa _loDivisaEmpresa = new Divisa(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

        /// <summary>
        /// Trimmed year codes of every row in the common exercises table, filled once by
        /// agrupacionPrevisionesBaseConstructor.
        /// </summary>
        protected List<string> _Ejercicios { get; set; }
        private EstadoAgrupacion _eEstadoAgrupacion;
        public EstadoAgrupacion _EstadoAgrupacion 
        {
            get { return _eEstadoAgrupacion; }
            set { _eEstadoAgrupacion = value; }
        }

        /// <summary>
        /// True only while _Load runs its loading steps; it is cleared before the final _Totalizar
        /// call, so that call sees it as false.
        /// </summary>
        protected bool isLoading = false;

        private string _cError_message = "";
        private string _cError_message_LineaAgrupacion = "";

        /// <summary>
        /// Proposed replacement forecasts. A BindingList is used so that bound grids see additions
        /// and clears; the list is filled by the propose and split methods and emptied by _Editar,
        /// _DescargarDatos and the finalizer.
        /// </summary>
        private BindingList<PrevisionGenerar> _lstPrevisionesGenerar = new BindingList<PrevisionGenerar>();

        /// <summary>
        /// Fallback bank number that _Totalizar copies into _Num_Banco when the lines use more than
        /// one bank.
        /// </summary>
        private int _nNum_BancoPredetCuenta = 0;

        /// <summary>
        /// Backing value of _FechaGenVencim; the setter raises negative values to zero.
        /// </summary>
        private int _nFechaGenVencim = 0;
        #endregion

        #region Miembros de IDocumento

        #region Documentales
        /// <summary>
        /// Only Cobro selects client wording, per-line mandates and the credit-note lookup. Every
        /// other value is described as payment in messages, and a value matching neither Cobro nor
        /// Pago skips the per-line checks in _Comprobaciones_Cerrar.
        /// </summary>
        [System.ComponentModel.DefaultValue(TipoAgrupacionPrevisiones.NoDeterminado)]
        public TipoAgrupacionPrevisiones _TipoAgrupacionPrevisiones { get; set; }

        [FieldName("Empresa")]
        [System.ComponentModel.DisplayName("EMPRESA")]
        [ReportProperty("Empresa", "", "Empresa::")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        /// <summary>
        /// Define la empresa a la que pertene la agrupación.
        /// </summary>
        public string _Empresa
        {
            // Like most header properties, this reads and writes a record field whose name
            // GetFieldName resolves from the property name.
            get { return Convert.ToString(_Campo(GetFieldName("_Empresa"))); }
            set { _Campo(GetFieldName("_Empresa"), value); }
        }

        [FieldName("Factura")]
        [System.ComponentModel.DisplayName("Factura:")]
        [ReportProperty("Factura", "", "Factura::")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        /// <summary>
        /// Define el número de la agrupación.
        /// </summary>
        public string _Numero
        {
            // Trims the stored number and left-pads it with spaces to _nLenNumfactura; with a
            // width of 10, a stored "A42" reads back as seven spaces followed by "A42".
            get { return Convert.ToString(_Campo(GetFieldName("_Numero"))).Trim().PadLeft(_nLenNumfactura, ' '); }
            set 
            {
                // AsignarValoresClave runs first so that company, year, dates and currency are
                // filled before the key is stored. asignarPropiedadesDetalle runs last so that an
                // override sees the new number.
                AsignarValoresClave();
                value = value.Trim().PadLeft(_nLenNumfactura);
                _Campo(GetFieldName("_Numero"), value); 
                //Respetar el orden de ejecución del método de las líneas de la agrupación.
                asignarPropiedadesDetalle();
            }
        }

        [FieldName("Emision")]
        [System.ComponentModel.DisplayName("F.Emisión:")]
        [ReportProperty("Emision", "dd/MM/yyyy", "Emisión::")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.DateTime)]
        [System.ComponentModel.DefaultValue(null)]
        /// <summary>
        /// Define la fecha de emisión de la agrupación.
        /// </summary>
        public DateTime _Fecha
        {
            get 
            {
                // A missing, DBNull or DateTime.MinValue value reads as today without being
                // stored. Any other value has its time part dropped, both in the returned value
                // and in the stored field.
                string lcField = GetFieldName("_Fecha");
                object loValue = this._Campo(lcField);
                if (loValue == System.DBNull.Value || loValue == null || Convert.ToDateTime(loValue) == DateTime.MinValue)
                    return DateTime.Today.Date;
                else
                {
                    this._Campo(lcField, ((DateTime)loValue).Date);
                    return ((DateTime)loValue).Date;
                }
            }
            set
            {
                // The field name is upper-cased before writing, as in the other date and integer
                // setters, while the getters use it as GetFieldName returns it.
                string lcField = GetFieldName("_Fecha").ToUpper();
                this._Campo(lcField, value);
            }
        }

        [FieldName("Periodo")]
        [System.ComponentModel.DisplayName("Ejercicio:")]
        [ReportProperty("Ejercicio", "", "Ejercicio::")]
        [System.ComponentModel.DefaultValue(0)]
        /// <summary>
        /// Define el ejercicio de la agrupación.
        /// </summary>
        public int _Periodo
        {
            get 
            {
                string lcField = GetFieldName("_Periodo");
                return Convert.ToInt32(this._Campo(lcField));
            }
            set
            {
                string lcField = GetFieldName("_Periodo").ToUpper();
                this._Campo(lcField, value);
            }
        }

        [FieldName("Fec_oper")]
        [System.ComponentModel.DisplayName("F.Operación:")]
        [ReportProperty("Operacion", "dd/MM/yyyy", "F.Operación::")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.DateTime)]
        [System.ComponentModel.DefaultValue(null)]
        /// <summary>
        /// Define la fecha de operación de la agrupación.
        /// </summary>
        public DateTime? _Fecha_Operacion
        {
            get
            {
                // Unlike _Fecha, a missing, DBNull or MinValue value reads as null, so callers
                // that use Convert.ToDateTime on it get DateTime.MinValue. Present values are
                // trimmed to the date and written back.
                string lcField = GetFieldName("_Fecha_Operacion");
                object loValue = this._Campo(lcField);
                if (loValue == System.DBNull.Value || loValue == null || Convert.ToDateTime(loValue) == DateTime.MinValue)
                    return null;
                else
                {
                    this._Campo(lcField, ((DateTime)loValue).Date);
                    return ((DateTime)loValue).Date;
                }
            }
            set
            {
                string lcField = GetFieldName("_Fecha_Operacion").ToUpper();
                this._Campo(lcField, value);
            }
        }

        [FieldName("Vencim")]
        [System.ComponentModel.DisplayName("F.Vencimiento:")]
        [ReportProperty("Vencim", "dd/MM/yyyy", "F.Vencim.::")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.DateTime)]
        [System.ComponentModel.DefaultValue(null)]
        /// <summary>
        /// Define la fecha de vencimiento de la agrupación.
        /// </summary>
        public DateTime? _Fecha_Vencim
        {
            get
            {
                // Same rules as _Fecha_Operacion: null for an absent date, otherwise the date
                // part, which is also written back to the field.
                string lcField = GetFieldName("_Fecha_Vencim");
                object loValue = this._Campo(lcField);
                if (loValue == System.DBNull.Value || loValue == null || Convert.ToDateTime(loValue) == DateTime.MinValue)
                    return null;
                else
                {
                    this._Campo(lcField, ((DateTime)loValue).Date);
                    return ((DateTime)loValue).Date;
                }
            }
            set
            {
                string lcField = GetFieldName("_Fecha_Vencim").ToUpper();
                this._Campo(lcField, value);
            }
        }

        [FieldName("Recc")]
        [System.ComponentModel.DisplayName("Recc:")]
        [ReportProperty("Recc", "", "Recc::")]
        [System.ComponentModel.DefaultValue(false)]
        public bool _Recc
        {
            // Cleared by the _Divisa setter whenever a non-blank foreign currency is chosen.
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Recc"))); }
            set 
            { 
                _Campo(GetFieldName("_Recc"), value);
            }
        }

        [FieldName("Divisa")]
        [System.ComponentModel.DisplayName("Divisa:")]
        [ReportProperty("Divisa", "", "Divisa::")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        /// <summary>
        /// Define la divisa de la agrupación.
        /// </summary>
        public string _Divisa
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Divisa"))); }
            set 
            {
                // A null value is ignored entirely: nothing is stored and no message or
                // notification is produced.
                if (value == null)
                    return;

                // The change is detected against _oDivisa._Codigo rather than the stored field, so
                // the currency object and the field are both brought to the new code below.
                bool llHaCanviatLaDivisa = (value != _oDivisa._Codigo);
                string lcMensaje = "";

                // cambioDivisaPermitir refuses a switch when lines already exist; the refusal only
                // sets _Error_Message, and the property keeps its old value.
                if (!cambioDivisaPermitir(value, out lcMensaje))
                {
                    _Error_Message = lcMensaje;
                    return;
                }

                if (value != _oDivisa._Codigo)
                    _oDivisa._Codigo = value;
                _Campo(GetFieldName("_Divisa"), value);
                if (llHaCanviatLaDivisa)
                {
                    // Rate handling on a real change: a blank or company currency forces a rate of
                    // one, and a foreign currency takes obtenerCambioProvisional only while a new
                    // record is being entered. While editing or showing a record, the previous
                    // rate is kept.
                    if (!string.IsNullOrWhiteSpace(value) && value != _cMonedaEmpresa)
                        _Recc = false;

                    if (string.IsNullOrWhiteSpace(value) || value == _cMonedaEmpresa)
                        _Cambio = decimal.One;
                    else if (EstadoAgrupacion.EntrandoNuevo == _EstadoAgrupacion)
                        _Cambio = obtenerCambioProvisional(value);
                    NotifyPropertyChanged("_Divisa");
                }
            }
        }
        public Divisa _oDivisa
        {
            get { return _loDivisa; }
            set { _loDivisa = value; }
        }

        [FieldName("Cambio")]
        [System.ComponentModel.DisplayName("Tasa de cambio:")]
        [ReportProperty("Cambio", "", "Cambio::")]
        [System.ComponentModel.DefaultValue(0d)]
        /// <summary>
        /// Define el cambio de la divisa en la agrupación.
        /// </summary>
        public decimal _Cambio
        {
            // Uses the literal field name CAMBIO rather than GetFieldName, unlike the other header
            // fields.
            get { return Convert.ToDecimal(_Campo("CAMBIO")); }
            set { _Campo("CAMBIO", value); }
        }
        public Divisa _oDivisaEmpresa
        {
            get { return _loDivisaEmpresa; }
            set { _loDivisaEmpresa = value; }
        }

        [FieldName("Num_banco")]
        [System.ComponentModel.DisplayName("Número de banco:")]
        [ReportProperty("NumBanco", "", "Número de banco:")]
        [System.ComponentModel.DefaultValue(0)]
        /// <summary>
        /// Define el número de banco de la agrupación.
        /// </summary>
        public virtual int _Num_Banco
        {
            get
            {
                string lcField = GetFieldName("_Num_Banco");
                return Convert.ToInt32(this._Campo(lcField));
            }
            set
            {
                string lcField = GetFieldName("_Num_Banco").ToUpper();
                // The stored value is compared first, so assigning the same bank number neither
                // rewrites the field nor fires PropertyChanged.
                int lnValorAnterior = Convert.ToInt32(this._Campo(lcField));
                if (value != lnValorAnterior)
                {
                    this._Campo(lcField, value);
                    NotifyPropertyChanged("_Num_Banco");
                }
            }
        }
        /// <summary>
        /// Define el nº de banco preferente (por defecto) de la cuenta. Se utilizará si se detectan varios bancos asociados
        /// a las diferentes previsiones incluídas en la creación de la agrupación.
        /// </summary>
        public int _Num_BancoPredetCuenta
        {
            get { return _nNum_BancoPredetCuenta; }
            set { _nNum_BancoPredetCuenta = value; }
        }
        /// <summary>
        /// Both flags are recomputed by _Totalizar from the distinct bank numbers and mandates
        /// found in the lines and are reset by _DescargarDatos.
        /// </summary>
        public bool _VariosBancosEnDetalle { get; set; }
        public bool _VariosMandatosEnDetalle { get; set; }

        [System.ComponentModel.DisplayName("VencimFormaPago:")]
        [ReportProperty("VencimFormaPago", "", "Vencimientos según forma de pago::")]
        [System.ComponentModel.DefaultValue(false)]
        /// <summary>
        /// Define si para la agrupación de previsiones se utilizarán los vencimientos según la forma de pago.
        /// </summary>
        public bool _VencimFormaPago { get; set; }

        [System.ComponentModel.DisplayName("Fecha generación:")]
        [ReportProperty("TipoFechaGen", "", "Fecha de generación::")]
        [System.ComponentModel.DefaultValue(0)]
        /// <summary>
        /// Define el tipo de fecha a utilizar en la fecha de generación (agrupación de previsiones) si lo expedido es 
        /// diferente a lo pactado.
        /// 0 = Fecha de emisión
        /// 1 = Fecha de operación
        /// </summary>
        public int _FechaGenVencim 
        {
            get { return _nFechaGenVencim; }
            set 
            {
                // Only negatives are corrected. Values above one are kept, and the date-choosing
                // code tests only for zero, so any non-zero value selects the operation date.
                if (value < 0)
                    value = 0;
                _nFechaGenVencim = value;
            }
        }

        [System.ComponentModel.DisplayName("VencimMesesCompletos:")]
        [ReportProperty("VencimMesesCompletos", "", "Vencimientos por meses completos::")]
        [System.ComponentModel.DefaultValue(false)]
        public bool _VencimMesesCompletos { get; set; }

        /// <summary>
        /// Only reset here, to Indeterminado by _DescargarDatos; no other member of this class sets
        /// it.
        /// </summary>
        public eTipoCambio _TipoCambio 
        {
            get { return leTipoCambio; }
            set { leTipoCambio = value; }
        }
        private eTipoCambio leTipoCambio = eTipoCambio.Indeterminado;

        [System.ComponentModel.DisplayName("Total importe:")]
        [ReportProperty("TotalImporte", "", "Total importe::")]
        [System.ComponentModel.DefaultValue(0d)]
        public decimal _TotalImporte { get; set; }

        [System.ComponentModel.DisplayName("Total importe div.:")]
        [ReportProperty("TotalImporteDiv", "", "Total importe div.::")]
        [System.ComponentModel.DefaultValue(0d)]
        /// <summary>
        /// Define el total del importe en la divisa utilizada.
        /// </summary>
        public decimal _TotalImporteDiv { get; set; }

        [System.ComponentModel.DisplayName("Número previsiones:")]
        [ReportProperty("NumPrevisiones", "", "Número previsiones::")]
        [System.ComponentModel.DefaultValue(0)]
        public int _NumeroLinias { get; set; }
        public DataTable _DataTablePrevisionesGeneradas
        {
            // Only forwards to getDataTablePrevisionesGeneradas, which returns an empty table
            // unless it is overridden.
            get
            {
                #region Campos del datatable que se devuelve
                //ID	            Identificador de la previsión en base de datos
				//EMPRESA	        Código de empresa
				//PERIODO	        Ejercicio de negocio
				//NUMERO	        Número de agrupación
				//NLINEA	        Línea de la agrupación
				//ORDEN	            Orden de previsión
				//FECHA	            Fecha de emisión de la agrupación
				//FECHA_OPER	    Fecha de operación de la agrupación
				//FECHA_VENCIM	    Fecha de vencimiento
				//APERTURA	        Tiene que ver con efectos u otros medios de pago generados desde la aplicación?
				//CLIENTE	        Código de cliente
				//PROVEEDOR	        Código de proveedor
				//CUENTA	        Código de cliente o proveedor	            
				//FACTURA	        Número de documento generador
				//DESCRIP	        Referencia o texto de la previsión
				//IMPORTE	        Importe a cobrar/pagar de la previsión en moneda empresa
				//PENDIENTE	        Importe total de la previsión
				//RESTO	            Importe pendiente
				//CAMBIO	        Cambio de la previsión
				//DIVISA	        Código de divisa
				//IMPOR_DIV	        Importe a cobrar/pagar de la previsión en divisa de la previsión
				//CANTIDAD	        Cantidad de efecto 

                //Con los datos del databatable, se creará el registro de previsión en la tabla previsiones.
                #endregion

                return getDataTablePrevisionesGeneradas();
                
            }
        }

        public string _Error_Message
        {
            get { return _cError_message; }
            set { _cError_message = value; }
        }

        public string _Error_Message_LineaAgrupacion
        {
            get { return _cError_message_LineaAgrupacion; }
            set 
            { 
                // The message is stored even when blank, but the event fires only for non-blank
                // text.
                _cError_message_LineaAgrupacion = value;
                if (!string.IsNullOrWhiteSpace(_cError_message_LineaAgrupacion))
                {
                    if (_Error_Message_LineaAgrupacion_After != null)
                        _Error_Message_LineaAgrupacion_After(_cError_message_LineaAgrupacion);
                }
            }
        }
        public BindingList<PrevisionGenerar> _PrevisionesGenerar
        {
            get { return _lstPrevisionesGenerar; }
            set { _lstPrevisionesGenerar = value; }
        }

        /// <summary>
        /// One forecast to generate. Its amounts depend on the currency and rate of whichever owner
        /// is set: the grouping first, then the creation parameters, otherwise the company currency
        /// with a rate of one.
        /// </summary>
        public class PrevisionGenerar
        {
            /// <summary>
            /// Each instance reads the company currency from the global variables when it is
            /// created.
            /// </summary>
            private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

            [System.ComponentModel.DefaultValue(null)]
            public IAgrupacionPrevisiones _oAgrupacion { get; set; }

            [System.ComponentModel.DefaultValue(null)]
            public IParamCreacionAgrupacionPrevisiones _oParamCreacionAgruPrev { get; set; }
       
            [System.ComponentModel.DefaultValue(0)]
            public int _Orden { get; set; }

            [System.ComponentModel.DefaultValue(0)]
            public int _Pendiente { get; set; }

            [System.ComponentModel.DefaultValue(0)]
            public int _Impagado { get; set; }

            [System.ComponentModel.DefaultValue(false)]
            public bool _CobradaPagada
            {
                get;
                set;
            }            

            public DateTime _Fecha_Vencim { get; set; }

            private decimal _nImporte;
            [System.ComponentModel.DefaultValue(0)]
            public decimal _Importe 
    		{
                get
                {
                    return _nImporte;
                }
                set
                {
                    // In company currency, or with no currency, the same value goes to both
                    // amounts. In a foreign currency only the company amount changes, so assigning
                    // _Importe never touches _ImporteDiv.
                    string lcDivisa = _oAgrupacion != null ? _oAgrupacion._Divisa : _oParamCreacionAgruPrev != null ? _oParamCreacionAgruPrev._Divisa : _cMonedaEmpresa;
                    if (string.IsNullOrWhiteSpace(lcDivisa) || lcDivisa == _cMonedaEmpresa)
                    {
                        _nImporte = value;
                        _nImporteDiv = value;
                    }
                    else
                    {
                        _nImporte = value;
                    }
                }
            }

            private decimal _nImporteDiv = 0;
            [System.ComponentModel.DefaultValue(0)]
            public decimal _ImporteDiv
            {
                get
                {
                    return _nImporteDiv;
                }
                set
                {
                    string lcDivisa = _oAgrupacion != null ? _oAgrupacion._Divisa : _oParamCreacionAgruPrev != null ? _oParamCreacionAgruPrev._Divisa : _cMonedaEmpresa;
                    decimal lnCambioDivisa = _oAgrupacion != null ? _oAgrupacion._Cambio : _oParamCreacionAgruPrev != null ? _oParamCreacionAgruPrev._Cambio : decimal.One;
                    // In company currency both amounts are set. Otherwise the foreign amount is
                    // stored and the company amount is recalculated with the owner's rate and the
                    // company decimals, so a later _ImporteDiv assignment overwrites any _Importe
                    // set earlier.
                    if (string.IsNullOrWhiteSpace(lcDivisa) || lcDivisa == _cMonedaEmpresa)
                    {
                        _nImporte = value;
                        _nImporteDiv = value;
                    }
                    else
                    {
                        _nImporteDiv = value;
                        int lnDecimales = EW_GLOBAL._Moneda._MascaraImporte._Num_Decimales;
                        decimal lnImporte = Divisa._Convertir_Importe_Moneda(value, lcDivisa, _cMonedaEmpresa, lnCambioDivisa, lnDecimales);
                        _nImporte = lnImporte;
                    }
                }
            }

            private string _cGuidFactura = "";
            /// <summary>
            /// Define el código GUID de la factura que se ha generado. Se utiliza para guardarlo en la previsión generada.
            /// </summary>
            public string _GuidFactura
            {
                get 
                {
                    return _cGuidFactura; 
                }
                set 
                {
                    _cGuidFactura = value; 
                }
            }

            /// <summary>
            /// With neither owner set, both amount setters treat the forecast as being in company
            /// currency.
            /// </summary>
            public PrevisionGenerar()
            { }

            public PrevisionGenerar(IAgrupacionPrevisiones toAgrupacion)
            {
                _oAgrupacion = toAgrupacion;
            }

            public PrevisionGenerar(IParamCreacionAgrupacionPrevisiones toParamCreacionAgruPrev)
            {
                _oParamCreacionAgruPrev = toParamCreacionAgruPrev;
            }
        }

        #endregion

        #region Impresion
        string IDocumentoImprimible._Nombre
        {
            get
            {
                // Builds the document name from the trimmed number; a number padded as spaces
                // followed by "A42" gives AGRUPACIONA42.
                return string.Format("AGRUPACION{0}", new object[] { _Numero.Trim() });
            }
        }
        #endregion

        #region Propiedades heredades
        public override bool _Solo_Lectura
        {
            get
            {
                // The record is read-only when another terminal is using it or when the current
                // user's access to this screen is denied or read-only.
                _TiposAccesosPantalla leAccesoPantalla = _oUsuario._Acceso(_Pantalla);
                bool llResult = _EnUso || leAccesoPantalla == _TiposAccesosPantalla.Denegado || leAccesoPantalla == _TiposAccesosPantalla.SoloLectura;
                return llResult;
            }
        }

        /// <summary>
        /// Obtiene o establece el objeto de impresión propio de los objetos "IDocPrint".
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                // Built on first read around this grouping and cached in xok; later reads return
                // the same object until it is replaced through the setter.
                if (xok == null)
                    xok = new DocPrintAgrupacionPrevisiones(this);
                return xok;
            }
            set { xok = value; }
        }
        #endregion

        #region Miembros que se deberan sobrecargar desde cada tipo de agrupación
        /// <summary>
        /// The account, payment days, holidays and payment method feed the due-date calculation and
        /// the closing checks; apart from _Fpag these have getters only.
        /// </summary>
        public virtual string _Fpag { get; set; }
        public virtual string _Cuenta { get; }
        public virtual int _DiaPago1 { get; }
        public virtual int _DiaPago2 { get; }
        public virtual IVacaciones _oCliProVacaciones { get; }
        #endregion

        #endregion

        #region Constructores
        public AgrupacionPrevisiones()
        {
            // All setup is done in agrupacionPrevisionesBaseConstructor, so a company that is not
            // normal gets an instance without the state handler, navigation filter or list of
            // years.
            agrupacionPrevisionesBaseConstructor();
        }

        ~AgrupacionPrevisiones()
        {
            // Empties the forecast list and detaches the state handler that the constructor helper
            // attached.
            if (_PrevisionesGenerar != null)
            {
                _PrevisionesGenerar.Clear();
                _PrevisionesGenerar = null;
            }

            base._Mantenimiento_Estado_Change -= new ewMante._Mantenimiento_Estado_Change_Handler(agrupacionPrevisionesBase_Actualizar_Estado_Documento);
        }

        private bool cambioDivisaPermitir(string tcNewDivisa, out string lcMensaje)
        {
            lcMensaje = "";
            bool llResult = true;

            // A switch is refused only when a currency is already set, the new one differs and at
            // least one full line exists. For example, moving from the company currency to another
            // with three full lines is refused, while the same switch on an empty grouping is
            // allowed.
            if (!string.IsNullOrWhiteSpace(_Divisa)
                && System.Convert.ToString(_Divisa) != tcNewDivisa
                && _NumeroLinias != 0)
            {
                lcMensaje = "Hay lineas introducidas en la agrupación." + Environment.NewLine + Environment.NewLine + "No es posible cambiar la divisa.";
                llResult = false;
            }

            return llResult;
        }
        #endregion

        #region Métodos que se auto ejecutan
        private void agrupacionPrevisionesBase_Actualizar_Estado_Documento(ewMante._EstadosMantenimiento teEstado)
        {
            EstadosDocumento loEstadoDocumento = EstadosDocumento.NoHayDocumento;
            EstadoAgrupacion loEstadoAgrupacion = EstadoAgrupacion.EsperandoCodigo;
            EstadoAgrupacion loEstadoAgrupacionAnterior = _EstadoAgrupacion;

            // Maps each maintenance state to a document state for the form and a grouping state
            // for this class; any state not listed leaves both at their initial no-document and
            // waiting-for-code values.
            switch (teEstado)
            {
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    loEstadoDocumento = EstadosDocumento.NoHayDocumento;
                    loEstadoAgrupacion = EstadoAgrupacion.EsperandoCodigo;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    loEstadoDocumento = EstadosDocumento.HayDocumento;
                    //Empezando nuevo
                    if ((loEstadoAgrupacionAnterior == EstadoAgrupacion.EntrandoNuevo))
                    {
                        loEstadoAgrupacion = loEstadoAgrupacionAnterior;
                    }
                    else
                    {
                        loEstadoAgrupacion = EstadoAgrupacion.MostrandoRegistro;
                    }
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    loEstadoDocumento = EstadosDocumento.EntrandoNuevo;
                    loEstadoAgrupacion = EstadoAgrupacion.EntrandoNuevo;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    loEstadoDocumento = EstadosDocumento.HayDocumento;
                    loEstadoAgrupacion = EstadoAgrupacion.EditandoRegistro;
                    break;
                case ewMante._EstadosMantenimiento.SinRegistro:
                    loEstadoDocumento = EstadosDocumento.NoHayDocumento;
                    loEstadoAgrupacion = EstadoAgrupacion.EsperandoCodigo;
                    break;
            }
            // The form is cast to frmAgrupacionPrevisiones, so whatever _Set_FormMante stored must
            // be that form type or null.
            if (_FormMante != null)
            {
                ((frmAgrupacionPrevisiones)_FormMante)._EstadoDocumento = loEstadoDocumento;
            }
            _EstadoAgrupacion = loEstadoAgrupacion;
        }
        #endregion        
    
        #region Métodos auxiliares
        protected string obtenerNuevoNumeroAgrupacion()
        {
            //Obtener el nuevo número de agrupació a nivel de la empresa actual.
            bool lbEsperar = false;
            bool lbOk = false;

            string lcNuevoNum = string.Empty;

            DataTable loDataTable = new DataTable();

            // Increment and read happen inside one transaction so that the value read back is the
            // one this call produced. The commit runs whether or not the statements succeeded.
            DB.SQLBegin();

            lbEsperar = DB.SQLExec("UPDATE "
                                    + DB.SQLDatabase(_cBdTablaContadorAgrupacion, _cTablaContadorAgrupacion)
                                    + " SET " + _cCampoContadorAgrupacion
                                    + " = " + _cCampoContadorAgrupacion + " + 1"
                                    + " WHERE " + _cCampoEmpresaTablaContadorAgrupacion 
                                    + " = " + DB.SQLString(_cEmpresa));

            lbOk = DB.SQLExec("SELECT " + _cCampoContadorAgrupacion
                                + " FROM " + DB.SQLDatabase(_cBdTablaContadorAgrupacion, _cTablaContadorAgrupacion)
                                + " WHERE " + _cCampoEmpresaTablaContadorAgrupacion
                                + " = " + DB.SQLString(_cEmpresa), ref loDataTable);

            DB.SQLCommit();

            // Both statements must succeed and return a row. The counter is padded to
            // _nLenNumfactura minus one and then prefixed with "A"; with a width of 10 and a
            // counter of 42 this gives A000000042. Otherwise an empty string is returned.
            if (lbEsperar & lbOk & loDataTable.Rows.Count > 0)
            {
                lcNuevoNum = "A" + System.Convert.ToString(loDataTable.Rows[0][_cCampoContadorAgrupacion.Trim()]).PadLeft(_nLenNumfactura-1, '0');
            }

            FUNCTIONS._DisposeDatatable(loDataTable);
            return lcNuevoNum;

        }

        protected void agrupacionPrevisionesBaseConstructor()
        {
            // For a company that is not normal the helper returns at once, leaving _Ejercicios
            // null and the state handler unattached.
            if (!_lEmpresaNormal)
                return;

            // detalleDocumento is taken out of _ListewManteTRel when present, and is only added to
            // nothing here.
            if (_ListewManteTRel.Contains(detalleDocumento))
                _ListewManteTRel.Remove(detalleDocumento);
            _Mantenimiento_Estado_Change += new ewMante._Mantenimiento_Estado_Change_Handler(agrupacionPrevisionesBase_Actualizar_Estado_Documento);
            // Creo la condición para filtrar la navegación
            Navegacion._Condicion = "empresa=" + DB.SQLString(_cEmpresa) + " and left(ltrim(rtrim(factura)),1)='A'";

            asignarPropiedadesDetalle();

            DataTable loDataTableEjercicios = new DataTable();
            // The whole common exercises table is read once; only its any column is kept, trimmed,
            // as _Ejercicios.
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "ejercici"), ref loDataTableEjercicios);
            _Ejercicios = loDataTableEjercicios.AsEnumerable().Select<System.Data.DataRow, string>(loRow => Convert.ToString(loRow["any"]).Trim()).ToList<string>();

            // If the current year is Y, this looks for Y - 1 among the loaded years.
            string lcEjerAnt = System.Convert.ToString(System.Convert.ToInt32(_lcAny) - 1);
            _lExisteEjerAnt = _Ejercicios.Contains(lcEjerAnt);

            FUNCTIONS._DisposeDatatable(loDataTableEjercicios);
        }

        protected bool restaNumero(string numeroAgrupacionActual)
        {
            // A blank number is refused before any database work.
            if (string.IsNullOrWhiteSpace(numeroAgrupacionActual))
                return false;

            bool lbOk = false;
            DataTable loDataTable = new DataTable();

            string lcBdTablaContadorAgrupacion = DB.SQLDatabase(_cBdTablaContadorAgrupacion, _cTablaContadorAgrupacion);
            DB.SQLBegin();

            lbOk = DB.SQLExec("SELECT  " + _cCampoContadorAgrupacion
                            + " FROM" + lcBdTablaContadorAgrupacion
                            + " WHERE " + _cCampoEmpresaTablaContadorAgrupacion
                                        + " = " + DB.SQLString(_cEmpresa), ref loDataTable);

            // Actualizar el correlativo de la tabla de agrupaciones (empresa).
            if (lbOk && loDataTable.Rows.Count > 0)
            {
                // A leading "A" is removed before parsing, so A000000042 is compared as 42.
                if (numeroAgrupacionActual.Trim().Substring(0, 1) == "A")
                    numeroAgrupacionActual = numeroAgrupacionActual.Substring(1);
                long lnNumAgrupacion = 0;
                if (long.TryParse(numeroAgrupacionActual, out lnNumAgrupacion))
                {
                    long lnUltimoNumero = 0;
                    if (long.TryParse(System.Convert.ToString(loDataTable.Rows[0][_cCampoContadorAgrupacion]), out lnUltimoNumero))
                    { 
                        // The counter goes down only when the given number equals its current
                        // value, so only the most recently issued number is given back; any older
                        // number leaves it alone. The result is the select's success unless the
                        // update ran, in which case it is the update's.
                        if (lnNumAgrupacion == lnUltimoNumero)
                        { 
                            lbOk = DB.SQLExec("UPDATE " + lcBdTablaContadorAgrupacion 
                                        + " SET " + _cCampoContadorAgrupacion
                                        + " = " + _cCampoContadorAgrupacion + " - 1"
                                        + " WHERE " + _cCampoEmpresaTablaContadorAgrupacion
                                                    + " = " + DB.SQLString(_cEmpresa));
                        }
                    }
                } 
            }

            DB.SQLCommit();
            FUNCTIONS._DisposeDatatable(loDataTable);
            return lbOk;
        }

        protected void ajustesVisualesGrid(ewgrid toGrid)
        {
            // Each column is adjusted only if the grid has it: numbers and amounts are aligned
            // right and dates centred.
            if (toGrid.Columns.Contains("_Factura"))
            {
                toGrid.Columns["_Factura"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns["_Factura"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (toGrid.Columns.Contains("_Orden"))
            {
                toGrid.Columns["_Orden"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns["_Orden"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ((global::brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)(toGrid.Columns["_Orden"])).Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            }

            if (toGrid.Columns.Contains("_Fecha_Emision"))
            {
                toGrid.Columns["_Fecha_Emision"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_Fecha_Emision"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (toGrid.Columns.Contains("_Fecha_Vencim"))
            {
                toGrid.Columns["_Fecha_Vencim"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_Fecha_Vencim"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (toGrid.Columns.Contains("_Fecha_Operacion"))
            {
                toGrid.Columns["_Fecha_Operacion"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_Fecha_Operacion"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if (toGrid.Columns.Contains("_Cambio"))
            {
                toGrid.Columns["_Cambio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns["_Cambio"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (toGrid.Columns.Contains("_Importe"))
            {
                toGrid.Columns["_Importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns["_Importe"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (toGrid.Columns.Contains("_ImporteDiv"))
            {
                toGrid.Columns["_ImporteDiv"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toGrid.Columns["_ImporteDiv"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Asignar las fechas sin valor de hora.
        /// </summary>
        protected void fechasSinHora()
        {
            // Drops the time of day from each date; a null operation or due date is left null.
            if (Convert.ToDateTime(_Fecha) != DateTime.MinValue)
                _Fecha = Convert.ToDateTime(_Fecha).Date;
            if (_Fecha_Operacion != null && Convert.ToDateTime(_Fecha_Operacion) != DateTime.MinValue)
                _Fecha_Operacion = Convert.ToDateTime(_Fecha_Operacion).Date;
            if (_Fecha_Vencim != null && Convert.ToDateTime(_Fecha_Vencim) != DateTime.MinValue)
                _Fecha_Vencim = Convert.ToDateTime(_Fecha_Vencim).Date;
        }

        protected virtual void adicionalesLoad() { }
        #endregion

        #region Métodos virtuales (sobrecargables)
        /// <summary>
        /// Obtener un datatable con las previsiones GENERADAS a partir de la agrupación.
        /// </summary>
        /// <returns></returns>
        protected virtual DataTable getDataTablePrevisionesGeneradas()
        {
            return new DataTable();
        }

        protected virtual bool comprobacionesPrevisionesOk(out string tcMensajeError)
        {
            // The base version reports no problem. Callers ignore the boolean and look only at
            // whether the message is blank, so overrides must fill the message to block an action.
            tcMensajeError = "";
            bool llResult = string.IsNullOrWhiteSpace(tcMensajeError);
            return llResult;
        }
        #endregion

        #region Métodos virtuales
        /// <summary>
        /// Suma un número en la clave.
        /// </summary>
        /// <param name="tcNumero">Número actual a aumentar.</param>
        /// <returns></returns>
        protected virtual bool sumaNumero(ref string tcNumero)
        {
            // The base version leaves the number empty and reports success, so _Suma_Numero
            // returns an empty string unless this is overridden.
            return true;
        }

        /// <summary>
        /// Llama desde el constructor para asiganr propiedades según qie sea la agrupación para el detalle (lineas).
        /// </summary>
        protected virtual void asignarPropiedadesDetalle() { }

        /// <summary>
        /// Obtiene el cambio provisional de la divisa indicada.
        /// </summary>
        protected virtual decimal obtenerCambioProvisional(string tcMoneda)
        {
            return decimal.One;
        }
        #endregion

        #region Overrides
        protected override void _DescargarDatos()
        {
            // After the base clears the record, this resets every in-memory value that is not a
            // record field. Clearing the line error message does not fire its event.
            base._DescargarDatos();
            _Num_BancoPredetCuenta = 0;
            _VariosBancosEnDetalle = false;
            _VariosMandatosEnDetalle = false;
            _TipoCambio = eTipoCambio.Indeterminado;
            _TotalImporte = decimal.Zero;
            _TotalImporteDiv = decimal.Zero;
            _NumeroLinias = 0;
            _VencimFormaPago = false;
            _VencimMesesCompletos = false;
            _FechaGenVencim = 0;
            _PrevisionesGenerar.Clear();
            _Error_Message = "";
            _Error_Message_LineaAgrupacion = "";
        }

        protected override void Inicializar()
        { }

        protected override void AsignarValoresClave()
        {
            // Defaults are applied only while no company is set, so a loaded record keeps its
            // values. The currency goes through the _Divisa setter, with its checks.
            if (string.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = _cEmpresa;
                _Periodo = Convert.ToInt32(_lcAny);
                _Fecha = DateTime.Today.Date;
                _Fecha_Operacion = DateTime.Today.Date;
                _Fecha_Vencim = new DateTime(1900, 01, 01);
                _Divisa = _cMonedaEmpresa;
                _Cambio = decimal.One;
            }      
        }
        #endregion

        #region Métodos sobrecargables
        /// <summary>
        /// Indica si existe la agrupación.
        /// </summary>
        public virtual bool _ExisteAgrupacion(string tcNumero)
        {
            return true;
        }

        /// <summary>
        /// Carga registros de la BD de la tabla de previsiones.
        /// </summary>
        public virtual bool _LoadPrevisionesGenerar()
        {
            bool llResult = true;
            return llResult;
        }

        /// <summary>
        /// Eliminar los registros de la previsión GENERADOS en BD.
        /// </summary>
        public virtual bool _EliminarPrevisionesGeneradasEnBd()
        {
            return true;
        }

        /// <summary>
        /// Proceso para generar las previsiones en base de datos.
        /// </summary>
        public virtual bool _GenerarPrevisionesEnBd()
        {
            return true;
        }

        public virtual void _PrintRecibos(List<PrevisionGenerar> toList = null)
        {
        }

        /// <summary>
        /// Realiza el reparto proporcional de las previsiones a generar.
        /// </summary>
        public bool _RepartoProporPrevisionesGenerar()
        {
            // Splits the total evenly over the forecasts already in the list, using the foreign
            // total when the grouping's currency is foreign; with an empty list nothing changes
            // and true is still returned.
            int lnCantidadElementos = _PrevisionesGenerar.Count;

            bool llAgrupacionEnDivisa = ((!string.IsNullOrWhiteSpace(_Divisa) && _Divisa != _cMonedaEmpresa) ? true : false);

            decimal lnImporteTotal = (!llAgrupacionEnDivisa ? _TotalImporte : _TotalImporteDiv);
            int lnCantidadRepartir = _PrevisionesGenerar.Count;

            if (lnCantidadElementos > 0)
            {
                // The even share is rounded with the grouping currency's mask. For example, 100.00
                // over three forecasts with two decimals gives 33.33 each.
                decimal lcImporteReparto = _oDivisa._MascaraImporte.Redondeo(lnImporteTotal / lnCantidadRepartir);

                foreach (PrevisionGenerar x in _PrevisionesGenerar)
                {
                    if (!llAgrupacionEnDivisa)
                    {
                        x._Importe = lcImporteReparto;
                    }
                    else
                    {
                        x._ImporteDiv = lcImporteReparto;
                    }
                }

                // Rounding remainders go to the last forecast; in the example the sum is 99.99, so
                // the last forecast gets 33.34.
                decimal lnSumatorio = _PrevisionesGenerar.Sum(prevgenerar => (!llAgrupacionEnDivisa ? prevgenerar._Importe : prevgenerar._ImporteDiv));
                decimal lnDiferencia = 0;
                if (lnImporteTotal != lnSumatorio)
                {
                    lnDiferencia = lnImporteTotal - lnSumatorio;
                    if (!llAgrupacionEnDivisa)
                    {
                        _PrevisionesGenerar[lnCantidadElementos - 1]._Importe = _PrevisionesGenerar[lnCantidadElementos - 1]._Importe + lnDiferencia;
                    }
                    else
                    {
                        _PrevisionesGenerar[lnCantidadElementos - 1]._ImporteDiv = _PrevisionesGenerar[lnCantidadElementos - 1]._ImporteDiv + lnDiferencia;
                    }
                }

                // Setting foreign amounts recalculated each company amount separately, so the
                // company amounts are compared with the sum of the lines' company amounts, and the
                // last forecast absorbs any gap through _Importe, which leaves its foreign amount
                // untouched.
                if (llAgrupacionEnDivisa)
                {
                    decimal lnImporteCobrosPago = 0;
                    foreach (IAgrupacionPrevisionesLinea loLinea in detalleDocumento)
                    {
                        lnImporteCobrosPago += loLinea._Importe;
                    }

                    decimal lnPrevisionesGenerar = _PrevisionesGenerar.Sum(prevgenerar => prevgenerar._Importe);

                    if (lnImporteCobrosPago != lnPrevisionesGenerar)
                    {
                        lnDiferencia = lnImporteCobrosPago - lnPrevisionesGenerar;
                        _PrevisionesGenerar[lnCantidadElementos - 1]._Importe = _PrevisionesGenerar[lnCantidadElementos - 1]._Importe + lnDiferencia;
                    }
                }
            }            

            return true;
        }

        /// <summary>
        /// Actualiza el vencimiento de las previsions generadas según la fecha de generación seleccionada.
        /// </summary>
        public bool _ActVencimPrevisionesGenerar()
        {
            // Moves each due date from one reference date to the other while keeping its distance
            // in days. With _FechaGenVencim at zero the reference moves from the operation date to
            // the emission date; any other value moves it the other way.
            int lnTipoFechaGen = _FechaGenVencim;
            DateTime ldFecFaRefe = (lnTipoFechaGen == 0 ? Convert.ToDateTime(_Fecha_Operacion) : Convert.ToDateTime(_Fecha));
            DateTime ldNewFecFaRefe = (lnTipoFechaGen == 0 ? Convert.ToDateTime(_Fecha) : Convert.ToDateTime(_Fecha_Operacion) );
            int lnDifDays = 0;

            foreach (PrevisionGenerar loPrev in _PrevisionesGenerar)
            {
                // For example, if the emission date is five days after the operation date, a due
                // date 30 days after the operation date becomes 30 days after the emission date,
                // five days later than before. A null operation date counts as DateTime.MinValue.
                lnDifDays = (loPrev._Fecha_Vencim - ldFecFaRefe).Days;
                loPrev._Fecha_Vencim = ldNewFecFaRefe.AddDays(lnDifDays);                
            }

            return true;
        }

        /// <summary>
        /// Realiza la propuesta de generación de previsiones en base al origen.
        /// </summary>
        public bool _ProponerPrevisionesGenerar()
        {
            DateTime ldFecha = DateTime.Today;
            decimal lnImporteGenerarPrev;
            decimal lnImporteGenerarPrevDiv;
            decimal lnImportePrevGeneradas = 0;
            // When this global flag is set, the running day count is reset before each giro, so
            // every due date is computed from the base date alone.
            bool lbDiaVencim = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DIAVENCIM"));
            bool llIsMonedaEmpresa = (!string.IsNullOrWhiteSpace(_Divisa) && (_Divisa != _cMonedaEmpresa) ? false : true);
            decimal lnImporteTotalAgrupacion = (llIsMonedaEmpresa ? _TotalImporte : _TotalImporteDiv);

            //Lista de líneas de giro a utilizar en el reparto.
            List<LineaGiro> lstLineasGiros = new List<LineaGiro>();

            // The giros and percentages of the payment method are used only when _VencimFormaPago
            // is set and a payment method exists; otherwise a single giro of zero days takes the
            // whole amount.
            if (_VencimFormaPago && !string.IsNullOrWhiteSpace(_Fpag))
            {
                FormaDePago loFPag = new FormaDePago(_Fpag);
                lstLineasGiros.Clear();

                int lnCodGiro = 0;
                foreach (FormaDePago.FPagoGiro loFPagGiro in loFPag._Giros)
                {
                    lnCodGiro++;
                    lstLineasGiros.Add(new LineaGiro() { _NumGiro = lnCodGiro, _Giro = loFPagGiro._Giro, _Porcentaje = loFPagGiro._Porcentaje });
                }
                // A payment method without giros falls back to the same single giro of zero days
                // at 100 percent.
                if (lstLineasGiros.Count == 0)
                {
					lstLineasGiros.Add(new LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
                }
            }
            else
            {
                lstLineasGiros = new List<LineaGiro>() { new LineaGiro(){ _NumGiro = 1, _Giro = 0, _Porcentaje = 100 }};
            }
            
            int lnSumDays = 0;
            _PrevisionesGenerar.Clear();
            for (int i = 0; i < lstLineasGiros.Count; i++)
            {
                if (lbDiaVencim)
                    lnSumDays = 0;

                // The base date is the emission date when _FechaGenVencim is zero and the
                // operation date otherwise; a null operation date becomes DateTime.MinValue.
                ldFecha = _FechaGenVencim == 0 ? Convert.ToDateTime(_Fecha) : Convert.ToDateTime(_Fecha_Operacion);
                // Receives the full list of giro values, the current index and the running day
                // count by reference, together with the payment days, holidays and the full-months
                // flag.
                DateTime ldFechaVencim = CONTABILIDAD.Obtener_Fecha_Vencimiento(_DiaPago1, _DiaPago2, lstLineasGiros.Select(x => x._Giro).ToList(), i, ref lnSumDays, _oCliProVacaciones, ldFecha, _VencimMesesCompletos);

                //Hay que distribuir los giros respecto al importe.
                if (i < lstLineasGiros.Count - 1)
                    lnImporteGenerarPrev = _oDivisa._MascaraImporte.Redondeo((lnImporteTotalAgrupacion * lstLineasGiros[i]._Porcentaje) / 100);
                else
                    lnImporteGenerarPrev = lnImporteTotalAgrupacion - lnImportePrevGeneradas;

                // Every giro except the last gets its percentage of the total, rounded, and the
                // last gets the remainder. For example, 30 and 70 percent of 1000.00 give 300.00,
                // then 1000.00 - 300.00 = 700.00, so rounding never changes the sum.
                PrevisionGenerar loPrevGenerar = new PrevisionGenerar(this);
                loPrevGenerar._Orden = (i + 1);
                loPrevGenerar._Fecha_Vencim = ldFechaVencim;
                loPrevGenerar._Pendiente = 0;
                loPrevGenerar._Impagado = 0;
                loPrevGenerar._CobradaPagada = false;

                // Despite its name, lnImporteGenerarPrevDiv holds the company-currency amount: in
                // company currency it equals the split amount, otherwise it is the foreign split
                // amount converted with the grouping's rate.
                if (llIsMonedaEmpresa)
                {
                    lnImporteGenerarPrevDiv      = lnImporteGenerarPrev;
                }
                else
                {
                    lnImporteGenerarPrevDiv      = Divisa._Convertir_Importe_Moneda(lnImporteGenerarPrev, _Divisa, _cMonedaEmpresa, _Cambio, _oDivisaEmpresa._MascaraImporte._Num_Decimales);
                }

                // _ImporteDiv is assigned after _Importe, so in a foreign currency its setter
                // recalculates the company amount and replaces the converted value assigned just
                // before.
                loPrevGenerar._Importe = lnImporteGenerarPrevDiv;
                loPrevGenerar._ImporteDiv = lnImporteGenerarPrev;
                              

				_PrevisionesGenerar.Add(loPrevGenerar);

                // The running sum is kept in the grouping's own currency, which matches the total
                // that the last giro's remainder is taken from.
                lnImportePrevGeneradas += llIsMonedaEmpresa ? lnImporteGenerarPrevDiv : lnImporteGenerarPrev;
                
            }

            // In a foreign currency the company amounts of the forecasts are matched to the sum of
            // the lines' company amounts, with any gap placed on the last forecast.
            if (!llIsMonedaEmpresa)
            {
                decimal lnImporteCobrosPago = decimal.Zero;
                foreach (IAgrupacionPrevisionesLinea loLinea in detalleDocumento)
                {
                    lnImporteCobrosPago += loLinea._Importe;
                }

                decimal lnPrevisionesGenerar = _PrevisionesGenerar.Sum(x => x._Importe);
                decimal lnDiferencia = lnImporteCobrosPago - lnPrevisionesGenerar;

                if (lnDiferencia != decimal.Zero && _PrevisionesGenerar.Count > 0)
                {
                    _PrevisionesGenerar[_PrevisionesGenerar.Count - 1]._Importe = _PrevisionesGenerar[_PrevisionesGenerar.Count - 1]._Importe + lnDiferencia;
                }
            }

            return true;
        }
        
        public bool _Comprobaciones_Cerrar()
        {
            string lcMensajeError = "";

            #region Comprobaciones básiques.
            // Checks run in a fixed order and each runs only while no earlier one has failed, so
            // the message shown is always the first problem found.
            if (string.IsNullOrWhiteSpace(_Cuenta))
            {
                if (_TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro)
                    lcMensajeError = "Debe declarar el cliente de la agrupación.";
                else
                    lcMensajeError = "Debe declarar el proveedor de la agrupación.";
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                if (!_llEjercicioPartido)
                {
                    // Unless the company uses a split financial year, the emission year must equal
                    // the grouping's period.
                    if (_Fecha.Year != _Periodo)
                        lcMensajeError = "La fecha de emisión debe pertenecer al periodo que ha definido para la agrupación (" + _Periodo.ToString().Trim() + ").";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                if (string.IsNullOrWhiteSpace(_Fpag))
                {
                    lcMensajeError = "Debe declarar la forma de pago a utilizar en las previsiones a generar.";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                // Each line must have both an invoice number and an order number or neither, with
                // one exception for collections described below. Because break leaves only the
                // switch, later lines are still checked.
                foreach (IAgrupacionPrevisionesLinea loAgruPrevLinea in _Detalle._Items)
                {
                    switch (_TipoAgrupacionPrevisiones)
                    {
                        case TipoAgrupacionPrevisiones.Cobro:
                            {
                                // A collection line with an order number but no invoice number
                                // always fails.
                                if (string.IsNullOrWhiteSpace(loAgruPrevLinea._Factura) && loAgruPrevLinea._Orden != 0)
                                {
                                    lcMensajeError = "Existe alguna línea de previsiones a incluir en la agrupación con datos incompletos, falta nº de factura.";
                                    break;
                                }
                                else if (!string.IsNullOrWhiteSpace(loAgruPrevLinea._Factura) && (loAgruPrevLinea._Orden == 0))
                                {
                                    List<DB.QueryParams> tlstParams = new List<DB.QueryParams>();
                                    tlstParams.Add(new DB.QueryParams("@empresa", EW_GLOBAL._Empresa._Codigo, System.Data.SqlDbType.Char));
                                    tlstParams.Add(new DB.QueryParams("@factura", loAgruPrevLinea._Factura, System.Data.SqlDbType.Char));

                                    DataTable loDataTableAbono = new DataTable();
                                    DB.SQLExecParams("SELECT TPCRETNOFI FROM " + DB.SQLDatabase("gestion", "c_albven") + " WHERE EMPRESA=@empresa AND FACTURA=@factura", ref loDataTableAbono, tlstParams, 0, false);
                                    //si es una factura abono, la previsión puede no tener nº de orden.
                                    if (!((loDataTableAbono.Rows.Count > 0 && Convert.ToInt32(loDataTableAbono.Rows[0]["TPCRETNOFI"]) > 0) || loDataTableAbono.Rows.Count == 0))
                                    {
                                        using (Cliente loCliente = new Cliente(loAgruPrevLinea._Cuenta))
                                        {
                                            if (!loCliente._RetencionNoFiscal)
                                            {
                                                lcMensajeError = "Existe alguna línea de previsiones a incluir en la agrupación con datos incompletos, falta nº de orden.";
                                                break;
                                            }
                                        }
                                    }
                                    FUNCTIONS._DisposeDatatable(loDataTableAbono);
                                }
                                break;
                            }
                        case TipoAgrupacionPrevisiones.Pago:
                            {
                                // A payment line fails in both mixed cases: an invoice without an
                                // order number, or an order number without an invoice.
                                if (!string.IsNullOrWhiteSpace(loAgruPrevLinea._Factura) && (loAgruPrevLinea._Orden == 0)
                                    || string.IsNullOrWhiteSpace(loAgruPrevLinea._Factura) && (loAgruPrevLinea._Orden != 0))
                                {
                                    lcMensajeError = "Existe alguna línea de previsiones a incluir en la agrupación con datos incompletos, falta nº de factura o nº de orden.";
                                    break;
                                }
                                break;
                            }
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                decimal lnTotalPrevisiones = 0;
                decimal lnTotalPrevisionesDivisa = 0;

                // In company currency the forecasts' company sum must equal _TotalImporte. In a
                // foreign currency the foreign sums are compared first, and the company sums only
                // when those agree, each message using its own currency mask.
                if (_Divisa == _cMonedaEmpresa)
                {
                    lnTotalPrevisiones = _PrevisionesGenerar.Sum(x => x._Importe);
                    if (lnTotalPrevisiones != _TotalImporte)
                    {
                        lcMensajeError = "El importe total de las previsiones a generar (" + (lnTotalPrevisiones.ToString(_oDivisa._MascaraImporte._Mascara_Net)).Trim() + ") "
                        + "no coincide con el importe total de las previsiones utilizadas en la agrupación ("
                        + _TotalImporte.ToString(_oDivisa._MascaraImporte._Mascara_Net).Trim() + ").";
                    }
                }
                else
                {
                    lnTotalPrevisionesDivisa = _PrevisionesGenerar.Sum(x => x._ImporteDiv);
                    if (lnTotalPrevisionesDivisa != _TotalImporteDiv)
                    {
                        lcMensajeError = "El importe total en divisa de las previsiones a generar (" + (lnTotalPrevisionesDivisa.ToString(_oDivisa._MascaraImporte._Mascara_Net)).Trim() + ") "
                            + "no coincide con el importe total en divisa de las previsiones utilizadas en la agrupación ("
                            + _TotalImporteDiv.ToString(_oDivisa._MascaraImporte._Mascara_Net).Trim() + ").";
                    }
                    else 
                    { 
                        lnTotalPrevisiones = _PrevisionesGenerar.Sum(x => x._Importe);
                        if (lnTotalPrevisiones != _TotalImporte)
                        {
                            lcMensajeError = "El importe total en moneda empresa de las previsiones a generar (" + (lnTotalPrevisiones.ToString(_oDivisaEmpresa._MascaraImporte._Mascara_Net)).Trim() + ") "
                                + "no coincide con el importe total en moneda empresa de las previsiones utilizadas en la agrupación ("
                                + _TotalImporte.ToString(_oDivisaEmpresa._MascaraImporte._Mascara_Net).Trim() + ").";
                        }
                    }
                }

            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                // At least two lines must be in the grouping, counted over all detail items rather
                // than only full rows.
                if (detalleDocumento._Items.Count < 2)
                {
                    lcMensajeError = "Debe incluir por lo menos dos previsiones en la agrupación.";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                if (_PrevisionesGenerar.Count == 0)
                {
                    lcMensajeError = "Debe declarar por lo menos un registro de previsión de " + (_TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago") + " para generar.";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMensajeError))
            {
                // A forecast amount of zero is rejected only when there are full lines and a
                // non-zero total.
                if (_NumeroLinias > 0 
                    && _TotalImporte != decimal.Zero)
                {
                    if (_PrevisionesGenerar.Where(x => x._Importe == decimal.Zero).ToList().Count > 0)
                        lcMensajeError = "Alguna de las previsiones a generar tiene importe 0.";
                }
 
            }
            #endregion

            if (!string.IsNullOrWhiteSpace(lcMensajeError))
            {
                // The specific reason is put after a common opening line and a blank line in
                // _Error_Message.
                _Error_Message = "No es posible cerrar la agrupación de previsiones." + Environment.NewLine + Environment.NewLine + lcMensajeError;
                return false;
            }
            
            return true;
        }

        public bool _Comprobaciones_Borrar()
        {
            // Deletion is refused while editing, while another terminal uses the record or while
            // the record is read-only, in that order, before any check from overrides runs.
            if (_EstadoAgrupacion == EstadoAgrupacion.EditandoRegistro)
            {
                _Error_Message = "No es posible borrar una agrupación de previsiones mientras se está editando.";
                return false;
            }

            if (_EnUso)
            {
                _Error_Message = "No es posible borrar la agrupación de previsiones debido a que está siendo utilizada desde otro terminal.";
                return false;
            }

            if (_Solo_Lectura)
            {
                _Error_Message = "No es posible borrar la agrupación de previsiones debido a que la agrupación se encuentra en estado de 'Sólo lectura'.";
                return false;
            }

            string lcMensajeError = "";
            // Any non-blank message from comprobacionesPrevisionesOk blocks deletion, whatever
            // boolean it returns.
            comprobacionesPrevisionesOk(out lcMensajeError);

            if (!string.IsNullOrWhiteSpace(lcMensajeError))
            {
                //Enviar mensaje de error y negar que realice dicha acción de borrado.
                _Error_Message = "No es posible borrar la agrupación de previsiones de " + (_TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago") + "."
                                  + Environment.NewLine + Environment.NewLine + lcMensajeError;
                return false;
            }

            return true;
        }

        public bool _Comprobaciones_Editar()
        {
            string lcMensajeError = "";
            // Only the overridable check applies here; the editing, in-use and read-only tests of
            // deletion are not repeated.
            comprobacionesPrevisionesOk(out lcMensajeError);

            if (!string.IsNullOrWhiteSpace(lcMensajeError))
            {
                _Error_Message = "No es posible editar la agrupación de previsiones de " + (_TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago") + "."
                                  + Environment.NewLine + Environment.NewLine + lcMensajeError;
                return false;
            }

            return true;
        }

        public bool _Editar()
        {
            // The generated forecasts are removed from the database before the list is cleared.
            // Both results are ignored, so this always returns true and always switches to
            // editing.
            _EliminarPrevisionesGeneradasEnBd();
            _PrevisionesGenerar.Clear();

            _EstadoAgrupacion = AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro;  
            return true;
        }

        public bool _Cerrar()
        {
            // Writes the forecasts and returns to showing the record; the write result is ignored,
            // so this always returns true.
            _GenerarPrevisionesEnBd();
            _EstadoAgrupacion = AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro;
            return true;
        }
        
        public virtual void _Totalizar(bool tlActualizarNum_Banco = false)
        {
            //IMPORTES Y DIVISA
            if (this.detalleDocumento == null)
                return;
            // Nothing is done when there is no detail. The previous totals are kept so that a
            // change can be detected at the end.
            decimal lnTotalImporteAnt = _TotalImporte;
            decimal lnTotalImporteDivAnt = _TotalImporteDiv;

            decimal lnTotalImporte       = decimal.Zero;
            decimal lnTotalImporteDiv    = decimal.Zero;            
            
            _NumeroLinias = 0;
            List<int> lstNum_Bancos = new List<int>();
            List<string> lstMandatos = new List<string>();
            string lcMandato;
            // Amounts, bank numbers and mandates are taken from every line, while _NumeroLinias
            // counts only full rows.
            foreach (IAgrupacionPrevisionesLinea loFactura in this.detalleDocumento)
            {
                if (loFactura.Fila_Plena())
                {
                    _NumeroLinias++;
                }
                lnTotalImporte       += loFactura._Importe;
                lnTotalImporteDiv    += loFactura._ImporteDiv;
                if (!lstNum_Bancos.Contains(loFactura._Num_Banco))
                {
                    lstNum_Bancos.Add(loFactura._Num_Banco);
                }
                if (_TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro)
                {
                    // For collections each line must also be a collection line so that its mandate
                    // can be read; distinct mandates are counted like distinct banks.
                    lcMandato = ((IAgrupacionPrevisionesCobroLinea)loFactura)._Mandato;
                    if (!lstMandatos.Contains(lcMandato))
                    {
                        lstMandatos.Add(lcMandato);
                    }
                }
            }
            _VariosBancosEnDetalle = lstNum_Bancos.Count > 1;
            _VariosMandatosEnDetalle = lstMandatos.Count > 1;

            // The comparison is exact, so a blank _Divisa takes the foreign-currency branch here.
            // In company currency both totals are the company sum and the rate is one.
            if (_Divisa == _cMonedaEmpresa)
            {
                _TotalImporte = lnTotalImporte;
                _TotalImporteDiv = lnTotalImporte;
                _Cambio = decimal.One;
            }
            else
            {
                _TotalImporteDiv = lnTotalImporteDiv;
                // The rate is derived from the lines and rounded to six decimals; for example,
                // lines worth 1100.00 in company currency and 1000.00 in the foreign currency give
                // 1.1. With a zero foreign total, obtenerCambioProvisional supplies the rate, and
                // the company total is then recalculated from the foreign total.
                if (lnTotalImporteDiv != decimal.Zero)
                    _Cambio = FUNCTIONS._Round(lnTotalImporte / lnTotalImporteDiv, 6);
                else
                    _Cambio = obtenerCambioProvisional(_Divisa);

                _TotalImporte = Divisa._Convertir_Importe_Moneda(lnTotalImporteDiv, _Divisa, _cMonedaEmpresa, _Cambio, _oDivisaEmpresa._Decimales);
            }

            // The bank is updated only on request. With full lines and one distinct bank, that
            // bank is used unless it is 0 or 99, in which case the result is 0; several banks give
            // _Num_BancoPredetCuenta, and no full lines give 0.
            if (tlActualizarNum_Banco)
            {
                if (_NumeroLinias > 0)
                {
                    if (lstNum_Bancos.Count == 1)
                    {
                        if (lstNum_Bancos[0] != 0 && lstNum_Bancos[0] != 99)
                        {
                            _Num_Banco = lstNum_Bancos[0];
                        }
                        else
                        {
                            _Num_Banco = 0;
                        }
                    }
                    else
                    {
                        _Num_Banco = _Num_BancoPredetCuenta;
                    }
                }
                else
                {
                    _Num_Banco = 0;
                }
            }
            
            //Ajuste que cumple correctamente también para los cálculos con ViewModel.
            if (_EstadoAgrupacion == EstadoAgrupacion.MostrandoRegistro)
                return;

            // The change is measured in the grouping's currency. The event fires only when the
            // number is set and forecasts have already been proposed; a record that is only being
            // shown returns earlier.
            if ((_Divisa == _cMonedaEmpresa ? lnTotalImporteAnt != _TotalImporte : lnTotalImporteDivAnt != _TotalImporteDiv)
                && !string.IsNullOrWhiteSpace(this._Numero)
                && _PrevisionesGenerar.Count > 0)  //O elimina lista previsiones generar o realiza un nuevo reparto de previsiones.
            {
                if (_TotalImporteCambiado_After != null)
                    _TotalImporteCambiado_After(true);
            }
        }

        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            // Opens the print options form filled from the current print object. Only on OK are
            // the chosen options copied back, returning true; any other result returns false and
            // leaves them as they were.
            DocPrintAgrupacionPrevisiones loPrint = (DocPrintAgrupacionPrevisiones)_DocPrint;
            var loUsuario = brinoria.usuario.Usuario._This;

            //Manteniment d'opcions d'impressió
            var loFrm = new frmReportAction()
            {
                _UserControlAdicional = loPrint._UserControlAdicional,
                _ReportBase = _ReportBase,
                _Nombre = ((IDocumentoImprimible)this)._Nombre,
                _PrinterCopies = Convert.ToInt16(loPrint._Numero_Copias),
                _MostrarExportacionCSV = false,
                _MostrarOpcionColores = false,
                _Printer = loPrint._Printer,
                _ShowEditMode = true
            };
            loFrm._ShowDialog();
            if (loFrm.DialogResult == DialogResult.OK)
            {
                loPrint._Vista_Preliminar = loFrm._VistaPreliminar;
                loPrint._Ruta_Fichero = loFrm._FilePath;
                loPrint._Numero_Copias = loFrm._PrinterCopies;
                loPrint._Printer = loFrm._Printer;
                loPrint._Exportar = loFrm._Exportar;
                loPrint._EditMode = loFrm._EditMode;
                loPrint._FieldRandomBackColor = loFrm._FieldRandomBackColor;
                loPrint._Formato_exportacion = loFrm._FormatoExportacion;
                return true;
            }
            return false;
        }

		public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Company filters are fetched first and merged into the base filters last, after the
            // currency values have been added.
            Empresa loEmp = Empresa._NewEmpresa(_Empresa);
			Dictionary<string, object> loFiltros = loEmp._Obtener_Filtros_SageReports();
			
            Dictionary<string, object> tdicFiltros = base._Obtener_Filtros_SageReports(tdicParametros);
			
			if (_oDivisa != null)
                {
                    tdicFiltros.Add("wc_Divisa", _oDivisa._Nombre);
                    tdicFiltros.Add("wc_DivisaSimbolo", _oDivisa._Simbolo.Trim());
                    tdicFiltros.Add("wc_DivisaPosicionSimbolo", _oDivisa._PosicionSimbolo == brinoria.ewbase.DerechaIzquierda.Derecha ? "D" : "I");
                    tdicFiltros.Add("wc_DivisaAbrev", _oDivisa._Abrev);
                    tdicFiltros.Add("wc_DivisaCambio", Convert.ToString(_Cambio));
                    tdicFiltros.Add("wl_DivisaActiva", _Divisa == EW_GLOBAL._Empresa._Moneda ? "0" : "1");
                    
                    // The masks are wrapped in composite-format form, so a mask M is passed as
                    // {0:M}.
                    string lcMaskImporte = "{0:" + _oDivisa._MascaraImporte._Mascara_Net + "}";
                    string lcMaskPrecio = "{0:" + _oDivisa._MascaraPrecioVenta._Mascara_Net + "}";
                    tdicFiltros.Add("wc_MascaraImporte", lcMaskImporte);
                    tdicFiltros.Add("wc_MascaraPrecio", lcMaskPrecio);
                    tdicFiltros.Add("wc_TotalDocumento", _oDivisa._FormatImporte(_TotalImporte, false));
                    tdicFiltros.Add("wc_TotalDocumentoDiv", _oDivisa._FormatImporte(_TotalImporteDiv, false));
                }

                _AddValuesToDiccionary(loFiltros, ref tdicFiltros);
                return tdicFiltros;
        }

        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
		{
            DataTable ldtReportData = new DataTable();
            // The base rows gain an amount column and a due-date text column for the forecasts to
            // generate.
            ldtReportData = base._Obtener_Datos_SageReports(tdicParametros);
            ldtReportData.Columns.Add("ImporteRes", typeof(decimal));
            ldtReportData.Columns.Add("VencimRes");

            foreach (DataRow loRow in ldtReportData.Rows)
            {
                // Every base row loses its number first, so only rows paired with a forecast show
                // it.
                loRow["Numero"] = "";
            }

            for (int i = 0; i < _PrevisionesGenerar.Count; i++)
            {
                var item = _PrevisionesGenerar[i];

                DataRow loDataRowAux;
                // Forecast i is written into row i; when there are more forecasts than rows, new
                // rows are appended.
                if (ldtReportData.Rows.Count > i)
                {
                    loDataRowAux = ldtReportData.Rows[i];
                }
                else
                {
                    loDataRowAux = ldtReportData.NewRow();
                    ldtReportData.Rows.Add(loDataRowAux); //Sino no aparece ninguna línea en el report.
                }

                loDataRowAux["Numero"] = this._Numero;
                // The foreign amount is reported, which equals the company amount in a
                // company-currency grouping; the due date is written as short date text.
                loDataRowAux["ImporteRes"] = item._ImporteDiv;
                loDataRowAux["VencimRes"] = item._Fecha_Vencim.ToShortDateString();
            }

		    return ldtReportData;
		}
		#endregion

		public void _Set_FormMante(object formMante)
		{
			// Stores the form as a plain object; the state handler later casts it to
			// frmAgrupacionPrevisiones.
			_FormMante = formMante;
		}

		public override void _Load()
		{
            // The order matters: base record, extra loads, detail properties and then forecasts
            // are loaded with isLoading set, and totals are computed last without touching the
            // bank number.
            isLoading = true;
			base._Load();
            adicionalesLoad();
            asignarPropiedadesDetalle();
			_LoadPrevisionesGenerar();
            isLoading = false;
            _Totalizar(false);
		}

        public override bool _Save()
        {
            // base._Save runs only when _Estado is zero; any other state returns true without
            // calling it.
            return _Estado != 0 || base._Save();
        }

		public override bool _Resta_Numero(string numeroactual)
		{
            // Delegates to restaNumero, so the counter goes down only when the number given is the
            // last one issued.
            return restaNumero(numeroactual);
		}

		#region Métodos de numeración
		/// <summary>
		/// Suma un número en la clave.
		/// </summary>
		/// <returns></returns>
		public override string _Suma_Numero(string clave = "")
		{
            string lcNumero = "";
            // The clave argument is ignored; the number comes from sumaNumero, and a failure gives
            // an empty string.
            bool llSuma = sumaNumero(ref lcNumero);

            if (!llSuma)
                lcNumero = "";

            return lcNumero;
        }

        public string _ObtenerActualContadorAgrupacion()
        {
            string lcResult = string.Empty;

            DataTable loDataTable = new DataTable();
            // Reads the counter without changing it or opening a transaction; it returns the
            // trimmed value, or an empty string when the query fails or finds no row.
            if (DB.SQLExec("SELECT " + _cCampoContadorAgrupacion
                                + " FROM " + DB.SQLDatabase(_cBdTablaContadorAgrupacion, _cTablaContadorAgrupacion)
                                + " WHERE " + _cCampoEmpresaTablaContadorAgrupacion
                                + " = " + DB.SQLString(_cEmpresa), ref loDataTable) && loDataTable.Rows.Count > 0)
            {
                lcResult = Convert.ToString(loDataTable.Rows[0][_cCampoContadorAgrupacion.Trim()]).Trim();
            }

            FUNCTIONS._DisposeDatatable(loDataTable);
            return lcResult;
        }
		#endregion		
	}
}
