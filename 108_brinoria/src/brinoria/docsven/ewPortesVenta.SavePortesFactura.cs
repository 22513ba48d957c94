/*
 * Copies the freight settings held by this form, plus the per-row values of its portes table, onto
 * the footer freight object of each matching entry in the referenced document's _dicAlbaranes.
 * Each entry is then saved unless _lSaveRecalcularPortes is set. The table is refreshed first, and
 * each row is matched by concatenating its letra and numero columns.
 */
#region --------------------------------------------- LIBRARIES

using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using CallaBex.S50.ValidationsAttribute;
using System.Linq.Expressions;
using CallaBex.FaceB2B.Interfaces;
using CallaBex.FaceB2B;
using Microsoft.OData.Edm;

#endregion

namespace brinoria.docsven
{
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        #region -------- Private methods

		
		/// <summary>
		///  Actualiza los portes de los albaranes a partir de los datos del datatable de portes.
		/// </summary>
		private void SavePortesFactura()
		{
			// The refresh runs before the null/empty check, so the table is rebuilt first and may
			// come back empty, which ends the method.
			this.RefrescarPortesFactura();
			if (this._dtPortes == null || _dtPortes.Rows.Count == 0)
				return;

			foreach (DataRow portes in _dtPortes.Rows)
			{
				// Example: letra "A" and numero 15 give the key "A15". Convert.ToString turns a
				// DBNull letra into an empty string, giving "15".
				string referencia = Convert.ToString(portes["letra"]) + Convert.ToString(portes["numero"]);
				// Rows with no matching key, or whose entry has a null _Pie, are skipped without
				// notice.
				if (this._oDocVentaRef._dicAlbaranes.ContainsKey(referencia) && this._oDocVentaRef._dicAlbaranes[referencia]._Pie != null)
				{
					// Form-wide values are copied identically to every matched entry, while
					// importe, importediv, c_ent, gastosnf and the km columns vary per row.
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._Cliente = this._Cliente;
					// Convert.ToDecimal throws if a numeric column holds DBNull, which aborts the
					// loop partway.
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nImporte = Convert.ToDecimal(portes["importe"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nImporteDivisa = Convert.ToDecimal(portes["importediv"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._cTipo_Iva = this._Tipo_Iva;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._cAgencia = this._Agencia;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nTipo_Portes = this._Tipo_Portes;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._lManual = this._Manual;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._cCondiciones_Entrega = Convert.ToString(portes["c_ent"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._lIva_Incluido = this._Iva_Incluido;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._lIncluir_ProntoPago = this._Incluir_ProntoPago;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._lIncluir_EnFactura = this._Incluir_EnFactura;
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nGastosNF = Convert.ToDecimal(portes["gastosnf"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nKmDestino = Convert.ToDecimal(portes["kmdestino"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._nKmFrontera = Convert.ToDecimal(portes["kmfrontera"]);
					this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._lTriangular = this._Triangular;

					// With the flag set, the values are assigned in memory only and _Save is not
					// called here.
					if (!this._lSaveRecalcularPortes)
					{
						this._oDocVentaRef._dicAlbaranes[referencia]._Pie._Portes._Save();
					}
				}
			}
		}
        #endregion
    }
}
