/*
 * Overrides line moving for a supplier invoice whose lines are grouped by delivery note, with a
 * virtual row marking each note. It rejects the move if this line is virtual, if the target
 * belongs to another note, or if the target is a virtual row. If the target row lacks a real
 * number, it is numbered, saved and flagged before the base class does the actual move. After a
 * successful move, each line of this note gets a new number above the note's current maximum. The
 * note's list is then re-sorted, its stored maximum is refreshed, and add-ons run.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria.interficies;


namespace brinoria.docscompra
{
	/// <summary>
	/// Clase base para gestionar las líneas de facturas de proveedor
	/// </summary>
	public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
	{

		/// <summary>
		/// Método para mover una línea de una factura de proveedor de una posición a otra.
		/// Sobreescribiéndolo evitamos que se puedan mover líneas entre los distintos albaranes de la factura.
		/// </summary>
		/// <param name="rowIndexDestino">Posición a la que se desea mover la línea</param>
		public override bool _LineaMover(Int32 rowIndexDestino)
		{
			// Virtual rows only identify a delivery note and cannot be moved themselves.
			if (_LineaVirtual == true) { return false; }
			// The target row must carry exactly the same delivery note number as this line; no
			// trimming is applied here.
			if (this._oDocumentoRef._Lineas[rowIndexDestino]._Numero != this._Numero)
			{
				this._oDocumentoRef._MessageBox("No es posible mover líneas entre albaranes.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return false;
			}
			
			// Index 0 is the virtual row of the first delivery note, so it gets its own message.
			if (this._oDocumentoRef._Lineas[rowIndexDestino]._LineaVirtual) {
				if (rowIndexDestino == 0)
				{
					this._oDocumentoRef._MessageBox("No es posible mover líneas antes  de la primera línea que identifica el primer albarán incluido en la factura.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				else { this._oDocumentoRef._MessageBox("No es posible mover líneas entre albaranes.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK); }
				return false;
			}

			// Mover entre niveles
			Boolean lin_CreadaPP = false;
			// Handles targets that are type 2, or type 1 with no real line number assigned yet.
			if ((this._oDocumentoRef._Lineas[rowIndexDestino]._LineaReal == 0 && this._oDocumentoRef._Lineas[rowIndexDestino]._nTipoLinea == 1) ||
				this._oDocumentoRef._Lineas[rowIndexDestino]._nTipoLinea == 2)
			{
				string albaranDestino = this._oDocumentoRef._Lineas[rowIndexDestino]._Numero.Trim();
				if (this._oDocumentoRef._dicAlbaranes.ContainsKey(albaranDestino))
				{
					if (this._oDocumentoRef._Lineas[rowIndexDestino]._LineaReal == 0 && this._oDocumentoRef._Lineas[rowIndexDestino]._nTipoLinea == 1)
					{
						// Example: if the note's highest line number is 7, the target gets 8 and
						// becomes type 2 before being saved.
						this._oDocumentoRef._Lineas[rowIndexDestino]._nLineaReal = this._oDocumentoRef._dicAlbaranes[albaranDestino]._Maximo_Numero_Linea(false) + 1;
						this._oDocumentoRef._Lineas[rowIndexDestino]._nTipoLinea = 2;
					}
					this._oDocumentoRef._Lineas[rowIndexDestino]._Save();
					// Records that a row was saved ahead of the move, so the whole document is
					// saved once the move succeeds.
					lin_CreadaPP = true;
				}
			}

			// All follow-up steps run only when the base move reports success.
			Boolean ret = base._LineaMover(rowIndexDestino);

			if (ret)
			{
				// Mover distintas líneas del mismo albaran a distintos albaranes
				string albaran = string.Empty;

				ewDocCompraLinALBARAN lineaAnterior = null;
				// Visits each non-virtual invoice line of this delivery note.
				foreach (ewDocCompraLinFACTURA l_factura in ((ewDocCompraFACTURA)_oDocumentoRef)._Lineas.Where(lin => lin._Numero == _Numero && !lin._LineaVirtual))
				{
					// Because of the earlier check, the target row's number equals this note's
					// number, so the same note is used on every pass.
					albaran = ((ewDocCompraFACTURA)_oDocumentoRef)._Lineas[rowIndexDestino]._Numero.Trim();
					if (((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes.ContainsKey(albaran) == true)
					{
						// Finds the delivery note line whose number matches the invoice line's
						// real number; when there is no match, the line is skipped.
						lineaAnterior = ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._FindLinea(l_factura._nLineaReal);
						if (lineaAnterior != null)
						{
							// The maximum grows on each pass. With a maximum of 8, successive
							// lines become 9, 10 and 11, which keeps their order.
							Int32 maxLinAlbaran = ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Maximo_Numero_Linea(false) + 1;
							lineaAnterior._Linea = maxLinAlbaran;

							((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Save_Linea(l_factura._nLineaReal, maxLinAlbaran);
							// The add-on receives the old and the new number, so the invoice line
							// is updated only after this call.
							_Addons_MoverLinea(TipoExecute.After, l_factura, l_factura._nLineaReal, maxLinAlbaran);
							l_factura._nLineaReal = maxLinAlbaran;
						}
					}
				}

				// Mover las líneas y renumerar todas
				albaran = _Numero.Trim();

				// Rebuilds the note's list in line-number order, so the list order follows the new
				// numbering.
				var lineas = ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Lineas.OrderBy(l => l._Linea).ToList();
				((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Lineas.Clear();

				foreach (ewDocCompraLinALBARAN linea in lineas)
				{
					((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Lineas.Add(linea);
				}

				// Stores the new highest line number on the note, for use when later lines are
				// numbered.
				if (((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes.ContainsKey(albaran))
				{
					((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._nLinMax = ((ewDocCompraFACTURA)_oDocumentoRef)._dicAlbaranes[albaran]._Maximo_Numero_Linea(false);
				}

				if (lin_CreadaPP)
				{
					// Persists the row that was prepared before the move.
					_oDocumentoRef._Save();
				}

				// AddOn
				((ewDocCompraFACTURA)_oDocumentoRef)._Addons_Load(TipoExecute.After,
																  ((ewDocCompraFACTURA)_oDocumentoRef)._Empresa,
																  ((ewDocCompraFACTURA)_oDocumentoRef)._Numero,
																  ((ewDocCompraFACTURA)_oDocumentoRef)._Cabecera._Proveedor);
			}

			// Returns the base result, even when no renumbering took place.
			return ret;
		}

	}
}
