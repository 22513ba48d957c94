/*
 * Handles a button click that asks the document to show the destination document for the line
 * selected in the article grid. The caller must set _Documento and _GridArt before clicking. The
 * grid's current row index picks the line. Nothing happens until _Documento is set and passes its
 * three checks.
 */
namespace brinoria.botones.Clases
{
	#region Imports
	
	using System;
	
	using System.Windows.Forms;
	using System.Data.Common;
	using Microsoft.VisualBasic;
	
	#endregion
	
	public class btVerDocDestinoLinea : brinoria.objetos.ewbutton,	brinoria.interficies.IObjetoDocumento
	{
		
		dynamic _oDocumento;
		public dynamic _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}
		public dynamic _GridArt;
		
		public btVerDocDestinoLinea()
		{
			
			this.Text = "Ver documento destino de la línea";
			
			this.Click += new System.EventHandler(btVerDocDestinoLinea_Click);
		}
		
		public void btVerDocDestinoLinea_Click(System.Object sender, System.EventArgs e)
		{
			if (_Documento == null)
			{
				return ;
			}
			
			// The checks short-circuit, so the first failure ends the click and later checks are
			// not run.
			if (!_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayDocumento) ||
				!_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayClienteDocumento) ||
				!_Documento._Botones._Validar_Documento(brinoria.formul.Clases.MessageBoxString.NoHayLineasDocumento))
			{
				return ;
			}
			
			if (_GridArt != null && _GridArt._Grid.CurrentRow != null)
			{
				// The index is checked against the grid's rows, not against _Lineas, so this
				// relies on grid rows and document lines having the same order and count.
				if (_GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
				{
					_Documento._Show_Documento_Linea_Destino(_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]);
					return;
				}
			}
			else
			{
				// This message appears only when there is no grid or no current row. An
				// out-of-range index ends the click with no message.
				_Documento._MessageBox("Para poder ver el documento antes debe situarse sobre una línea.",
				MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
		}
	}
}
