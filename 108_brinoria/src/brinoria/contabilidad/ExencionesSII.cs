/*
 * Holds one SII exemption entry: a VAT type, an exemption cause code and a taxable base. These are
 * plain settable properties, and the cause starts at 7 until it is set.
 */
using System.Data.SqlClient;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.contabilidad;

public class ExencionesSII : IExencionesSII
{
	private decimal _nBase;

	private string _cTipoIva = "";

	private int _nCausa = 7;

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

	public int _Causa
	{
		get
		{
			return _nCausa;
		}
		set
		{
			_nCausa = value;
		}
	}

	public decimal _Base
	{
		get
		{
			return _nBase;
		}
		set
		{
			_nBase = value;
		}
	}

	public ExencionesSII()
	{
	}
}
