/*
 * A checkbox that shows and edits the document header's _Recc flag (the "RECC" cash-accounting
 * option). _Refresh binds Checked to _Cabecera._Recc and enables the box only when the form isn't
 * read-only. The click handler then checks the new state: it may reject it, ask the user to
 * confirm it, or undo it. Accepting the option after a confirmation also clears the header's _Isp
 * flag and refreshes the form's chIsp box.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class chRecc : ewcheckbox, IObjetoDocumento, IObjetoRefresh
    {
        private dynamic _oDocumento;
        private bool _lEnabled = true;

        public bool _Enabled
        {
            get { return _lEnabled; }
            // Enabled is touched only when the value actually changes.
            set { if (_lEnabled != value) { _lEnabled = value; this.Enabled = _lEnabled; } }
        }

        public dynamic _Documento
        {
            get => _oDocumento;
            set => _oDocumento = value;
        }

        public chRecc()
        {
            this.Visible = true;
            this.Text = "RECC";
            this.AutoSize = true;
            this.Click += chRecc_Click;
        }

        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                // Existing bindings are cleared first, because WinForms throws when a second
                // binding targets the same Checked property.
                this.DataBindings.Clear();
                this.DataBindings.Add("Checked", _oDocumento._Cabecera, "_Recc", true);
                // _Refresh needs _oDocumento set, or the method does nothing.
                bool lSoloLectura = _oDocumento._oForm._Controles_En_Formulario_De_Solo_Lectura();
                this._Enabled = !lSoloLectura;
            }
        }

        public void chRecc_Click(object sender, EventArgs e)
        {
            if (_Documento == null) return;
            // Both a document number and a supplier are needed; otherwise the box is forced to
            // unchecked whatever the click did.
            if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                _Documento._MessageBox("Para modificar el criterio de caja debe haber un documento cargado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.Checked = false;
                return;
            }
            // lEstado is the state as the handler sees it; the reverts below restore !lEstado.
            bool lEstado = this.Checked;
            // Only turning the option on is blocked for multicurrency documents; turning it off is
            // allowed.
            if (lEstado && _Documento._Multidivisa)
            {
                this.Checked = false;
                _Documento._MessageBox("El criterio de caja no se puede modificar ya que el documento tiene una divisa diferente a la de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // When _Opcesp("0085") returns true, the toggle is undone and a permissions error is
            // shown.
            if (_Documento._oUsuario._Opcesp("0085"))
            {
                this.Checked = !lEstado;
                _Documento._MessageBox("No tiene permisos para modificar el estado del criterio de caja.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (lEstado == true)
            {
                bool bRedondeoLinea = true;
                bool bConfirmacionUsuario = false;
                // A comunitari value of 2 or 3 triggers a warning for a comunitario or
                // extracomunitario supplier. For example, 2 gives "comunitario". A value that
                // can't be converted to a number makes Convert.ToInt16 throw.
                int nComunitario = Convert.ToInt16(_Documento._Cabecera._oProveedor._Campo("comunitari"));
                if (nComunitario == 2 || nComunitario == 3)
                {
                    bRedondeoLinea = false;
                    if (_Documento._MessageBox("Este proveedor es " + (nComunitario == 2 ? "comunitario" : "extracomunitario") + ".\n¿Está seguro de acoger esta operación al Régimen Especial de Criterio de Caja?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                    {
                        this.Checked = false;
                        return;
                    }
                    bConfirmacionUsuario = true;
                }
                // bRedondeoLinea is false for suppliers of type 2 or 3, so those documents skip
                // the ISP prompt.
                if (bRedondeoLinea && _Documento._Es_Documento_ISP())
                {
                    if (_Documento._MessageBox("Esta operación está sujeta a ISP." + Environment.NewLine + "¿Está seguro de acoger esta operación al Régimen Especial de Criterio de Caja?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                    {
                        this.Checked = false;
                        return;
                    }
                    bConfirmacionUsuario = true;
                }
                // _Isp is cleared only when the user said Yes to one of the prompts above and the
                // header had ISP set.
                if (bConfirmacionUsuario && _Documento._Cabecera._Isp)
                {
                    _Documento._Cabecera._Isp = false;
                    Form frmPadre = this.FindForm();
                    if (frmPadre != null)
                    {
                        // The parent form is cast directly to frmGestionPerfil. chIsp is refreshed
                        // only when _lGestion is false.
                        perfiles.Forms.frmGestionPerfil formularioDeGestion = (perfiles.Forms.frmGestionPerfil)frmPadre;
                        if (!formularioDeGestion._lGestion)
                        {
                            Control[] ctrlCasilla = formularioDeGestion.Controls.Find("chIsp", true);
                            if (ctrlCasilla.Length > 0)
                            {
                                ((chIsp)ctrlCasilla[0])._Refresh();
                            }
                        }
                    }
                }
            }

            // This check runs whether the option was turned on or off. It applies to any document
            // with a _Factura that isn't a purchase invoice; answering No restores the previous
            // state.
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && _Documento._TipoDocumento != eTipoDocumento.FacturaCompra)
            {
                if (_Documento._MessageBox("El albarán de compra está facturado.\n¿Desea cambiar el estado del albarán de compra en cuanto al criterio de caja? .\nRecuerde que si cambia el estado del criterio de caja se cambiará a todos los albaranes que forman la factura y deberá repetir la factura.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    this.Checked = !lEstado;
                }
            }
        }
    }
}
