/*
 * RegistroFiscal holds one tax register row and fills itself from a DataRow. The DataRow
 * constructor reads a few required columns, then runs a fixed chain of private loaders that each
 * check for optional columns before reading them. Later loaders depend on state that earlier ones
 * set. The deduction step reads the "deduce" flag and the prorrata flags, and the EOS step may
 * replace _nBimpo before the deduction step may zero it, so the call order matters. Two read-only
 * properties map _CriterioCaja and _TipoRegistro onto fixed string codes. Fields the constructor
 * never touches, such as _ClaveConfiguracion, _TaxUID or _OperacionFiscal, keep their defaults
 * until a caller sets them.
 */
using System;
using System.Data;
using brinoria.contabilidad;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
	public class RegistroFiscal : IRegistroFiscal
	{
		private string _cTipoRegistro = string.Empty;
		private string _cClaveConfiguracion = string.Empty;
		private string _cEmpresa = string.Empty;
		private string _cFactura = string.Empty;
		private string _cCuenta = string.Empty;
		private string _cTipoIVA = string.Empty;
		private decimal _nBimpo;
		private decimal _nPorcenIVA;
		private decimal _nIVA;
		private decimal _nIVADeducible;
		private decimal _nPorcenRec;
		private decimal _nRecargo;
		private string _cCif = string.Empty;
		private string _cNombre = string.Empty;
		private string _cCifIVA = string.Empty;
		private string _cNombreIVA = string.Empty;
		private bool _lComunitario;
		private int _nCuentaComunitaria;
		private bool _lDevolucion;
		private bool _lTratamientoNacional;
		private bool _lDevengado;
		private bool _lISP;
		private bool _lOperacionNoSujeta;
		private bool _lTipoIVAServicio;
		private bool _lTipoIVABienInversion;
		/// <summary>
		/// Starts true, so a row without a "deduce" column still takes its deductible amount from
		/// the "iva" column in RegistroFiscalDeducible.
		/// </summary>
		private bool _lTipoIVADeducible = true;
		private TipoDeduccionFactura _oTipoDeduccionFactura = TipoDeduccionFactura.Total;
		private bool _lTipoIGICImplicito;
		private bool _lCriterioCaja;
		private int _nLiquidacionOperacion;
		private int _nLiquidacionFacturaOrigen;
		private int _nAsiento;
		private int _nOperacionAsiento;
		private DateTime _dFechaAsiento;
		private string _cEjercicio = string.Empty;
		private string _cDescripcionTipoImpuesto = string.Empty;
		private string _cTaxUID = string.Empty;
		private string _cNomClavepg = string.Empty;
		private eOperacionFiscal _oOperacionFiscal;
		private bool _lProrrataAplicar;
		private bool _lProrrataNoDeducible;
		private bool _lAnual;
		private bool _lVolumenOperaciones;
		private decimal _nPor_Real;
		private string _cPeriodCorrection = string.Empty;
		private string _cYearCorrection = string.Empty;
		private DateTime? _dDateCorrection;
		private bool _lRetencion;
		private bool _lPeriodoAnterior;
		private bool _lEOS;
		private string _cGrupoContribuyente = string.Empty;
		private IRegistroFiscalDatosRetencion _oDatosRetencion;
		private IRegistroFiscalDatosEOS _oDatosEOS;
		/// <summary>
		/// Value of the global variable "wc_any", used by _Ejercicio and RegistroFiscalAsiento
		/// whenever the row gives no usable year.
		/// </summary>
		private string _cAny = string.Empty;

		/// <summary>
		/// Only _cAny is filled here; every other field keeps its initializer value until set
		/// through the properties.
		/// </summary>
		public RegistroFiscal()
		{
			_cAny = _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
		}

		public RegistroFiscal(DataRow tdrRegistro)
		{
			// A null row leaves every field at its default, including an empty _cAny, so
			// _Ejercicio then returns an empty string.
			if (tdrRegistro == null)
			{
				return;
			}
			_cAny = _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

			// Runs first because it sets _lTipoIVADeducible and _cTipoRegistro, which later steps
			// and properties read.
			RegistroFiscalTipo(tdrRegistro);
			_cEmpresa = Convert.ToString(tdrRegistro["empresa"]);
			_cFactura = Convert.ToString(tdrRegistro["numfra"]);
			// The value read here is provisional: RegistroFiscalEOS may replace it and
			// RegistroFiscalDeducible may set it to zero.
			_nBimpo = Convert.ToDecimal(tdrRegistro["bimpo"]);
			RegistroFiscalIVA(tdrRegistro);
			RegistroFiscalCifNombre(tdrRegistro);
			if (tdrRegistro.Table.Columns.Contains("cuenta"))
			{
				_cCuenta = Convert.ToString(tdrRegistro["cuenta"]);
			}
			if (tdrRegistro.Table.Columns.Contains("comunitari"))
			{
				_lComunitario = ConvertToBooleanNVL(tdrRegistro["comunitari"]);
			}
			if (tdrRegistro.Table.Columns.Contains("comunita_c"))
			{
				// A DBNull here becomes 1 rather than 0.
				_nCuentaComunitaria = ConvertToInt16NVL(tdrRegistro["comunita_c"], 1);
			}
			if (tdrRegistro.Table.Columns.Contains("nosujeta"))
			{
				// Unlike "comunitari", these two flags have no DBNull fallback, so a null value is
				// passed straight to Convert.ToBoolean.
				_lOperacionNoSujeta = Convert.ToBoolean(tdrRegistro["nosujeta"]);
			}
			if (tdrRegistro.Table.Columns.Contains("critcaja"))
			{
				_lCriterioCaja = Convert.ToBoolean(tdrRegistro["critcaja"]);
			}
			if (tdrRegistro.Table.Columns.Contains("nomclavepg"))
			{
				_cNomClavepg = Convert.ToString(tdrRegistro["nomclavepg"]);
			}
			// Prorrata must run before Deducible, which reads both prorrata flags. EOS must also
			// run before Deducible, which overwrites _nIVADeducible when "irpf" is true.
			RegistroFiscalLiquidacion(tdrRegistro);
			RegistroFiscalAsiento(tdrRegistro);
			RegistroFiscalProrrata(tdrRegistro);
			RegistroFiscalEOS(tdrRegistro);
			RegistroFiscalDeducible(tdrRegistro);
			RegistroFiscalCorrection(tdrRegistro);
		}

		public string _TipoRegistro
		{
			get
			{
				return this._cTipoRegistro;
			}
			set
			{
				this._cTipoRegistro = value;
			}
		}

		public string _ClaveConfiguracion
		{
			get
			{
				return this._cClaveConfiguracion;
			}
			set
			{
				this._cClaveConfiguracion = value;
			}
		}

		public string _Empresa
		{
			get
			{
				return this._cEmpresa;
			}
			set
			{
				this._cEmpresa = value;
			}
		}

		public string _Factura
		{
			get
			{
				return this._cFactura;
			}
			set
			{
				this._cFactura = value;
			}
		}

		public string _Cuenta
		{
			get
			{
				return this._cCuenta;
			}
			set
			{
				this._cCuenta = value;
			}
		}

		public string _TipoIVA
		{
			get
			{
				return this._cTipoIVA;
			}
			set
			{
				this._cTipoIVA = value;
			}
		}

		public decimal _Bimpo
		{
			get
			{
				return this._nBimpo;
			}
			set
			{
				this._nBimpo = value;
			}
		}

		public decimal _PorcenIVA
		{
			get
			{
				return this._nPorcenIVA;
			}
			set
			{
				this._nPorcenIVA = value;
			}
		}

		public decimal _IVA
		{
			get
			{
				return this._nIVA;
			}
			set
			{
				this._nIVA = value;
			}
		}

		public decimal _IVADeducible
		{
			get
			{
				return this._nIVADeducible;
			}
			set
			{
				this._nIVADeducible = value;
			}
		}

		public decimal _PorcenRec
		{
			get
			{
				return this._nPorcenRec;
			}
			set
			{
				this._nPorcenRec = value;
			}
		}

		public decimal _Recargo
		{
			get
			{
				return this._nRecargo;
			}
			set
			{
				this._nRecargo = value;
			}
		}

		public string _Cif
		{
			get
			{
				return this._cCif;
			}
			set
			{
				this._cCif = value;
			}
		}

		public string _Nombre
		{
			get
			{
				return this._cNombre;
			}
			set
			{
				this._cNombre = value;
			}
		}

		public string _CifIVA
		{
			get
			{
				return this._cCifIVA;
			}
			set
			{
				this._cCifIVA = value;
			}
		}

		public string _NombreIVA
		{
			get
			{
				return this._cNombreIVA;
			}
			set
			{
				this._cNombreIVA = value;
			}
		}

		public bool _Comunitario
		{
			get
			{
				return this._lComunitario;
			}
			set
			{
				this._lComunitario = value;
			}
		}

		public int _CuentaComunitaria
		{
			get
			{
				return this._nCuentaComunitaria;
			}
			set
			{
				this._nCuentaComunitaria = value;
			}
		}

		public bool _Devolucion
		{
			get
			{
				return this._lDevolucion;
			}
			set
			{
				this._lDevolucion = value;
			}
		}

		public bool _TratamientoNacional
		{
			get
			{
				return this._lTratamientoNacional;
			}
			set
			{
				this._lTratamientoNacional = value;
			}
		}

		public bool _Devengado
		{
			get
			{
				return this._lDevengado;
			}
			set
			{
				this._lDevengado = value;
			}
		}

		public bool _ISP
		{
			get
			{
				return this._lISP;
			}
			set
			{
				this._lISP = value;
			}
		}

		public bool _OperacionNoSujeta
		{
			get
			{
				return this._lOperacionNoSujeta;
			}
			set
			{
				this._lOperacionNoSujeta = value;
			}
		}

		public bool _TipoIVAServicio
		{
			get
			{
				return this._lTipoIVAServicio;
			}
			set
			{
				this._lTipoIVAServicio = value;
			}
		}

		public bool _TipoIVABienInversion
		{
			get
			{
				return this._lTipoIVABienInversion;
			}
			set
			{
				this._lTipoIVABienInversion = value;
			}
		}

		public bool _TipoIVADeducible
		{
			get
			{
				return this._lTipoIVADeducible;
			}
			set
			{
				this._lTipoIVADeducible = value;
			}
		}

		public TipoDeduccionFactura _TipoDeduccionFactura
		{
			get
			{
				return this._oTipoDeduccionFactura;
			}
			set
			{
				this._oTipoDeduccionFactura = value;
			}
		}

		public bool _TipoIGICImplicito
		{
			get
			{
				return this._lTipoIGICImplicito;
			}
			set
			{
				this._lTipoIGICImplicito = value;
			}
		}

		public bool _CriterioCaja
		{
			get
			{
				return this._lCriterioCaja;
			}
			set
			{
				this._lCriterioCaja = value;
			}
		}

		public int _LiquidacionOperacion
		{
			get
			{
				return this._nLiquidacionOperacion;
			}
			set
			{
				this._nLiquidacionOperacion = value;
			}
		}

		public int _LiquidacionFacturaOrigen
		{
			get
			{
				return this._nLiquidacionFacturaOrigen;
			}
			set
			{
				this._nLiquidacionFacturaOrigen = value;
			}
		}

		public int _Asiento
		{
			get
			{
				return this._nAsiento;
			}
			set
			{
				this._nAsiento = value;
			}
		}

		/// <summary>
		/// Example: with "ejercicio" holding a blank string and wc_any holding "X", this returns
		/// "X". A blank value set through the setter falls back the same way.
		/// </summary>
		public string _Ejercicio
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this._cEjercicio))
				{
					return this._cEjercicio;
				}
				else
				{
					return _cAny;
				}
			}
			set
			{
				this._cEjercicio = value;
			}
		}

		public int _OperacionAsiento
		{
			get
			{
				return this._nOperacionAsiento;
			}
			set
			{
				this._nOperacionAsiento = value;
			}
		}

		public DateTime _FechaAsiento
		{
			get
			{
				return this._dFechaAsiento;
			}
			set
			{
				this._dFechaAsiento = value;
			}
		}

		public string _DescripcionTipoImpuesto
		{
			get
			{
				return this._cDescripcionTipoImpuesto;
			}
			set
			{
				this._cDescripcionTipoImpuesto = value;
			}
		}

		public string _TaxUID
		{
			get
			{
				return this._cTaxUID;
			}
			set
			{
				this._cTaxUID = value;
			}
		}

		public eOperacionFiscal _OperacionFiscal
		{
			get
			{
				return this._oOperacionFiscal;
			}
			set
			{
				this._oOperacionFiscal = value;
			}
		}

		public bool _ProrrataAplicar
		{
			get
			{
				return this._lProrrataAplicar;
			}
			set
			{
				this._lProrrataAplicar = value;
			}
		}

		public bool _ProrrataNoDeducible
		{
			get
			{
				return this._lProrrataNoDeducible;
			}
			set
			{
				this._lProrrataNoDeducible = value;
			}
		}

		public bool _Anual
		{
			get
			{
				return this._lAnual;
			}
			set
			{
				this._lAnual = value;
			}
		}

		public bool _VolumenOperaciones
		{
			get
			{
				return this._lVolumenOperaciones;
			}
			set
			{
				this._lVolumenOperaciones = value;
			}
		}

		public decimal _Por_Real
		{
			get
			{
				return this._nPor_Real;
			}
			set
			{
				this._nPor_Real = value;
			}
		}

		public string _NomClavepg
		{
			get
			{
				return this._cNomClavepg;
			}
			set
			{
				this._cNomClavepg = value;
			}
		}

		public string _PeriodCorrection
		{
			get
			{
				return this._cPeriodCorrection;
			}

			set
			{
				this._cPeriodCorrection = value;
			}
		}

		public string _YearCorrection
		{
			get
			{
				return this._cYearCorrection;
			}

			set
			{
				this._cYearCorrection = value;
			}
		}

		public DateTime? _DateCorrection
		{
			get
			{
				return this._dDateCorrection;
			}

			set
			{
				this._dDateCorrection = value;
			}
		}

		/// <summary>
		/// The cash flag takes priority over the register type. Only RECC_DEV and RECC_DED produce
		/// a code; every other type, RECC_ITDEV included, gives an empty string.
		/// </summary>
		public string _CashCriteria
		{
			get
			{
				if (_CriterioCaja)
				{
					return "Invoice";
				}
				switch (_TipoRegistro)
				{
					case "RECC_DEV":
						// The comparison is exact and case-sensitive, including the spaces around
						// the slash; any other _NomClavepg text selects "Receipt".
						if (_NomClavepg == "Devengo a 31 / 12")
						{
							return "ReceiptDeadLine";
						}
						else
						{
							return "Receipt";
						}
					case "RECC_DED":
						if (_NomClavepg == "Devengo a 31 / 12")
						{
							return "PaymentDeadLine";
						}
						else
						{
							return "Payment";
						}
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Example: with _CriterioCaja false and type RECC_ITDED this returns "CCITPAY". Any type
		/// not listed returns "INV".
		/// </summary>
		public string _TransactionType
		{
			get
			{
				if (_CriterioCaja)
				{
					return "CCINV";
				}
				switch (_TipoRegistro)
				{
					case "RECC_DEV":
					case "RECC_DED":
						return "CCPAY";
					case "RECC_ITDEV":
					case "RECC_ITDED":
						return "CCITPAY";
					default:
						return "INV";
				}
			}
		}

		/// <summary>
		/// Mirrors _Devolucion, which the DataRow constructor never sets, so it is false unless a
		/// caller assigns _Devolucion.
		/// </summary>
		public bool _IsCorrection
		{
			get
			{
				return _lDevolucion;
			}
		}

		public bool _EOS
		{
			get
			{
				return this._lEOS;
			}
			set
			{
				this._lEOS = value;
			}
		}

		public bool _Retencion
		{
			get
			{
				return this._lRetencion;
			}
			set
			{
				this._lRetencion = value;
			}
		}

		public bool _PeriodoAnterior
		{
			get
			{
				return this._lPeriodoAnterior;
			}
			set
			{
				this._lPeriodoAnterior = value;
			}
		}

		public string _GrupoContribuyente
		{
			get
			{
				return this._cGrupoContribuyente;
			}
			set
			{
				this._cGrupoContribuyente = value;
			}
		}

		public IRegistroFiscalDatosRetencion _DatosRetencion
		{
			get
			{
				return this._oDatosRetencion;
			}
			set
			{
				this._oDatosRetencion = value;
			}
		}

		public IRegistroFiscalDatosEOS _DatosEOS
		{
			get
			{
				return this._oDatosEOS;
			}
			set
			{
				this._oDatosEOS = value;
			}
		}

		/// <summary>
		/// Maps DBNull to false; any other value goes to Convert.ToBoolean.
		/// </summary>
		private bool ConvertToBooleanNVL(object toValue)
		{
			if (toValue == DBNull.Value)
			{
				return false;
			}
			return Convert.ToBoolean(toValue);
		}

		/// <summary>
		/// Returns tnValue for DBNull. The constructor passes 1 for "comunita_c" and relies on the
		/// default 0 for "operacion".
		/// </summary>
		protected short ConvertToInt16NVL(object toValue, short tnValue = 0)
		{
			if (toValue == DBNull.Value)
			{
				return tnValue;
			}
			return Convert.ToInt16(toValue);
		}

		/// <summary>
		/// The fallback parameter is a short that widens to int on return.
		/// </summary>
		protected int ConvertToInt32NVL(object toValue, short tnValue = 0)
		{
			if (toValue == DBNull.Value)
			{
				return tnValue;
			}
			return Convert.ToInt32(toValue);
		}

		/// <summary>
		/// The fallback defaults to the parameterless DateTime value when the caller passes none.
		/// </summary>
		protected DateTime ConvertToDatetimeNVL(object toValue, DateTime tnValue = new DateTime())
		{
			if (toValue == DBNull.Value)
			{
				return tnValue;
			}
			return Convert.ToDateTime(toValue);
		}

		/// <summary>
		/// DBNull becomes decimal zero.
		/// </summary>
		protected decimal _ConvertToDecimalNVL(object toValue)
		{
			if (toValue == DBNull.Value)
			{
				return new decimal();
			}
			return Convert.ToDecimal(toValue);
		}

		/// <summary>
		/// Rate details are read only when both "tipo_iva" and "porcen_iva" exist. "iva" is checked
		/// separately, so the amount can load without any rate data.
		/// </summary>
		private void RegistroFiscalIVA(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("tipo_iva"))
			{
				_cTipoIVA = Convert.ToString(tdrRegistro["tipo_iva"]);
				if (tdrRegistro.Table.Columns.Contains("porcen_iva"))
				{
					_nPorcenIVA = Convert.ToDecimal(tdrRegistro["porcen_iva"]);
					_nPor_Real = _ConvertToDecimalNVL(tdrRegistro["por_real"]);
					// Example: porcen_iva 21 and por_real 10 give a rate of 10. A por_real of 0,
					// or DBNull read as 0, keeps 21.
					if (_nPor_Real != 0 && _nPor_Real != _nPorcenIVA)
					{
						_nPorcenIVA = _nPor_Real;
					}
					// Once "porcen_iva" exists, these columns are read without their own checks,
					// so the row must carry them.
					_nPorcenRec = Convert.ToDecimal(tdrRegistro["porcen_rec"]);
					_nRecargo = Convert.ToDecimal(tdrRegistro["recargo"]);
					_cDescripcionTipoImpuesto = Convert.ToString(tdrRegistro["d_impuesto"]);
					// Only a non-blank tax type causes "servicio" and "bien_inv" to be read;
					// otherwise both flags stay false.
					if (!string.IsNullOrWhiteSpace(_cTipoIVA))
					{
						_lTipoIVAServicio = Convert.ToBoolean(tdrRegistro["servicio"]);
						_lTipoIVABienInversion = Convert.ToBoolean(tdrRegistro["bien_inv"]);
					}
					if (tdrRegistro.Table.Columns.Contains("igic_impli"))
					{
						_lTipoIGICImplicito = ConvertToBooleanNVL(tdrRegistro["igic_impli"]);
					}
				}
			}
			if (tdrRegistro.Table.Columns.Contains("iva"))
			{
				_nIVA = Convert.ToDecimal(tdrRegistro["iva"]);
			}
		}

		/// <summary>
		/// A missing or DBNull "liq_op" gives 0.
		/// </summary>
		private void RegistroFiscalLiquidacion(DataRow tdrRegistro)
		{
			if (!tdrRegistro.Table.Columns.Contains("liq_op") || tdrRegistro["liq_op"] == DBNull.Value)
			{
				_nLiquidacionOperacion = 0;
			}
			else
			{
				_nLiquidacionOperacion = Convert.ToInt16(tdrRegistro["liq_op"]);
			}
			if (tdrRegistro.Table.Columns.Contains("liq_orifra"))
			{
				_nLiquidacionFacturaOrigen = Convert.ToInt16(tdrRegistro["liq_orifra"]);
			}
			else
			{
				// Example: liq_op 3 with no "liq_orifra" column sets both fields to 3.
				_nLiquidacionFacturaOrigen = _nLiquidacionOperacion;
			}
			if (tdrRegistro.Table.Columns.Contains("periodoanterior"))
			{
				_lPeriodoAnterior = ConvertToBooleanNVL(tdrRegistro["periodoanterior"]);
			}
		}

		/// <summary>
		/// "siioriejer" gates all three values. Without it, both strings are empty and
		/// _dDateCorrection stays null.
		/// </summary>
		private void RegistroFiscalCorrection(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("siioriejer"))
			{
				this._cYearCorrection = Convert.ToString(tdrRegistro["siioriejer"]);
				// The period keeps the raw "liq_orifra" text, separate from the Int16 conversion
				// done in RegistroFiscalLiquidacion.
				this._cPeriodCorrection = Convert.ToString(tdrRegistro["liq_orifra"]);
				// A DBNull date leaves _dDateCorrection null instead of converting it.
				if (tdrRegistro["CorrectedTransactionDate"] != DBNull.Value)
				{
					this._dDateCorrection = Convert.ToDateTime(tdrRegistro["CorrectedTransactionDate"]);
				}
			}
			else
			{
				this._cYearCorrection = "";
				this._cPeriodCorrection = "";
			}
		}

		/// <summary>
		/// "nombre" is read whenever "cif" exists, and "nombreiva" whenever "cifiva" exists; the
		/// row must carry each pair together.
		/// </summary>
		private void RegistroFiscalCifNombre(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("cif"))
			{
				_cCif = Convert.ToString(tdrRegistro["cif"]);
				_cNombre = Convert.ToString(tdrRegistro["nombre"]);
			}
			if (tdrRegistro.Table.Columns.Contains("cifiva"))
			{
				_cCifIVA = Convert.ToString(tdrRegistro["cifiva"]);
				_cNombreIVA = Convert.ToString(tdrRegistro["nombreiva"]);
			}
		}

		/// <summary>
		/// Runs only when "eos" is present and true after DBNull maps to false.
		/// </summary>
		private void RegistroFiscalEOS(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("eos") && ConvertToBooleanNVL(tdrRegistro["eos"]))
			{
				_lEOS = true;

				_oDatosEOS = new RegistroFiscalDatosEOS(tdrRegistro);
				if (tdrRegistro.Table.Columns.Contains("irpf") && ConvertToBooleanNVL(tdrRegistro["irpf"]))
				{
					// RegistroFiscalDeducible runs later and, for this same irpf case, replaces
					// this value with the retention amount.
					_nIVADeducible = _oDatosEOS._BaseImpDe;
				}
				else
				{
					// Replaces the base read from "bimpo" with the EOS deductible base.
					_nBimpo = _oDatosEOS._BaseImpDe;
				}
			}
		}

		/// <summary>
		/// The retention path takes priority. Otherwise, the prorrata flags are checked before the
		/// "deduce" flag.
		/// </summary>
		private void RegistroFiscalDeducible(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("irpf") && ConvertToBooleanNVL(tdrRegistro["irpf"]))
			{
				_lRetencion = true;
				_oDatosRetencion = new RegistroFiscalDatosRetencion(tdrRegistro);
				_nIVADeducible = _oDatosRetencion._Retencion;
			}
			else
			{
				// Example: pronodeduc true and proaplicar false set both the base and the
				// deductible amount to 0. With proaplicar true, the base is kept and only the
				// deductible amount becomes 0.
				if (_lProrrataNoDeducible)
				{
					if (!_lProrrataAplicar)
					{
						_nBimpo = 0;
					}
					_nIVADeducible = 0;
				}
				else
				{
					if (_lTipoIVADeducible)
					{
						// Reads the row's "iva" column directly, not _nIVA, so on this path the
						// column must exist.
						_nIVADeducible = Convert.ToDecimal(tdrRegistro["iva"]);
					}
					else
					{
						_nIVADeducible = 0;
					}
				}
			}
		}

		/// <summary>
		/// Each column is optional. DBNull numbers become 0 and a DBNull date becomes the default
		/// DateTime.
		/// </summary>
		private void RegistroFiscalAsiento(DataRow tdrRegistro)
		{
			if (tdrRegistro.Table.Columns.Contains("operacion"))
			{
				_nOperacionAsiento = ConvertToInt16NVL(tdrRegistro["operacion"]);
			}
			if (tdrRegistro.Table.Columns.Contains("asiento"))
			{
				_nAsiento = ConvertToInt32NVL(tdrRegistro["asiento"]);
			}
			if (tdrRegistro.Table.Columns.Contains("fechaasiento"))
			{
				_dFechaAsiento = ConvertToDatetimeNVL(tdrRegistro["fechaasiento"]);
			}
			if (tdrRegistro.Table.Columns.Contains("ejercicio"))
			{
				_cEjercicio = Convert.ToString(tdrRegistro["ejercicio"]);
			}
			else
			{
				// When the column exists but holds a blank, the _Ejercicio getter still falls back
				// to _cAny.
				_cEjercicio = _cAny;
			}
			if (tdrRegistro.Table.Columns.Contains("empresa"))
			{
				// Reads the same column the constructor has already assigned, so it changes
				// nothing for a row that went through the constructor.
				_cEmpresa = Convert.ToString(tdrRegistro["empresa"]);
			}
		}

		private void RegistroFiscalProrrata(DataRow tdrRegistro)
		{
			// "pronodeduc" is read whenever "proaplicar" exists, with no DBNull fallback on either
			// column.
			if (tdrRegistro.Table.Columns.Contains("proaplicar"))
			{
				_lProrrataAplicar = Convert.ToBoolean(tdrRegistro["proaplicar"]);
				_lProrrataNoDeducible = Convert.ToBoolean(tdrRegistro["pronodeduc"]);
			}
		}

		private void RegistroFiscalTipo(DataRow tdrRegistro)
		{
			// "devengado" and "t_registro" are read without column checks, so every row passed to
			// the constructor must contain them.
			this._lDevengado = Convert.ToBoolean(tdrRegistro["devengado"]);
			this._cTipoRegistro = Convert.ToString(tdrRegistro["t_registro"]);
			if (tdrRegistro.Table.Columns.Contains("volumenoperaciones"))
			{
				this._lVolumenOperaciones = Convert.ToBoolean(tdrRegistro["volumenoperaciones"]);
			}

			if (tdrRegistro.Table.Columns.Contains("anual"))
			{
				this._lAnual = Convert.ToBoolean(tdrRegistro["anual"]);
			}

			if (tdrRegistro.Table.Columns.Contains("deduce"))
			{
				// A DBNull "deduce" turns the default true into false.
				this._lTipoIVADeducible = ConvertToBooleanNVL(tdrRegistro["deduce"]);
			}
		}
	}
}
