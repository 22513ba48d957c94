/*
 * Partial code for a user control that shows a document's customer fields: it checks a candidate
 * customer code before the change is accepted, applies the globally configured font to the
 * control's text boxes, labels and buttons, and turns clicks on the browse and maintenance buttons
 * into F4 and F5 key presses.
 */
#pragma warning disable 1591

using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.docsven.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        private void txtCliente1_Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // The check applies only when a document is set, the control is not in customer-data
            // mode, and the document is a sales quote whose header has the future flag and a
            // non-blank future customer; otherwise tlOk keeps the value it came in with. The
            // members are read through dynamic, so they are resolved at run time.
            if (((dynamic)_oDocumento) != null && !EsDocumentoDatosCliente &&
                ((dynamic)_oDocumento)._TipoDocumento == eTipoDocumento.PresupuestoVenta &&
                ((dynamic)_oDocumento)._Cabecera._Futuro &&
                !string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Cabecera._Futuro_Cliente))
            {
                // In that case only a code that _Es_Cliente accepts lets the change go ahead; any
                // other code is refused.
                if (FUNCTIONS._Es_Cliente(tcValorCandidato))
                {
                    tlOk = true;
                    return;
                }

                tlOk = false;
            }
        }

        private void SetFontControls()
        {
            // The name is taken from the Font stored in the global "wfnt_fuente" variable; the
            // cast throws if that value is not a Font.
            string tcFontName = ((Font)EW_GLOBAL._GetVariable("wfnt_fuente")).Name.ToString();
            if (!string.IsNullOrWhiteSpace(tcFontName))
            {
                // Text boxes get size 9, while the email box, labels and buttons get 9.5.
                ewtextboxCIF.Font = new Font(tcFontName, 9);
                ewtextboxTelefono.Font = new Font(tcFontName, 9);
                ewtextboxProvincia.Font = new Font(tcFontName, 9);
                ewtextboxPoblacion.Font = new Font(tcFontName, 9);
                ewtextboxCPostal.Font = new Font(tcFontName, 9);
                ewtextboxDireccion.Font = new Font(tcFontName, 9);
                ewtextboxNombre.Font = new Font(tcFontName, 9);
                txtEmail1._Font = new Font(tcFontName, 9.5F);

                ewlabelCIF.Font = new Font(tcFontName, 9.5F);
                ewlabelTelefono.Font = new Font(tcFontName, 9.5F);
                ewlabelPoblacion.Font = new Font(tcFontName, 9.5F);
                ewlabelCPostal.Font = new Font(tcFontName, 9.5F);
                ewlabelDireccion.Font = new Font(tcFontName, 9.5F);
                ewlabelNombre.Font = new Font(tcFontName, 9.5F);
                ewlabelCodigo.Font = new Font(tcFontName, 9.5F);
                ewlabelEmail.Font = new Font(tcFontName, 9.5F);

                btDirecciones1.Font = new Font(tcFontName, 9.5F);
                btObservaciones.Font = new Font(tcFontName, 9.5F);
            }
        }

        private void _btBrowser__Click_Before(ref bool tlOk)
        {
            // The click is handed to the same key handler as an F4 press, with tlOk passed by
            // reference.
            txtCliente1__Delegar_ProcessCmdKey(ref tlOk, Keys.F4);
        }

        private void _btMante__Click_Before(ref bool tlOk)
        {
            // Same as above, but as an F5 press.
            txtCliente1__Delegar_ProcessCmdKey(ref tlOk, Keys.F5);
        }
    }
}

#pragma warning restore 1591
