/*
 * Deletes one invoice line from the sales document, refusing read-only or invoiced documents and
 * the virtual line that marks an albarán. After confirmation it calls DeleteLineaAlbaran, removes
 * the line from the document's list and, when that was the last real line of its albarán outside
 * direct invoicing, also removes that albarán's virtual lines.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.functions;

namespace brinoria.docsven
{
	public partial class obveVanLinFRA : obveVanLinTPV
	{
		public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
		{
			this._oDocVentaRef._Mensaje_Error = "";
			if (!tlUltimo)
			{
				// Counts non-virtual lines sharing this line's Letra and Numero, this line
				// included; a count of 1 means this is the albarán's last line.
				tlUltimo = this._oDocVentaRef._Lineas != null && ((BindingList<obveVanLinFRA>)this._oDocVentaRef._Lineas).Where((obveVanLinFRA lin) => !lin._LineaVirtual && lin._Letra == this._Letra && lin._Numero == this._Numero).Count<obveVanLinFRA>() == 1;
			}
			bool result;
			if (this._oDocVentaRef.SoloLecturaSinOpcionDeBorrado() || this._DocumentoFacturado())
			{
				result = false;
			}
			else
			{
				if (this._LineaVirtual)
				{
					this._oDocVentaRef._MessageBox("No es posible borrar la línea que identifica el albarán.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
					result = false;
				}
				else
				{
					// A line with no article, definition or VAT type skips the prompt and is
					// removed from the list even if DeleteLineaAlbaran fails.
					bool tlPerdiendoDatos = string.IsNullOrWhiteSpace(this._Articulo) && string.IsNullOrWhiteSpace(this._Definicion) && string.IsNullOrWhiteSpace(this._TipoIva);
					string text = "¿Quiere borrar el " + (tlUltimo ? "último registro?" : "registro actual?");
					if (tlUltimo && !this._oDocVentaRef._Cabecera._FacturaDirecta)
					{
						text = "Esta es la última línea del albarán " + this._Letra + this._Numero.Trim() + " si se borra se eliminará el correspondiente albarán de venta.";
						// The message is passed by reference so this call can change it before the
						// closing question is appended.
						this.MirarDocumentoEjercicioAnterior(ref text);
						text = text + Environment.NewLine + "¿Desea continuar?";
					}
					if (tlCapsalera && !tlPerdiendoDatos)
					{
						string text2 = this._oDocVentaRef._FormDocumento?._Pantalla;
						// Two fixed keys separate the last-line prompt from the current-line
						// prompt for automatic answers.
						if (this._oDocVentaRef._MessageBox(text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No, FUNCTIONS._MessageBoxAutomatico(text2, tlUltimo ? "C4DEEAFA-388E-4894-A832-C1F0AB30B567" : "6457E75A-E7BB-4833-B05B-B83FEB3E8625")) == System.Windows.Forms.DialogResult.No)
						{
							return false;
						}
					}
					this._oDocVentaRef._Mensaje_Error = string.Empty;
					bool flag = this.DeleteLineaAlbaran(tlUltimo, tlForzar);
					if (flag || tlPerdiendoDatos)
					{
						this._Delete_After(tlCapsalera);
						this._oDocVentaRef._Lineas.Remove(this);
						if (tlUltimo && !this._oDocVentaRef._Cabecera._FacturaDirecta)
						{
							// The query is lazy and reads the list, so it is copied with ToList
							// before removing from that same list.
							IEnumerable<obveVanLinFRA> lineasVirtuales = ((BindingList<obveVanLinFRA>)this._oDocVentaRef._Lineas).Where((obveVanLinFRA lin) => lin._LineaVirtual && lin._Letra == this._Letra && lin._Numero == this._Numero);
							if (lineasVirtuales != null && lineasVirtuales.Count<obveVanLinFRA>() > 0)
							{
								lineasVirtuales.ToList<obveVanLinFRA>().ForEach(delegate(obveVanLinFRA lin)
								{
									this._oDocVentaRef._Lineas.Remove(lin);
								});
							}
						}
						// Reused to mean that no real lines remain anywhere in the document; a
						// blank line is then added and direct invoicing switched on.
						tlUltimo = this._oDocVentaRef._Lineas != null && ((BindingList<obveVanLinFRA>)this._oDocVentaRef._Lineas).Where((obveVanLinFRA lin) => !lin._LineaVirtual).Count<obveVanLinFRA>() == 0;
						if (tlCapsalera && tlUltimo && flag)
						{
							this._oDocVentaRef._AddLinea();
							this._oDocVentaRef._Cabecera._ActivarFacturaDirecta(true);
						}
						// Totals and refresh are skipped while the whole document is being
						// deleted.
						if (flag && !this._oDocVentaRef._BorrandoDocumento)
						{
							this._oDocVentaRef._Totalizar();
							this._oDocVentaRef._Refrescar_Form();
						}
					}
					// True here even when DeleteLineaAlbaran returned false for a non-empty line.
					result = true;
				}
			}
			return result;
		}
	}
}
