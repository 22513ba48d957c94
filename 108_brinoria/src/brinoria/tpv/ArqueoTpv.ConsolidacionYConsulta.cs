/*
 * Defines two ArqueoTpv variants: one carrying date and cash-register range filters whose save and
 * typed-total steps return at once, and one that runs _DesArquear for each number in _Numeros
 * through one reused ArqueoTpv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;

namespace brinoria.tpv
{
	public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
	{
	}

	public class ArqueoTpvConsolidacion : ArqueoTpv
	{
		public DateTime? _FechaDesde
		{
			get
			{
				return wpv;
			}
			set
			{
				wpv = value;
			}
		}

		public DateTime? _FechaHasta
		{
			get
			{
				return wpw;
			}
			set
			{
				wpw = value;
			}
		}

		public string _CajaDesde
		{
			get
			{
				return wpx;
			}
			set
			{
				wpx = value;
			}
		}

		public string _CajaHasta
		{
			get
			{
				return wpy;
			}
			set
			{
				wpy = value;
			}
		}

		public bool _TodasCajas
		{
			get
			{
				return wpz;
			}
			set
			{
				wpz = value;
			}
		}

		public ArqueoTpvConsolidacion()
		{
		}

		/// <summary>
		/// Reports success without persisting anything.
		/// </summary>
		public override bool _Save()
		{
			return true;
		}

		/// <summary>
		/// Leaves tdtTable unchanged, ignores the format string and returns the typed amount as is.
		/// </summary>
		public override decimal _Afegir_Total_Tecleado_Diferencia(ref DataTable tdtTable, string tcCadenaFormat)
		{
			return _ImporteTecleado;
		}
	}

	public class ArqueoTpvConsulta : ArqueoTpv
	{
		public new bool _DesgloseFamilias
		{
			get
			{
				return base._DesgloseFamilias;
			}
			set
			{
				base._DesgloseFamilias = value;
			}
		}

		public ArqueoTpvConsulta()
		{
		}

		public override bool _DesArquear()
		{
			ArqueoTpv obj = new ArqueoTpv();
			int num = -1;
			// Cleared so that assigning _Numero below does not load the whole arqueo for every
			// number; it is set back after the loop.
			obj._Cargar_Todo_Arqueo_Al_Asignar_Numero = false;
			foreach (KeyValuePair<string, string> _Numero in _Numeros)
			{
				// A non-numeric value throws FormatException, and the remaining numbers are
				// skipped.
				num = Convert.ToInt32(_Numero.Value);
				obj._Numero = num;
				obj._DesArquear();
			}
			obj._Cargar_Todo_Arqueo_Al_Asignar_Numero = true;
			return true;
		}
	}
}
