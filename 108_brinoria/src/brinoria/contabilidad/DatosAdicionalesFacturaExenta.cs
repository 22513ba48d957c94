/*
 * Keeps an invoice's exemption data: a general cause code, a separate cause code used when IGIC
 * applies, and a breakdown of (cause, base) pairs. The breakdown is held both as a list and as
 * serialized text in _SIIExenta. Loading and cloning rebuild the list from the text. _Save works
 * the other way: it writes the list into the text and, when the list has exactly one entry and a
 * parent DatosAdicionalesFactura was supplied, decides which of the two cause fields receives that
 * entry's cause by checking the parent's tax lines for IGIC codes.
 */
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.Globalization;
using static brinoria.docsven.Docsven;

namespace brinoria.contabilidad
{
	public class DatosAdicionalesFacturaExenta : brinoria.interficies.IDatosAdicionalesFacturaExenta
    {
		public int _SIICausaExencion { get { return _nSIICausaExencion; } set { _nSIICausaExencion = value; } }
		public int _SIICausaExencionCanarias { get { return _nSIICausaExencionCanarias; } set { _nSIICausaExencionCanarias = value; } }
		public string _SIIExenta { get { return _cSIIExenta; } set { _cSIIExenta = value; } }
		/// <summary>
		/// The getter creates an empty list on demand, so reading it never returns null. A null set
		/// through the setter is replaced on the next read.
		/// </summary>
		[JsonConverter(typeof(ExencionesSIIConverter))]
		public BindingList<IExencionesSII> _SIIDesgloseExenciones
		{
			get
			{
				if (_oSIIDesgloseExenciones == null)
				{
					_oSIIDesgloseExenciones = new BindingList<IExencionesSII>();
				}
				return _oSIIDesgloseExenciones;
			}
			set { _oSIIDesgloseExenciones = value; }
		}

		private int _nSIICausaExencion;
		private int _nSIICausaExencionCanarias;
		private string _cSIIExenta = "";
		private BindingList<IExencionesSII> _oSIIDesgloseExenciones;
		/// <summary>
		/// Lookup from tax code to flag. It stays empty until EsIGIC first needs it.
		/// </summary>
		private Dictionary<string, int> _dictTiposIVA_IGIC = new Dictionary<string, int>();
		
		/// <summary>
		/// Only the second constructor sets this. Without it, _Save serializes the list but leaves
		/// both cause fields unchanged.
		/// </summary>
		private DatosAdicionalesFactura _oDatosAdicionalesFactura;

		public DatosAdicionalesFacturaExenta()
		{
		}

		public DatosAdicionalesFacturaExenta(DatosAdicionalesFactura toDatosAdicionalesFactura)
		{
			_oDatosAdicionalesFactura = toDatosAdicionalesFactura;
		}

		/// <summary>
		/// Always returns a new list, which is empty for null or blank text. Each table row gives
		/// one entry: causa becomes an Int16, and base is converted with the invariant culture. For
		/// example, a textual base of "1500.50" reads as 1500.50 whatever the machine locale.
		/// </summary>
		public BindingList<IExencionesSII> DeserializeDesgloseExenciones(string tcSiiExenta)
		{
			BindingList<IExencionesSII> loSIIDesgloseExenciones = new BindingList<IExencionesSII>();

			if (!String.IsNullOrWhiteSpace(tcSiiExenta))
			{
				DataTable table = FUNCTIONS.DeserializeStringToTable(tcSiiExenta);

				foreach (DataRow item in table.Rows)
				{
					ExencionesSII desgloseExenciones = new ExencionesSII();
					desgloseExenciones._Causa = Convert.ToInt16(item["causa"]);
					desgloseExenciones._Base = Convert.ToDecimal(item["base"], CultureInfo.InvariantCulture);

					loSIIDesgloseExenciones.Add(desgloseExenciones);
				}
			}
			
			return loSIIDesgloseExenciones;
		}

		/// <summary>
		/// An empty list yields "", which DeserializeDesgloseExenciones turns back into an empty
		/// list, so the round trip holds. The loop casts each element to ExencionesSII, so every
		/// element must be of that type.
		/// </summary>
		public string SerializeDesgloseExenciones(BindingList<IExencionesSII> toExencionesSII)
		{
			string lcSerializedExenciones = "";

			if(toExencionesSII.Count > 0)
			{
				DataTable table = new DataTable();
				table.Columns.Add("causa", typeof(int));
				table.Columns.Add("base", typeof(decimal));

				foreach (ExencionesSII toExencionSII in toExencionesSII)
				{
					DataRow itemRow = table.NewRow();
					itemRow["causa"] = toExencionSII._Causa;
					itemRow["base"] = toExencionSII._Base;
					table.Rows.Add(itemRow);
				}

				lcSerializedExenciones = FUNCTIONS.SerializeTableToString(table);
			}

			return lcSerializedExenciones;
		}

