/*
 * Holds one VAT and surcharge record tied to a journal line, filled either from a database row or
 * by copying another instance. The row constructor calls Load, which reads columns by name and
 * takes either the customer-side or the supplier-side columns depending on the owning entry's
 * movement type and the line type. _Clonar copies every interface property from another instance.
 * When a journal line is attached, the company and entry keys are read through it; otherwise the
 * company falls back to a global variable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad;

public class AsientosDatosIvaRECC : IAsientosDatosIvaRECC
{
	private string _cFactura = string.Empty;

	private string _cCliente = string.Empty;

	private string _cProveedor = string.Empty;

	private string _cCuenta = string.Empty;

	private string _cTipoIva = string.Empty;

	private string _cAsi = string.Empty;

	private string _cAsiRecc = string.Empty;

	private string _cAsiIva = string.Empty;

	private string _cClavePago = string.Empty;

	private string _cNomClavepg = string.Empty;

	/// <summary>
	/// Owning journal line. Load dereferences it and its entry, so any instance built with a row
	/// must be given a non-null line.
	/// </summary>
	private AsientosLinea _oAsientoLinea;

	private DateTime _dVencim;

	private DateTime _dFechaCobro;

	private DateTime _dFechaPago;

	private DateTime _dFechaMax;

	private int _nOrden;

	private int _nImpagado;

	private int _nPendiente;

	private int _nLinea;

	private decimal _nPorcenRec;

	private decimal _nPorcenIva;

	private decimal _nBimpo;

	private decimal _nIVA;

	private decimal _nBimpoDiv;

	private decimal _nRecargo;

	private decimal _nIVADiv;

	private decimal _nRecargoDiv;

	private int _nLiquidacion;

	private int _nLiqOp;

	private int _nEjerLiq;

	private int _nEjerLiqOp;

	private int _nEjerCJLiq;

	private int _nSIIEstado;

	private int _nSIITipEnv;

	private string _cSIIFraMod = string.Empty;

	/// <summary>
	/// Reads through the attached line when there is one; otherwise it falls back to the global
	/// "wc_empresa" value, so an instance from the parameterless constructor still reports a
	/// company.
	/// </summary>
	public string _Empresa
	{
		get
		{
			if (_oAsientoLinea != null)
			{
				return _oAsientoLinea._Empresa;
			}
			return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		}
	}

	/// <summary>
	/// Comes from the attached line, not from the _cAsi field that Load fills; with no line
	/// attached it is an empty string.
	/// </summary>
	public string _Asi
	{
		get
		{
			if (_oAsientoLinea != null)
			{
				return _oAsientoLinea._Asi;
			}
			return "";
		}
	}

	public string _Factura
	{
		get
		{
			return _cFactura;
		}
		set
		{
			_cFactura = value;
		}
	}

	public int _Orden
	{
		get
		{
			return _nOrden;
		}
		set
		{
			_nOrden = value;
		}
	}

	public int _Impagado
	{
		get
		{
			return _nImpagado;
		}
		set
		{
			_nImpagado = value;
		}
	}

	public int _Pendiente
	{
		get
		{
			return _nPendiente;
		}
		set
		{
			_nPendiente = value;
		}
	}

	/// <summary>
	/// Keeps only the date part, so a value at 14:30 is stored as midnight of the same day. Load
	/// and _Clonar write the backing field directly and do not go through this truncation; the same
	/// holds for the other date setters.
	/// </summary>
	public DateTime _Vencim
	{
		get
		{
			return _dVencim;
		}
		set
		{
			_dVencim = value.Date;
		}
	}

	public int _Linea
	{
		get
		{
			return _nLinea;
		}
		set
		{
			_nLinea = value;
		}
	}

	public string _Cliente
	{
		get
		{
			return _cCliente;
		}
		set
		{
			_cCliente = value;
		}
	}

	public string _Proveedor
	{
		get
		{
			return _cProveedor;
		}
		set
		{
			_cProveedor = value;
		}
	}

	public string _Cuenta
	{
		get
		{
			return _cCuenta;
		}
		set
		{
			_cCuenta = value;
		}
	}

	public DateTime _FechaCobro
	{
		get
		{
			return _dFechaCobro;
		}
		set
		{
			_dFechaCobro = value.Date;
		}
	}

	public DateTime _FechaPago
	{
		get
		{
			return _dFechaPago;
		}
		set
		{
			_dFechaPago = value.Date;
		}
	}

	public decimal _PorcenIva
	{
		get
		{
			return _nPorcenIva;
		}
		set
		{
			_nPorcenIva = value;
		}
	}

	public decimal _PorcenRec
	{
		get
		{
			return _nPorcenRec;
		}
		set
		{
			_nPorcenRec = value;
		}
	}

	public string _AsiIva
	{
		get
		{
			return _cAsiIva;
		}
		set
		{
			_cAsiIva = value;
		}
	}

	public string _AsiRecc
	{
		get
		{
			return _cAsiRecc;
		}
		set
		{
			_cAsiRecc = value;
		}
	}

	public string _TipoIva
	{
		get
		{
			return _cTipoIva;
		}
		set
		{
			_cTipoIva = value;
		}
	}

	public decimal _Bimpo
	{
		get
		{
			return _nBimpo;
		}
		set
		{
			_nBimpo = value;
		}
	}

	public decimal _IVA
	{
		get
		{
			return _nIVA;
		}
		set
		{
			_nIVA = value;
		}
	}

	public decimal _Recargo
	{
		get
		{
			return _nRecargo;
		}
		set
		{
			_nRecargo = value;
		}
	}

	public decimal _BimpoDiv
	{
		get
		{
			return _nBimpoDiv;
		}
		set
		{
			_nBimpoDiv = value;
		}
	}

	public decimal _IVADiv
	{
		get
		{
			return _nIVADiv;
		}
		set
		{
			_nIVADiv = value;
		}
	}

	public decimal _RecargoDiv
	{
		get
		{
			return _nRecargoDiv;
		}
		set
		{
			_nRecargoDiv = value;
		}
	}

	public int _Liquidacion
	{
		get
		{
			return _nLiquidacion;
		}
		set
		{
			_nLiquidacion = value;
		}
	}

	public int _EjerLiq
	{
		get
		{
			return _nEjerLiq;
		}
		set
		{
			_nEjerLiq = value;
		}
	}

	public int _EjerCJLiq
	{
		get
		{
			return _nEjerCJLiq;
		}
		set
		{
			_nEjerCJLiq = value;
		}
	}

	public int _LiqOp
	{
		get
		{
			return _nLiqOp;
		}
		set
		{
			_nLiqOp = value;
		}
	}

	public int _EjerLiqOp
	{
		get
		{
			return _nEjerLiqOp;
		}
		set
		{
			_nEjerLiqOp = value;
		}
	}

	public DateTime _FechaMax
	{
		get
		{
			return _dFechaMax;
		}
		set
		{
			_dFechaMax = value.Date;
		}
	}

	public string _ClavePago
	{
		get
		{
			return _cClavePago;
		}
		set
		{
			_cClavePago = value;
		}
	}

	public string _NomClavepg
	{
		get
		{
			return _cNomClavepg;
		}
		set
		{
			_cNomClavepg = value;
		}
	}

	public int _SIIEstado
	{
		get
		{
			return _nSIIEstado;
		}
		set
		{
			_nSIIEstado = value;
		}
	}

	public int _SIITipEnv
	{
		get
		{
			return _nSIITipEnv;
		}
		set
		{
			_nSIITipEnv = value;
		}
	}

	public string _SIIFraMod
	{
		get
		{
			return _cSIIFraMod;
		}
		set
		{
			_cSIIFraMod = value;
		}
	}

	public AsientosDatosIvaRECC()
	{
	}

	/// <summary>
	/// With tlClonar set, or with no row, nothing is loaded: only the line reference is stored and
	/// the other fields keep their defaults until a caller fills them, for example through _Clonar.
	/// </summary>
	public AsientosDatosIvaRECC(AsientosLinea toAsientoLinea, DataRow tdrRECC = null, bool tlClonar = false)
	{
		_oAsientoLinea = toAsientoLinea;
		if (!tlClonar && tdrRECC != null)
		{
			Load(tdrRECC);
		}
	}

	/// <summary>
	/// Every column is looked up by name, so a missing column throws ArgumentException. A DBNull in
	/// a date or numeric column makes Convert throw InvalidCastException, while a DBNull in a
	/// string column becomes an empty string.
	/// </summary>
	private void Load(DataRow tdrRECC)
	{
		_cFactura = Convert.ToString(tdrRECC["factura"]);
		// Movement type 8, or a type-0 line inside a movement of type 32, reads the customer-side
		// columns (client, collection date, order, unpaid, pending). Every other case reads the
		// supplier-side columns (supplier, payment date, due date). The fields for the side not
		// taken keep their defaults.
		if (_oAsientoLinea._oAsiento._Tipo_mov == 8 || (_oAsientoLinea._TipoLinea == 0 && _oAsientoLinea._oAsiento._Tipo_mov == 32))
		{
			_cCliente = Convert.ToString(tdrRECC["cliente"]);
			_dFechaCobro = Convert.ToDateTime(tdrRECC["fechacobro"]);
			_nOrden = Convert.ToInt32(tdrRECC["orden"]);
			_nImpagado = Convert.ToInt32(tdrRECC["impagado"]);
			_nPendiente = Convert.ToInt32(tdrRECC["pendiente"]);
		}
		else
		{
			_cProveedor = Convert.ToString(tdrRECC["proveedor"]);
			_dFechaPago = Convert.ToDateTime(tdrRECC["fechapago"]);
			_dVencim = Convert.ToDateTime(tdrRECC["vencim"]);
		}
		_nLinea = Convert.ToInt32(tdrRECC["linea"]);
		_cFactura = Convert.ToString(tdrRECC["factura"]);
		_cAsi = Convert.ToString(tdrRECC["asi"]);
		_cAsiIva = Convert.ToString(tdrRECC["asi_iva"]);
		_cAsiRecc = Convert.ToString(tdrRECC["asirecc"]);
		_cCuenta = Convert.ToString(tdrRECC["cuenta"]);
		_dFechaMax = Convert.ToDateTime(tdrRECC["fecmax"]);
		_cTipoIva = Convert.ToString(tdrRECC["tipo_iva"]);
		_nPorcenIva = Convert.ToDecimal(tdrRECC["porceniva"]);
		_nBimpo = Convert.ToDecimal(tdrRECC["bimpo"]);
		_nIVA = Convert.ToDecimal(tdrRECC["iva"]);
		_nRecargo = Convert.ToDecimal(tdrRECC["recargo"]);
		_nBimpoDiv = Convert.ToDecimal(tdrRECC["bimpodiv"]);
		_nIVADiv = Convert.ToDecimal(tdrRECC["ivadiv"]);
		_nRecargoDiv = Convert.ToDecimal(tdrRECC["recdiv"]);
		// The surcharge percentage is read only when there is a surcharge amount. With recargo 0
		// the percentage becomes 0 whatever porcenrec holds in the row.
		if (_nRecargo == 0m)
		{
			_nPorcenRec = 0m;
		}
		else
		{
			_nPorcenRec = Convert.ToDecimal(tdrRECC["porcenrec"]);
		}
		// Convert.ToInt16 narrows to 16 bits before the value is widened back to int, so a stored
		// value outside -32768..32767 throws OverflowException. The same applies to each Int16
		// conversion below.
		_nLiquidacion = Convert.ToInt16(tdrRECC["liquidacio"]);
		_nLiqOp = Convert.ToInt16(tdrRECC["liq_op"]);
		_nEjerLiq = Convert.ToInt16(tdrRECC["ejer_liq"]);
		_nEjerCJLiq = Convert.ToInt16(tdrRECC["ejercj_liq"]);
		_cClavePago = Convert.ToString(tdrRECC["clavepago"]);
		_cNomClavepg = Convert.ToString(tdrRECC["nomclavepg"]);
		_nSIIEstado = Convert.ToInt16(tdrRECC["siiestado"]);
		_nSIITipEnv = Convert.ToInt16(tdrRECC["siitipenv"]);
		_cSIIFraMod = Convert.ToString(tdrRECC["siiframod"]);
	}

	public bool _Save()
	{
		return true;
	}

	public bool _Delete(bool tlBorrarLinea = false, bool tlDesdeBorrarAsiento = false)
	{
		return true;
	}

	/// <summary>
	/// The cast requires the source to be this concrete class, otherwise it throws
	/// InvalidCastException. The journal line reference is taken from the source only when
	/// this instance has none.
	/// </summary>
	public void _Clonar(IAsientosDatosIvaRECC toIDatosIvaRECC)
	{
		_oAsientoLinea = _oAsientoLinea ?? ((AsientosDatosIvaRECC)toIDatosIvaRECC)._oAsientoLinea;
		// All values are read through the interface, so the source's current property values are
		// copied, including both the customer-side and the supplier-side fields, whichever side
		// was loaded.
		_cCliente = toIDatosIvaRECC._Cliente;
		_dFechaCobro = toIDatosIvaRECC._FechaCobro;
		_nOrden = toIDatosIvaRECC._Orden;
		_nImpagado = toIDatosIvaRECC._Impagado;
		_nPendiente = toIDatosIvaRECC._Pendiente;
		_cProveedor = toIDatosIvaRECC._Proveedor;
		_dFechaPago = toIDatosIvaRECC._FechaPago;
		_dVencim = toIDatosIvaRECC._Vencim;
		_nLinea = toIDatosIvaRECC._Linea;
		_cCuenta = toIDatosIvaRECC._Cuenta;
		_dFechaMax = toIDatosIvaRECC._FechaMax;
		_cTipoIva = toIDatosIvaRECC._TipoIva;
		_nPorcenIva = toIDatosIvaRECC._PorcenIva;
		_nPorcenRec = toIDatosIvaRECC._PorcenRec;
		// The source's _Asi comes from the source's journal line, not from its _cAsi field, and is
		// an empty string when that source has no line attached.
		_cAsi = toIDatosIvaRECC._Asi;
		_cFactura = toIDatosIvaRECC._Factura;
		_cAsiIva = toIDatosIvaRECC._AsiIva;
		_cAsiRecc = toIDatosIvaRECC._AsiRecc;
		_nBimpo = toIDatosIvaRECC._Bimpo;
		_nIVA = toIDatosIvaRECC._IVA;
		_nRecargo = toIDatosIvaRECC._Recargo;
		_nBimpoDiv = toIDatosIvaRECC._BimpoDiv;
		_nIVADiv = toIDatosIvaRECC._IVADiv;
		_nRecargoDiv = toIDatosIvaRECC._RecargoDiv;
		_nLiquidacion = toIDatosIvaRECC._Liquidacion;
		_nLiqOp = toIDatosIvaRECC._LiqOp;
		_nEjerLiq = toIDatosIvaRECC._EjerLiq;
		_nEjerLiqOp = toIDatosIvaRECC._EjerLiqOp;
		_nEjerCJLiq = toIDatosIvaRECC._EjerCJLiq;
		_cClavePago = toIDatosIvaRECC._ClavePago;
		_cNomClavepg = toIDatosIvaRECC._NomClavepg;
		_nSIIEstado = toIDatosIvaRECC._SIIEstado;
		_nSIITipEnv = toIDatosIvaRECC._SIITipEnv;
		_cSIIFraMod = toIDatosIvaRECC._SIIFraMod;
	}
}
