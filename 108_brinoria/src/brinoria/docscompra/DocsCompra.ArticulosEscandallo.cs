/*
 * Expands a purchase-document line whose article is a kit (escandallo type 2 or 3) into a table
 * with one row per kept component. Each row carries a quantity scaled from the given units, a VAT
 * code and, depending on settings, a cost. Components marked as valued also get the supplier price
 * and six discounts, looked up through the owning document. Components flagged art_canon are
 * dropped when the document's country differs from the company's. The result depends on the line's
 * loaded article and on the referenced document's header and settings.
 */
namespace brinoria.docscompra
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using brinoria.articulo;
	using brinoria.db;

	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			/// <summary>
			/// Returns a table with no columns when the line's article has no code. Otherwise the
			/// columns are built, but no rows are added unless the article is escandallo type 2 or
			/// 3 and has component rows.
			/// </summary>
			private DataTable Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
			{
				DataTable dtComponentes = new DataTable();
				if (string.IsNullOrWhiteSpace(_oArticulo._Codigo))
				{
					return dtComponentes;
				}
				int nDesglose = 0;
				string cPaisEmpresa = string.Empty;
				string cPaisDocumento = string.Empty;
				DataTable dtEscandallo = new DataTable();
				// Widths for the code, name, size and colour columns come from the referenced
				// document's configured lengths, so components obey the same limits as ordinary
				// lines.
				dtComponentes = DBfunctions._Crear_DtTable(new object[,]
				{
					{
						"componente",
						"string",
						_oDocumentoRef._nLongArt,
						"Y"
					},
					{
						"precio",
						"decimal",
						0,
						"y"
					},
					{
						"esunicaja",
						"boolean",
						0,
						"y"
					},
					{
						"uniescan1",
						"decimal",
						0,
						"y"
					},
					{
						"uniescan2",
						"decimal",
						0,
						"y"
					},
					{
						"ndesglose",
						"int",
						0,
						"y"
					},
					{
						"nombre",
						"string",
						_oDocumentoRef._nLongNomArt,
						"Y"
					},
					{
						"iva",
						"string",
						2,
						"Y"
					},
					{
						"costeart",
						"decimal",
						0,
						"y"
					},
					{
						"dto1",
						"decimal",
						0,
						"y"
					},
					{
						"dto2",
						"decimal",
						0,
						"y"
					},
					{
						"dto3",
						"decimal",
						0,
						"y"
					},
					{
						"dto4",
						"decimal",
						0,
						"y"
					},
					{
						"dto5",
						"decimal",
						0,
						"y"
					},
					{
						"dto6",
						"decimal",
						0,
						"y"
					},
					{
						"talla",
						"string",
						_oDocumentoRef._nLongTalla,
						"Y"
					},
					{
						"color",
						"string",
						_oDocumentoRef._nLongColor,
						"Y"
					},
					{
						"cajas",
						"decimal",
						0,
						"y"
					}
				});
				// The article's desglose value is copied into every component row, and a value of
				// 4 suppresses the VAT code below.
				nDesglose = Convert.ToInt16(_oArticulo._Campo("desglose"));
				if (_oArticulo._Tipo_Escandallo == 2 || _oArticulo._Tipo_Escandallo == 3)
				{
					dtEscandallo = _oArticulo.Escandallo;
					if (dtEscandallo.Rows.Count != 0)
					{
						cPaisEmpresa = brinoria.@global.EW_GLOBAL._Empresa._Pais;
						cPaisDocumento = _oDocumentoRef._Cabecera._Campo("pais").ToString();
						// A blank document country falls back to the company's, so such documents
						// count as domestic and keep canon components.
						cPaisDocumento = string.IsNullOrWhiteSpace(cPaisDocumento) ? cPaisEmpresa : cPaisDocumento;
						foreach (DataRow drEscandallo in dtEscandallo.Rows)
						{
							DataRow drComponente = dtComponentes.NewRow();
							Articulo oComponente = new Articulo(drEscandallo["componente"].ToString(), "", "");
							// Each component shares the referenced document's stock source.
							oComponente._Stock = _oDocumentoRef._StockArt;
							// Components without art_canon are always kept, and art_canon ones
							// only when both countries match.
							if (cPaisEmpresa == cPaisDocumento || !Convert.ToBoolean(oComponente._Campo("art_canon")))
							{
								drComponente["componente"] = oComponente._Codigo;
								drComponente["esunicaja"] = Convert.ToDecimal(oComponente._Campo("unicaja")) != 0m;
								// Example: 3 kit units with an escandallo row of 2 units gives 6
								// in both quantity columns.
								drComponente["uniescan1"] = tnUnidades * Convert.ToDecimal(drEscandallo["unidades"]);
								drComponente["uniescan2"] = tnUnidades * Convert.ToDecimal(drEscandallo["unidades"]);
								drComponente["nDesglose"] = nDesglose;
								drComponente["nombre"] = oComponente._Campo("nombre").ToString();
								drComponente["iva"] = (nDesglose != 4) ? oComponente._Codigo_Iva(_oDocumentoRef._Cabecera._oProveedor._Codigo) : string.Empty;
								if (_oDocumentoRef._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranCompra && _oArticulo._Tipo_Escandallo > 1)
								{
									// Cost is filled only on purchase delivery notes. Mode 1 takes
									// the pvp stored on the escandallo row, mode 2 the component's
									// COST_ULT1, and any other mode leaves costeart unset.
									if (_oArticulo._Coste_Escandallo == 1)
									{
										drComponente["costeart"] = Convert.ToDecimal(drEscandallo["pvp"]);
									}
									else if (_oArticulo._Coste_Escandallo == 2)
									{
										drComponente["costeart"] = Convert.ToDecimal(oComponente._Campo("COST_ULT1"));
									}
								}
								drComponente["cajas"] = 0;
								// Size and colour are copied only when the document uses them;
								// otherwise both are blank.
								if (_oDocumentoRef._llColor)
								{
									drComponente["talla"] = drEscandallo["talla"].ToString();
									drComponente["color"] = drEscandallo["color"].ToString();
								}
								else
								{
									drComponente["talla"] = string.Empty;
									drComponente["color"] = string.Empty;
								}
								if (Convert.ToBoolean(drEscandallo["valorado"]))
								{
									DataTable dtPrecios = new DataTable();
									DateTime dFecha = _oDocumentoRef._Cabecera._Fecha;
									string cDivisa = _oDocumentoRef._Cabecera._Divisa;
									// Runs the supplier price lookup for the header's supplier,
									// date and currency and the component's size and colour. The
									// quantity passed is the line's _Unidades, not tnUnidades.
									_oDocumentoRef._DonaPreu(_oDocumentoRef._Cabecera._oProveedor, oComponente, dFecha, cDivisa, ref dtPrecios, tcTalla: drComponente["talla"].ToString(), tcColor: drComponente["color"].ToString(), tnUnidades: _Unidades);
									if (dtPrecios.Rows.Count > 0)
									{
										// Only the first returned price row is used. With none,
										// the price and discounts keep the column defaults.
										drComponente["precio"] = Convert.ToDecimal(dtPrecios.Rows[0]["precio"]);
										drComponente["dto1"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto1"]);
										drComponente["dto2"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto2"]);
										drComponente["dto3"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto3"]);
										drComponente["dto4"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto4"]);
										drComponente["dto5"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto5"]);
										drComponente["dto6"] = Convert.ToDecimal(dtPrecios.Rows[0]["dto6"]);
									}
									brinoria.functions.FUNCTIONS._DisposeDatatable(ref dtPrecios);
								}
								dtComponentes.Rows.Add(drComponente);
								drComponente = null;
							}
						}
					}
				}
				return dtComponentes;
			}
		}
	}
}
