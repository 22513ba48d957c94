/*
 * Handles the click of a button that shows the advance payments recorded against the current
 * document. The click first raises _Click_Before, whose handlers may cancel it. It then requires a
 * document number and, for documents whose type is not exactly obveVanPED, passes a till
 * configuration check. The value from __Abrir_Formulario_En then picks the screen: 2 opens the
 * frmEntregasCuenta form, while 0 and 1 open an external form through NETVFP. _Click_After is
 * raised only when the code reaches the end, since the cancel, error and value-2 paths all return
 * first.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul.Forms;

namespace brinoria.botones
{
    public class btVerEntregasACuenta : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region Implements IObjetoDocumento
        /// <summary>
        /// Backing store for _Documento. Because the property is dynamic, every member used in the
        /// click handler is bound at run time, so a document lacking one fails only when the click
        /// reaches it.
        /// </summary>
        private object _oDocumento;

        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        #endregion

        /// <summary>
        /// The flag is passed by reference so that a subscriber's change is visible to the click
        /// handler after the event returns.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        #region Constructor

        public btVerEntregasACuenta()
        {
            this.Text = "Ver entregas a cuenta";

            this.Click += btVerEntregasACuenta_Click;
        }
        #endregion
        #region Events
        public void btVerEntregasACuenta_Click(object sender, EventArgs e)
        {
            bool tlOk = true;
            bool TLOMVIS = false;

            if (_Click_Before != null)
            {
                // Handlers can set tlOk to false to cancel the click.
                _Click_Before(ref tlOk);
            }
            if (!tlOk)
                return;


            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Es necesario entrar el número del documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            // Only 0, 1 and 2 open a screen. Any other value opens nothing but still falls through
            // to _Click_After.
            int TlFormulario = this.__Abrir_Formulario_En();
            // An exact type match, so a subclass of obveVanPED does not count as an order here
            // and goes through the till check and the "l_entregas" screen.
            TLOMVIS = _Documento.GetType() == typeof(obveVanPED);
            if (!TLOMVIS)
            {
                bool lbEsTpv = false;
                bool lbSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
                string lcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

                // The till counts as active when wc_cajatpv is non-blank. With wl_sage50 set, the
                // TPV module must also be active; for example, a blank till name never counts,
                // whatever the module state.
                if (!lbSage50)
                    lbEsTpv = !string.IsNullOrWhiteSpace(lcCajaTpv);
                else
                    lbEsTpv = EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(lcCajaTpv);

                if (lbEsTpv)
                {
                    // When the CREDITO setting for the document's company is false, the click
                    // stops here for every form value, including 2.
                    if (!Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", _Documento._Empresa, "CREDITO", "TPV")))
                    {
                        _Documento._MessageBox("Debe tener activada la opción 'Permitir generar albaranes y facturas' de la configuración " + (lbSage50 ? "del Add-On " : "") + "de TPV.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        return;
                    }
                }
            }

            if (TlFormulario == 2)
            {
                // With no entries there is nothing to show, so the click ends before any form
                // opens.
                if (_Documento._Entregas.Count == 0)
                {
                    _Documento._MessageBox("El documento no tiene entregas a cuenta.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }

                bool llSoloLectura = false; //Si está en modo solo lectura, cancelado, traspasado o contabilizado
                // The as-cast gives null when _TipoDocumento is not an eTipoDocumento. Null and
                // any unlisted type match no case, so those documents stay editable.
                switch (_Documento._TipoDocumento as eTipoDocumento?)
                {
                    case eTipoDocumento.PedidoVenta:
                        if (_Documento._Traspasado || _Documento._Cabecera._Cancelado || _Documento._Cabecera._Solo_Lectura)
                            llSoloLectura = true;
                        break;

                    case eTipoDocumento.PresupuestoVenta:
                        if (_Documento._Traspasado || _Documento._Cabecera._Cancelado || _Documento._Cabecera._Solo_Lectura)
                            llSoloLectura = true;
                        break;

                    case eTipoDocumento.DepositoVenta:
                        if (_Documento._Traspasado || _Documento._Cabecera._Cancelado || _Documento._Cabecera._Solo_Lectura)
                            llSoloLectura = true;
                        break;

                    case eTipoDocumento.AlbaranVenta:
                        // For delivery notes and invoices, only a non-blank _Asi makes the form
                        // read-only. A null _Asi stays null through ?. and therefore counts as
                        // empty.
                        llSoloLectura = !string.IsNullOrEmpty(_Documento._Asi?.Trim());
                        break;

                    case eTipoDocumento.Factura:
                        llSoloLectura = !string.IsNullOrEmpty(_Documento._Asi?.Trim());
                        break;
                }


                // This path returns straight after showing the form, so _Click_After is not raised
                // for it.
                frmEntregasCuenta lEntregas = new frmEntregasCuenta
                {
                    _Documento = _Documento,
                    _ReadOnly = llSoloLectura
                };
                lEntregas._Show();
                return;
            }



            if (TLOMVIS)
            {
                if (TlFormulario == 0 || TlFormulario == 1)
                {
                    // Only the obveVanPED path passes a fourth parameter, the header currency, and
                    // it opens l_entre_pv instead of l_entregas.
                    object[] aParametros = new Object[4];

                    aParametros[0] = _Documento._Letra;
                    aParametros[1] = _Documento._Numero;
                    aParametros[2] = _Documento._Cabecera._Importe;
                    aParametros[3] = _Documento._Cabecera._Divisa;
                    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("l_entre_pv", aParametros, this.FindForm());
                }
            }
            else if (TlFormulario == 0 || TlFormulario == 1)
            {
                object[] aParametros = new Object[3];
                aParametros[0] = _Documento._Letra;
                aParametros[1] = _Documento._Numero;
                aParametros[2] = _Documento._Cabecera._Importe;
                brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("l_entregas", aParametros, this.FindForm());

            }


            // Any earlier cancellation has already returned, so tlOk is true whenever this point
            // is reached.
            if (_Click_After != null && tlOk)
            {
                _Click_After(tlOk);
            }
        }
        #endregion

    }
}
