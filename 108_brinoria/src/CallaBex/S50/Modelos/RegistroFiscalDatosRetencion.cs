/*
 * RegistroFiscalDatosRetencion holds retention data for a register row: code, type, amount, mode
 * and contributor group. RegistroFiscal builds it when the "irpf" flag is true and uses _Retencion
 * as its deductible amount. _OperacionRetencion is never filled from the row, so it keeps its
 * default enum value until set.
 */
using brinoria.contabilidad;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Data;

namespace CallaBex.S50.Modelos
{
	public class RegistroFiscalDatosRetencion : IRegistroFiscalDatosRetencion
	{
		private string _cCodigo = string.Empty;
		private string _ctipo = string.Empty;
		private decimal _nRetencion;
		private int _nModo;
		private string _cGrupoContribuyente = string.Empty;
		private eOperacionRetencion _oOperacionGrupoContribuyentes;

		public string _Codigo
		{
			get
			{
				return this._cCodigo;
			}

			set
			{
				this._cCodigo = value;
			}
		}

		public string _Tipo
		{
			get
			{
				return this._ctipo;
			}

			set
			{
				this._ctipo = value;
			}
		}

		public decimal _Retencion
		{
			get
			{
				return this._nRetencion;
			}

			set
			{
				this._nRetencion = value;
			}
		}

		public int _Modo
		{
			get
			{
				return this._nModo;
			}

			set
			{
				this._nModo = value;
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

		public eOperacionRetencion _OperacionRetencion
		{
			get
			{
				return this._oOperacionGrupoContribuyentes;
			}

			set
			{
				this._oOperacionGrupoContribuyentes = value;
			}
		}

		public RegistroFiscalDatosRetencion()
		{
		}

		public RegistroFiscalDatosRetencion(DataRow tdrRegistro)
		{
			// "retencio" gates every read. Without it, the amount is 0 and RegistroFiscal's
			// deductible amount becomes 0. "codigo_ret", "tipo_ret" and "modo_ret" must then
			// exist, while "g_contri" is optional.
			if (tdrRegistro.Table.Columns.Contains("retencio"))
			{
				_cCodigo = Convert.ToString(tdrRegistro["codigo_ret"]);
				_ctipo = Convert.ToString(tdrRegistro["tipo_ret"]);
				_nRetencion = Convert.ToDecimal(tdrRegistro["retencio"]);
				_nModo = Convert.ToInt16(tdrRegistro["modo_ret"]);
				if (tdrRegistro.Table.Columns.Contains("g_contri"))
				{
					_cGrupoContribuyente = Convert.ToString(tdrRegistro["g_contri"]);
				}
			}
		}
	}
}
