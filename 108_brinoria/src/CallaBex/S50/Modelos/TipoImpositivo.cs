/*
 * TipoImpositivo describes one tax rate: code, description, percentage, type, and zero and
 * non-subject flags. It can be built empty or from a DataRow. Every property is a plain get/set
 * over its field.
 */
using System;
using System.Data;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
	public class TipoImpositivo : ITipoImpositivo
	{
		private int _nCodigo;
		private string _cDescripcion = string.Empty;
		private decimal _nPorcentaje = new decimal();
		private int _nTipo;
		private bool _lCero;
		private bool _lNoSujeto;

		public TipoImpositivo()
		{
		}

		/// <summary>
		/// Reads all six columns without checks, so the row must contain each one. "codigo" and
		/// "tipo" pass through Convert.ToInt16 before widening to int, and DBNull has no fallback.
		/// </summary>
		public TipoImpositivo(DataRow tdrTipoImpositivo)
		{
			_nCodigo = Convert.ToInt16(tdrTipoImpositivo["codigo"]);
			_cDescripcion = Convert.ToString(tdrTipoImpositivo["descrip"]);
			_nPorcentaje = Convert.ToDecimal(tdrTipoImpositivo["porc_imp"]);
			_nTipo = Convert.ToInt16(tdrTipoImpositivo["tipo"]);
			_lCero = Convert.ToBoolean(tdrTipoImpositivo["cero"]);
			_lNoSujeto = Convert.ToBoolean(tdrTipoImpositivo["nosujeto"]);
		}

		public int _Codigo
		{
			get
			{
				return this._nCodigo;
			}
			set
			{
				this._nCodigo = value;
			}
		}

		public string _Descripcion
		{
			get
			{
				return this._cDescripcion;
			}
			set
			{
				this._cDescripcion = value;
			}
		}

		public decimal _Porcentaje
		{
			get
			{
				return this._nPorcentaje;
			}
			set
			{
				this._nPorcentaje = value;
			}
		}

		public int _Tipo
		{
			get
			{
				return this._nTipo;
			}
			set
			{
				this._nTipo = value;
			}
		}

		public bool _Cero
		{
			get
			{
				return this._lCero;
			}
			set
			{
				this._lCero = value;
			}
		}

		public bool _NoSujeto
		{
			get
			{
				return this._lNoSujeto;
			}
			set
			{
				this._lNoSujeto = value;
			}
		}
	}
}
