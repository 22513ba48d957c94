/*
 * Runs the invoice-number box. Enter on an empty number checks the invoice format for the company
 * and series, then creates a new document. Errors are shown through the document's message box.
 * Enter on a filled number is remembered, so a Tab is sent once the box validates.
 */
using brinoria.interficies;
using brinoria.objetos;
using brinoria.contabilidad;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
	public partial class txtFacturaDoc : UserControl, IObjetoDocumento, IObjetoRefresh
	{
		private void Evento_txtFacturaDocNum_KeyPress(object sender, KeyPressEventArgs e)
		{

bool llFormatoCorrecto = false;
if (_SumaNumeroBefore != null)
{
    _SumaNumeroBefore(sender, e);
    // If the before-hook filled in a number, that result stands and nothing else runs.
    if (!string.IsNullOrWhiteSpace(this._Numero)) return;
}
// Other keys return here, so the key stored in the else branch is always Enter.
if (!(e.KeyChar == (char)13 && !this._ReadOnly && this.Enabled)) return;

if (this._llSerFact) llFormatoCorrecto = !string.IsNullOrWhiteSpace(this._Letra) && string.IsNullOrWhiteSpace(this._Numero);
else llFormatoCorrecto = string.IsNullOrWhiteSpace(this._Numero);

if (llFormatoCorrecto)
{
	if (!CONTABILIDAD._ComprobarFormatoFacturaVenta(_lcEmpresa, this._Letra, this._Numero, true, this._llSerFact))
	{
	    this._Documento._MessageBox(CONTABILIDAD._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
	    this._Numero = "";
	    return;
	}

	// If _New fails with an empty error message, no message is shown.
	if (!(bool)this._oDocumento._New(this._lcEmpresa, this._llSerFact ? this._Letra : "") &&
	    !string.IsNullOrWhiteSpace(this._oDocumento._Mensaje_Error))
	{
	    this._Documento._MessageBox(this._oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
	    return;
	}
}
else this._cUltima_Tecla_Pulsada = e.KeyChar;
		}

		private void Evento_txtFacturaDocNum_Validated(object sender, EventArgs e)
		{
			SendKeysTab();
		}

		private void SendKeysTab()
		{
			if (!base.DesignMode && !string.IsNullOrWhiteSpace(_Numero) && _cUltima_Tecla_Pulsada == '\r')
			{
				if (!string.IsNullOrWhiteSpace(txtFacturaDocNum.Text))
				{
					SendKeys.Send("{TAB}");
				}
				// This is reset so a later validation without a new Enter does not tab again.
				_cUltima_Tecla_Pulsada = '\0';
			}
		}

		private void VaciarFactura()
		{
			_Letra = _cLetraDefecto;
			_Numero = "";
			txtFacturaDocNum.Validated += new EventHandler(Evento_txtFacturaDocNum_Validated);
		}
	}
}
