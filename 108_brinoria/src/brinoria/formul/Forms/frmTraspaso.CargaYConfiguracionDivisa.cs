/*
 * Runs the transfer dialog's setup and field checks. On load, a fixed order of calls sets the
 * conversion flags, the number masks, the limit on exceeding source units and the spacing between
 * radio buttons, then picks the default destination document and prepares the form.
 * Adaptar_Pantalla_A_Tipo_Documento_Negocio reads the _ConfTraspaso settings to show, hide, fill,
 * label and reposition the header and option controls, and it writes back into _ConfTraspaso when
 * it adds the operario as a mandatory field. Two validators reject a cliente or obra code that
 * does not match the cliente stored on the obra. A grid validator refuses fractional box
 * quantities.
 */
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using Microsoft.VisualBasic;
using brinoria.reports;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        /// <summary>
        /// Runs before a new cliente code is accepted and clears tlOk to reject it. It checks only
        /// when the candidate and the current obra code are both non-blank and the global
        /// wl_nocliobra flag is false. The candidate is then compared with the cliente stored on
        /// the obra, and a warning is shown for an unassigned obra or a different cliente.
        /// </summary>
        protected void txtCliente__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!string.IsNullOrWhiteSpace(tcValorCandidato) && !string.IsNullOrWhiteSpace(txtObra1._Codigo) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nocliobra")))
            {
                Obra loObra = new Obra(txtObra1._Codigo);
                if (loObra._Cliente != tcValorCandidato)
                {
                    string lcDescObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim().ToLower();

                    // Picks one of two messages. If the obra has no cliente, only the candidate
                    // ({0}) and the obra label ({1}) are used; otherwise the candidate, the obra's
                    // cliente and the label fill {0}, {1} and {2}.
                    string lcCliente = System.String.IsNullOrWhiteSpace(loObra._Cliente) ? string.Format("No hay asignado ningún cliente en {1} ({0})", tcValorCandidato, lcDescObra) : string.Format("El código de cliente ({0}) introducido no corresponde al cliente asignado en {2} ({1})", tcValorCandidato, loObra._Cliente, lcDescObra);
                    _MessageBox(lcCliente, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the cliente check, run before a new obra code is accepted. It loads the
        /// candidate obra and rejects it when its stored cliente differs from the cliente already
        /// entered, under the same blank-code and wl_nocliobra conditions.
        /// </summary>
        protected void txtObra__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo) && !string.IsNullOrWhiteSpace(tcValorCandidato) &&
                    !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nocliobra")))
            {
                Obra loObra = new Obra(tcValorCandidato);

                if (loObra._Cliente != txtCliente._Codigo)
                {
                    string lcDescObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim().ToLower();
                    string lcObra = System.String.IsNullOrWhiteSpace(loObra._Cliente) ? string.Format("No hay asignado ningún cliente en {1} ({0})", tcValorCandidato, lcDescObra) : string.Format("El código de cliente asignado en {2} ({1}) no corresponde al cliente ({0})", tcValorCandidato, loObra._Cliente, lcDescObra);
                    _MessageBox(lcObra, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Sets the visibility, text, checked state and position of the header and option controls
        /// for the given destination. It changes _ConfTraspaso and _cTipoDocDestino, so later reads
        /// of those see the result of the last call.
        /// </summary>
        private void Adaptar_Pantalla_A_Tipo_Documento_Negocio(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDocDestino)
        {
            this.txtVendedor1.Visible = this._ConfTraspaso._Control_Vendedor;
            this.lblVendedor.Visible = this._ConfTraspaso._Control_Vendedor;

            this.txtAlmacen1.Visible = this._ConfTraspaso._Control_Almacen;
            this.lblAlmacen.Visible = this._ConfTraspaso._Control_Almacen;
            this.ewPanelAlmacen.Visible = this._ConfTraspaso._Control_Almacen;

            // Read-only rules in order of priority: devoluciondeposito always locks the almacen;
            // purchases leave it editable; sales lock it only when stock-only transfer is enabled
            // and selling without stock is not allowed.
            if (this.txtAlmacen1.Visible)
            {
                //El almacen solo es editable vendiendo si: tipo de documento es:
                if (teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito)
                {
                    this.txtAlmacen1._ReadOnly = true;
                }
                else if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras)
                {
                    this.txtAlmacen1._ReadOnly = false;
                }
                else if (this._ConfTraspaso._Control_TraspSoloUnidStock && NoSePermiteVenderSiNoHayStock())
                {
                    this.txtAlmacen1._ReadOnly = true;
                }
                else
                {
                    this.txtAlmacen1._ReadOnly = false;
                }
            }

            this.txtFormaPago1.Visible = this._ConfTraspaso._Control_FormaPago;
            this.lblFormaPago.Visible = this._ConfTraspaso._Control_FormaPago;
            this.ewPanelFP.Visible = this._ConfTraspaso._Control_FormaPago;

            this.txtObra1.Visible = this._ConfTraspaso._Control_Obra;
            this.lblObra.Visible = this._ConfTraspaso._Control_Obra;
            this.lblObra.Text = this.TituloObra();
            this.ewPanelObra.Visible = this._ConfTraspaso._Control_Obra;

            this.txtOperario1.Visible = this._ConfTraspaso._Control_Operario;
            this.lblOperario.Visible = this._ConfTraspaso._Control_Operario;

            this.chkUnidades.Visible = this._ConfTraspaso._Control_TraspasarTodasUnidades;
            if (this.chkUnidades.Visible)
            {
                this.chkUnidades.Enabled = true;
            }
            // The box is only checked when its control is enabled in the configuration; a hidden
            // box is forced to unchecked so a stale value cannot reach the transfer.
            bool lbAux = this._ConfTraspaso._Control_TraspasarTodasUnidades ? this._ConfTraspaso._Valor_Control_TraspasarTodasUnidades : false;
            if (this.chkUnidades.Checked != lbAux)
            {
                this.chkUnidades.Checked = lbAux;
            }

            this.chkComentarios.Visible = this._ConfTraspaso._Control_TraspasarTodosComentarios;
            this.chkComentarios.Checked = this._ConfTraspaso._Control_TraspasarTodosComentarios ? this._ConfTraspaso._Valor_Control_TraspasarTodosComentarios : false;

            this.chkUdsAlmacen.Visible = this._ConfTraspaso._Control_TraspSoloUnidStock;
            if (this._ConfTraspaso._Control_TraspSoloUnidStock)
            {
                this.chkUdsAlmacen.Checked = this._ConfTraspaso._Valor_Control_TraspSoloUnidStock;
            }
            this.txtAlmacenStock.Visible = this._ConfTraspaso._Control_TraspSoloUnidStock;

            this.chkOpcInsertar.Visible = this._ConfTraspaso._Control_InsertarComentarioDocumento;
            if (this._ConfTraspaso._Control_InsertarComentarioDocumento)
            {
                this.chkOpcInsertar.Text = this._ConfTraspaso._Texto_InsertarComentarioDocumento;
            }
            // Equivalent to copying the control flag: the option starts checked whenever it is
            // shown and unchecked when hidden.
            this.chkOpcInsertar.Checked = this._ConfTraspaso._Control_InsertarComentarioDocumento ? true : false;

            this.chkOpcRefCli.Visible = this._ConfTraspaso._Control_InsertarReferencia;
            if (this._ConfTraspaso._Control_InsertarReferencia)
            {
                this.chkOpcRefCli.Text = this._ConfTraspaso._Texto_InsertarReferencia;
            }
            this.chkOpcRefCli.Checked = this._ConfTraspaso._Control_InsertarReferencia ? true : false;

            this.chkOpcActCoste.Visible = this._ConfTraspaso._Control_ActCoste;
            this.chkOpcActCoste.Checked = this._ConfTraspaso._Control_ActCoste ? true : false;

            this.chkOpcConvertirEnVenta.Visible = this._ConfTraspaso._Control_Convertir_En_Venta;
            this.chkOpcConvertirEnVenta.Checked = false;

            // Capitalises the configured names and adds a colon for the labels, e.g. "  CLIENTE "
            // becomes "Cliente:".
            this.lblCuentaCab.Text = this._ConfTraspaso._NombreCuenta.Trim().Substring(0, 1).ToUpper() + this._ConfTraspaso._NombreCuenta.Trim().Substring(1).ToLower() + ":";
            this.lblNumeroCab.Text = this._ConfTraspaso._NombreDocOrigen.Trim().Substring(0, 1).ToUpper() + this._ConfTraspaso._NombreDocOrigen.Trim().Substring(1).ToLower() + ":";
            this.ewPanelTituloCab._Titulo = this._ConfTraspaso._NombreDocOrigen.Trim().Substring(0, 1).ToUpper() + this._ConfTraspaso._NombreDocOrigen.Trim().Substring(1).ToLower();

            // For these source types the almacen is locked and the stock-only options are hidden,
            // overriding the read-only choice made above, so this must stay after that block.
            if (this._TipoDocOrigen == eTipoDocumento.DepositoCompra || this._TipoDocOrigen == eTipoDocumento.DepositoVenta || this._TipoDocOrigen == eTipoDocumento.PedidoCompra || this._TipoDocOrigen == eTipoDocumento.PedidoVenta || this._TipoDocOrigen == eTipoDocumento.PropuestaCompra)
            {
                this.txtAlmacen1._ReadOnly = true;
                this.txtAlmacenStock.Visible = false;
                this.chkUdsAlmacen.Visible = false;
            }

            // The suffix is appended to the title assigned a few lines above, so repeated calls do
            // not stack suffixes.
            switch (this._TipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    this.ewPanelTituloCab._Titulo += " de venta";
                    break;
                case eTipoDocumentoGeneral.Compras:
                    this.ewPanelTituloCab._Titulo += " de compra";
                    break;
            }

            this.ControlPortesDocumento();

            this.MarcarPortes();

            this.Adaptar_Titulos_Documento_Destino(teDocDestino.ToString().Trim());

            //control cabecera
            this.txtSerie1.Visible = this._ConfTraspaso._Control_Letra_Documento_Origen && !_lConvertirEnVenta;
            this.lblLetraCab.Visible = this._ConfTraspaso._Control_Letra_Documento_Origen && !_lConvertirEnVenta;

            this.txtSerieDestino.Visible = this._ConfTraspaso._Control_Letra_Documento_Origen;

            // When the destination series is hidden, the number box moves into its slot so no gap
            // is left.
            if (!this.txtSerieDestino.Visible)
            {
                this.ewtxtNumAlb.Left = this.txtSerieDestino.Left;
            }
            // Shifts the source number label and box left into the space of the hidden source
            // series.
            if (!this._ConfTraspaso._Control_Letra_Documento_Origen || _lConvertirEnVenta)
            {
                this.lblNumeroCab.Left = this.lblLetraCab.Left - 6;
                this.ewtxtNumCab.Left = this.txtSerie1.Left;
            }

            //control check documento destino
            this.ewradioTicket.Visible = this._ConfTraspaso._Documentos_Destino.Contains(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);
            this.ewradioAlbaran.Visible = this._ConfTraspaso._Documentos_Destino.Contains(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);
            this.ewradioPedido.Visible = this._ConfTraspaso._Documentos_Destino.Contains(ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido);
            this.ewradioDeposito.Visible = this._ConfTraspaso._Documentos_Destino.Contains(ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito);
            this.ewradioDevolucionDeposito.Visible = this._ConfTraspaso._Documentos_Destino.Contains(ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito);

            //comprobar si deberemos añadir operario
            if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && this.ewradioTicket.Visible && !this.txtOperario1.Visible && !this._lOperarioVenta)
            {
                if (this.ewradioTicket.Checked || this.ewradioAlbaran.Checked)
                {
                    this._ConfTraspaso._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);
                    this._ConfTraspaso._Control_Operario = true;

                    this.txtOperario1.Visible = true;
                    this.lblOperario.Visible = true;

                    //Si tenemos el tpv configurado le establecemos operario por defecto
                    if (!String.IsNullOrWhiteSpace(EW_GLOBAL._GetVariable("wc_cajatpv").ToString()) && String.IsNullOrWhiteSpace(this.txtOperario1._Codigo))
                    {
                        this.txtOperario1._Codigo = EW_GLOBAL._GetVariable("wc_OperarioTPV").ToString();
                    }
                }
            }

            // Lays the visible radio buttons out left to right from the first button's position,
            // each one _lnEspacioEntreChecks further on. E.g. with the first button at 10 and
            // spacing 100, if ticket is hidden then albaran goes to 10 and pedido to 110.
            int lnLeftRadioCheck = this.ewradioTicket.Left;
            if (this.ewradioTicket.Visible)
            {
                this.ewradioTicket.Left = lnLeftRadioCheck;
                lnLeftRadioCheck += this._lnEspacioEntreChecks;
                // Only the button matching teDocDestino is checked. If no visible button matches,
                // _cTipoDocDestino keeps its previous value.
                this.ewradioTicket.Checked = teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket;
                if (this.ewradioTicket.Checked) this._cTipoDocDestino = "ticket";
            }
            if (this.ewradioAlbaran.Visible)
            {
                this.ewradioAlbaran.Left = lnLeftRadioCheck;
                lnLeftRadioCheck += this._lnEspacioEntreChecks;
                this.ewradioAlbaran.Checked = teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran;
                if (this.ewradioAlbaran.Checked) this._cTipoDocDestino = "albarán";
            }
            if (this.ewradioPedido.Visible)
            {
                this.ewradioPedido.Left = lnLeftRadioCheck;
                lnLeftRadioCheck += this._lnEspacioEntreChecks;
                this.ewradioPedido.Checked = teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido;
                if (this.ewradioPedido.Checked) this._cTipoDocDestino = "pedido";
            }
            if (this.ewradioDeposito.Visible)
            {
                this.ewradioDeposito.Left = lnLeftRadioCheck;
                lnLeftRadioCheck += this._lnEspacioEntreChecks;
                this.ewradioDeposito.Checked = teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito;
                if (this.ewradioDeposito.Checked) this._cTipoDocDestino = "depósito";
            }
            if (this.ewradioDevolucionDeposito.Visible)
            {
                this.ewradioDevolucionDeposito.Left = lnLeftRadioCheck;
                lnLeftRadioCheck += this._lnEspacioEntreChecks;
                this.ewradioDevolucionDeposito.Checked = teDocDestino == ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito;
                if (this.ewradioDevolucionDeposito.Checked) this._cTipoDocDestino = "devolución depósito";
            }

            /*configuramos la opcion de TPV */
            if (this._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas
                && EW_GLOBAL._ModuloActivo("TPV") && !String.IsNullOrWhiteSpace(EW_GLOBAL._GetVariable("wc_cajatpv").ToString())
                && (this._cTipoDocDestino == "ticket" || this._cTipoDocDestino == "albarán"))
            {
                this.chOpCajaActiva.Visible = true;
                this.chOpCajaActiva.Checked = true;
                if (this._cTipoDocDestino == "ticket")
                {
                    this.chOpCajaActiva.Enabled = false;
                }
                else
                {
                    this.chOpCajaActiva.Enabled = true;
                }

                // With an AlbaranCompra source, this box takes the chkOpcInsertar position.
                if (this._TipoDocOrigen == eTipoDocumento.AlbaranCompra)
                {
                    this.chOpCajaActiva.Left = this.chkOpcInsertar.Left;
                }
            }
            else
            {
                this.chOpCajaActiva.Visible = false;
                this.chOpCajaActiva.Checked = false;
            }
        }

        /// <summary>
        /// Builds the obra label from the wc_desobra global. A blank value falls back to "Obra:";
        /// otherwise it is capitalised and a colon added, e.g. "  OBRAS " gives "Obras:".
        /// </summary>
        private string TituloObra()
        {
            string lcNombreObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
            if (String.IsNullOrWhiteSpace(lcNombreObra))
            {
                lcNombreObra = "Obra:";
            }
            else
            {
                lcNombreObra = lcNombreObra.Substring(0, 1).ToUpper() + lcNombreObra.Substring(1).ToLower() + ":";
            }
            return lcNombreObra;
        }

        /// <summary>
        /// Checks edits to the boxes column only. When the row's working unit equals the name of
        /// UnidadesTrabajo.cajas and the text parses as a decimal, a fractional value such as 2.5
        /// (2.5 % 1 = 0.5) shows a message and cancels the edit, while 3 passes. Text that does not
        /// parse is not checked here.
        /// </summary>
        private void ewgridDetalle_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (this._nIndexColCajasTraspaso == e.ColumnIndex)
            {
                string lcUnidadTrabajo = this.ewgridDetalle.Rows[e.RowIndex].Cells[this._nIndexColUnidadTrabajo].Value.ToString();

                UnidadesTrabajo laUnidadTrabajo = UnidadesTrabajo.cajas;
                decimal nTemp;
                // si son cajas y es decimal
                //si se trata de un número
                if (lcUnidadTrabajo == laUnidadTrabajo.ToString() && decimal.TryParse(e.FormattedValue.ToString(), out nTemp))
                {
                    if (!(Convert.ToDecimal(nTemp) % 1 == 0))
                    {
                        //mensaje error
                        mostrarMensajeInformativo("No se admiten decimales cuando se trabaja con cajas");
                        this.ewgridDetalle.CancelEdit();
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. The conversion flag must be set before ConfigurarMascaras, because
        /// divisaDocumento reads it to choose the currency. The radio spacing is measured from the
        /// buttons' load-time positions, before any layout step moves them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _lConvertirEnVenta = _TipoDocOrigen == eTipoDocumento.AlbaranCompra;
            // Marks a potential cliente when the source is a PresupuestoVenta whose header has
            // _Futuro set.
            _lClientePotencial = _TipoDocOrigen == eTipoDocumento.PresupuestoVenta && _oDocumento._Cabecera._Futuro;

            Divisa divisaDocumento = new Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

            this.loMascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
            this.loMascaraImport._Mascara_VFP = Convert.ToString(divisaDocumento._Campo("TOTAL"));
            this.loMascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso));
            // Reassigns all three masks. The import mask comes from divisaDocumento rather than
            // the wc_moneda value used just above.
            ConfigurarMascaras();
            ConfigurarExcederUnidadesOrigen();
            // The gap between the ticket and albarán buttons at load becomes the step used later
            // to lay out the visible destination buttons.
            this._lnEspacioEntreChecks = this.ewradioAlbaran.Left - this.ewradioTicket.Left;

            this.AjustesGeneralesAPantalla_Inicial();

            this.EstablecerDocumentoDestinoPorDefecto();

            this.PrepararFormulario();
        }

        /// <summary>
        /// Stores whether more units than the source document has may be transferred, and shows the
        /// legend and its frame only when that is allowed.
        /// </summary>
        private void ConfigurarExcederUnidadesOrigen()
        {
            ExcederPendientes = this.PermitirTraspasarMasUnidadesQueDocumentoOrigen();

            this.lblleyendaUnidades.Visible = ExcederPendientes;
            this.rectangleShape2.Visible = ExcederPendientes;
        }

        /// <summary>
        /// The initial layout destination is albaran, or pedido when the source is a
        /// PresupuestoVenta or PropuestaCompra. Portes settings are adjusted before the general
        /// layout is applied.
        /// </summary>
        private void AjustesGeneralesAPantalla_Inicial()
        {
            ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestino = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran;

            if (this._TipoDocOrigen == eTipoDocumento.PresupuestoVenta ||
                this._TipoDocOrigen == eTipoDocumento.PropuestaCompra)
            {
                teDestino = ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido;
            }

            this.AjustesPortes();

            this.Ajustes_Generales_A_Pantalla(teDestino);
        }

        /// <summary>
        /// Uses the same source test as the initial layout to choose pedido or albarán within the
        /// sales or purchase family. Any other general type leaves _TipoDocDestino unchanged.
        /// </summary>
        private void EstablecerDocumentoDestinoPorDefecto()
        {
            switch (this._TipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    if (this._TipoDocOrigen == eTipoDocumento.PresupuestoVenta ||
                   this._TipoDocOrigen == eTipoDocumento.PropuestaCompra)
                    {
                        this._TipoDocDestino = eTipoDocumento.PedidoVenta;
                    }
                    else
                    {
                        this._TipoDocDestino = eTipoDocumento.AlbaranVenta;
                    }
                    break;
                case eTipoDocumentoGeneral.Compras:
                    if (this._TipoDocOrigen == eTipoDocumento.PresupuestoVenta ||
                   this._TipoDocOrigen == eTipoDocumento.PropuestaCompra)
                    {
                        this._TipoDocDestino = eTipoDocumento.PedidoCompra;
                    }
                    else
                    {
                        this._TipoDocDestino = eTipoDocumento.AlbaranCompra;
                    }
                    break;
            }
        }

        private void ConfigurarMascaras()
        {
            this.loMascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
            this.loMascaraImport._Mascara_VFP = new Divisa(divisaDocumento())._Total;
            this.loMascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso));
        }

        /// <summary>
        /// Wraps the currency symbol in parentheses, e.g. "€" gives "(€)". It returns an empty
        /// string when there is no symbol.
        /// </summary>
        private string ObtenerSimboloDivisa()
        {
            String lcCodigoDivisa = Divisa._ObtenerSimboloDivisa(this.divisaDocumento());
            if (!string.IsNullOrWhiteSpace(lcCodigoDivisa))
            {
                return "(" + lcCodigoDivisa + ")";
            }
            return "";
        }

        /// <summary>
        /// Without a document, the company currency code is used. With a document, the company
        /// currency is used only when converting an AlbaranCompra to a sale with _lDivisaCliente
        /// set; otherwise the document header's currency is used.
        /// </summary>
        private string divisaDocumento()
        {
            if (_Documento != null)
            {
                return _lConvertirEnVenta && _lDivisaCliente ? EW_GLOBAL._Moneda._Codigo : (string)_Documento._Cabecera._Divisa;
            }
            return EW_GLOBAL._Moneda._Codigo;
        }

        /// <summary>
        /// Links the currency control to the document when the document implements IDivisaOperable
        /// (otherwise it gets null) and keeps the control read-only. The control and the
        /// exchange-rate transfer box are shown only when _UsarDivisa is set.
        /// </summary>
        private void ConfigurarControlesDivisa()
        {
            _oDivisaDoc._Documento = _Documento as IDivisaOperable;
            _oDivisaDoc._ReadOnly = true;
            _oDivisaDoc.Visible = _UsarDivisa;
            chTraspasarCambio.Visible = _UsarDivisa;
        }
    }
}
