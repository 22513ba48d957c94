/*
 * Holds an invoice's general additional data: a corrected-invoice reference, a description, the
 * operation date and type, a third-party flag with its integer code, several boolean flags, and
 * two branch text fields. Values are loaded from an accounting entry or a database row, reset to
 * defaults with _DescargarDatos, or copied from another instance with _Clonar. The two loaders do
 * not cover the same fields, so what a load leaves behind depends on the earlier state.
 */
using brinoria;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;

namespace brinoria.contabilidad
{
	public class DatosAdicionalesFacturaGenerales : brinoria.interficies.IDatosAdicionalesFacturaGenerales
    {
        public string _SIIFraMod { get { return _cSIIFraMod; } set { _cSIIFraMod = value; } }
		public string _DescFac { get { return _cDescFac; } set { _cDescFac = value; } }
		public DateTime? _FechaOperacion { get { return _dFechaOperacion; } set { _dFechaOperacion = value; } }	
		public int _Operacion { get { return _nOperacion; } set { _nOperacion = value; } }
		public bool _SIITercero { get { return _lSIITercero; } set { _lSIITercero = value; } }
		public int _TBTercero { get { return _nTBTercero; } set { _nTBTercero = value; } }	
		public bool _SIIGas { get { return _lSIIGas; } set { _lSIIGas = value; } }	
		public bool _SIIF1NoId { get { return _lSIIF1NoId; } set { _lSIIF1NoId = value; } }
		public bool _SIIRECM { get { return _lSIIRECM; } set { _lSIIRECM = value; } }
		public string _SIINifSuc { get { return _cSIINifSuc; } set { _cSIINifSuc = value; } }
		public string _SIIRazSuc { get { return _cSIIRazSuc; } set { _cSIIRazSuc = value; } }
		public bool _SIIEnCaDep { get { return _lSIIEnCaDep; } set { _lSIIEnCaDep = value; } }

		private string _cSIIFraMod = "";
		private string _cDescFac = "";
		private DateTime? _dFechaOperacion;
		private int _nOperacion;
		private bool _lSIITercero;
		private int _nTBTercero;		
		private bool _lSIIGas;		
		private bool _lSIIF1NoId;		
		private bool _lSIIRECM;
		private string _cSIINifSuc = "";
		private string _cSIIRazSuc = "";
		private bool _lSIIEnCaDep;

		public DatosAdicionalesFacturaGenerales()
		{
			
		}

		public bool _Load(IAsientos toAsiento)
		{
			// Trim is called on the value directly, so a null _SIIFraMod throws
			// NullReferenceException. The other strings are copied untrimmed.
			_cSIIFraMod = toAsiento._DatosSII._SIIFraMod.Trim();
			// The description is taken from the entry's _SIIDescOpe.
			_cDescFac = toAsiento._DatosSII._SIIDescOpe;			
			// The operation code and the date come from the entry itself, not from its SII data.
			// The date is whatever _FechaFactura returns for the entry's invoice with these
			// arguments.
			_nOperacion = toAsiento._Operacion;
			_dFechaOperacion = toAsiento._FechaFactura(toAsiento._Factura, true, 0);
			_lSIITercero = toAsiento._DatosSII._SIITercero;
			_nTBTercero = toAsiento._DatosSII._TBTercero;
			_lSIIGas = toAsiento._DatosSII._SIIGas;
			_lSIIF1NoId = toAsiento._DatosSII._SIIF1NoId;
			_lSIIRECM = toAsiento._DatosSII._SIIRECM;
			_cSIINifSuc = toAsiento._DatosSII._SIINifSuc;
			_cSIIRazSuc = toAsiento._DatosSII._SIIRazSuc;
			_lSIIEnCaDep = toAsiento._DatosSII._SIIEnCaDep;

			return true;
		}

		/// <summary>
		/// This loader never sets _cDescFac, so the description keeps its previous value. Call
		/// _DescargarDatos first for a clean state.
		/// </summary>
		public bool _Load(DataRow toDatos)
		{
			_cSIIFraMod = Convert.ToString(toDatos["siiframod"]).Trim();
			_nOperacion = Convert.ToInt32(toDatos["operacion"]);
			// DBNull becomes a null date instead of throwing. The boolean and integer columns have
			// no such check, so DBNull there throws InvalidCastException.
			_dFechaOperacion = (toDatos["fecha_oper"] == DBNull.Value) ? null : Convert.ToDateTime(toDatos["fecha_oper"]);
			_lSIITercero = Convert.ToBoolean(toDatos["siitercero"]);
			_nTBTercero = Convert.ToInt32(toDatos["tbtercero"]);
			_lSIIGas = Convert.ToBoolean(toDatos["siigas"]);
			_lSIIF1NoId = Convert.ToBoolean(toDatos["siif1noid"]);
			_lSIIRECM = Convert.ToBoolean(toDatos["siirecm"]);
			_cSIINifSuc = Convert.ToString(toDatos["siinifsuc"]).Trim();
			_cSIIRazSuc = Convert.ToString(toDatos["siirazsuc"]).Trim();

			// The column is optional. When it is absent, _lSIIEnCaDep keeps its previous value
			// rather than being set to false.
			if (toDatos.Table.Columns.Contains("siiencadep"))
			{
				_lSIIEnCaDep = Convert.ToBoolean(toDatos["siiencadep"]);
			}

			return true;
		}

		public void _DescargarDatos()
		{
			_cSIIFraMod = "";
			_cDescFac = "";			
			_nOperacion = 0;
			_dFechaOperacion = null;
			_lSIITercero = false;
			_nTBTercero = 0;
			_lSIIGas = false;
			_lSIIF1NoId = false;
			_lSIIRECM = false;
			_cSIINifSuc = "";
			_cSIIRazSuc = "";
			_lSIIEnCaDep = false;
		}

		/// <summary>
		/// A null source leaves every field unchanged. The reference is trimmed on copy, so the
		/// source's _SIIFraMod must not be null.
		/// </summary>
		public void _Clonar(IDatosAdicionalesFacturaGenerales toDatosGenerales)
		{
			if (toDatosGenerales != null)
			{
				this._cSIIFraMod = toDatosGenerales._SIIFraMod.Trim();
				this._cDescFac = toDatosGenerales._DescFac;			
				this._nOperacion = toDatosGenerales._Operacion;
				this._dFechaOperacion = toDatosGenerales._FechaOperacion;
                _lSIITercero = toDatosGenerales._SIITercero;
                _nTBTercero = toDatosGenerales._TBTercero;
                _lSIIGas = toDatosGenerales._SIIGas;
                _lSIIF1NoId = toDatosGenerales._SIIF1NoId;
                _lSIIRECM = toDatosGenerales._SIIRECM;
				_cSIINifSuc = toDatosGenerales._SIINifSuc;
				_cSIIRazSuc = toDatosGenerales._SIIRazSuc;
				_lSIIEnCaDep = toDatosGenerales._SIIEnCaDep;
			}
		}
	}
}
