/*
 * A button that, when clicked, checks the document bound to it and converts a ticket into a
 * reserved delivery note, or else shows a message. The checks run in a fixed order, and the first
 * one that fails decides the message; the conversion runs only when all of them pass.
 */
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using System.Windows.Forms;
using brinoria.formul;

namespace brinoria.docventatpv.UserControls
{
	public class btTicketToAlbaranReserv : ewbutton, IObjetoDocumento
	{
		/// <summary>
		/// This field is dynamic, so each member used on it is resolved at run time, and a missing
		/// member throws when it is called rather than at build time.
		/// </summary>
		private dynamic _oDocumento;
		public dynamic _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}

		public btTicketToAlbaranReserv()
		{
			this.Text = "Convertir en albarán reservado";
			// The handler is wired in the constructor, so every instance handles its own clicks
			// without further setup.
			this.Click += new System.EventHandler(ewButtonConvertir_Click);
		}

		private void ewButtonConvertir_Click(object sender, System.EventArgs e)
		{
			// The null test comes first so that _Documento_Vacio is never called on a null
			// document.
			if (_oDocumento != null && !_Documento._Documento_Vacio())
			{
				System.Windows.Forms.Form oFormulario = this.FindForm();
				if (_oDocumento._EnUso == true)
					((FormBase)oFormulario)._MessageBox("El documento de venta está en uso\n\nImposible realizar conversión en estos momentos.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				else if (((FormBase)oFormulario)._ReadOnly == true)
					((FormBase)oFormulario)._MessageBox("El usuario activo solo tiene acceso de lectura en esta pantalla.\n\nImposible realizar operación de conversión.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				else if (_oDocumento._Documento_CobradoOPagado() == true)
					((FormBase)oFormulario)._MessageBox("No se puede convertir un documento cobrado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				else if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
					_oDocumento._Tiquet_to_albaran_Reservado(2, false, false);
				else
					_Documento._MessageBox("El documento debe ser un ticket para convertirlo en albarán.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
			}
			else
			{
				// Reached both when no document is bound and when the bound one is empty.
				System.Windows.Forms.Form oFormulario = this.FindForm();
				((FormBase)oFormulario)._MessageBox("Debe existir un ticket en pantalla para convertirlo en albarán.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
			}
		}

	}
}
