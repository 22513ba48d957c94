/*
 * Handles the article deletion prompts for a purchase delivery-note line, and checks the referpro
 * table for a default supplier reference. Mensaje_Borrar_Articulo asks whether an article not
 * bought in the current fiscal year, or in the last two, should also be removed from supplier
 * price lists. For a whole-document delete, the answer is stored in _eBorrarRefProv on the
 * referenced document, so later lines reuse it without asking again. A single-line delete asks
 * each time.
 */
using static brinoria.docscompra.DocsCompra;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.Onboarding.Interfaces;
using brinoria.clientes;
using System;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.Update;

namespace brinoria.docscompra
{
	public partial class ewDocCompraLinALBARAN : ewDocCompraLin, IDocCompraLin, IDocumentLinea
	{
		private DialogResult Mensaje_Borrar_Articulo(string tcArticulo, string tcTalla, string tcColor, bool tlEjercicioAnterior, eBorrarDocumento teBorradoDocumento = eBorrarDocumento.Nada)
		{
			DialogResult resultRefProv = DialogResult.No;
			string pcMensajeComprado = (!tlEjercicioAnterior ? "durante este ejercicio." : "durante los dos últimos ejercicios.");
			string pcTallaColorNo = (string.IsNullOrWhiteSpace(tcTalla) ? "" : " con talla " + tcTalla.Trim());
			// Builds the size/colour suffix. For example, size "M" and colour "Rojo" give " con
			// talla M y color Rojo", and no size with colour "Rojo" gives " con color Rojo".
			pcTallaColorNo = pcTallaColorNo + (string.IsNullOrWhiteSpace(pcTallaColorNo) ? " con " : " y ") + (!string.IsNullOrWhiteSpace(tcColor) ? "color " + tcColor.Trim() : "");
			if (teBorradoDocumento == eBorrarDocumento.Todo)
			{
				// The user is asked only while the shared flag is still Nada. Either answer
				// replaces it, so the prompt appears at most once per document delete.
				if (this._oDocumentoRef._eBorrarRefProv == eReferenciaProveedor.Nada)
				{
					string lcMensaje = "";
					// The singular wording names the article only when the document has exactly
					// one line with an article. Otherwise the plural message is used.
					if (this._oDocumentoRef._Numero_Lineas_Con_Articulo() == 1)
					{
						lcMensaje = "El artículo " + tcArticulo + pcTallaColorNo + " no se ha comprado " + pcMensajeComprado + "\r\n\r\n¿Desea borrarlo de las tarifas de proveedor?";
					}
					else
					{
						lcMensaje = "Hay artículos que no se han comprado " + pcMensajeComprado + "\r\n\r\n¿Desea borrarlos de las tarifas de proveedor?";
					}

					if (_oDocumentoRef._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
					{
						this._oDocumentoRef._eBorrarRefProv = eReferenciaProveedor.Actualizar;
					}
					else
					{
						this._oDocumentoRef._eBorrarRefProv = eReferenciaProveedor.ConservarRegistro;
					}
				}

				if (this._oDocumentoRef._eBorrarRefProv == eReferenciaProveedor.Actualizar)
				{
					resultRefProv = DialogResult.Yes;
				}
				else
				{
					resultRefProv = DialogResult.No;
				}
			}
			else if (teBorradoDocumento == eBorrarDocumento.Linia)
			{
				if (_oDocumentoRef._MessageBox("El artículo " + tcArticulo + pcTallaColorNo + " no se ha comprado " + pcMensajeComprado + "\r\n\r\n¿Desea borrarlo de las tarifas de proveedor?",
				    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
				{
					resultRefProv = DialogResult.Yes;
				}
				else
				{
					resultRefProv = DialogResult.No;
				}
			}

			return resultRefProv;
		}

		private bool Referpro_Predeterminado(string tcProveedor)
		{
			bool llRefProv = false;
			DataTable ldtPredeterminado = new DataTable();

			if (DB.SQLExec("Select predet FROM " + DB.SQLDatabase("gestion", "referpro") +
				           " where proveedor = " + DB.SQLString(tcProveedor) +
				           " AND articulo=" + DB.SQLString(this._Articulo) +
				           " AND talla=" + DB.SQLString(this._Talla) +
				           " AND color=" + DB.SQLString(this._Color), ref ldtPredeterminado))
			{
				// If a row exists for this exact supplier, article, size and colour, its predet
				// flag is the result.
				if (ldtPredeterminado.Rows.Count > 0)
				{
					llRefProv = Convert.ToBoolean(ldtPredeterminado.Rows[0]["predet"]);
				}
				else
				{
						// With no row for this supplier, the result is true only when no supplier
						// has a default row for the same article, size and colour. If either query
						// fails, the result stays false.
						if (DB.SQLExec("Select predet FROM " + DB.SQLDatabase("gestion", "referpro") +
							" where predet = 1 and articulo=" + DB.SQLString(this._Articulo) +
							" AND talla=" + DB.SQLString(this._Talla) +
							" AND color=" + DB.SQLString(this._Color), ref ldtPredeterminado)) {
							llRefProv = (ldtPredeterminado.Rows.Count == 0);
						}
				}
			}
			functions.FUNCTIONS._DisposeDatatable(ref ldtPredeterminado);
			return llRefProv;
		}
	}
}
