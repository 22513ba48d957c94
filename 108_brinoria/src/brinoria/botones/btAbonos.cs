/*
 * Turns the quantity on a sales document line negative (a credit) when the button is clicked. The
 * line is the grid's current row or, if that row is blank, the nearest non-blank line above it.
 * Before that, the click passes a chain of guard checks: document validation, another terminal's
 * lock, the user's read-only access, payment or transfer status, and the document's own read-only
 * flag. The document is reached through the dynamic `_Documento` property and the grid by
 * searching the form's controls. Subscribers can hook in before the change, and the after-event is
 * raised only if it succeeds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.botones;
using brinoria.formul;
//////Imports y Using

namespace brinoria.botones
{
	public class btAbonos : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
	public delegate void _Click_After_Handler(bool tlOk);
	public event _Click_After_Handler _Click_After;
	public delegate void _Click_Before_Handler(ref bool tlOk);
	public event _Click_Before_Handler _Click_Before;
	//////Eventos

    private object _oDocumento;
    /// <summary>
    /// Typed `dynamic`, so members such as `_Botones`, `_Lineas` and `_EnUso` are resolved at run
    /// time, and a missing member throws only when it is used.
    /// </summary>
    public dynamic _Documento
    {
      get { return _oDocumento; }
      set { _oDocumento = value; }
    } //Parent

//////Real
	public btAbonos()
	{
        this.Text = "Abono";
        this.Click += new System.EventHandler(btAbonos_Click);
	}

	public void btAbonos_Click(object sender, System.EventArgs e)
	{
		bool olOk = false;
	//////Variables

//////Comprobaciones previas
		if (_Documento == null) return;
		if (!_Documento._Botones._Validar_Documento()) return;
//////Antes del click
		if (_Click_Before != null) _Click_Before(ref olOk);
		if (_Documento._EnUso)
		{
			_Documento._MessageBox("El documento está siendo utilizado desde otro terminal." + Environment.NewLine + Environment.NewLine + "No se puede abonar ningúna linea.",
									  MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
			return;
		}

		//////Codigo Click
		bool readOnly = false;
		// The cast throws if the hosting form is not a `FormBase`. A null form leaves `readOnly`
		// false.
		brinoria.formul.FormBase form = (brinoria.formul.FormBase)this.FindForm();
		if (form != null)
		{
			readOnly = form._ReadOnly;
		}

		if (readOnly)
		{
			_Documento._MessageBox("El usuario tiene acceso de sólo lectura en esta pantalla." + "\n\n" + "No se permite realizar abonos.",
									  MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
			return;
		}

		// The payment check applies only to these three document types. Orders and quotes are
		// checked for a full transfer instead.
		if ((_Documento._TipoDocumento == eTipoDocumento.Ticket || _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Factura)
			&& _Documento._Documento_CobradoOPagado())
		{
			_Documento._MessageBox("El documento está cobrado." + Environment.NewLine + Environment.NewLine + "No se puede realizar abono.",
									  MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
			return;
		}

		if ((_Documento._TipoDocumento == eTipoDocumento.PedidoVenta || _Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta)
			&& _Documento._Cabecera._Traspasado)
		{
			_Documento._MessageBox("El documento ya fue traspasado en su totalidad." + Environment.NewLine + Environment.NewLine + "No se puede realizar abono.",
									  MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
			return;
		}

		if (_Documento._Solo_Lectura) return;

		brinoria.docsven.UserControls.gridArtDocVenta gridArt = null;
		// The search is recursive through nested containers, and the first control with this name
		// is used.
		Control[] controls = form.Controls.Find("gridArtDocVenta", true);
		if (controls.Length > 0)
		{
			gridArt = (brinoria.docsven.UserControls.gridArtDocVenta)controls[0];
		}
		int lineaActual = -1;
		// The bounds check keeps `lineaActual` inside the grid. The same index is then used
		// directly on `_Documento._Lineas`.
		if ((gridArt != null)
			&& (gridArt._Grid.CurrentRow != null)
			&& (gridArt._Grid.CurrentRow.Index >= 0)
			&& (gridArt._Grid.CurrentRow.Index < gridArt._Grid.Rows.Count))
		{
			lineaActual = gridArt._Grid.CurrentRow.Index;
		}
		if (lineaActual != -1)
		{
			int nUltimaLineaConArticulo = -1;
			if (!String.IsNullOrWhiteSpace(_Documento._Lineas[lineaActual]._Articulo)
				|| !String.IsNullOrWhiteSpace(_Documento._Lineas[lineaActual]._Definicion))
			{
				nUltimaLineaConArticulo = lineaActual;
			}
			else
			{
				int i = 0;
				for (i = lineaActual - 1; i >= 0; i--)
				{
					if (!String.IsNullOrWhiteSpace(_Documento._Lineas[i]._Articulo)
						|| !String.IsNullOrWhiteSpace(_Documento._Lineas[i]._Definicion))
					{
						nUltimaLineaConArticulo = i;
						break;
					}
				}
			}

			decimal factor = 0.0M;

			if (nUltimaLineaConArticulo != -1)
			{
				factor = _Documento._Lineas[nUltimaLineaConArticulo]._Unidades;
				// For example, 4 units becomes -4, and a line already at -4 becomes 4 again, so a
				// second click reverses the credit.
				factor = factor * -1;

				// The flag stays raised only around the assignment and is cleared again on both
				// the success and the failure path.
				_Documento._Lineas[nUltimaLineaConArticulo]._Abonando = true;
				try
				{
					_Documento._Lineas[nUltimaLineaConArticulo]._Unidades = factor;
					olOk = true;
				}
				catch 
				{
					_Documento._MessageBox("No se puedo realizar el abono correctamente.",
									  MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
					olOk = false;
				}
				_Documento._Lineas[nUltimaLineaConArticulo]._Abonando = false;
			}

		//////Despues del click
			if (olOk && _Click_After != null) _Click_After(olOk);
		}
	}
}

}
