using brinoria.docsven;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        #region Funciones

        #region Funciones Privadas
        private void setFocusToControl(Control toControl, brinoria.objetos.ewTabPage toTabPage = null)
        {
            brinoria.objetos.ewTabPage tabpage;

            if (toTabPage != null)
                tabpage = toTabPage;
            else
                tabpage = tabPage1;

            // The page is switched before focusing, because a control on a hidden page cannot take
            // focus.
            if (ewtabcontrol1.SelectedTab != tabpage)
                ewtabcontrol1.SelectedTab = tabpage;

            // Focus is skipped if the control cannot accept it, for example when it is disabled.
            if (toControl.CanFocus)
                toControl.Focus();
        }

        /// <summary>
        /// Revisión previa a la creación del documento destino.
        /// </summary>
        /// <param name="tcMensajeError">Parámetro de salida que recibe la descripción del control que no pasa la validación</param>
        /// <returns>True/False</returns>
        private bool Revisar_Datos_Obligatorios(ref string tcMensajeError)
        {
            tcMensajeError = "";

            // A customer code is required only when converting into a sale, and this check takes
            // precedence over all the others.
            if (_lConvertirEnVenta == true && String.IsNullOrWhiteSpace(txtCliente._ClienteEW) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de cliente";
                setFocusToControl(txtCliente);
            }

            // Each check runs only while no earlier error is set, so the first failing field in
            // this order is the one reported and focused. The warehouse, operator, job,
            // payment-method and salesperson checks also require their control flag to be on and
            // the field to be listed as mandatory for the destination document.
            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._Control_Almacen == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen) == true && String.IsNullOrWhiteSpace(txtAlmacen1._Codigo) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de almacén";
                setFocusToControl(txtAlmacen1);
            }

            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._Control_Operario == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario) == true && String.IsNullOrWhiteSpace(txtOperario1._Codigo) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de operario";
                setFocusToControl(txtOperario1);
            }

            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._Control_Obra == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.obra) == true && String.IsNullOrWhiteSpace(txtObra1._Codigo) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de obra";
                setFocusToControl(txtObra1);
            }

            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._Control_FormaPago == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago) == true && String.IsNullOrWhiteSpace(txtFormaPago1._Codigo) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de forma de pago";
                setFocusToControl(txtFormaPago1);
            }

            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._Control_Vendedor == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor) == true && String.IsNullOrWhiteSpace(txtVendedor1._Codigo) == true)
            {
                tcMensajeError = "Es obligatorio declarar código de vendedor";
                setFocusToControl(txtVendedor1);
            }

            // The number check depends only on the mandatory-fields list, with no control flag,
            // and the message names the destination document type.
            if (String.IsNullOrWhiteSpace(tcMensajeError) == true && _ConfTraspaso._CamposOblig_DocDestino.Contains(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.numero) == true && String.IsNullOrWhiteSpace(ewtxtNumAlb.Text) == true)
            {
                tcMensajeError = String.Format("Es obligatorio declarar el número del {0}", _cTipoDocDestino);
                setFocusToControl(ewtxtNumAlb);
            }

            // The method returns true only when no message was set.
            return String.IsNullOrWhiteSpace(tcMensajeError) == true ? true : false;
        }

        /// <summary>
        /// Borra si procede el campo Traspaso en los documentos con lineas cuando se anula.
        /// </summary>
        private void Borrar_Campo_Traspaso()
        {
            // Nothing is cleared when converting into a sale.
            if (_lConvertirEnVenta == true) return;

            foreach (var loAlbaran in _oDocumento._Lineas)
            {
                // The cancel extensions run before the transfer marks are reset, so they still see
                // the pending values.
                _ExtensionesCancelar(loAlbaran);
                loAlbaran._Traspaso = 0;
                loAlbaran._Traspasar_Unidades = 0;
                loAlbaran._Traspasar_Cajas = 0;
                loAlbaran._Traspasar_Peso = 0;
                // Every pending transfer mark on every line is cleared, including the quantities,
                // boxes, weight and extensions, so that the cancelled transfer leaves nothing
                // marked for a later one.
                loAlbaran._Traspasar_Extensiones = null;
                loAlbaran._TraspasarLinea = false;
            }
        }

        /// <summary>
        /// Written from its caller (btDocAceptar1_Click), the counterpart of Borrar_Campo_Traspaso:
        /// before any target document is built, each line marked for transfer gets in its Traspaso
        /// field the units it transfers. A line with a nonzero Traspaso is cloned into the target
        /// with its pending quantities (_Traspasar_Unidades, _Traspasar_Cajas) instead of all its
        /// units, and the serial-number screens cap their count by it; the origin documents put it
        /// back to 0 once the line is transferred.
        /// </summary>
        private void AjustarDatosTraspaso()
        {
            foreach (object loLinea in _oDocumento._Lineas)
            {
                if (loLinea is ILineaTraspasable loTraspasable && loTraspasable._TraspasarLinea)
                    loTraspasable._Traspaso = loTraspasable._Traspasar_Unidades;
            }
        }

        /// <summary>
        /// Bloquear controles de la pantalla que en función del documento destino deban estar bloqueados.
        /// </summary>
        /// <param name="tlBloquear">Mantener el control bloqueado true/false</param>
        private void Bloquear_Controles_DocDestino(bool tlBloquear = true)
        {
            ewdate1.Enabled = !tlBloquear;

            if (_TipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Ventas)
                txtVendedor1._ReadOnly = tlBloquear == true ? !String.IsNullOrWhiteSpace(txtVendedor1._Codigo) : tlBloquear;

            if (_lObra == true)
                txtObra1._ReadOnly = tlBloquear == true ? !String.IsNullOrWhiteSpace(txtObra1._Codigo) : tlBloquear;

            txtFormaPago1._ReadOnly = tlBloquear == true ? !String.IsNullOrWhiteSpace(txtFormaPago1._Codigo) : tlBloquear;

            txtAlmacen1._ReadOnly = tlBloquear;
            // For deposit, order or purchase-proposal sources the warehouse stays read-only even
            // when unlocking, which overrides the assignment just above.
            if (_TipoDocOrigen == eTipoDocumento.DepositoCompra || _TipoDocOrigen == eTipoDocumento.DepositoVenta || _TipoDocOrigen == eTipoDocumento.PedidoCompra || _TipoDocOrigen == eTipoDocumento.PedidoVenta || _TipoDocOrigen == eTipoDocumento.PropuestaCompra)
                txtAlmacen1._ReadOnly = true;

            if (_lOperario == true)
                txtOperario1._ReadOnly = tlBloquear == true ? !String.IsNullOrWhiteSpace(txtOperario1._Codigo) : tlBloquear;

            if (ewradioAlbaran.Visible == true)
                ewradioAlbaran.Enabled = !tlBloquear;
            if (ewradioTicket.Visible == true)
                ewradioTicket.Enabled = !tlBloquear;
            if (ewradioDeposito.Visible == true)
                ewradioDeposito.Enabled = !tlBloquear;
            if (ewradioPedido.Visible == true)
                ewradioPedido.Enabled = !tlBloquear;
            if (ewradioDevolucionDeposito.Visible == true)
                ewradioDevolucionDeposito.Enabled = tlBloquear; //Queremos mantener la funcionalidad del libre

            if (_UsarDivisa == true)
                chTraspasarCambio.Enabled = !tlBloquear;
        }

        /// <summary>
        /// En caso de que el tipo de documento destino sea un Ticket, bloquear la edición del Numero y la Fecha.
        /// </summary>
        private void Bloquear_Controles(object sender, EventArgs e)
        {
            bool lbTraspasarTiquet = false;

            lbTraspasarTiquet = ewradioTicket.Checked;

            if (lbTraspasarTiquet == true)
            {
                if (String.IsNullOrWhiteSpace(ewtxtNumAlb.Text) == false)
                    ewtxtNumAlb.Text = "";

                // The dates are compared as strings in the global custom format, and the date is
                // reset to today only when they differ.
                if (ewdate1.Value.Date.ToString(EW_GLOBAL._CustomFormatDate) != DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate))
                    ewdate1.Value = DateTime.Today;
            }

            // When the destination is a ticket, the number is cleared and the date is forced to
            // today, so neither can be edited.
            ewtxtNumAlb.Enabled = !lbTraspasarTiquet;
            ewdate1.Enabled = !lbTraspasarTiquet;
        }

        /// <summary>
        /// Método de inicialización de objetos y controles del formulario.
        /// </summary>
        /// <param name="teDocDestino">Tipo de Documento Destino</param>
        private void Ajustes_Generales_A_Pantalla(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDocDestino = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // The configuration must be loaded first, because the screen adjustment and the value
            // assignment that follow both depend on it.
            _ConfTraspaso = _oDocumento._Obtener_Config_Traspaso_DocDestino(teDocDestino);

            //Ajustar controles del formulario segun tipo de documento negocio.
            Adaptar_Pantalla_A_Tipo_Documento_Negocio(teDocDestino);

            Asignar_Valores_A_Controles();
        }

        private void AjustesPortes()
        {
            // The shipping costs are cloned, so edits made in this dialog do not touch the source
            // document's footer until they are applied.
            _oPortes = _oDocumento._Pie._Portes._Clonar(_oDocumento);
            ewTxtPortes1._Portes = _oPortes;
            ewTxtPortes1._Documento = _oDocumento;

            ewTxtPortes1._Refresh();
        }
        #endregion

        #endregion
    }
}
