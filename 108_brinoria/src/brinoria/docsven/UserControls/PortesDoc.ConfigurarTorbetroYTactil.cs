namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Only acts when _llTorbetro is set. The space freed by hiding the early-payment row is the
        /// height of its label, and every control below it moves up by exactly that amount.
        /// </summary>
        private void ConfigurarFormularioTorbetro()
        {
            if (_llTorbetro)
            {
                int count = 0;
                count = ewlblPronto.Height;
                ewlblPronto.Visible = false;
                ewRdbDespuesPronto.Visible = false;
                ewRdbAntesPronto.Visible = false;
                // Each field below the hidden row must move by the same count, or the gaps between
                // them change.
                ewChkIvaInc.Top = ewChkIvaInc.Top - count;
                ewLblCondiEntrega.Top = ewLblCondiEntrega.Top - count;
                ewTxtCondEntrega.Top = ewTxtCondEntrega.Top - count;
                ewLblImporte.Top = ewLblImporte.Top - count;
                ewLblImporteDiv.Top = ewLblImporteDiv.Top - count;
                ewTxtImporte.Top = ewTxtImporte.Top - count;
                ewTxtDivisa.Top = ewTxtDivisa.Top - count;

                // Both the host form and this panel shrink only when a host form is set, so their
                // heights stay in step.
                if ((dynamic)_oFormPortes != null)
                {
                    ((dynamic)_oFormPortes).Height -= count;
                    Height -= count;
                }
            }
        }

        private void ConfigurarFormularioTactil()
        {
            // Touch input is turned on only for the touch form type and turned off otherwise.
            ewTxtCondEntrega._Tactil = _TipoFormulario == brinoria.formul._TiposFormulario.Tactil;
            txtIva._Tactil = _TipoFormulario == brinoria.formul._TiposFormulario.Tactil;
            txtAgencia._Tactil = _TipoFormulario == brinoria.formul._TiposFormulario.Tactil;
        }
    }
}