		/// <summary>
		/// The table is fetched when the cache is empty, which means it is fetched again on each
		/// call if the source returns nothing. A code counts as IGIC only when it is present and
		/// mapped to 1. Unknown codes are treated as not IGIC.
		/// </summary>
		private bool EsIGIC(string tcCodigoIVA)
		{
			bool lbIGIC = false;

			if (_dictTiposIVA_IGIC.Count == 0)
			{
				_dictTiposIVA_IGIC = FUNCTIONS._TiposIVA_IGIC();
			}

			if (_dictTiposIVA_IGIC.ContainsKey(tcCodigoIVA))
			{
				lbIGIC = Convert.ToInt16(_dictTiposIVA_IGIC[tcCodigoIVA]) == 1;
			}

			return lbIGIC;
		}

		public bool _Load(brinoria.interficies.IAsientos  toAsiento)
		{
			_nSIICausaExencion = toAsiento._DatosSII._SIICausaExencion;
			_nSIICausaExencionCanarias = toAsiento._DatosSII._SIICausaExencionCanarias;
			_cSIIExenta = toAsiento._DatosSII._SIIExenta;
			// Replaces the list outright, so any list obtained earlier through the property no
			// longer reflects this object.
			_oSIIDesgloseExenciones = DeserializeDesgloseExenciones(_cSIIExenta);

			return true;
		}

		public bool _Load(DataRow toDatos)
		{
			_nSIICausaExencion = Convert.ToInt32(toDatos["siicasuex"]);
			_nSIICausaExencionCanarias = Convert.ToInt32(toDatos["siicaseca"]);
			_cSIIExenta = Convert.ToString(toDatos["siiexenta"]).Trim();
			_oSIIDesgloseExenciones = DeserializeDesgloseExenciones(_cSIIExenta);

			return true;
		}

		public void _DescargarDatos()
		{
			_nSIICausaExencion = 0;
			_nSIICausaExencionCanarias = 0;
			_cSIIExenta = "";
			// Clears the current list in place instead of replacing it, so holders of that list
			// also see it emptied. The null check covers a list that was never created.
			_oSIIDesgloseExenciones?.Clear();
		}

		public void _Clonar(brinoria.interficies.IDatosAdicionalesFacturaExenta toDatosExenta)
		{
			if (toDatosExenta != null)
			{
				_nSIICausaExencion = toDatosExenta._SIICausaExencion;
				_nSIICausaExencionCanarias = toDatosExenta._SIICausaExencionCanarias;
				_cSIIExenta = toDatosExenta._SIIExenta;
				// A non-empty source list is copied into a new list. When the source list
				// is empty, the list is rebuilt from the text; when the text is blank too, the
				// list ends up empty.
				if(toDatosExenta._SIIDesgloseExenciones != null && toDatosExenta._SIIDesgloseExenciones.Count > 0)
				{
					// Copies into a new list so that later adds or removes do not affect the
					// source. The elements themselves are shared.
					_oSIIDesgloseExenciones = new BindingList<IExencionesSII>(toDatosExenta._SIIDesgloseExenciones.ToList());
				}
				else
				{
					_oSIIDesgloseExenciones = DeserializeDesgloseExenciones(_cSIIExenta);
				}
			}
		}

		public void _Save()
		{
			bool lbCausaExencionPeninsulaCanariasIGIC = false;

			// The text is refreshed first, so _SIIExenta always matches the list after a save,
			// even when the cause fields are left alone.
			_cSIIExenta = SerializeDesgloseExenciones(_SIIDesgloseExenciones);

			// With zero entries, or two or more, both cause fields keep their previous values.
			if (_oDatosAdicionalesFactura != null && _SIIDesgloseExenciones.Count == 1)
			{
				// Both fields are cleared first, so that exactly one of them ends up holding the
				// cause.
				_nSIICausaExencionCanarias = 0;
				_nSIICausaExencion = 0;

				// The entry's IVA lines take precedence. The invoice's lines are checked only when
				// no entry is attached. With neither attached, the flag stays false.
				if (_oDatosAdicionalesFactura._oAsiento != null)
				{
					List<IAsientosDatosIva> lineasIGIC = _oDatosAdicionalesFactura._oAsiento._LineasIVA.Where(lin => EsIGIC(lin._TipoIva)).ToList();

					lbCausaExencionPeninsulaCanariasIGIC = lineasIGIC != null && lineasIGIC.Count > 0;
				}
				else
				{
					if (_oDatosAdicionalesFactura._oFactura != null)
					{
						List<IDocVentaLin> lineasIGIC = (_oDatosAdicionalesFactura._oFactura._Lineas as IEnumerable<IDocVentaLin>)
							.Where(lin => EsIGIC(lin._TipoIva)).ToList();

						lbCausaExencionPeninsulaCanariasIGIC = lineasIGIC != null && lineasIGIC.Count > 0;
					}
				}

				// For example, one entry with cause 3 on an invoice that has an IGIC line sets
				// _nSIICausaExencionCanarias to 3 and leaves _nSIICausaExencion at 0. Without IGIC
				// lines, the values are the other way round.
				if (lbCausaExencionPeninsulaCanariasIGIC)
				{
					_nSIICausaExencionCanarias = _SIIDesgloseExenciones[0]._Causa;
				}
				else
				{
					_nSIICausaExencion = _SIIDesgloseExenciones[0]._Causa;
				}
			}
		}


	}
}
