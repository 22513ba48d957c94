/*
 * Validates the user's choices and then transfers the marked detail lines into a destination
 * document, reporting the outcome. The accept handler runs its checks in a fixed order: a
 * destination type is chosen, lines are marked, the TPV configuration allows albaranes, no serial
 * number is assigned twice, and mandatory data is filled. Only when every check passes does it
 * handle surpluses, adjust the transfer data and call the sales or purchase transfer. While the
 * transfer runs, the form is subscribed as a progress observer if the document supports one. The
 * returned string identifies the generated document and is split apart to build the confirmation
 * message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    #region Clase_frmTraspaso_92

    public partial class frmTraspaso : IProgresoObserver<ProgresoProceso>
    {
        #region Revisa_Obligatorios_391

        /// <summary>
        /// Returns true only when a destination is given and its _Divisa differs from the form's
        /// document currency; a null destination counts as the same currency.
        /// </summary>
        private bool divisaDestinoDistinta(IDivisaOperable toDocDestino)
        {
            if (toDocDestino == null)
                return false;
            else
                return toDocDestino._Divisa != this._oDivisaDoc._Divisa;
        }

        /// <summary>
        /// Revisa si hay conflicto de series duplicadas
        /// </summary>
        /// <returns></returns>
        private bool ContieneSeriesDuplicadas()
        {
            // A duplicate needs at least two lines, so a grid with one row or none is reported as
            // conflict-free.
            if (this.ewgridDetalle != null && this.ewgridDetalle.Rows.Count > 1)
            {
                int iContador = 0;

                // The first row's bound item decides whether every row is cast as a purchase line
                // or a sales line, so all rows are assumed to bind the same kind.
                if (this.ewgridDetalle.Rows[0].DataBoundItem is IDocCompraLin) // es un documento de compra
                {
                    List<IDocCompraLin> DocCompraLin = new List<IDocCompraLin>();

                    foreach (DataGridViewRow row in this.ewgridDetalle.Rows)
                    {
                        // Only serial lines whose _Traspasar_Extensiones is set are collected,
                        // because only they can carry a serial assignment to compare.
                        if (_EsUnaSerie((IDocCompraLin)row.DataBoundItem))
                            if (((IDocCompraLin)row.DataBoundItem)._Traspasar_Extensiones != null)
                                DocCompraLin.Add((IDocCompraLin)row.DataBoundItem);
                    }

                    // The search runs only when two or more candidates remain, and any positive
                    // count it returns is treated as a conflict.
                    if (DocCompraLin.Count > 1)
                        iContador = BuscarSeriesDuplicadasCompras(DocCompraLin);
                }
                else
                {
                    List<IDocVentaLin> DocVentaLin = new List<IDocVentaLin>();

                    foreach (DataGridViewRow row in this.ewgridDetalle.Rows)
                    {
                        if (_EsUnaSerie((IDocVentaLin)row.DataBoundItem))
                            if (((IDocVentaLin)row.DataBoundItem)._Traspasar_Extensiones != null)
                                DocVentaLin.Add((IDocVentaLin)row.DataBoundItem);
                    }

                    if (DocVentaLin.Count > 1)
                        iContador = BuscarSeriesDuplicadasVentas(DocVentaLin);
                }

                if (iContador > 0)
                    return true;

               
            }

            return false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string cTipo = String.Empty;

            // Each failed check sets DialogResult from the message helper and returns before
            // anything is transferred.
            if (!ewradioTicket.Checked && !ewradioAlbaran.Checked && !ewradioPedido.Checked && !ewradioDeposito.Checked && !ewradioDevolucionDeposito.Checked)
            {
                this.DialogResult = mostrarMensajeExclamativo("Debe seleccionar un tipo de documento destino para el traspaso");
                return;
            }

            if (!Lineas_Marcadas_Para_Traspaso(false)) // se le pasa false, para que comprobre si se han seleccionado líneas que no sean visibles
            {
                this.DialogResult = mostrarMensajeExclamativo("No se han seleccionado líneas para traspasar");
                return;
            }

            // The second pass with true fails when the only marked lines are blank ones.
            if (!Lineas_Marcadas_Para_Traspaso(true))
            {
                this.DialogResult = mostrarMensajeExclamativo("No se pueden traspasar sólo líneas en blanco");
                return;
            }

            // Applies only to a sales albaran destination when the wc_cajatpv variable is
            // non-blank; the CREDITO column of CONFTPV for the current wc_empresa must then be
            // true.
            if (_TipoDocDestino == eTipoDocumento.AlbaranVenta && ewradioAlbaran.Checked && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
            {
                if (!Convert.ToBoolean(DB.SQLValor("CONFTPV", "EMPRESA", EW_GLOBAL._GetVariable("wc_empresa").ToString(), "CREDITO", "TPV")))
                {
                    this.DialogResult = mostrarMensajeExclamativo("Para poder traspasar a albarán debe tener activada la opción de ‘Permitir generar albaranes y facturas’ de la configuración de TPV.");
                    return;
                }
            }

            
            // Unlike the other checks, this one sets DialogResult to None directly after its own
            // message box, keeping the dialog open.
            if (this.ContieneSeriesDuplicadas())
            {
                 this._MessageBox("Se han detectado asignaciones duplicadas de series. Revise el detalle de las líneas.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                 this.DialogResult = DialogResult.None;
                 return;
            }           

            String cMsgError = "";
            // cMsgError is filled by reference with the text to show when a mandatory field is
            // missing.
            Boolean lCampoObligatorioRellenado = Revisar_Datos_Obligatorios(ref cMsgError);

            if (!lCampoObligatorioRellenado)
            {
                this.DialogResult = mostrarMensajeExclamativo(cMsgError);

                // The options panel is opened only when it is hidden and the form is either not
                // converting to a sale or already has a customer code.
                var bConvertirEnVenta = !_lConvertirEnVenta || !string.IsNullOrWhiteSpace(this.txtCliente._Codigo);                

                if (!this.ewtabcontrol1.Visible && bConvertirEnVenta)
                    this.btOpciones.PerformClick();
                return;
            }

            // Suscribirse al observer de miniprogress
            if (this._Documento is IProgresoObservable<ProgresoProceso>)
                this._Documento.Subscribe(this);

            // Se gestionan los excedentes
            GestionarExcedentes();

            // Se llama a los métodos que van a realizar PARA TODOS los documentos destino   
            AjustarDatosTraspaso();

            // The button stays disabled while the transfer runs so that a second click cannot
            // start another one.
            this.btDocAceptar1.Enabled = false;
            switch (_TipoDocumentoGeneral)
            {
                case eTipoDocumentoGeneral.Ventas:
                    cTipo = Ejecutar_Traspaso_Ventas();
                    break;
                case eTipoDocumentoGeneral.Compras:
                    cTipo = Ejecutar_Traspaso_Compras();
                    break;
            }
            this.btDocAceptar1.Enabled = true;

            // Desuscribirse del observer de miniprogress
            if (this._Documento is IProgresoObservable<ProgresoProceso>)
                this._Documento.UnSubscribe(this);           

            // An empty result means nothing was generated, so the else branch keeps the form open.
            if (!string.IsNullOrEmpty(cTipo))
            {
                // The confirmation is skipped only when converting to a sale while WL_LINCOCL is
                // true.
                if (!_lConvertirEnVenta || !Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LINCOCL")))
                {
                    string cNumero = string.Empty;
                    string cSerie = string.Empty;
                    string cMensaje2 = "";

                    switch (_TipoDocumentoGeneral)
                    {
                        // PARA LOS DOCUMENTOS VENTA  
                        case eTipoDocumentoGeneral.Ventas:
                            // The sales result holds the series in its first two characters and
                            // the number from index 3 on, skipping one separator; for example
                            // "AB-000123" gives series "AB" and number "000123".
                            cNumero = cTipo.Substring(3);
                            cSerie = cTipo.Substring(0, 2);
                            cNumero = cNumero.Trim();

                            // An empty ewtxtNumAlb means a new document was generated; otherwise
                            // an existing one was updated.
                            if (String.IsNullOrEmpty(ewtxtNumAlb.Text))
                                cMensaje2 = "Se ha generado ";
                            else
                                cMensaje2 = "Se ha actualizado ";
                            // The series part is left out of the message when the series is blank.
                            cMensaje2 += _cTipoDocDestino + ((!String.IsNullOrWhiteSpace(cSerie)) ? (" serie: " + cSerie + " ") : "") + " número: " + cNumero.Trim();
                            break;

                        // PARA LOS DOCUMENTOS COMPRA ALBARAN de PROVEEDOR 
                        case eTipoDocumentoGeneral.Compras:

                            if (_TipoDocDestino == eTipoDocumento.AlbaranCompra)
                            {
                                // The purchase albaran result starts with the supplier account of
                                // _lnLenCuenta characters, then one separator, then the number;
                                // with _lnLenCuenta 4, "4000 A12" gives supplier "4000" and number
                                // "A12".
                                cMensaje2 = "Se ha generado " +
                                            _cTipoDocDestino +
                                            " número: " +
                                            cTipo.Substring(_lnLenCuenta + 1).Trim() + " del proveedor " +
                                            cTipo.Substring(0,
                                                            _lnLenCuenta);
                            }
                            else
                            {
                                // Other purchase destinations show the whole result string as the
                                // number.
                                cMensaje2 = "Se ha generado " +
                                            _cTipoDocDestino +
                                            " número: " +
                                            cTipo;
                            }
                            break;
                    }
                    mostrarMensajeInformativo(cMensaje2);

                    // Si esta activa la opción de Presentar, presentamos el documento creado.
                    if (this.chkOpPresentar.Checked)
                        this.Presentar_Documento_Destino(cTipo);
                }
            }
            else
            {
                // None stops the dialog from closing, so the user can correct the data and accept
                // again.
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        #endregion
    }

    #endregion
}
