/*
 * Exposes one stored record of an amount that is amortised, on both an accounting basis and a tax
 * basis, as typed properties over the ewMante base. Every property reads and writes through
 * _Campo, keyed by GetFieldName on the property's own name. Several setters normalise or cascade
 * on write: they zero-pad keys, recompute the pending amounts, truncate and link the withdrawal
 * and delivery dates, and split a combined amortisation type into two flags. A related plans
 * object is built lazily from the company, account and reference, then registered and loaded. Both
 * public constructors hand null and an IPartidasDA (a new PartidasDA by default) to the class's
 * two-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.contabilidad;
using gardenix.amortiza.Negocio.Clases;
using System.ComponentModel.DataAnnotations;
using gardenix.amortiza.Negocio.Validations;
using CallaBex.S50.ValidationsAttribute;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.DataAccess.Clases;
using System.Windows.Forms;

namespace gardenix.amortiza.Negocio.Mantes
{
    public partial class Partidas : ewMante, IGridPlanesAnaliticos
    {
        /// <summary>
        /// _lcEmpresa is copied into the EMPRESA field every time _Referencia is assigned, so it
        /// should already hold the company by then; whatever it holds at that moment, null
        /// included, is what gets written.
        /// </summary>
        internal string _lcEmpresa, _lcAny;
        internal int _nLongCuenta;
        internal readonly int _nDesplazamientoInicial;
        internal readonly bool _lDesplazamientoInverso;

        /// <summary>
        /// _Empresa, _Cuenta and _Referencia call ToString on the raw value, so a DBNull reads as
        /// "" but a null raw value throws NullReferenceException. The string properties further
        /// down use Convert.ToString instead, which returns "" for both.
        /// </summary>
        [DefaultValue("")]
        [FieldName("EMPRESA")]
        public string _Empresa { get { return _Campo(GetFieldName("_Empresa")).ToString(); } set { _Campo(GetFieldName("_Empresa"), value); } }

        private readonly bool trabajaConPlanesAnaliticos;
        private readonly bool analiticasPorPartida;

        [FieldName("CUENTA")]
        [DisplayName("Cuenta")]
        [DataType(DataType.Text)]
        [Required(ErrorMessage = "Debe introducir el código de cuenta")]
        public string _Cuenta { get { return _Campo(GetFieldName("_Cuenta")).ToString(); } set { _Campo(GetFieldName("_Cuenta"), value); } }

        [FieldName("REFERENCIA")]
        [DisplayName("Referencia")]
        [DataType(DataType.Text)]
        [ReferenciaRequired(ErrorMessage = "Debe introducir el código de la referencia")]
        public string _Referencia
        {
            get
            {
                return _Campo(GetFieldName("_Referencia")).ToString();
            }
            set
            {
                // A non-empty reference is left-padded with zeros to ten characters, so "123" is
                // stored as "0000000123". Null and "" pass through unpadded, and a value of ten or
                // more characters is stored unchanged.
                if (!string.IsNullOrEmpty(value)) value = value.PadLeft(10, '0');
                _Campo(GetFieldName("_Referencia"), value);
                _Campo(GetFieldName("_Empresa"), _lcEmpresa); // Esto es absolutamente inecesario, pero lo he puesto por compatibilidad con la versión actual
            }
        }

        /// <summary>
        /// The key follows the same padding rule as _Referencia: "45" becomes "0000000045", and
        /// empty or null values are stored as given.
        /// </summary>
        [FieldName("CLAVEIDBIE")]
        [DisplayName("Clave")]
        [DataType(DataType.Text)]
        [ClaveIdBienRequired(ErrorMessage = "La clave ya existe")]
        public string _ClaveIdBien { get { return _Campo(GetFieldName("_ClaveIdBien")).ToString(); } set { if (!string.IsNullOrEmpty(value)) value = value.PadLeft(10, '0'); _Campo(GetFieldName("_ClaveIdBien"), value); } }

        /// <summary>
        /// There is no null check here, so a DBNull in FECHA makes Convert.ToDateTime throw
        /// InvalidCastException. The start and end amortisation dates below return today's date in
        /// that case instead.
        /// </summary>
        [FieldName("FECHA")]
        public DateTime _Fecha { get { return Convert.ToDateTime(_Campo(GetFieldName("_Fecha"))); } set { _Campo(GetFieldName("_Fecha"), value); } }

        /// <summary>
        /// Setting the amount also recomputes both pending amounts from the totals already held.
        /// With _Importe = 1000 and _Total_Contable = 250, _Pendiente_Contable becomes 750. The
        /// totals must therefore be set before the amount, because changing a total later does not
        /// update the pending values.
        /// </summary>
        [FieldName("IMPORTE")]
        [DisplayName("Importe")]
        [NotEqual(0, ErrorMessage = "No se ha indicado el importe")]
        public decimal _Importe { get { return Convert.ToDecimal(_Campo(GetFieldName("_Importe"))); } set { _Campo(GetFieldName("_Importe"), value); _Pendiente_Contable = value - _Total_Contable; _Pendiente_Fiscal = value - _Total_Fiscal; } }

        /// <summary>
        /// The value is read with Convert.ToInt16, so a stored number outside the Int16 range
        /// throws OverflowException. The Range attribute accepts only 1 to 4 as a valid method.
        /// </summary>
        [DisplayName("Método de amortización")]
        [FieldName("TIPO")]
        [Range(1, 4, ErrorMessage = "No se ha indicado el método de amortización")]
        public int _Metodo_Amortizacion { get { return Convert.ToInt16(_Campo(GetFieldName("_Metodo_Amortizacion"))); } set { _Campo(GetFieldName("_Metodo_Amortizacion"), value); } }

        [FieldName("CONCEPTO")]
        public string _Observacion { get { return Convert.ToString(_Campo(GetFieldName("_Observacion"))); } set { _Campo(GetFieldName("_Observacion"), value); } }

        [FieldName("CONCEPTO2")]
        public string _Concepto2 { get { return Convert.ToString(_Campo(GetFieldName("_Concepto2"))); } set { _Campo(GetFieldName("_Concepto2"), value); } }

        [FieldName("INICI_AMOR")]        
        public DateTime _Fecha_Inicio_Amortizacion
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Inicio_Amortizacion"));                
                // A missing start date reads as DateTime.Today but is not written back, so the
                // field stays empty until a value is assigned. Every read of an empty field yields
                // the current day.
                if (valor == DBNull.Value || valor == null)
                {
                    return System.DateTime.Today;
                }
                else
                {
                    return Convert.ToDateTime(_Campo(GetFieldName("_Fecha_Inicio_Amortizacion")));                    
                }                
            }
            set { _Campo(GetFieldName("_Fecha_Inicio_Amortizacion"), value); }
        }

        /// <summary>
        /// This getter uses the same fallback as the start date: DBNull or null reads as today,
        /// without changing the stored value.
        /// </summary>
        [FieldName("FIN_AMOR")]
        public DateTime _Fecha_Final_Amortizacion
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Final_Amortizacion"));
                if (valor == DBNull.Value || valor == null)
                {
                    return System.DateTime.Today;
                }
                else
                {
                    return Convert.ToDateTime(_Campo(GetFieldName("_Fecha_Final_Amortizacion")));
                }                
            }
            set { _Campo(GetFieldName("_Fecha_Final_Amortizacion"), value); }
        }

        /// <summary>
        /// The validation compares the withdrawal date with _Fecha, not with
        /// _Fecha_Inicio_Amortizacion, and requires it to be equal or later.
        /// </summary>
        [FieldName("BAJAINMO")]
        [CallaBex.S50.ValidationsAttribute.Compare(CallaBex.S50.ValidationsAttribute.CompareAttribute.OperatorType.GreatherOrEqualThan, "_Fecha", ErrorMessage = "La fecha de baja tiene que ser mayor o igual que la fecha de alta de amortización")]
        public DateTime? _Fecha_Baja_Amortizacion
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Baja_Amortizacion"));
                // A DBNull or null stored value reads as null rather than as a default date.
                if (valor != DBNull.Value && valor != null)
                {
                    return Convert.ToDateTime(valor);
                }
                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    // Any time of day is dropped, so the field always holds a date at midnight or
                    // null.
                    DateTime valor = Convert.ToDateTime(value).Date;
                    value = valor;
                }
                _Campo(GetFieldName("_Fecha_Baja_Amortizacion"), value);
                // The check reads the value back through the getter after storing it. Clearing the
                // withdrawal date also clears the delivery date and sets the reason to "". Setting
                // the delivery date to null stores null and does not touch the withdrawal date
                // again, so the cascade stops after one step.
                if (!_Fecha_Baja_Amortizacion.HasValue)
                {
                    _Fecha_Entrega_Bien = null;
                    _MotivoBaja = "";
                }                
            }
        }

        [FieldName("ASIBAJA")]
        public string _Asi_Baja_Amortización { get { return Convert.ToString(_Campo(GetFieldName("_Asi_Baja_Amortización"))); } set { _Campo(GetFieldName("_Asi_Baja_Amortización"), value); } }

        [FieldName("AMORTIZA")]
        public bool _Amortizable { get { return Convert.ToBoolean(_Campo(GetFieldName("_Amortizable"))); } set { _Campo(GetFieldName("_Amortizable"), value); } }

        [FieldName("MENSUAL")]
        public bool _Amortizable_Mensualmente { get { return Convert.ToBoolean(_Campo(GetFieldName("_Amortizable_Mensualmente"))); } set { _Campo(GetFieldName("_Amortizable_Mensualmente"), value); } }

        /// <summary>
        /// This property has no field of its own and is derived from two flags. AMORTIZA false
        /// gives 0; AMORTIZA true gives 1 when MENSUAL is true and 2 when MENSUAL is false.
        /// </summary>
        public int _Tipo_Amortizacion
        {
            get
            {
                if (_Amortizable)
                {
                    if (_Amortizable_Mensualmente)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
                else
                {
                    return 0;
                }

            }
            set
            {
                // MENSUAL is written only for 1 or 2. Any other nonzero value, such as 3, sets
                // AMORTIZA true and leaves MENSUAL as it was, so the getter then returns 1 or 2
                // according to that earlier flag.
                if (value == 1 || value == 2)
                {
                    // A value of 1 stores MENSUAL as true and a value of 2 stores it as false.
                    _Campo(GetFieldName("_Amortizable_Mensualmente"), value == 2 ? false : true);
                }
                // AMORTIZA becomes false only for 0, and any other value, negatives included,
                // makes it true.
                _Campo(GetFieldName("_Amortizable"), value == 0 ? false : true);
            }
        }

        /// <summary>
        /// Convert.ToBoolean throws InvalidCastException on a DBNull and returns false for null.
        /// The same holds for the other flag properties.
        /// </summary>
        [FieldName("ASENTADO")]
        public bool _Asentado
        {
            get
            {
                return Convert.ToBoolean(_Campo(GetFieldName("_Asentado")));
            }
            set { _Campo(GetFieldName("_Asentado"), value); }
        }

        /// <summary>
        /// Valid accounting percentages run from 0.02 to 100 inclusive, so zero fails here, while
        /// the fiscal and prorrata percentages below accept 0.
        /// </summary>
        [FieldName("PORCONT")]
        [Range(0.02, 100.0, ErrorMessage = "No se ha indicado porcentaje contable válido superior a 0.01 y menor o igual a 100")]
        public decimal _Porcentaje_Contable
        {
            get
            {
                return Convert.ToDecimal(_Campo(GetFieldName("_Porcentaje_Contable")));
            }
            set { _Campo(GetFieldName("_Porcentaje_Contable"), value); }
        }

        [FieldName("PORFIS")]
        [Range(0, 100, ErrorMessage = "No se ha indicado un porcentaje fiscal válido comprendido entre 0 y 100")]
        public decimal _Porcentaje_Fiscal { get { return Convert.ToDecimal(_Campo(GetFieldName("_Porcentaje_Fiscal"))); } set { _Campo(GetFieldName("_Porcentaje_Fiscal"), value); } }

        /// <summary>
        /// Assigning either total does not recompute the pending amounts; only the _Importe setter
        /// does that.
        /// </summary>
        [FieldName("TOTALCONT")]
        public decimal _Total_Contable { get { return Convert.ToDecimal(_Campo(GetFieldName("_Total_Contable"))); } set { _Campo(GetFieldName("_Total_Contable"), value); } }

        [FieldName("TOTALFIS")]
        public decimal _Total_Fiscal { get { return Convert.ToDecimal(_Campo(GetFieldName("_Total_Fiscal"))); } set { _Campo(GetFieldName("_Total_Fiscal"), value); } }

        /// <summary>
        /// The pending amounts are written by the _Importe setter as amount minus total, and they
        /// can also be assigned directly here without any check against the amount.
        /// </summary>
        [FieldName("PDTECONT")]
        public decimal _Pendiente_Contable
        {
            get
            {
                return Convert.ToDecimal(_Campo(GetFieldName("_Pendiente_Contable")));
            }
            set { _Campo(GetFieldName("_Pendiente_Contable"), value); }
        }

        [FieldName("PDTEFIS")]
        public decimal _Pendiente_Fiscal { get { return Convert.ToDecimal(_Campo(GetFieldName("_Pendiente_Fiscal"))); } set { _Campo(GetFieldName("_Pendiente_Fiscal"), value); } }

        /// <summary>
        /// The name is kept in the private _cNombre and not in a record field, so it does not pass
        /// through _Campo.
        /// </summary>
        public override string _Nombre { get { return _cNombre; } set { _cNombre = value; } }

        DateTime _ld_periodoini;
        readonly DateTime _ld_periodofin;
        ewMascara _oMascaraImporte;

        decimal lnOldImporte;        
        decimal lnOldPorcentajeContable;
        decimal lnOldPorcentajeFiscal;
        public bool lbCfgAddon;
        DateTime ldOldFechaInicial;

        /// <summary>
        /// The withdrawal-date setter resets this reason to "" when the date is cleared, and the
        /// delivery-date setter sets it to "02".
        /// </summary>
        [FieldName("MOT_BAJA")]
        public string _MotivoBaja
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_MotivoBaja")));
            }
            set
            {
                _Campo(GetFieldName("_MotivoBaja"), value);
            }
        }

        /// <summary>
        /// The ExcluirMatricula attribute here and the ExcluirReferencia attribute on _Matricula
        /// carry the same message: a vehicle registration and a cadastral reference may not both be
        /// given.
        /// </summary>
        [FieldName("CATASTRAL")]
        [ExcluirMatricula(ErrorMessage = "No se puede indicar matrícula y referéncia catastral")]
        public string _Referencia_Catastral
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Referencia_Catastral")));
            }
            set
            {
                _Campo(GetFieldName("_Referencia_Catastral"), value);
            }
        }
        
        [FieldName("MATRICULA")]
        [ExcluirReferencia(ErrorMessage = "No se puede indicar matrícula y referéncia catastral")]
        public string _Matricula
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_Matricula")));
            }
            set
            {
                _Campo(GetFieldName("_Matricula"), value);
            }
        }

        [FieldName("OTRO_IDEN")]
        public string _OtrosDatos { get { return Convert.ToString(_Campo(GetFieldName("_OtrosDatos"))); } set { _Campo(GetFieldName("_OtrosDatos"), value); } }

        [FieldName("TITULO")]
        [DisplayName("Título de posesión del bien")]
        public string _Titulo { get { return Convert.ToString(_Campo(GetFieldName("_Titulo"))); } set { _Campo(GetFieldName("_Titulo"), value); } }

        [FieldName("TIPOBIEN")]
        [DisplayName("Tipo de bien")]
        public string _TipoBien { get { return Convert.ToString(_Campo(GetFieldName("_TipoBien"))); } set { _Campo(GetFieldName("_TipoBien"), value); } }

        [FieldName("TIPOVEHIC")]
        [DisplayName("Tipo de vehículo")]
        public string _TipoVehiculo { get { return Convert.ToString(_Campo(GetFieldName("_TipoVehiculo"))); } set { _Campo(GetFieldName("_TipoVehiculo"), value); } }

        [FieldName("NUMERO")]
        [DisplayName("Número de teléfono o fax")]
        public string _Numero { get { return Convert.ToString(_Campo(GetFieldName("_Numero"))); } set { _Campo(GetFieldName("_Numero"), value); } }

        [FieldName("VALORSUELO")]
        [DisplayName("Valor del suelo")]
        public decimal _ValorSuelo { get { return Convert.ToDecimal(_Campo(GetFieldName("_ValorSuelo"))); } set { _Campo(GetFieldName("_ValorSuelo"), value); } }

        [FieldName("VALORCONST")]
        [DisplayName("Valor de la construcción")]
        public decimal _ValorConstruccion { get { return Convert.ToDecimal(_Campo(GetFieldName("_ValorConstruccion"))); } set { _Campo(GetFieldName("_ValorConstruccion"), value); } }

        /// <summary>
        /// The accumulated, allocation and loss accounts are each marked Required, so an empty
        /// value fails validation with its own message.
        /// </summary>
        [FieldName("ACUMULADA")]
        [Required(ErrorMessage = "No se ha indicado la cuenta contable acumulada de la partida")]
        public string _CuentaAmortizacionAcumulada
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CuentaAmortizacionAcumulada")));
            }
            set
            {
                _Campo(GetFieldName("_CuentaAmortizacionAcumulada"), value);
            }
        }

        [FieldName("GASTOS")]
        [Required(ErrorMessage = "No se ha indicado la cuenta contable de gastos de la partida")]
        public string _CuentaDotacionAmortizacion
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CuentaDotacionAmortizacion")));
            }
            set
            {
                _Campo(GetFieldName("_CuentaDotacionAmortizacion"), value);
            }
        }

        [FieldName("PERDIDA")]
        [Required(ErrorMessage = "No se ha indicado la cuenta contable de pérdidas de la partida")]
        public string _CuentaPerdidaInmovilizado
        {
            get
            {
                return Convert.ToString(_Campo(GetFieldName("_CuentaPerdidaInmovilizado")));
            }
            set
            {
                _Campo(GetFieldName("_CuentaPerdidaInmovilizado"), value);
            }
        }

        #region campos contables 2.0

        [FieldName("TABLA_AM")]
        public bool _Tabla_Contable
        {
            get
            {
                return Convert.ToBoolean(_Campo(GetFieldName("_Tabla_Contable")));
            }
            set
            {
                _Campo(GetFieldName("_Tabla_Contable"), value);
            }
        }

        [FieldName("TABLA_FI")]
        public bool _Tabla_Fiscal
        {
            get
            {
                return Convert.ToBoolean(_Campo(GetFieldName("_Tabla_Fiscal")));
            }
            set
            {
                _Campo(GetFieldName("_Tabla_Fiscal"), value);
            }
        }
       

        /// <summary>
        /// The nullable dates in this region read DBNull or null as null. This differs from the
        /// start and end amortisation dates, which fall back to today.
        /// </summary>
        [FieldName("ADQUISICION")]
        public DateTime? _Fecha_Adquisicion_Bien
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Adquisicion_Bien"));
                if (valor != DBNull.Value && valor != null)
                {
                    return Convert.ToDateTime(valor);
                }
                return null;
            }
            // The acquisition and operation dates are stored as given, time of day included,
            // unlike the withdrawal date, which is truncated.
            set
            {                
                _Campo(GetFieldName("_Fecha_Adquisicion_Bien"), value);
            }
        }

        [FieldName("OPERACION")]
        public DateTime? _Fecha_Operacion_Bien
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Operacion_Bien"));
                if (valor != DBNull.Value && valor != null)
                {
                    return Convert.ToDateTime(valor);
                }
                return null;
            }
            set
            {                
                _Campo(GetFieldName("_Fecha_Operacion_Bien"), value);
            }
        }

        [FieldName("ENTREGA")]
        public DateTime? _Fecha_Entrega_Bien
        {
            get
            {
                object valor = _Campo(GetFieldName("_Fecha_Entrega_Bien"));
                if (valor != DBNull.Value && valor != null)
                {
                    return Convert.ToDateTime(valor);
                }
                return null;
            }
            set
            {
                // The delivery date itself keeps any time of day. The withdrawal date receives the
                // same value but truncated to the date.
                _Campo(GetFieldName("_Fecha_Entrega_Bien"), value);
                // The stored value is read back before deciding. A non-null delivery date also
                // sets the withdrawal date and the reason code "02", and that setter then leaves
                // the delivery date alone because its own value is non-null.
                if (_Fecha_Entrega_Bien.HasValue)
                {
                    _Fecha_Baja_Amortizacion = value;
                    _MotivoBaja = "02";
                }
            }
        }


        /// <summary>
        /// Valid prorrata percentages run from 0 to 100, both ends included.
        /// </summary>
        [FieldName("PORCEN_PRO")]
        [Range(0, 100, ErrorMessage = "No se ha indicado un porcentaje prorrata válido comprendido entre 0 y 100")]
        public decimal _Porcentaje_Prorrata { 
            get 
            { 
                return Convert.ToDecimal(_Campo(GetFieldName("_Porcentaje_Prorrata"))); 
            } 
            set 
            { 
                _Campo(GetFieldName("_Porcentaje_Prorrata"), value); 
            } 
        }

        [FieldName("FACTURACOM")]
        public string _Factura_Compra { get { return Convert.ToString(_Campo(GetFieldName("_Factura_Compra"))); } set { _Campo(GetFieldName("_Factura_Compra"), value); } }

        [FieldName("FACTURAVEN")]
        public string _Factura_Venta { get { return Convert.ToString(_Campo(GetFieldName("_Factura_Venta"))); } set { _Campo(GetFieldName("_Factura_Venta"), value); } }

        [FieldName("CLIENTE")]
        public string _Cliente_Venta { get { return Convert.ToString(_Campo(GetFieldName("_Cliente_Venta"))); } set { _Campo(GetFieldName("_Cliente_Venta"), value); } }

        [FieldName("PROVEEDOR")]
        public string _Proveedor_Compra { get { return Convert.ToString(_Campo(GetFieldName("_Proveedor_Compra"))); } set { _Campo(GetFieldName("_Proveedor_Compra"), value); } }

        [FieldName("TIPO_IVA")]
        public string _Tipo_IVA { get { return Convert.ToString(_Campo(GetFieldName("_Tipo_IVA"))); } set { _Campo(GetFieldName("_Tipo_IVA"), value); } }

        [FieldName("BIMPOCOM")]
        public decimal _Base_Imponible { get { return Convert.ToDecimal(_Campo(GetFieldName("_Base_Imponible"))); } set { _Campo(GetFieldName("_Base_Imponible"), value); } }

        [FieldName("BIMPOVEN")]
        public decimal _Base_Imponible_Venta { get { return Convert.ToDecimal(_Campo(GetFieldName("_Base_Imponible_Venta"))); } set { _Campo(GetFieldName("_Base_Imponible_Venta"), value); } }

        [FieldName("CUOTA_SOP")]
        public decimal _Cuota_Soportada { get { return Convert.ToDecimal(_Campo(GetFieldName("_Cuota_Soportada"))); } set { _Campo(GetFieldName("_Cuota_Soportada"), value); } }

        [FieldName("CUOTA_REP")]
        public decimal _Cuota_Repercutida { get { return Convert.ToDecimal(_Campo(GetFieldName("_Cuota_Repercutida"))); } set { _Campo(GetFieldName("_Cuota_Repercutida"), value); } }


        [FieldName("CUOTA_DEDU")]
        public decimal _Cuota_Deducible { get { return Convert.ToDecimal(_Campo(GetFieldName("_Cuota_Deducible"))); } set { _Campo(GetFieldName("_Cuota_Deducible"), value); } }

        /// <summary>
        /// The value is read with Convert.ToInt32, so a DBNull throws and a null reads as 0.
        /// </summary>
        [FieldName("SUJEXENTA")]
        public int _Identificacion_Sujeta_Exenta { get { return Convert.ToInt32(_Campo(GetFieldName("_Identificacion_Sujeta_Exenta"))); } set { _Campo(GetFieldName("_Identificacion_Sujeta_Exenta"), value); } }

        [FieldName("ASICOMPRA")]
        public string _Asi_Compra { get { return Convert.ToString(_Campo(GetFieldName("_Asi_Compra"))); } set { _Campo(GetFieldName("_Asi_Compra"), value); } }

        [FieldName("ASIVENTA")]
        public string _Asi_Venta { get { return Convert.ToString(_Campo(GetFieldName("_Asi_Venta"))); } set { _Campo(GetFieldName("_Asi_Venta"), value); } }
        #endregion

        bool _lbChangeClaveIdBien;

        /// <summary>
        /// This is a plain in-memory flag kept in _lbChangeClaveIdBien, not a record field.
        /// </summary>
        public bool _ChangeClaveIdBien
        {
            get
            {
                return _lbChangeClaveIdBien;
            }
            set
            {
                _lbChangeClaveIdBien = value;
            }
        }

        PartidasInventarioPlanes _oPartidasInventarioPlanes;

        public PartidasInventarioPlanes _PartidasInventarioPlanes
        {
            get
            {
                // The plans object is created on first access from the current _Empresa, _Cuenta
                // and _Referencia, then cached. If the account or reference changes after that
                // first read, the object stays built on the earlier values.
                if (_oPartidasInventarioPlanes == null)
                {
                    _oPartidasInventarioPlanes = new PartidasInventarioPlanes(_Empresa, _Cuenta, _Referencia);
                    // The object is registered through _AddManteTRel before _Load runs, so it is
                    // already attached to this record when its data is loaded.
                    _AddManteTRel(_oPartidasInventarioPlanes);
                    _oPartidasInventarioPlanes._Load();
                }
                return _oPartidasInventarioPlanes;
            }
        }

        protected internal BindingList<AmortizacionDetalle> _PlanAmortizacionContable;
        protected internal BindingList<AmortizacionDetalle> _PlanAmortizacionFiscal;
        protected internal List<Asientos> _AsientosSeleccionados;
        protected internal bool _CuadrandoImportes;
        
        public bool _Mostrar_Mensajes;

        private string _cNombre;

        private IPartidasDA _partidasDA;

        /// <summary>
        /// Constructor con el acceso a datos por defecto
        /// </summary>
        public Partidas() : this(null, new PartidasDA())
        {            
        }

        /// <summary>
        /// Constructor con el acceso a datos indicado
        /// </summary>
        public Partidas(IPartidasDA partidasDA) : this(null, partidasDA)
        {
        }
    }
}
