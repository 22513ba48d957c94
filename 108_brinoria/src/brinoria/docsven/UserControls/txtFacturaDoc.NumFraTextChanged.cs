/*
 * Validates what is typed in the invoice-number box of a document user control, then raises the
 * invoice-changed notification. Empty or whitespace text does nothing. A collection forecast with
 * a client, a ticket, or a repeated sales invoice returns early without validating or notifying.
 * Otherwise, when the global flag wl_torbetro is true, the trimmed text is matched against a
 * regex, and text that fails is cleared.
 */
namespace brinoria.docsven.UserControls
{
    #region using

    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.cliente;
    using System.Text.RegularExpressions;

    #endregion

    public partial class txtFacturaDoc : UserControl, IObjetoDocumento, IObjetoRefresh
    {

        private void Evento_NumFraTextChanged(object sender, EventArgs e)
        {
            ewtextbox NumFac;
            NumFac = sender as ewtextbox;
            if (!string.IsNullOrWhiteSpace(NumFac.Text))
            {
                if (_Documento != null)
                {
                    if (_Documento is brinoria.cliente.PrevisionCobro)
                    {
                        if (!string.IsNullOrWhiteSpace(((brinoria.cliente.PrevisionCobro)_Documento)._Cliente))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // This branch reads _oDocumento, not _Documento.
                        if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket ||
                            (_oDocumento._TipoDocumento == eTipoDocumento.FacturaVenta && _oDocumento._llRepeticionFactura == true))
                        {
                            return;
                        }
                    }
                }
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    // One character after leading spaces, e.g. "  7", uses the short pattern;
                    // trailing spaces still count towards the length.
                    if (NumFac.Text.TrimStart().Count() == 1)
                    {
                        _oRegex = new Regex(_cPatronCorto);
                    }
                    else
                    {
                        _oRegex = new Regex(_cPatron);
                    }

                    if (!_oRegex.Match(NumFac.Text.TrimStart()).Success)
                    {
                        NumFac.Text = "";
                        if (_Documento != null)
                        {
                            // Collection forecasts get no error box; the number is cleared
                            // silently.
                            if (_Documento is brinoria.cliente.PrevisionCobro == false)
                                _Documento._MessageBox(_cErrorFormato, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                    }
                }
                // This is reached even after the text was cleared.
                lanzarEventoFacturaCambiada();
            }
        }
    }
}
