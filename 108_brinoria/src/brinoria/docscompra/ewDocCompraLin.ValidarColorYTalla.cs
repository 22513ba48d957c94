/*
 * Checks that a color or size entered on a document line exists for the line's article, warning
 * the user and returning false when it does not. Blank input passes without any lookup. Otherwise
 * the value is trimmed and padded to the document's width, then paired with the article (and, when
 * _llColorGrupem is set, the document's group first) as a key for DB.SQLValor on the COMUNES
 * tables. A blank result counts as not found.
 */
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            private bool Validar_Color(string tcColor)
            {
                bool lbOk = true;
                if (!string.IsNullOrWhiteSpace(tcColor))
                {
                    // Trim then pad to _nLongColor, so with width 4 the input " RO" becomes "RO
                    // "; PadRight never shortens a longer value.
                    tcColor = ((string)tcColor.Trim().PadRight(_oDocumentoRef._nLongColor));
                    string[] laClave;
                    if (_oDocumentoRef._llColorGrupem)
                        laClave = new string[] { "GRUPO", "ARTICULO", "COLOR" };
                    else
                        laClave = new string[] { "ARTICULO", "COLOR" };
                    string[] laValor;
                    // laValor must list values in the same order as the laClave columns, so both
                    // flag checks have to stay in step.
                    if (!_oDocumentoRef._llColorGrupem)
                        laValor = new string[] { _Articulo, tcColor };
                    else
                        laValor = new string[] { _oDocumentoRef._lcGrupo, _Articulo, tcColor };
                    // A null or empty lookup result is treated as a missing row; Convert.ToString
                    // turns null into an empty string.
                    if (string.IsNullOrWhiteSpace(System.Convert.ToString(brinoria.db.DB.SQLValor("ART_COLO", laClave, laValor, "COLOR", "COMUNES"))))
                    {
                        _oDocumentoRef._MessageBox("El color indicado no está definido para este artículo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        lbOk = false;
                    }
                }
                // True both for blank input and for a color that was found.
                return lbOk;
            }

            private bool Validar_Talla(string tcTalla)
            {
                bool lbOk = true;
                if (!string.IsNullOrWhiteSpace(tcTalla))
                {
                    // Same width rule as the color check, using _nLongTalla.
                    tcTalla = ((string)tcTalla.Trim().PadRight(_oDocumentoRef._nLongTalla));
                    string[] laClave;
                    if (_oDocumentoRef._llColorGrupem)
                        laClave = new string[] { "GRUPO", "ARTICULO", "TALLA" };
                    else
                        laClave = new string[] { "ARTICULO", "TALLA" };
                    string[] laValor;
                    if (!_oDocumentoRef._llColorGrupem)
                        laValor = new string[] { _Articulo, tcTalla };
                    else
                        laValor = new string[] { _oDocumentoRef._lcGrupo, _Articulo, tcTalla };
                    // A missing size row yields a blank value and fails the check.
                    if (string.IsNullOrWhiteSpace(System.Convert.ToString(brinoria.db.DB.SQLValor("ART_TALL", laClave, laValor, "TALLA", "COMUNES"))))
                    {
                        _oDocumentoRef._MessageBox("La talla indicada no está definida para este artículo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        lbOk = false;
                    }
                }
                return lbOk;
            }
        }
    }
}
