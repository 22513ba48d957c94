/*
 * Resolves the code typed in the potential-customer box on a sales document's customer control,
 * and clears that control. The code is first looked up as a potential customer. If it isn't one,
 * it is tried as a regular customer. A customer match takes the document off the potential
 * customer and onto that customer. Otherwise, when the wl_sage50 global is on, the control
 * re-checks the code as a potential customer. The document header is reached through dynamic, so
 * its members are bound only at run time.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl , IObjetoDocumento, IObjetoRefresh
    {


        #region FUNCIONS I PROCEDIMENTS

        private void Refrescar_Informacion_Cliente_Potencial()
        {
            bool b = true;
            // Nothing is looked up unless _ValidarDocumento returns true. The value of b that
            // comes back is not read here.
            if (this._ValidarDocumento(ref b))
            {
                string _codi = this.txtFuturoCliente1._GetTextBox().Text;
                using (brinoria.cliente.FuturoCliente _oFuturo_Cliente  = new brinoria.cliente.FuturoCliente(_codi))
                {
                    // A code that already exists as a potential customer leaves everything as it
                    // is. Only an unknown code goes on to the lookups below.
                    if (!_oFuturo_Cliente._Existe_Registro ())
                    {
                        // The code is rewritten by FUNCTIONS._Punto_Por_Ceros before the customer
                        // lookup. Both the customer lookup and the later potential-customer check
                        // use this rewritten form.
                        _codi = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(_codi, 0);
                        using (brinoria.cliente.Cliente _oCliente = new brinoria.cliente.Cliente(_codi))
                        {
                            if (_oCliente._Existe_Registro())
                            {
                                //Si es un cliente el codigo q hay en el raonsocial  y Futuro_Cliente del Documento  lo ponemos vacio.
                                ((dynamic)this._oDocumento)._Cabecera._Futuro_Cliente = "";
                                ((dynamic)this._oDocumento)._Cabecera._Futuro = false;
                                ((dynamic)this._oDocumento)._Cabecera._oFuturo_Cliente = new brinoria.cliente.FuturoCliente();
                                this.txtFuturoCliente1._GetTextBox().Text = "";

                                this._oCliente._Codigo = _oCliente._Codigo;
                                this.txtCliente1._GetTextBox().Text = _oCliente._Codigo;
                                ((dynamic)this._oDocumento)._Cabecera._Cliente = _oCliente._Codigo;
                                this._ShowCliente();

                                // Refresh runs after the header already holds the new customer
                                // code, so it works from that code.
                                this.Refresh(((dynamic)this._oDocumento)._Cabecera._Cliente);
                            }
                            else
                            {
                                // The box goes back to the potential-customer code the control
                                // already held. Meanwhile _codi keeps the rewritten typed value
                                // for the check below.
                                this.txtFuturoCliente1._GetTextBox().Text = this._oFuturoCliente._Codigo;

                                if (!String.IsNullOrWhiteSpace(_codi))
                                {
                                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                                    {
                                        // The maintenance button's Click_Before handler is
                                        // detached only while _Existe_Codigo runs. It is attached
                                        // again afterwards, whether or not the code is found.
                                        this.txtFuturoCliente1._btMante._Click_Before -= _btMante__Click_Before;
                                        if (this.txtFuturoCliente1._Existe_Codigo(ref _codi, false))
                                        {
                                            //Si es un futuro_cliente, el codigo de _Cliente y Cliente_Del_Documento del documento lo ponemos vacio.
                                            this._oCliente._Codigo = "";
                                            // _Existe_Codigo takes _codi by reference. The value
                                            // it leaves there is what goes to the control, the box
                                            // and the header.
                                            this._oFuturoCliente._Codigo = _codi;
                                            this.txtFuturoCliente1._GetTextBox().Text = _codi;
                                            ((dynamic)this._oDocumento)._Cabecera._Futuro_Cliente = _codi;
                                            ((dynamic)this._oDocumento)._Cabecera._Futuro = true;

                                            this._ShowFuturoCliente();

                                        }
                                        this.txtFuturoCliente1._btMante._Click_Before += _btMante__Click_Before;
                                    }
                                    else
                                    {
                                        // When wl_sage50 is off, a nonblank code that is neither a
                                        // customer nor a potential customer only shows the
                                        // control's not-found message.
                                        FUNCTIONS._MessageBox(this.txtFuturoCliente1._Mensaje_No_Existe, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true,"");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void _Vaciar()
        {
            this.txtCliente1._Codigo = "";
            this.ewtextboxCIF.Text = "";
            this.ewtextboxNombre.Text = "";
            this.ewtextboxDireccion.Text = "";
            this.ewtextboxCPostal.Text = "";
            this.ewtextboxPoblacion.Text = "";
            this.ewtextboxProvincia.Text = "";
            this.ewtextboxTelefono.Text = "";
            this.txtEmail1._Web = "";
            this._TextoOferta = "";
            // Codes are cleared only on objects that exist. The objects themselves are kept, not
            // replaced.
            if (this._oCliente != null)
            {
                this._oCliente._Codigo = "";
            }
            if (this._oFuturoCliente != null)
            {
                this._oFuturoCliente._Codigo = "";
            }
            // The offer flag and title colour are reset only when an offer was on.
            if (this._Oferta)
            {
                this._Oferta = false;
                this._ColorTitolOferta(false);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
