/*
 * Adds offline control to the initial-stock document on top of the behaviour inherited from
 * _ExtensionDocStocks. After a successful load it asks OfflineConfig, against the control table
 * CTRL_STINI, whether the document is read-only and whether deletions must be tracked. When
 * tracking is on, it keeps a per-line snapshot of lot and serial numbers. During a save it
 * compares that snapshot with what is stored and records each lot or serial that disappeared as a
 * delete-net entry. Whole-document and line deletes also write delete-net entries and remove the
 * matching control-table rows. _Load must run first, because it sets the flags, the line list and
 * _DeleteNetID that every later step reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;
using static velnetor.StockINI;

namespace gardenix.offline.Negocio.Documentos
{
	public class ExtensionDocStockIni : _ExtensionDocStocks
	{
		/// <summary>
		/// Public view of bSoloLectura; _Load sets it and _Validar_Solo_Lectura reads it.
		/// </summary>
		public bool _bSoloLectura
		{
			get
			{
				return bSoloLectura;
			}
			set
			{
				bSoloLectura = value;
			}
		}

		public ExtensionDocStockIni()
		{
			// The exercise value is read once here and then used as the "ejercicio" key in every
			// control-table and delete-net call below.
			cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
			_offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
			_extensionDocLineaDA = DependencyInjector.Instance.Retrieve<IExtensionDocLineaDA>();
		}

		public override bool _Load(Dictionary<string, object> toDicKey)
		{
			bool flag = base._Load(toDicKey);
			// All control work happens only on a successful load in the After phase; in any other
			// case the flags keep their previous values.
			if (flag && _eBeforeAfter == TipoExecute.After)
			{
				List<string> list = new List<string>
				{
					"60"
				};
				// The flags are reset first, so a document without lines, or whose conditions do
				// not apply, ends up editable and untracked.
				bSoloLectura = false;
				_ControlBorrados = false;
				_ControlBorradosTablaControl = false;
				if (_Documento != null && (_Documento._DocumentLineas != null && _Documento._DocumentLineas.Count > 0))
				{
					if (_offlineConfig.CondicionPrioridadDocumentos(list))
					{
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add("empresa", _Documento._Empresa);
						dictionary.Add("almacen", _Documento._Almacen);
						dictionary.Add("fecha", Convert.ToString(_Documento._Fecha));
						dictionary.Add("ejercicio", cEjercicio);
						Dictionary<string, string> toDicWhere = dictionary;
						// The document is read-only exactly when RevisarTablaControl answers true
						// for this company/warehouse/date/exercise key.
						bSoloLectura = _offlineConfig.RevisarTablaControl(tablaExtendida, toDicWhere);
					}
					_ControlBorradosTablaControl = false;
					if (_offlineConfig.CondicionControlDocumentos(list))
					{
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add("empresa", _Documento._Empresa);
						dictionary.Add("almacen", _Documento._Almacen);
						dictionary.Add("fecha", Convert.ToString(_Documento._Fecha));
						dictionary.Add("ejercicio", cEjercicio);
						Dictionary<string, string> toDicWhere2 = dictionary;
						_ControlBorrados = _offlineConfig.RevisarTablaControl(tablaExtendida, toDicWhere2);
						// _ControlBorradosTablaControl becomes true whenever the control condition
						// holds, even when RevisarTablaControl returns false; it then decides
						// whether deletes clean the control table.
						_ControlBorradosTablaControl = true;
						// A new id is generated on every load, and all delete-net entries written
						// afterwards for this document share it.
						_DeleteNetID = _offlineConfig.GenerarRandomId();
						if (_ControlBorrados)
						{
							// The list points at the document's own line collection, so lines
							// edited after loading are the ones examined on save.
							listaLineasDetalle = _Documento._DocumentLineas;
							seriesOriginales.Clear();
							lotesOriginales.Clear();
							// In the After phase this call only snapshots the stored lots and
							// series for each line.
							GestionarLotesSeries();
						}
					}
				}
			}
			return flag;
		}

		public override bool _Save()
		{
			// The base save runs first; in the Before phase GestionarLotesSeries then records
			// removals, and in the After phase it refreshes the snapshot.
			bool flag = base._Save();
			if (_ControlBorrados)
			{
				GestionarLotesSeries();
			}
			return flag;
		}

		public override bool _Delete()
		{
			// During a whole-document delete, _TipoBorrado is 2 and is passed to InsertDeleteNet;
			// it is set back to 0 before returning.
			_TipoBorrado = 2;
			bool flag = base._Delete();
			if (_eBeforeAfter == TipoExecute.Before)
			{
				// In the Before phase the base result is ignored and true is returned, so nothing
				// is recorded until the After phase.
				return true;
			}
			if (_ControlBorrados)
			{
				string whereConcat = string.Empty;
				// Values are quoted through SQLString; unlike the line-level filter, this filter
				// covers the whole document key without line or article.
				whereConcat = " Where empresa = " + _extensionDocLineaDA.SQLString((_Documento as StockINI)._Empresa, 0, ' ', false) + " \r\n                            and almacen = " + _extensionDocLineaDA.SQLString((_Documento as StockINI)._Almacen, 0, ' ', false) + " \r\n                            and fecha = " + _extensionDocLineaDA.SQLString((_Documento as StockINI)._Fecha, 0, ' ', false);
				_offlineConfig.InsertDeleteNet("STOCKINI", "GESTION", "STOCKINI", _TipoBorrado, cEjercicio, whereConcat);
			}
			_TipoBorrado = 0;
			// Control rows are removed using the same four key fields that _Load used to check
			// them.
			if (_ControlBorradosTablaControl)
			{
				List<OfflineConfig.CamposFiltro> listaCampos = new List<OfflineConfig.CamposFiltro>
				{
					new OfflineConfig.CamposFiltro
					{
						campo = "Empresa",
						valor = (_Documento as StockINI)._Empresa
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Ejercicio",
						valor = cEjercicio
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Almacen",
						valor = (_Documento as StockINI)._Almacen
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Fecha",
						valor = (_Documento as StockINI)._Fecha
					}
				};
				_offlineConfig.DeleteTablaControlManten(tablaExtendida, listaCampos);
			}
			return flag;
		}

		public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
		{
			// Only the After phase records anything; the Before phase again returns true whatever
			// the base returns.
			bool flag = base._Delete_Linea(toLineaDocumento);
			if (_eBeforeAfter == TipoExecute.Before)
			{
				return true;
			}
			Dictionary<string, object> toDicWhere = new Dictionary<string, object>
			{
				{
					"empresa",
					toLineaDocumento._Empresa
				},
				{
					"almacen",
					toLineaDocumento._Almacen
				},
				{
					"fecha",
					toLineaDocumento._Fecha
				},
				{
					"linia",
					toLineaDocumento._Linea
				},
				{
					"articulo",
					toLineaDocumento._Articulo
				},
				{
					"ejercicio",
					cEjercicio
				}
			};
			// The line-level check also includes line number and article, so a line is recorded
			// only if its own control row exists.
			if (_offlineConfig.RevisarTablaControl(tablaExtendida, toDicWhere))
			{
				string tablaOrigen = "STOCKINI";
				string whereConcat = " Where empresa = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Empresa, 0, ' ', false) + " and almacen = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Almacen, 0, ' ', false) + " and fecha = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Fecha, 0, ' ', false) + " and articulo = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Articulo, 0, ' ', false) + " and linia = " + _extensionDocLineaDA.SQLString(toLineaDocumento._Linea, 0, ' ', false);
				// This entry uses _DeleteNetID from _Load and the current _TipoBorrado value,
				// which stays 0 unless the call happens while _Delete is running.
				_offlineConfig.InsertDeleteNet(_DeleteNetID, tablaOrigen, "GESTION", "STOCKINI", _TipoBorrado, cEjercicio, whereConcat);
			}
			if (_ControlBorradosTablaControl)
			{
				List<OfflineConfig.CamposFiltro> listaCampos = new List<OfflineConfig.CamposFiltro>
				{
					new OfflineConfig.CamposFiltro
					{
						campo = "Empresa",
						valor = toLineaDocumento._Empresa
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Ejercicio",
						valor = cEjercicio
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Almacen",
						valor = toLineaDocumento._Almacen
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Fecha",
						valor = toLineaDocumento._Fecha
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Articulo",
						valor = toLineaDocumento._Articulo
					},
					new OfflineConfig.CamposFiltro
					{
						campo = "Linia",
						valor = toLineaDocumento._Linea
					}
				};
				_offlineConfig.DeleteTablaControlManten(tablaExtendida, listaCampos);
			}
			return flag;
		}

		public override bool _Validar_Solo_Lectura()
		{
			// Read-only is reported only in the After phase, never in Before.
			return _eBeforeAfter == TipoExecute.After && _bSoloLectura;
		}

		private void GestionarLotesSeries()
		{
			// A line may use both lots and series; in that case both handlers run for it.
			foreach (ArticuloStockINI current in listaLineasDetalle)
			{
				if (current._UsaLotes)
				{
					GestionarLotes(current);
				}
				if (current._UsaSeries)
				{
					GestionarSeries(current);
				}
			}
		}

		/// <summary>
		/// Before phase: compares the snapshot with the lots now stored. After phase: takes a new
		/// snapshot.
		/// </summary>
		private void GestionarLotes(ArticuloStockINI toLinia)
		{
			if (_eBeforeAfter == TipoExecute.Before)
			{
				List<string> list = new List<string>();
				if (lotesOriginales.ContainsKey(toLinia._LineaReal))
				{
					list = lotesOriginales[toLinia._LineaReal];
				}
				// No snapshot entry for the line means nothing is recorded; LotesIniciales removes
				// the key whenever the line had no lots.
				if (list.Count > 0)
				{
					List<string> finalLotes = GetLotesFinales(toLinia);
					string tablaOrigen = "STOCKINI";
					// Each removed lot gets the next order number: with snapshot {A,B,C}, stored
					// {B} and a start of n, A is written with n and C with n+1.
					int num = _offlineConfig.GetNewOrdenDeleteNet(tablaOrigen);
					foreach (string text in list)
					{
						if (!finalLotes.Contains(text))
						{
							// Lots are filtered on "linia" and series on "linea"; both use the
							// line's _LineaReal value.
							string whereConcat = " Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa, 0, ' ', false) + " and almacen = " + _extensionDocLineaDA.SQLString(toLinia._Almacen, 0, ' ', false) + " and fecha = " + _extensionDocLineaDA.SQLString(toLinia._Fecha, 0, ' ', false) + " and linia = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal, 0, ' ', false) + " and lote = " + _extensionDocLineaDA.SQLString(text, 0, ' ', false);
							_offlineConfig.InsertDeleteNet(_DeleteNetID, tablaOrigen, "LOTES", "LTSTINI", _TipoBorrado, num, cEjercicio, whereConcat);
							num++;
						}
					}
				}
			}
			else
			{
				LotesIniciales(toLinia);
			}
		}

		/// <summary>
		/// Mirrors GestionarLotes for serial numbers, writing to GESTION/INICIALSER instead of
		/// LOTES/LTSTINI.
		/// </summary>
		private void GestionarSeries(ArticuloStockINI toLinia)
		{
			if (_eBeforeAfter == TipoExecute.Before)
			{
				List<string> list = new List<string>();
				if (seriesOriginales.ContainsKey(toLinia._LineaReal))
				{
					list = seriesOriginales[toLinia._LineaReal];
				}
				if (list.Count > 0)
				{
					List<string> finalSeries = GetSeriesFinales(toLinia);
					string tablaOrigen = "STOCKINI";
					int num = _offlineConfig.GetNewOrdenDeleteNet(tablaOrigen);
					foreach (string text in list)
					{
						if (!finalSeries.Contains(text))
						{
							string whereConcat = " Where empresa = " + _extensionDocLineaDA.SQLString(toLinia._Empresa, 0, ' ', false) + " and almacen = " + _extensionDocLineaDA.SQLString(toLinia._Almacen, 0, ' ', false) + " and fecha = " + _extensionDocLineaDA.SQLString(toLinia._Fecha, 0, ' ', false) + " and linea = " + _extensionDocLineaDA.SQLString(toLinia._LineaReal, 0, ' ', false) + " and serie = " + _extensionDocLineaDA.SQLString(text, 0, ' ', false);
							_offlineConfig.InsertDeleteNet(_DeleteNetID, tablaOrigen, "GESTION", "INICIALSER", _TipoBorrado, num, cEjercicio, whereConcat);
							num++;
						}
					}
				}
			}
			else
			{
				SeriesIniciales(toLinia);
			}
		}

		private List<string> GetSeriesFinales(ArticuloStockINI toLinia)
		{
			List<string> list = new List<string>();
			// Reads the serials currently stored for this line of the initial-stock document and
			// returns them as strings.
			foreach (DataRow dataRow in _extensionDocLineaDA.GetSeries(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInicial).Rows)
			{
				list.Add(dataRow["serie"].ToString());
			}
			return list;
		}

		private List<string> GetLotesFinales(ArticuloStockINI toLinia)
		{
			List<string> list = new List<string>();
			// Same as GetSeriesFinales but reads the "lote" column from GetLotes.
			foreach (DataRow dataRow in _extensionDocLineaDA.GetLotes(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInicial).Rows)
			{
				list.Add(dataRow["lote"].ToString());
			}
			return list;
		}

		private void LotesIniciales(ArticuloStockINI toLinia)
		{
			// An existing list is cleared in place, so an earlier snapshot never merges with the
			// new one.
			if (lotesOriginales.ContainsKey(toLinia._LineaReal))
			{
				lotesOriginales[toLinia._LineaReal].Clear();
			}
			else
			{
				lotesOriginales.Add(toLinia._LineaReal, new List<string>());
			}
			DataTable dataTable = _extensionDocLineaDA.GetLotes(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInicial);
			if (dataTable.Rows.Count > 0)
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					lotesOriginales[toLinia._LineaReal].Add(Convert.ToString(dataRow["lote"]));
				}
				return;
			}
			// Lines with no stored lots are removed from the dictionary rather than left with an
			// empty list.
			lotesOriginales.Remove(toLinia._LineaReal);
		}

		private void SeriesIniciales(ArticuloStockINI toLinia)
		{
			if (seriesOriginales.ContainsKey(toLinia._LineaReal))
			{
				seriesOriginales[toLinia._LineaReal].Clear();
			}
			else
			{
				seriesOriginales.Add(toLinia._LineaReal, new List<string>());
			}
			// The serial snapshot follows the same rules as LotesIniciales: cleared or created,
			// filled from the rows, and removed when the read returns none.
			DataTable dataTable = _extensionDocLineaDA.GetSeries(toLinia._Fecha.ToString(), toLinia._Empresa, toLinia._Almacen, toLinia._Documento, toLinia._LineaReal, Documento.StockInicial);
			if (dataTable.Rows.Count > 0)
			{
				foreach (DataRow dataRow in dataTable.Rows)
				{
					seriesOriginales[toLinia._LineaReal].Add(dataRow["serie"].ToString());
				}
				return;
			}
			seriesOriginales.Remove(toLinia._LineaReal);
		}

		private bool bSoloLectura;

		private readonly string cEjercicio = string.Empty;

		/// <summary>
		/// Control table consulted and cleaned for the document and its lines.
		/// </summary>
		private readonly string tablaExtendida = "CTRL_STINI";

		private OfflineConfig _offlineConfig;

		protected internal bool _ControlBorrados;

		protected internal bool _ControlBorradosTablaControl;

		protected internal int _TipoBorrado;

		/// <summary>
		/// Set in _Load to the document's line collection while deletions are tracked; until then
		/// it is an empty list.
		/// </summary>
		private BindingList<ArticuloStockINI> listaLineasDetalle = new BindingList<ArticuloStockINI>();

		/// <summary>
		/// Original serials, keyed by each line's _LineaReal, taken in the After phase and compared
		/// in the Before phase of the next save.
		/// </summary>
		private Dictionary<int, List<string>> seriesOriginales = new Dictionary<int, List<string>>();

		private Dictionary<int, List<string>> lotesOriginales = new Dictionary<int, List<string>>();

		private IExtensionDocLineaDA _extensionDocLineaDA;

		/// <summary>
		/// Stays empty until a load in which the control condition holds.
		/// </summary>
		protected internal string _DeleteNetID = string.Empty;
	}
}
