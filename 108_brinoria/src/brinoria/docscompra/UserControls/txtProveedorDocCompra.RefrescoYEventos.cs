using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.botones;
using brinoria.txtbox.UserControls;

namespace brinoria.docscompra.UserControls
{   
    public partial class txtProveedorDocCompra : UserControl, IObjetoDocumento
    {
        public void _Refresh(string tcProveedor = "")
        {
            // Both branches are evaluated before tcProveedor and _oProveedor._Codigo are
            // overwritten, so the flag reflects whether a supplier existed on entry.
            bool lbDocOrigen = this._oDocumento is brinoria.docsven.obveVanFraAutoFactura ? (!string.IsNullOrWhiteSpace(tcProveedor) || !string.IsNullOrWhiteSpace(this._oProveedor._Codigo)) : !(string.IsNullOrWhiteSpace(tcProveedor) && string.IsNullOrWhiteSpace(((dynamic)this._oDocumento)._Cabecera._Proveedor));

            // An empty argument falls back to the document header's supplier, or to the current
            // supplier for self-invoices.
            if (string.IsNullOrWhiteSpace(tcProveedor))
                tcProveedor = this._oDocumento is brinoria.docsven.obveVanFraAutoFactura ? this._oProveedor._Codigo : ((dynamic)this._oDocumento)._Cabecera._Proveedor;

            if (this.txtProveed1._Codigo != tcProveedor)
                this.txtProveed1._Codigo = tcProveedor;

            if (string.IsNullOrWhiteSpace(tcProveedor))
            {
                _Oferta = false;
                _ColorTitolOferta();
            }
            this._oProveedor._Codigo = tcProveedor;

            if (!string.IsNullOrWhiteSpace(this._oProveedor._Codigo))
            {
                btObserva.Enabled = true;
                btDirecciones1.Enabled = true;
            }

            this.ewtextboxCIF.Text = Convert.ToString(this._oProveedor._Campo("cif"));
            this.ewtextboxNombre.Text = this._oProveedor._Nombre;
            this.ewtextboxDireccion.Text = Convert.ToString(this._oProveedor._Campo("direccion"));
            this.ewtextboxCPostal.Text = Convert.ToString(this._oProveedor._Campo("codpost"));
            this.ewtextboxPoblacion.Text = Convert.ToString(this._oProveedor._Campo("poblacion"));
            this.ewtextboxProvincia.Text = Convert.ToString(this._oProveedor._Campo("provincia"));
            this.ewtextboxTelefono.Text = this._oProveedor._TelefonoPredeterminado();
            this.txtEmail1._Web = this._oProveedor._Email;

            //Para las facturas de autofactura el proveedor es el centro. La única forma de saber que es un proveedor bloqueado (típico "documento se ha traspasado") es que se haya asignado proveedor, ya que en una autofactura (a diferencia de la compra normal) el proveedor siemores esta rellenado
            //Entonces para que el documento este bloqueado necesito context que el documento es autofactura.

            if (lbDocOrigen || !this._creandoRegistro)
                RefreshReadOnly();


            if (!string.IsNullOrWhiteSpace(Convert.ToString(this._oProveedor._Campo("observacio")).Trim()))
                btObserva.Image = brinoria.images.Properties.Resources.observa_con_datos_16x16;
            else
                btObserva.Image = brinoria.images.Properties.Resources.observa_datos_16x16;

            // Without a supplier code the buttons end disabled even though they may have been
            // enabled earlier in this method.
            if (string.IsNullOrWhiteSpace(this._oProveedor._Codigo))
            {
                btObserva.Enabled = false;
                btDirecciones1.Enabled = false;
            }
        }

        /// <summary>
        /// Cambia el color del fondo y la fuente del título del proveedor según haya o no ofertas
        /// </summary>
        /// <param name="tbOferta">Parámetro de entrada que dirá si hay alguna oferta</param>
        private void _ColorTitolOferta(bool tbOferta = false)
        {
            // With tbOferta false, only a non-blank text different from the default label keeps
            // the offer colours.
            if (tbOferta || (!string.IsNullOrWhiteSpace(_TextoOferta) && _TextoOferta.Trim() != "PROVEEDOR CON OFERTAS"))
            {
                this.lblProveedor.ForeColor = _ColorFuenteOferta;
                this.lblProveedor.BackColor = _ColorFondoOferta;
            }
            else
            {
                this.lblProveedor.ForeColor = _ColorFuenteTitulo;
                this.lblProveedor.BackColor = _ColorFondoTitulo;
            }
        }
        #region METODOS AUXILIARES

        private void txtProveedorDocCompra_SizeChanged(object sender, EventArgs e)
        {
            ReordenarControls(0);
        }

        #endregion

        private void ewtextboxCIF_TextChanged(object sender, EventArgs e)
        {
            flagSelCif = false;
        }

        private void TxtProveed1__Codigo_Cambiado_Before(ref bool tlOk)
        {
            flagSelCif = false;
        }

        private void TxtProveed1Mante__Click_After()
        {
            if (this._oProveedor != null)
            {
                // Keeps the tax ID from before _Reload so that a change can be detected.
                string copiaNIF = this._oProveedor._NIF;

                this._oProveedor._Reload();

                // Corrección autofactura porque en las autofacturas el proveedor es la empresa.
                if (!(this._oDocumento is brinoria.docsven.obveVanFraAutoFactura))
                {
                    // Reloads the header's supplier only when the tax ID went from blank to filled
                    // or the reverse. A change between two non-blank IDs does not trigger it.
                    if (((dynamic)this._Documento)._Cabecera._oProveedor != null && copiaNIF != this._oProveedor._NIF && (string.IsNullOrWhiteSpace(copiaNIF) || string.IsNullOrWhiteSpace(this._oProveedor._NIF)))
                        ((dynamic)this._Documento)._Cabecera._oProveedor._Reload();
                }
            }

            this._Refresh("");

            // Cleared after _Refresh so that the read-only decision in that refresh still sees the
            // creation state.
            this._creandoRegistro = false;
        }

        private void ewtextboxCIF_Enter(object sender, EventArgs e)
        {
            this.ewtextboxCIF.Tag = this.ewtextboxCIF.Text;
            // Once a supplier is set, entering the tax ID box skips on to the invoice number.
            // flagSelCif lets this happen only once until the tax ID text or the supplier code
            // changes.
            if (!string.IsNullOrWhiteSpace(this.txtProveed1._Codigo) && !flagSelCif)
            {
                SendKeys.Send("{TAB}");
                this.flagSelCif = true;
                this.PasarFocoNumeroFacturaCompra();
            }
        }
    }
}
