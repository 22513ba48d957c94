/*
 * Holds an invoice's accrual data: two text fields, two nullable dates and four decimal amounts
 * (base, VAT percentage, quota and surcharge). The same property set serves both implemented
 * interfaces. Values come from an accounting entry's SII data or from a database row.
 * _DescargarDatos puts every field back to its starting value, and _Clonar copies another instance
 * field by field.
 */
using brinoria;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;

namespace brinoria.contabilidad
{
	public class DatosAdicionalesFacturaDevengo : brinoria.interficies.IDatosAdicionalesFacturaDevengo, brinoria.interficies.IDatosAdicionalesPropiedadesFacturaDevengo
    {
        public string _SIIDevengoFraIni { get { return _cSIIDevengoFraIni; } set { _cSIIDevengoFraIni = value; } }
		public string _SIIDevengoEjerIni { get { return _cSIIDevengoEjerIni; } set { _cSIIDevengoEjerIni = value; } }
		public DateTime? _SIIDevengoFechaIni { get { return _dSIIDevengoFechaIni; } set { _dSIIDevengoFechaIni = value; } }
		public DateTime? _SIIDevengoFechaOper { get { return _dSIIDevengoFechaOper; } set { _dSIIDevengoFechaOper = value; } }
		public decimal _SIIDevengoBase { get { return _nSIIDevengoBase; } set { _nSIIDevengoBase = value; } }
		public decimal _SIIDevengoTPCIva { get { return _nSIIDevengoTPCIva; } set { _nSIIDevengoTPCIva = value; } }
		public decimal _SIIDevengoCuota { get { return _nSIIDevengoCuota; } set { _nSIIDevengoCuota = value; } }
		public decimal _SIIDevengoRecargo { get { return _nSIIDevengoRecargo; } set { _nSIIDevengoRecargo = value; } }

		/// <summary>
		/// The starting values here (empty strings, null dates, zero amounts) are the same state
		/// that _DescargarDatos restores.
		/// </summary>
		private string _cSIIDevengoFraIni = "";
		private string _cSIIDevengoEjerIni = "";
		private DateTime? _dSIIDevengoFechaIni;
		private DateTime? _dSIIDevengoFechaOper;
		private decimal _nSIIDevengoBase = 0;
		private decimal _nSIIDevengoTPCIva = 0;
		private decimal _nSIIDevengoCuota = 0;
		private decimal _nSIIDevengoRecargo = 0;

		public DatosAdicionalesFacturaDevengo()
		{
		}

		/// <summary>
		/// All eight values are taken from the entry's SII data as they are. Unlike the row loader,
		/// strings are not trimmed, so surrounding spaces from the entry survive. The method always
		/// returns true.
		/// </summary>
		public bool _Load(IAsientos toAsiento)
		{
			_cSIIDevengoFraIni = toAsiento._DatosSII._SIIDevengoFraIni;
			_cSIIDevengoEjerIni = toAsiento._DatosSII._SIIDevengoEjerIni;
			_dSIIDevengoFechaIni = toAsiento._DatosSII._SIIDevengoFechaIni;
			_dSIIDevengoFechaOper = toAsiento._DatosSII._SIIDevengoFechaOper;
			_nSIIDevengoBase = toAsiento._DatosSII._SIIDevengoBase;
			_nSIIDevengoCuota = toAsiento._DatosSII._SIIDevengoCuota;
			_nSIIDevengoTPCIva = toAsiento._DatosSII._SIIDevengoTPCIva;
			_nSIIDevengoRecargo = toAsiento._DatosSII._SIIDevengoRecargo;

			return true;
		}

		/// <summary>
		/// Reads the columns siidevfra through siidevrec. Text is trimmed, and DBNull turns into an
		/// empty string.
		/// </summary>
		public bool _Load(DataRow toDatos)
		{
			_cSIIDevengoFraIni = Convert.ToString(toDatos["siidevfra"]).Trim();
			_cSIIDevengoEjerIni = Convert.ToString(toDatos["siideveje"]).Trim();
			// Both dates are read through FUNCTIONS._ObtenerFechaNula into nullable fields, while
			// the decimal columns below use Convert.ToDecimal directly. A DBNull in an amount
			// column therefore throws InvalidCastException.
			_dSIIDevengoFechaIni = FUNCTIONS._ObtenerFechaNula(toDatos["siidevfec"]);
			_dSIIDevengoFechaOper = FUNCTIONS._ObtenerFechaNula(toDatos["siidevfop"]);
			_nSIIDevengoBase = Convert.ToDecimal(toDatos["siidevbas"]);
			_nSIIDevengoCuota = Convert.ToDecimal(toDatos["siidevcuo"]);
			_nSIIDevengoTPCIva = Convert.ToDecimal(toDatos["siidevtpc"]);
			_nSIIDevengoRecargo = Convert.ToDecimal(toDatos["siidevrec"]);
			
			return true;
		}

		public void _DescargarDatos()
		{
			_cSIIDevengoFraIni = "";
			_cSIIDevengoEjerIni = "";
			_dSIIDevengoFechaIni = null;
			_dSIIDevengoFechaOper = null;
			_nSIIDevengoBase = 0;
			_nSIIDevengoCuota = 0;
			_nSIIDevengoTPCIva = 0;
			_nSIIDevengoRecargo = 0;
		}

		/// <summary>
		/// A null source is ignored and leaves the current values in place. The nullable dates are
		/// copied as values, including null.
		/// </summary>
		public void _Clonar(IDatosAdicionalesFacturaDevengo toDatosDevengo)
		{
			if (toDatosDevengo != null)
			{
				this._cSIIDevengoFraIni = toDatosDevengo._SIIDevengoFraIni;
				this._cSIIDevengoEjerIni = toDatosDevengo._SIIDevengoEjerIni;
				this._dSIIDevengoFechaIni = toDatosDevengo._SIIDevengoFechaIni;
				this._dSIIDevengoFechaOper = toDatosDevengo._SIIDevengoFechaOper;
				this._nSIIDevengoBase = toDatosDevengo._SIIDevengoBase;
				this._nSIIDevengoCuota = toDatosDevengo._SIIDevengoCuota;
				this._nSIIDevengoTPCIva = toDatosDevengo._SIIDevengoTPCIva;
				this._nSIIDevengoRecargo = toDatosDevengo._SIIDevengoRecargo;
			}
		}
	}
}
