/*
 * Cash-count button: on click it asks __Abrir_Formulario_En where to open the form. A result of 0
 * or 1 launches the VFP form "ARQUEO_TPV", and 2 shows frmArqueo as a dialog.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.tpv.Forms;

namespace brinoria.tpv.UserControls
{
	public class btArqueos : ewbutton
	{

		public btArqueos()
		{
			Text = "Arqueo de caja";
			Image = brinoria.images.Properties.Resources.cash_count;
			Click += new EventHandler(ewbtArqueos_Click);
		}

		private void ewbtArqueos_Click(object sender, EventArgs e)
		{
			switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
			{
				case 0:
				case 1:
					NETVFP._Abrir_Formulario_VFP("ARQUEO_TPV");
					break;
				case 2:
					var loForm = new frmArqueo();
					loForm._ShowDialog();
					break;
				// Any other result opens nothing.
				default:
					return;
			}
		}
	}
}
