/*
 * RegistroFiscalDatosEOS holds the EOS type and three base amounts for one register row.
 * RegistroFiscal creates it only when the "eos" flag is true, and then copies _BaseImpDe into
 * either its base or its deductible amount.
 */
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Data;

namespace CallaBex.S50.Modelos
{
	public class RegistroFiscalDatosEOS : IRegistroFiscalDatosEOS
	{
		private int _nTipo;
		private decimal _nBaseImp;
		private decimal _nBaseImpDe;
		private decimal _nBaseImpND;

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

		public decimal _BaseImp
		{
			get
			{
				return this._nBaseImp;
			}

			set
			{
				this._nBaseImp = value;
			}
		}

		public decimal _BaseImpDe
		{
			get
			{
				return this._nBaseImpDe;
			}

			set
			{
				this._nBaseImpDe = value;
			}
		}

		public decimal _BaseImpND
		{
			get
			{
				return this._nBaseImpND;
			}

			set
			{
				this._nBaseImpND = value;
			}
		}

		public RegistroFiscalDatosEOS()
		{
		}

		public RegistroFiscalDatosEOS(DataRow tdrRegistro)
		{
			// When "eos" is absent or false, all four values stay zero.
			if (tdrRegistro.Table.Columns.Contains("eos") && Convert.ToBoolean(tdrRegistro["eos"]))
			{
				_nTipo = Convert.ToInt16(tdrRegistro["tipoeos"]);
				_nBaseImp = Convert.ToDecimal(tdrRegistro["baseimp"]);
				_nBaseImpDe = Convert.ToDecimal(tdrRegistro["baseimpde"]);
				_nBaseImpND = Convert.ToDecimal(tdrRegistro["baseimpnd"]);
			}
		}
	}
}
