/*
 * Checks a sales-document line amount against the company's configured per-line maximum and asks
 * the user to confirm it when the owning document enables that check; only a No answer rejects the
 * amount.
 */
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System.Data.Common;
using System.Windows.Forms;


namespace brinoria.docsven{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
	    {
            private bool ImporteMaximoPorLinea(decimal tnImporte, bool tlDesdeFormTalCol = false)
            {
                if (!_oDocVentaRef._lControlMaximoImporteLinia)
                    return true;

                // The question is only asked when called from the form or when the line's
                // pending-warning flag is set.
                if (tlDesdeFormTalCol || _lPreguntarAviso)
                {
                    if (_oDocVentaRef._lPreguntarPorMaximoImporte)
                    {
                        // Clearing the flag first means later calls that don't come from the form
                        // skip the question.
                        _lPreguntarAviso = false;
                        decimal lnMaxImporteLin = EW_GLOBAL._Empresa._ConfigTPV._ImporteMaximoLinea;

                        // A zero maximum disables the limit; with a maximum of 500, an amount of
                        // 600 prompts but 500 passes.
                        if (lnMaxImporteLin != 0 && tnImporte > lnMaxImporteLin)
                        {
                            // The screen name is null when the document has no form, and is passed
                            // to the automatic-answer helper.
                            string lcPantalla = _oDocVentaRef._FormDocumento?._Pantalla;
                            if (_oDocVentaRef._MessageBox("Se ha superado el importe máximo por línea. ¿Confirma esta cantidad?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                                DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(lcPantalla, "A1E3CC88-72A9-42A0-9736-EA5FE7C91445")) == DialogResult.No)
                            {
                                return false;
                            }    
                        }
                    }
                }
                return true;
            }
        }
    }
}
