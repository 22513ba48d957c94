/*
 * Keeps the print dialog's state in step with the user's choices: picking a sort field marks only
 * that field as selected, and changing the template or its language reloads the last user action.
 */
using System;
using System.Collections;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.docsven;

public partial class frmImprimirDocVenta : FormPrintDialog
{
	private void CmbOrdenar_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Because the document is reached through dynamic, the member names here are checked only
		// at run time.
		foreach (CampoOrdenacion item in (IEnumerable)((dynamic)_oDocumento)._DocPrint._CamposOrdenacion)
		{
			// Every item is rewritten, which also clears the previous choice.
			item._Seleccionado = item == (CampoOrdenacion)cmbOrdenar.SelectedItem;
		}
	}

	private void PrintTemplateSelector__CodigoIdiomaCambiado()
	{
		_LoadLastUserAction(false, false);
	}

	private void PrintTemplateSelector__CodigoCambiado()
	{
		// Differs from the language-change handler only in its second argument.
		_LoadLastUserAction(false, true);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
