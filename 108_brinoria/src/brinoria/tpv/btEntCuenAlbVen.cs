using System;

using System.Windows.Forms;

using brinoria;
using brinoria.tpv.Clases;
using brinoria.docsven;
using brinoria.docsven.Clases;
using System.Resources;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;



using brinoria.formul.Clases;


namespace brinoria.tpv {
    /**
     * @class btEntCuenAlbVen 
     * @brief Clase que proporciona el botón de entregas a cuenta para los albaranes de venta del TPV.
     *
     *    Esta clase proporciona el botón de entregas a cuenta para los albaranes de venta del TPV,
     *    así el usuario podrán realizar la anotación de los cobros de los clientes y poder hacer el ticket directamente
     *    desde la ficha de albarán de venta.
     */

    public class btEntCuenAlbVen : brinoria.objetos.ewbutton, IObjetoDocumento {
        #region Variables
        private dynamic _oDocumento;
        #endregion
        #region IObjetoDocumento Members

        public dynamic _Documento {
            get {
                return _oDocumento;
            }
            set {
                _oDocumento = value;
            }
        }

        #endregion

        public btEntCuenAlbVen()
        {
            Text = "Entregas a cuenta";

            Click += new EventHandler(btEntCuenAlbVen_Click);
        }

        protected override bool _Validaciones_ewButton()
        {
            // In Sage 50 mode the base button validations are skipped and the button is always
            // allowed.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                return true;
            }

            return base._Validaciones_ewButton();
        }

        public void btEntCuenAlbVen_Click(object sender, EventArgs e) {
            bool bContinuar = false;

            // With no document bound, the click does nothing.
            if (_Documento == null) {
                return;
            }

            // Each check shows its own message, and a false result ends the click with nothing
            // changed.
            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayLineasDocumento)) {
                return;
            }

            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayClienteDocumento)) {
                return;
            }

            //Si esta activado en config. el TPV y hay caja del TPV
            bool bTPV_Activado = false;

            bool bCentral = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

            string sCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            // Outside Sage 50 a configured till alone enables TPV. In Sage 50 the TPV module must
            // also be active.
            if (!bCentral)
                bTPV_Activado = !string.IsNullOrWhiteSpace(sCaja);
            else
                bTPV_Activado = (EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(sCaja));

            if (bTPV_Activado)
            {
                //Obtenemos (a través del CREDITO) si está activada la opción
                if (!Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", _Documento._Empresa, "CREDITO", "TPV")))
                {
                    _Documento._MessageBox("Debe tener activada la opción 'Permitir generar albaranes y facturas' de la configuración del Add-On de TPV.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            decimal nTotalEntregas = _oDocumento._TotalEntregas();
            decimal nTotalDocumento = _Documento._Pie._TotalDocumento;

            #region Comprobaciones toolwin extendidas
            string sMensaje = String.Empty;

            if (_Documento._Solo_Lectura) {
                sMensaje = "No es posible realizar ninguna entrega, el documento es de solo lectura.";
            }
            // Set regardless of the read-only or fully-paid warning. Those cases are handled
            // through sMensaje, not through this flag.
            bContinuar = true;

            if (string.IsNullOrWhiteSpace(sMensaje) && _Documento._Cabecera._Importe != 0)
            {
                // Blocks when deliveries already cover the total, with either sign: total 100 and
                // deliveries 100 is fully paid, and a credit note of -50 with deliveries -50 is
                // too. It is skipped when the header amount is zero.
                if (nTotalEntregas >= nTotalDocumento && nTotalDocumento > 0 || nTotalEntregas <= nTotalDocumento && nTotalDocumento < 0)
                {
                    sMensaje = "No se puede realizar entregas a cuenta, el documento ya está totalmente cobrado.";
                }
            }
            
            // The warning always shows, but only the TPV path stops here. Without TPV the flow
            // goes on and the delivery-note payments window opens read-only, so staff can still
            // view existing deliveries.
            if (!string.IsNullOrWhiteSpace(sMensaje))
            {
                _Documento._MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (bTPV_Activado)
                    return;
            }

            //Tenemos que comprobar que no es un documento enviado por offline
            if (bContinuar && _Documento._Doc_Enviado_Offline()) {
                _Documento._MessageBox("No se puede realizar entregas a cuenta, el documento ya ha sido enviado por Offline.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                bContinuar = false;
            }

            //Tenemos que comprobar que el documento no tenga activada la opción de traspasar a la central
            if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Factura) {
                // The head-office transfer flag only counts when wl_torbetro is set.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && _Documento._Cabecera._Traspasar_Central) {
                    _Documento._MessageBox("No es posible realizar ninguna entrega, el albarán tiene la opción 'Traspasar a la Central' activada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            //Tenemos que comprobar que el documento no esté contabilizado
            if ((_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Factura) && !string.IsNullOrEmpty(_Documento._Asi?.Trim())) {
                _Documento._MessageBox("No es posible realizar ninguna entrega, el albarán ya está contabilizado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            #endregion Comprobaciones toolwin extendidas

            if (bContinuar)
            {
                //Si hay caja del TPV se utiliza la ventana de cobros de la caja
                if (!string.IsNullOrWhiteSpace(EW_GLOBAL._GetVariable("wc_cajatpv").ToString()))
                {
                    CobrosCaja fDeposito = new CobrosCaja() { _Documento = _oDocumento };
                    fDeposito._Load();
                    fDeposito._Tipo = MovCaja.TipoCobro.EntregasAlbaranes;

                    if (fDeposito._Show())
                        _oDocumento._Refresh();
                }
                else
                {
                    brinoria.docsven.Forms.frmEntregasAlbaran fDeposito = new brinoria.docsven.Forms.frmEntregasAlbaran();
                    fDeposito._Documento = _Documento;

                    // The read-only mode comes from the read-only or fully-paid warning built
                    // above.
                    if (!string.IsNullOrWhiteSpace(sMensaje)) {
                        //Si hay algún mensaje de alerta entonces abrimos la ventana en solo lectura
                        fDeposito._ReadOnly = true;
                    }

                    fDeposito._ShowDialog();
                }

                // Evaluamos si existen entregas a cuenta y en caso contrario deshabilitamos el posible botón ya existente.
                _Documento._Evaluar_Entregas_Parciales();
            }
        }
    }
}
