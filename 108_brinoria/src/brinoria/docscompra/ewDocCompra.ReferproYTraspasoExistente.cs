/*
 * Reconciles the purchase document's exchange rate with its currency, fills a print table column
 * with the current supplier's references, and flags updated headers for the offline module. The
 * supplier reference lookup works in two steps. It runs one REFERPRO query for every distinct
 * article/size/colour in the lines, then matches each print row against that in-memory result. The
 * transfer-to-existing-document members are virtual defaults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using System.Data;
using brinoria.ewbase;
using brinoria.docsven;


namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>
								where _TipoDocCompraCab : IDocCompraCab
								where _TipoDocCompraLin : IDocCompraLin
								where _TipoDocCompraPie : IDocCompraPie
		{
			/// <summary>
			/// Acts only when _llDivisa is set and either a new supplier currency is passed or the
			/// header currency differs from the global one. With an empty tcMensaje the rate is
			/// replaced without asking. The currency notice then appears only when the rates
			/// already match.
			/// </summary>
			protected internal void _RevisarCotizacion(string tcMensaje = "", bool tlActualizar = false, string tcMonedaProvNuevo = "")
			{
				if (_llDivisa)
				{
					if (!string.IsNullOrWhiteSpace(tcMonedaProvNuevo) || _Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
					{
						decimal lnCambioDocumento = _CambioDocumento(_Cabecera._Divisa);

						string lcMsgMonda = "";

						if (!string.IsNullOrWhiteSpace(tcMonedaProvNuevo) && _oCabecera._Divisa != tcMonedaProvNuevo)
						{
							using (var loDivisa = new Divisa(tcMonedaProvNuevo))
							{
								lcMsgMonda = "Recuerde que este proveedor tiene como divisa " + loDivisa._Nombre + " y está realizando un documento en " + _oCabecera._oDivisa._Nombre + "." + Environment.NewLine + Environment.NewLine;
							}
						}

						// The prompt is shown only when the stored rate differs from the rate
						// _CambioDocumento returns for the header currency.
						if (_Cabecera._Cambio != lnCambioDocumento)
						{
							DialogResult ldRespuesta = DialogResult.Yes;

							if (!string.IsNullOrWhiteSpace(tcMensaje))
							{

								tcMensaje = lcMsgMonda + tcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea modificar la cotización del documento de compra?";
								ldRespuesta = _MessageBox(tcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
							}

							if (ldRespuesta == DialogResult.Yes)
							{
								_Cabecera._Cambio = lnCambioDocumento;
								// An empty document is redrawn when tlActualizar is set, and the
								// method returns right after.
								if (tlActualizar && _Documento_Vacio())
								{
									_Refrescar_Form();
									return;
								}
							}
						}
						else if (!string.IsNullOrWhiteSpace(lcMsgMonda))
						{
							_MessageBox(lcMsgMonda, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
						}
					}
				}
			}

			[ExcludeFromCodeCoverage]
			protected void _Obtener_Datos_ReferPro(IEnumerable<IDocCompraLin> toLineas, string tcColumnaResultado, ref DataTable tdtDatos)
			{
				// The column is added before the early return, so a non-null table always gets it,
				// even when no values are filled.
				if (tdtDatos != null && !tdtDatos.Columns.Contains(tcColumnaResultado)) tdtDatos.Columns.Add(tcColumnaResultado, typeof(string));

				if (tdtDatos == null || tdtDatos.Rows.Count == 0 || toLineas == null || toLineas.Count() == 0 || string.IsNullOrWhiteSpace(tcColumnaResultado)) return;

				var ldtReferPro = new DataTable();

				obtenerDatosReferenciasProveedor(toLineas, ref ldtReferPro);

				var lcCmpArt = "articulo";

				// When the print groups by article, the article code is read from the "codigo"
				// column instead of "articulo".
				if(_DocPrint != null && _DocPrint is DocPrintCompra && ((DocPrintCompra)_DocPrint)._Agrupar_Articulo)
				{
					lcCmpArt = "codigo";
				}

				// Busco que datos del documento necesito para devolver la referencia del proveedor correcta
				tdtDatos.AsEnumerable().ToList().ForEach(loEle => {
					
					// The lookup uses the same _Divisa as the query, so rows with no stored
					// reference get an empty string.
					loEle[tcColumnaResultado] = obtenerReferenciaProveedorConcreta(loEle.Field<string>(lcCmpArt), loEle.Field<string>("talla"), loEle.Field<string>("color"), _Divisa, ldtReferPro).TrimEnd();

				});
			}

			private void OfflineCom_Estado()
			{
				// Runs only on updates, with the OFFLINE module active and a COM_ESTADO column
				// present. It moves rows from state 1 to state 2, stamping com_fecha and MODIFIED,
				// and leaves rows in any other state untouched.
				if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Update &&
					EW_GLOBAL._ModuloActivo("OFFLINE") && DB.SQLExisteCampo("GESTION", _cTablaCab, "COM_ESTADO"))
				{
					DB.SQLExec(
						"UPDATE " + DB.SQLDatabase("GESTION", _cTablaCab) +
						" SET com_estado = 2 , " +
						" com_fecha = " + DB.SQLString(DateTime.Now) +
						", MODIFIED = " + DB.SQLString(DateTime.Now) +
						" WHERE " + _cCondicionConsulta +
						" AND com_estado = 1 ");
				}
			}
			
			private void obtenerDatosReferenciasProveedor(IEnumerable<IDocCompraLin> toLineas, ref DataTable tdtReferpro)
			{
				var lcCondicionWhere = "";

				// Lines without an article or tax type are skipped, and duplicates collapse per
				// article/size/colour. For example, lines A-M-red, A-M-red and B-L-blue yield two
				// OR'ed conditions, each also restricted to the document currency.
				var laCondicionSelect = toLineas.Where(loEle => !string.IsNullOrWhiteSpace(loEle._Articulo) && !string.IsNullOrWhiteSpace(loEle._TipoIva)).GroupBy(loLinea => new { articulo = loLinea._Articulo, talla = loLinea._Talla, color = loLinea._Color }).Select(g => new { g.Key.articulo, g.Key.talla, g.Key.color, _Divisa, condicion = "(ARTICULO = " + DB.SQLString(g.Key.articulo) + " AND TALLA = " + DB.SQLString(g.Key.talla) + " AND COLOR = " + DB.SQLString(g.Key.color) + " AND MONEDA = " + DB.SQLString(_Divisa) + ") " }).ToList();

				if (laCondicionSelect.Any())
				{
					lcCondicionWhere = " WHERE PROVEEDOR = " + DB.SQLString(_Cabecera._Proveedor) + " AND (";
					int lnContador = 0;
					foreach (var item in laCondicionSelect)
					{
						lnContador++;
						lcCondicionWhere += item.condicion;

						// Counting against the list size keeps a trailing OR out of the clause.
						if (lnContador != laCondicionSelect.Count)
						{
							lcCondicionWhere += " OR ";
						}

					}

					lcCondicionWhere += ") ";
				}
				else
				{
					// With no valid lines, the always-false condition returns an empty table, so
					// every lookup yields an empty reference.
					lcCondicionWhere = " WHERE 1=2";

				}

				var lcQuerySelect = "SELECT ARTICULO, TALLA, COLOR, MONEDA, REFERENCIA FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + lcCondicionWhere;

				DB.SQLExec(lcQuerySelect, ref tdtReferpro);
			}

			private string obtenerReferenciaProveedorConcreta(string tcArticulo, string tcTalla, string tcColor, string tcMoneda, DataTable tdtDatosReferpro)
			{
				string lcReferencia = "";

				// Checking the columns keeps DataTable.Select from failing on a result that lacks
				// them.
				if (tdtDatosReferpro != null && tdtDatosReferpro.Rows.Count > 0 && !string.IsNullOrWhiteSpace(tcArticulo)
					&& tdtDatosReferpro.Columns.Contains("ARTICULO") && tdtDatosReferpro.Columns.Contains("TALLA")
					&& tdtDatosReferpro.Columns.Contains("COLOR") && tdtDatosReferpro.Columns.Contains("MONEDA"))
				{
					var loDrReferenciaProveedorActual = tdtDatosReferpro.Select("articulo = " + DB.SQLString(tcArticulo) + " and talla = " + DB.SQLString(tcTalla) + " and color = " + DB.SQLString(tcColor) + " and moneda = " + DB.SQLString(tcMoneda));

					if (loDrReferenciaProveedorActual.Any())
					{
						// If several rows match, the first one's reference is used, with trailing
						// spaces removed.
						lcReferencia = Convert.ToString(loDrReferenciaProveedorActual.First()["REFERENCIA"]).TrimEnd();
					}
					
				}

				return lcReferencia;
			}
			#region Traspaso a documento de compra existente

			/// <summary>
			/// Default accepts any destination: "ok" is true and "mensajeerror" is empty. Derived
			/// types can override this to add checks.
			/// </summary>
			public virtual Dictionary<string, object> _Traspaso_A_DocExistente_Comprobaciones(Object toDocDestino)
			{
				return new Dictionary<string, object>() { { "ok", true }, { "mensajeerror", "" } };
			}

			/// <summary>
			/// Returns null by default, meaning no transfer configuration is available unless a
			/// derived type overrides it.
			/// </summary>
			public virtual ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
			{
				return null;
			}

			/// <summary>
			/// The empty dictionary it returns by default carries no validation results.
			/// </summary>
			public virtual Dictionary<string, object> _Trasven_Validaciones_Previas_Traspaso()
			{
				return new Dictionary<string, object>();
			}
			#endregion
		}
	}
}
