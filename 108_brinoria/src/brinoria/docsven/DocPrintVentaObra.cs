/*
 * Shows the print dialog for a sale document with invoice printing turned off, returns whether it
 * closed with OK, and then clears the document's _DocPrint link.
 */
using brinoria.interficies;

namespace brinoria.docsven
{
	public class DocPrintVentaObra : DocPrintVenta
	{
		public override bool _Show_Print(int tnAbrirEn = 1)
		{
			frmImpAlb frmImpAlb = new frmImpAlb(_Documento, frmImpAlb.CargaTipoFormulario.SegunDocumento);
			frmImpAlb._PermitirImpresionFactura = false;
			frmImpAlb._ShowDialog();
			bool result = frmImpAlb.DialogResult == System.Windows.Forms.DialogResult.OK;
			if (_Documento != null)
			{
				_Documento._DocPrint = null;
			}
			return result;
		}

		public DocPrintVentaObra(IDocumentoImprimible toDocumento)
			: base(toDocumento)
		{
		}
	}
}
