/*
 * Shows the cash-sale data dialog for a sales document, then saves or reloads the data depending
 * on how it closes. For document type 7 with more than one linked delivery note, the user first
 * picks one, and confirmed edits are cloned into that note's header before saving and reloading.
 * Cancelling reloads, and errors appear in a message box.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class ewDatosContado : brinoria.interficies.ISageReportsFilterProvider
        {
            public virtual void _Show()
            {
                string cAlbaran = "";
                Docsven.ewDatosContado oDatosContado = new Docsven.ewDatosContado();
                oDatosContado = this;
                // With zero or one linked delivery note no selection happens, so cAlbaran stays
                // empty.
                if (_oDocVentaRef.GetType().GetProperty("_TipoDoc") != null && _oDocVentaRef._TipoDoc == 7 && _oDocVentaRef._AlbaranesVentaFactura != null && _oDocVentaRef._AlbaranesVentaFactura.Count > 1)
                {
                    // A false result aborts before the form opens; the call may also set cAlbaran
                    // and replace oDatosContado.
                    if (!SeleccionarAlbaranContado(ref oDatosContado, ref cAlbaran))
                    {
                        return;
                    }
                }
                try
                {
                    frmContado formContado = new frmContado(ref oDatosContado, _oDocVentaRef);
                    formContado._ShowDialog();
                    if (formContado.DialogResult == DialogResult.OK)
                    {
                        // An empty cAlbaran means the edits apply only to this object.
                        if (!string.IsNullOrWhiteSpace(cAlbaran))
                        {
                            _oDocVentaRef._dicAlbaranes[cAlbaran]._Cabecera._DatosContado._Clonar(oDatosContado);
                            oDatosContado._Save();
                            _Load();
                        }
                        else
                        {
                            _Save();
                        }
                    }
                    else
                    {
                        // Reloading discards any edits the form made.
                        _Load();
                    }
                    formContado.Close();
                }
                catch (Exception ex)
                {
                    FUNCTIONS._MessageBox(ex.Message, null);
                }
            }
        }
    }
}
