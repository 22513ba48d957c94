/*
 * A button whose click locks the owning form, opens a progress window and calls _TicketToFactura
 * on the bound document. If a document comes back, its key is saved, _DescargarDatos is called on
 * it and on the bound document, and the bound document is reloaded from that key. The grid is then
 * focused, the progress window closed and the form unlocked.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.empresa;
using brinoria.interficies;
using Microsoft.VisualBasic;
using System.ComponentModel;
using brinoria.functions;

namespace brinoria.botones
{
    public class btTicketToFactura : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {

        private object _oDocumento;

        private brinoria.formul.Forms.frmProgreso _ofrmProgreso;

        /// <summary>
        /// Typed as object and used through dynamic dispatch, so any assigned value needs a Focus
        /// method.
        /// </summary>
        public object _GridArt;

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes the document into
        /// generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public btTicketToFactura()
        {
            if (!this.DesignMode)
            {
                this.Text = "Crear factura anulando ticket";
                this.Click += new EventHandler(this.btTicketToFactur_Click);
            }
        }

        private void btTicketToFactur_Click(object sender, EventArgs e)
        {
            Form oForm = this.FindForm();
            FUNCTIONS._BloquearFormulario(oForm, true);
            NewFrmProgreso();

            // The progress window is passed in; a null result skips the reload.
            brinoria.docventatpv.obveVanTPV oDocAbonoTPV = _Documento._TicketToFactura(this._ofrmProgreso);
            _ofrmProgreso?._PerformStep();
            if (oDocAbonoTPV != null)
            {
                // The key is read before _DescargarDatos is called on the result.
                string sEmpresa = oDocAbonoTPV._Empresa;
                string sNumero = oDocAbonoTPV._Numero;
                string sLetra = oDocAbonoTPV._Letra;
                oDocAbonoTPV._DescargarDatos();

                _Documento._DescargarDatos();

                _Documento._Load(sEmpresa, sNumero, sLetra);

                _ofrmProgreso?._PerformStep();
                oDocAbonoTPV = null;
            }

            dynamic oGrid = this._GridArt;
            if (oGrid != null)
                oGrid.Focus();

            CloseFrmProgreso();

            FUNCTIONS._BloquearFormulario(oForm, false);
        }

        private void NewFrmProgreso()
        {
            this._ofrmProgreso = new brinoria.formul.Forms.frmProgreso();
            // The handler itself performs two steps, or three when a document comes back; the rest
            // of the 9 are left to the call that receives the window.
            this._ofrmProgreso._ValorMaximo = 9;
            this._ofrmProgreso.Text = "Crear factura anulando ticket";
        }

        /// <summary>
        /// The null-conditional calls let this run when no window exists, and clearing the field
        /// lets the next click start a new one.
        /// </summary>
        private void CloseFrmProgreso()
        {
            this._ofrmProgreso?._PerformStep();
            this._ofrmProgreso?.Close();
            this._ofrmProgreso = null;
        }

    }//CLASS
}
