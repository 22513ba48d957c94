/*
 * Handles the service form's actions that open the document-generation dialog for quotes, delivery
 * notes, invoices and tickets, and refreshes the form after those dialogs close. It also fills the
 * problem and solution text boxes when their codes change. Navigation and closing are guarded by
 * Comprobaciones_Abandonar_Documento, and closing saves the document when that check leaves _chkok
 * false. It also records the last loaded document key as its number and letter.
 */
using System;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;
using brinoria.formul;
using EW_GLOBAL = brinoria.global.EW_GLOBAL;
using brinoria.reports;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.db;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {
        #region "Event Controllers"
        private void GenerarPresupuesto(object sender, EventArgs e)
        {
            // If a quote already exists it is shown instead of generating another; otherwise the
            // service is saved first, and generation stops when the save fails.
            if (!services._ExistePresuven())
            {
                if (!services._Save())
                {
                    return;
                }
                new frmGenerarAlbaran(eTipoDocumento.PresupuestoVenta, Documento, this).__ShowDialog();
                _Refresh();
            }
            else
            {
                services._Presuven_Show();
                _Refresh();
            }
        }

        private void GenerarAlbaran(object sender, EventArgs e)
        {
            new frmGenerarAlbaran(eTipoDocumento.AlbaranVenta, Documento, this).__ShowDialog();
            _Refresh();
        }

        private void GenerarFactura(object sender, EventArgs e)
        {
            new frmGenerarAlbaran(eTipoDocumento.Factura, Documento, this).__ShowDialog();
            _Refresh();
        }


        private void GenerarTicket(object sender, EventArgs e)
        {
            new frmGenerarAlbaran(eTipoDocumento.Ticket, Documento, this).__ShowDialog();
            _Refresh();
        }

        private void GenerarPresupuestoDesglosado(object sender, EventArgs e)
        {
            if (!services._ExistePresuven())
            {
                // The extra true argument is what separates this from GenerarPresupuesto; unlike
                // that method, no save precedes the dialog and showing an existing quote is not
                // followed by a refresh.
                new frmGenerarAlbaran(eTipoDocumento.PresupuestoVenta, Documento, this, true).__ShowDialog();
                _Refresh();
            }
            else
            {
                services._Presuven_Show();
            }
        }

        private void Txtproblema1__Codigo_Cambiado()
        {
            // While a document is being shown, the stored problem text is kept instead of being
            // replaced by the code lookup; the text box is updated either way.
            if (!_IsShowing)
            {
                services._Problema = services._GetProblema(txtproblema1._Codigo);
            }
            ewtextboxProblema.Text = services._Problema;
        }

        private void txtsolucion1__Codigo_Cambiado()
        {
            if (!_IsShowing)
            {
                services._Solucion = services._GetSolucion(txtsolucion1._Codigo);
            }
            ewtextboxSolucion.Text = services._Solucion;
        }


        private void btNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClave)
        {
            _RefrescarLabelAlbaran();
        }

        private void btNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            // The abandon checks run only when a document with a code is loaded; otherwise tlOk
            // keeps the value the caller passed in.
            if (!String.IsNullOrWhiteSpace(Documento._Codigo))
            {
                bool _chkok = false;
                tlOk = Comprobaciones_Abandonar_Documento(ref _chkok);
            }
        }
        #endregion

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            bool _chkok = false;
            // A failed check cancels the close; when the check leaves _chkok false, the document
            // is saved before the base handler runs.
            if (!Comprobaciones_Abandonar_Documento(ref _chkok))
            {
                e.Cancel = true;
                return;
            }
            if (!_chkok)
            {
                _Documento._Save();
            }
            base.OnFormClosing(e);
        }

      
        protected override void ActualizarUltimoCodigoCargado()
        {
            if (!String.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                // Example: number 15 with letter A gives "15|A"; an empty or whitespace number
                // clears the value instead.
                UltimoCodigoDocumento = ((dynamic)_oDocumento._Numero).ToString() + "|" + _oDocumento._Letra;
                return;
            }
            UltimoCodigoDocumento = "";
        }
    }
}
