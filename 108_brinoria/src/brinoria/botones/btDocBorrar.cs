/*
 * Deletes the document bound to this toolbar button and then readies the form for a new entry. A
 * click clears the document's error message, checks that a document exists, runs its pre-delete
 * checks and calls _Delete. If the delete fails, any error message is shown and focus goes to the
 * article grid. If it succeeds and a number box is set, the number is unlocked, the default series
 * letter may be restored, the article code is cleared, date controls are reset and focus returns
 * to the number box.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.@global;
using brinoria.images;

namespace brinoria.botones
{
    public class btDocBorrar : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento;
        /// <summary>
        /// Optional; when null, no form reset is done after a successful delete.
        /// </summary>
        public dynamic _txtNumero;
        public dynamic _GridArt;

        public dynamic _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
                return;
            }
        }

        public btDocBorrar()
        {
            this.Image = images.Properties.Resources.document_delete_32x32;
            this.Text = "";
            this.Click += new EventHandler(btDocBorrar_Click);
        }

        public void btDocBorrar_Click(object sender, EventArgs e)
        {
            if ((this._Documento != null))
            {
                // Cleared first so that a message shown after a failed delete comes from this
                // attempt.
                this._Documento._Mensaje_Error = "";
                if (!this._Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
                    return;

                // A false result ends the click silently; no message is shown here.
                if (this._Documento._Comprobaciones_Antes_Delete_Documento() == true)
                {
                    if (this._Documento._Delete() == false)
                    {
                        // A failed delete with a blank message shows no box.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString((this._Documento._Mensaje_Error))))
                        {
                            this._Documento._MessageBox(this._Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        if (this._GridArt != null)
                        {
                            this._GridArt.Focus();
                        }

                        return;
                    }
                    if (this._txtNumero != null)
                    {
                        this._txtNumero._ReadOnly = false;
                        // The casts below require the hosting form to be a frmGestionPerfil.
                        var form = this.FindForm();
                        // The letter is only replaced for sales documents when wl_factser converts
                        // to true, and only with a non-blank default.
                        if (this._Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                        {
                            var letra_Doc = ((frmGestionPerfil)form)._LetraDefecto;
                            if (!string.IsNullOrWhiteSpace(letra_Doc))
                                this._txtNumero._Letra = letra_Doc;
                        }
                        // Limpiar la referencia del artículo
                        var frm = (frmGestionPerfil)form;
                        // The search is recursive through nested containers, and only the first
                        // match is cleared.
                        var ctrls = frm.Controls.Find("btManteArticulos", true);
                        if (ctrls.Length > 0)
                            ((btManteArticulos)ctrls[0])._Codigo = "";

	                    FUNCTIONS._InicializarControlesFecha(frm);

                        _txtNumero.Focus();
                    }
                }
                return;
            }
        }
    }
}
