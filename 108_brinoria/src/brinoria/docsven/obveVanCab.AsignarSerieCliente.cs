/*
 * Checks whether the customer's assigned series differs from the sales document's current series.
 * If the document is still empty and the user agrees, it deletes the document and creates a new
 * one under the customer's series, carrying over the customer code and date. For a document that
 * already has content it only shows an informational message. The result is true only when the new
 * document was created.
 */
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.functions;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab
        {
            private bool AsignarSerieCliente()
            {
                bool bRet = false;

                string lcSerie = _SerieCliente();

                // Nothing happens without a form, with a blank customer series, or when both
                // series match after trimming, so " A" and "A" count as equal.
                if (_oDocVentaRef._oForm != null &&
                    !string.IsNullOrWhiteSpace(lcSerie) &&
                    lcSerie.Trim() != _oDocVentaRef._Letra.Trim())
                {
                    if (_oDocVentaRef._Documento_Vacio())
                    {
                        if (_oDocVentaRef._MessageBox("La serie del documento no corresponde a la asignada al cliente." + System.Environment.NewLine + System.Environment.NewLine +
                                "¿Desea generar un documento con la serie " + lcSerie.Trim() + "?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No)
                                == DialogResult.Yes)
                        {
                            if (_oDocVentaRef._LinkForm)
                            {
                                FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, true);
                            }

                            // The customer code and date are captured before _Delete and _oCliente
                            // is replaced, so they survive the recreation; they are reapplied only
                            // if _New succeeds.
                            string Cliente = _oCliente._Codigo;
                            DateTime Fecha = _Fecha;

                            int Tipo_Doc = 0;

                            // For TPV documents the document type held before deletion is saved
                            // here and written back right after _Delete.
                            if (_oDocVentaRef is obveVanTPV)
                            {
                                Tipo_Doc = ((obveVanCabTPV)(object)this)._Tipo_Doc;
                            }

                            _oDocVentaRef._Delete();

                            if (_oDocVentaRef is obveVanTPV)
                            {
                                ((obveVanCabTPV)(object)this)._Tipo_Doc = Tipo_Doc;
                            }

                            _oCliente = new brinoria.cliente.Cliente();

                            if (_oDocVentaRef._New(_oDocVentaRef._Empresa, lcSerie))
                            {
                                _Cliente = Cliente;
                                _Fecha = Fecha;

                                bRet = true;
                            }

                            // The form is unlocked whether or not _New succeeded, matching the
                            // lock taken above.
                            if (_oDocVentaRef._LinkForm)
                            {
                                FUNCTIONS._BloquearFormulario(_oDocVentaRef._oForm, false);
                            }
                        }
                    }
                    else
                    {
                        var strMensaje = "El cliente que ha informado en el documento tiene la serie " + lcSerie.Trim() +
                            " asignada como serie por defecto para documentos de venta, dicha serie no se podrá utilizar" +
                            " en el documento que está modificando.";
                        _oDocVentaRef._MessageBox(strMensaje,
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }

                // Stays false when the user answers No, on a non-empty document, or when _New
                // fails.
                return bRet;
            }
        }
    }
}
