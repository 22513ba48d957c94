/*
 * Runs the transfer dialog's startup and its response to the user picking a destination document
 * type. OnShown attaches the event handlers, sizes the grid, sets the initial focus and customer,
 * and may pre-mark units when sales stock control applies, then sets _lCargaCompleta. Each
 * destination radio button sets _TipoDocDestino, _cTipoDocDestino and _lEsDevolucion, then calls
 * AdaptacionPorCambioDocumentoDestino. That method adjusts the screen and may reset grid rows when
 * the installation flags and a change in stock control call for it. Check boxes are toggled
 * through helpers that detach their CheckedChanged handler, and Enter/Leave pairs keep the old
 * value in Tag to detect edits.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.db;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using brinoria.@global;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario encargado de la gestión del traspaso
    /// de una documento origen a un documento destino.
    /// La clase base es solamente un contenedor de controles compartidos por los distintos
    /// documentos de venta y de compra
    /// </summary>
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<ProgresoProceso>
    {
        /// <summary>
        /// Evento al cargar el formulario
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Calls the base first, so subscribers to the Shown event run before the handlers
            // below are attached and the grid is sized.
            base.OnShown(e);

            _SuscripcionEventos();

            _DimensionarGrid();

            // The barcode box gets focus only when the configuration does not transfer all units
            // by default.
            if (!_ConfTraspaso._Valor_Control_TraspasarTodasUnidades)
            {
                ewTxtCodigoBarrass.Focus();
            }

            if (_lConvertirEnVenta)
            {
                // The origin document is cast to a purchase delivery note, so this branch needs
                // _oDocumento to be of that type or the cast throws; it takes the first line that
                // has a non-blank customer.
                ewDocCompraLinALBARAN ln = ((ewDocCompraALBARAN)_oDocumento)._Lineas.ToList().Find(lin => !string.IsNullOrWhiteSpace(lin._Cliente));

                // List.Find returns null when no line has a customer, so the customer field is
                // left as it was in that case.
                if (ln != null && !string.IsNullOrWhiteSpace(ln._Cliente))
                    txtCliente._Codigo = ln._Cliente;
            }

            // Si es un documento de venta y no se ha informado el cliente
            // dar el focus al campo de informar el cliente
            if (EsUnDocumentoDeVenta())
            {
                // This runs after the barcode focus above, so a sales document with no customer
                // ends with focus on the customer field instead.
                if (string.IsNullOrWhiteSpace(txtCliente._Codigo))
                {
                    txtCliente.Focus();
                }
            }

            // All four conditions must hold: a sales document, the stock restriction flag set, no
            // lots module, and a destination of a sales type with stock control.
            if (EsUnDocumentoDeVenta() && NoSePermiteVenderSiNoHayStock() && !InstalacionConLotes() && elDocumentoDestinoEsDeVentaConControlDeStock())
            {
                // The current check state is saved so it can be restored after _MarcarUnidades
                // runs. MarcarChkUnidades checks the box without firing its event, so
                // _MarcarUnidades runs while the box reads checked. If the box was unchecked
                // before, it is unchecked again silently and keeps the state it had when the form
                // was shown.
                bool llMarcarDelFrom = chkUnidades.Checked;
                MarcarChkUnidades();
                _MarcarUnidades();
                if (chkUnidades.Checked != llMarcarDelFrom)
                {
                    DesmarcarChkUnidades();
                }
            }
            // _lCargaCompleta is set only after every step above, so it is false during the whole
            // loading sequence.
            ConfigurarControlesDivisa();
            _lCargaCompleta = true;
        }

        #region Suscripción de eventos

        /// <summary>
        /// Attaches the form's handlers; it is called once from OnShown.
        /// </summary>
        private void _SuscripcionEventos()
        {
            // When the program is not running as an executable, the method returns here: no
            // handlers are attached and ewdate1 gets no interval.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            // SizeChanged
            this.SizeChanged += new EventHandler(frmTraspaso_SizeChanged);

            // ewbutton1_Click
            btOpciones.Click += new EventHandler(ewbutton1_Click);

            // Codigo_Cambiado
            this.txtCliente._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente_CodigoCambiado);

            // Enter
            txtSerieDestino.Enter += new EventHandler(txtSerieDestino_Enter);

            // Leave
            txtSerieDestino.Leave += new EventHandler(txtSerieDestino_Leave);

            // CheckedChanged
            ewradioDevolucionDeposito.CheckedChanged += new EventHandler(ewradioDevolucionDeposito_CheckedChanged);
            // Each destination radio button also calls Bloquear_Controles on Click, in addition to
            // its own CheckedChanged handler.
            ewradioDevolucionDeposito.Click += new System.EventHandler(this.Bloquear_Controles);

            // CheckedChanged
            ewradioPedido.CheckedChanged += new EventHandler(ewradioPedido_CheckedChanged);
            ewradioPedido.Click += new System.EventHandler(this.Bloquear_Controles);

            // CheckedChanged
            ewradioDeposito.CheckedChanged += new EventHandler(ewradioDeposito_CheckedChanged);
            ewradioDeposito.Click += new System.EventHandler(this.Bloquear_Controles);

            ewtxtNumAlb.Enter += new EventHandler(ewtxtNumAlb_Enter);
            ewtxtNumAlb.Leave += new EventHandler(ewtxtNumAlb_Leave);


            // CheckedChanged
            ewradioAlbaran.CheckedChanged += new EventHandler(ewradioAlbaran_CheckedChanged);
            ewradioAlbaran.Click += new System.EventHandler(this.Bloquear_Controles);

            // CheckedChanged
            ewradioTicket.CheckedChanged += new EventHandler(ewradioTicket_CheckedChanged);
            ewradioTicket.Click += new System.EventHandler(this.Bloquear_Controles);


            chTraspasarPortes.CheckedChanged += new System.EventHandler(chTraspasarPortes_CheckedChanged);

            // Click
            btConsultarAsignacion.Click += new EventHandler(btConsultarAsignacion_Click);

            //Leave
            ewTxtCodigoBarrass.Leave += new System.EventHandler(ewTxtCodigoBarrass_Leave);

            // CellContentClick
            ewgridDetalle.CellContentClick += new DataGridViewCellEventHandler(ewgridDetalle_CellContentClick);

            //CellDoubleClick
            ewgridDetalle.CellContentDoubleClick += new DataGridViewCellEventHandler(ewgridDetalle_CellContentDoubleClick);

            //KeyUp
            ewgridDetalle.KeyUp += new KeyEventHandler(ewgridDetalle_KeyUp);
            // The cell click handler is attached through this helper rather than directly here.
            _ReasignarEventoCellClick();

            //CellValidating
            ewgridDetalle.CellValidating += new DataGridViewCellValidatingEventHandler(ewgridDetalle_CellValidating);

            //Formatear al entrar
            ewgridDetalle.CellFormatting += new DataGridViewCellFormattingEventHandler(ewgridDetalle_CellFormatting);

            // CheckedChanged
            chkUnidades.CheckedChanged += new EventHandler(chkUnidades_CheckedChanged);

            //Check Comentarios
            chkComentarios.CheckedChanged += new System.EventHandler(this.chkComentarios_CheckedChanged);

            //FC2518
            chkUdsAlmacen.CheckedChanged += new System.EventHandler(this.chkUdsAlmacen_CheckedChanged);

            txtAlmacenStock._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtAlmacenStock__Codigo_Cambiado);

            // Almacén
            txtAlmacen1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtAlmacen1__Codigo_Cambiado);

            //Intervalo de fechas para el control del ewdate1
            ewdate1._Intervalo_Ejercicio = true;
            // The global period bounds are unboxed to DateTime. A null or non-date value throws
            // here, and that stops the rest of the subscription.
            ewdate1._FechaIniIntervalo = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            ewdate1._FechaFinIntervalo = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");
            // ValueChanged is attached only after the interval is set, so setting the interval
            // cannot trigger the handler.
            ewdate1.ValueChanged += new System.EventHandler(this.Ewdate1_ValueChanged);
        }

        private void Ewdate1_ValueChanged(object sender, EventArgs e)
        {
            //Modificar el campo de la fecha de alta cuando se haga el SetFecha
            if (_oTraspaso != null)
            {
                // Keeps the transfer object's date in step with the picker whenever that object
                // exists.
                _oTraspaso.SetFechaTraspaso(ewdate1.Value);
            }

            //Comprobar si al cambiar la fecha, el usuario ha escrito otro año, y en ese caso emular la acción de saltar con TAB del 
            //ewdate, con ello el año se mostraría en 4 dígitos
            DateTime cDate = ewdate1.Value;
            int nAno = cDate.Year;

            // If the year differs from the control's previous value, a TAB key press is sent so
            // the control shows the year in four digits. SendWait waits for the key to be
            // processed, and it moves focus to the next control.
            if (!nAno.Equals(Convert.ToDateTime(ewdate1._OldValue).Year))
            {
                System.Windows.Forms.SendKeys.SendWait("{TAB}");
            }
        }


        private void TxtAlmacen1__Codigo_Cambiado()
        {
            //Si el origen es un presupuesto, al cambiar el almacén se vuelve a evaluar
            //el documento destino partiendo de un tipo indeterminado
            if (_TipoDocOrigen == eTipoDocumento.PresupuestoVenta)
            {
                // Indeterminado is passed as the previous type, so the stock-control comparison is
                // made against that value rather than the destination chosen before.
                _Cambiar_Tipo_Documento_Destino(eTipoDocumento.Indeterminado);
            }
        }

        #endregion

        #region Eventos

        private void frmTraspaso_SizeChanged(object sender, System.EventArgs e)
        {
            // When the form is maximized, the tab control is shown and the title panel shrinks by
            // its height. _llVisibleForzado records that this handler forced it visible.
            if (this.WindowState == FormWindowState.Maximized)
            {
                if (!ewtabcontrol1.Visible)
                {
                    ewtabcontrol1.Visible = true;
                    // The panel height taken here is given back in the else branch, so the two
                    // branches keep the layout symmetric.
                    this.ewPanelTituloLin.Height -= ewtabcontrol1.Height;
                    this.btOpciones.Image = brinoria.images.Properties.Resources.collapse_16;
                    _llVisibleForzado = true;
                }
            }
            else
            {
                // On leaving the maximized state, the tab control is hidden again only if this
                // handler forced it visible; a tab control opened in another way stays as it is.
                if (_llVisibleForzado)
                {
                    ewtabcontrol1.Visible = false;
                    this.ewPanelTituloLin.Height += ewtabcontrol1.Height;
                    this.btOpciones.Image = brinoria.images.Properties.Resources.expand_16;
                    _llVisibleForzado = false;
                }

                // Every change to a non-maximized size re-centres the form and enables the options
                // button.
                this.CenterToScreen();
                this.btOpciones.Enabled = true;
            }

            // The grid is resized on every size change, whichever branch ran.
            _DimensionarGrid();
        }

        private void ewradioTicket_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                // Both arms of the conditional give Ticket, so the destination is Ticket for sales
                // and purchases alike.
                _TipoDocDestino = _TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas || _lConvertirEnVenta ? eTipoDocumento.Ticket : eTipoDocumento.Ticket;
                _cTipoDocDestino = "ticket";
                _lEsDevolucion = false;
                AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);
            }
        }

        private void ewradioAlbaran_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                // A purchase document being converted to a sale also gets a sales delivery note.
                // The deposit and order handlers look only at EsUnDocumentoDeVenta.
                _TipoDocDestino = _TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas || _lConvertirEnVenta ? eTipoDocumento.AlbaranVenta : eTipoDocumento.AlbaranCompra;
                _cTipoDocDestino = "albarán";
                _lEsDevolucion = false;
                AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);
            }
        }

        /// <summary>
        /// True only when the installation flags require it and stock control differs between the
        /// two types.
        /// </summary>
        private bool evaluarReinicioDeGridNecesario(eTipoDocumento teTipoDocAnt, eTipoDocumento teTipoDocNuevo)
        {
            return evaluarReinicioDeGridNecesario_PorFlags() && evaluarReinicioDeGridNecesario_PorControlStockDocumento(teTipoDocAnt, teTipoDocNuevo);
        }

        private bool evaluarReinicioDeGridNecesario_PorFlags()
        {
            // True for a sale under the stock restriction, or whenever lots or series are enabled
            // in the installation.
            return (EsUnDocumentoDeVenta() && NoSePermiteVenderSiNoHayStock()) || InstalacionConLotes() || IntalacionConSeries();
        }

        private bool evaluarReinicioDeGridNecesario_PorControlStockDocumento(eTipoDocumento teTipoDocAnt, eTipoDocumento teTipoDocNuevo)
        {
            // A type counts as stock-controlled if it is either a sales or a purchase type with
            // stock control.
            bool lbTipoAntesControlaStk = elTipoDeDocumentoEsVentaConControlDeStock(teTipoDocAnt) || elTipoDeDocumentoEsCompraConControlDeStock(teTipoDocAnt);

            bool lbTipoNuevoControlaStk = elTipoDeDocumentoEsVentaConControlDeStock(teTipoDocNuevo) || elTipoDeDocumentoEsCompraConControlDeStock(teTipoDocNuevo);

            // True when exactly one of the two types controls stock. If the old type controls
            // stock and the new one does not, it returns true; if both or neither do, it returns
            // false.
            return !(lbTipoAntesControlaStk == lbTipoNuevoControlaStk);
        }

        private void _Cambiar_Tipo_Documento_Destino(eTipoDocumento leTipoDocAnt)
        {
            if (evaluarReinicioDeGridNecesario_PorFlags())
            {
                //solo es necesario reiniciar grid si el control de stock del nuevo tipoDoc difiere del anterior
                if (evaluarReinicioDeGridNecesario_PorControlStockDocumento(leTipoDocAnt, _TipoDocDestino))
                {
                    // Both check states are read before Reiniciar_Grid, because the reset unmarks
                    // the rows and the states could not be recovered afterwards.
                    bool lbTraspasarTodasLasUnidades = this.estaMarcadoTraspasarTodasLasUnidades();
                    bool lbTraspasarTodoslosComentario = this.estaMarcadoTraspasarTodasLosComentarios();

                    Reiniciar_Grid();

                    //se le envia el valor requerido a la marca del CheckBox
                    // de Unidades o de Unidades Almacén porque dependiendo de la configuración de Stocks
                    // sólo se muestra uno u otro

                    //esto nos garantiza que lo que tenemos marcados/desmarcado en el formulario nos hace 
                    // mantener la config del formulario
                    MarcadoCheckBoxControlUnidades(false);
                    // The box was cleared just above, so it ends checked only when it was checked
                    // before the reset, and then the units are marked again.
                    if (lbTraspasarTodasLasUnidades)
                    {
                        MarcadoCheckBoxControlUnidades(true);
                        _MarcarUnidades();
                    }
                    if (lbTraspasarTodoslosComentario)
                    {
                        _MarcarComentarios();
                    }
                }

                // For deposit destinations, a further pass runs even when no reset took place, as
                // long as the installation flags hold.
                if (_TipoDocDestino == eTipoDocumento.DepositoCompra || _TipoDocDestino == eTipoDocumento.DepositoVenta)
                {
                    for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
                    {
                        if (!FilaServida(i) || _EsComentario(i))
                        {
                            if (_Es_Linea_Extendida(i))
                            {
                                // Extended lines that are not fully served, or are comments, with
                                // fewer than 0.1 units become editable and are unmarked. For
                                // example, 0.05 units is unmarked and 0.1 is kept. A null cell
                                // converts to 0 and so counts as below the limit.
                                if (Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, i].Value) < (decimal)0.1)
                                {
                                    ewgridDetalle.Rows[i].ReadOnly = false;
                                    _Marcar_Fila(i, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the lots module flag from the lots configuration object held in the globals; the
        /// cast requires that object to be a LotesConfig.
        /// </summary>
        private bool InstalacionConLotes()
        {
            //FC3104
            //Se comprueba que este seleccionado el lote en la configuracione de lotes
            return ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesConfig"))._ModuloLotes;
        }

        private bool IntalacionConSeries()
        {
            // Convert.ToBoolean turns a null global into false, so a missing variable reads as no
            // series.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
        }

        private bool EsUnDocumentoDeVenta()
        {
            return _TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas;
        }

        private bool NoSePermiteVenderSiNoHayStock()
        {
            // Reads the installation stock flag; true means the code treats selling without stock
            // as not allowed.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
        }

        /// <summary>
        /// Only one unit check box is acted on. The warehouse-units box wins when it is visible and
        /// enabled; otherwise the plain units box is used; if neither is usable, nothing changes.
        /// </summary>
        private void MarcadoCheckBoxControlUnidades(bool tlValorParaChecked)
        {
            //la configuración de Stocks a nivel de Instalación
            //si esta habilitado pintar un check con las unidades devueltas disponibles en almacén
            if (chkUdsAlmacen.Visible && chkUdsAlmacen.Enabled)
            {
                if (tlValorParaChecked)
                {
                    MarcarChkUdsAlmacen();
                }
                else
                {
                    DesmarcarChkUdsAlmacen();
                }
            }
            else if (chkUnidades.Visible && chkUnidades.Enabled)
            {
                if (tlValorParaChecked)
                {
                    MarcarChkUnidades();
                }
                else
                {
                    DesmarcarChkUnidades();
                }
            }
        }

        /// <summary>
        /// The handler is detached around the assignment so that unchecking runs no event logic.
        /// When the box is already unchecked, nothing is done.
        /// </summary>
        private void DesmarcarChkUnidades()
        {
            //Se desmarca sin que se lance el evento
            if (chkUnidades.Checked)
            {
                //desmarcar sin evento
                chkUnidades.CheckedChanged -= chkUnidades_CheckedChanged;
                chkUnidades.Checked = false;

                chkUnidades.CheckedChanged += chkUnidades_CheckedChanged;
            }

        }

        /// <summary>
        /// Uses the same silent pattern as DesmarcarChkUnidades, for the warehouse-units box.
        /// </summary>
        private void DesmarcarChkUdsAlmacen()
        {
            //Se desmarca sin que se lance el evento
            if (chkUdsAlmacen.Checked)
            {
                //desmarcar sin evento
                chkUdsAlmacen.CheckedChanged -= chkUdsAlmacen_CheckedChanged;
                chkUdsAlmacen.Checked = false;

                chkUdsAlmacen.CheckedChanged += chkUdsAlmacen_CheckedChanged;
            }

        }

        /// <summary>
        /// Checks the box silently and does nothing if it is already checked.
        /// </summary>
        private void MarcarChkUnidades()
        {
            //Se marca sin que se lance el evento
            if (!chkUnidades.Checked)
            {
                //marcar sin evento
                chkUnidades.CheckedChanged -= chkUnidades_CheckedChanged;
                chkUnidades.Checked = true;

                chkUnidades.CheckedChanged += chkUnidades_CheckedChanged;
            }

        }

        /// <summary>
        /// Checks the warehouse-units box silently and does nothing if it is already checked.
        /// </summary>
        private void MarcarChkUdsAlmacen()
        {
            //Se marca sin que se lance el evento
            if (!chkUdsAlmacen.Checked)
            {
                //marcar sin evento
                chkUdsAlmacen.CheckedChanged -= chkUdsAlmacen_CheckedChanged;
                chkUdsAlmacen.Checked = true;

                chkUdsAlmacen.CheckedChanged += chkUdsAlmacen_CheckedChanged;
            }

        }

        /// <summary>
        /// Does the same as DesmarcarChkUdsAlmacen: it unchecks the warehouse-units box without
        /// firing its event.
        /// </summary>
        private void DesmarcarChkUnidadesAlmacen()
        {

            //Se desmarca sin que se lance el evento
            if (chkUdsAlmacen.Checked)
            {
                //desmarcar sin evento
                chkUdsAlmacen.CheckedChanged -= chkUdsAlmacen_CheckedChanged;
                chkUdsAlmacen.Checked = false;

                chkUdsAlmacen.CheckedChanged += chkUdsAlmacen_CheckedChanged;
            }

        }

        /// <summary>
        /// The pending-reset flag is computed first, from the previous and new destination types,
        /// before the screen settings and titles change. After that, the grid is adjusted from the
        /// previous type.
        /// </summary>
        private void AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teTipoConfigurador)
        {
            //comprobamos si habrá necesidad de reiniciar el grid por el cambio de tipo de documento destino
            this.reinicioGridPendiente = evaluarReinicioDeGridNecesario(tipoDocDestinoAnterior, _TipoDocDestino);

            Ajustes_Generales_A_Pantalla(teTipoConfigurador);

            // The configurator value's name is passed trimmed and in lower case, for example
            // "devoluciondeposito".
            Adaptar_Titulos_Documento_Destino(teTipoConfigurador.ToString().Trim().ToLower());

            _Cambiar_Tipo_Documento_Destino(tipoDocDestinoAnterior);
        }

        private void ewradioDeposito_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                eTipoDocumento leTipoDocDestinoDeposito = EsUnDocumentoDeVenta() ? eTipoDocumento.DepositoVenta : eTipoDocumento.DepositoCompra;

                // When the origin document refuses a transfer to a deposit, the selection falls
                // back to a delivery note.
                if (!_oDocumento._Validar_Traspaso_A(leTipoDocDestinoDeposito))
                {
                    ((ewradiobutton)sender).Checked = false;
                    // Setting this radio button fires its CheckedChanged handler, which applies
                    // the delivery note destination through the same adaptation path.
                    this.ewradioAlbaran.Checked = true;
                }
                else
                {
                    _TipoDocDestino = leTipoDocDestinoDeposito;
                    _cTipoDocDestino = "depósito";
                    _lEsDevolucion = false;
                    AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.deposito);
                }
            }
        }

        private void ewradioDevolucionDeposito_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                // Uses the same deposit types as ewradioDeposito, but sets _lEsDevolucion and
                // skips the transfer validation.
                _TipoDocDestino = EsUnDocumentoDeVenta() ? eTipoDocumento.DepositoVenta : eTipoDocumento.DepositoCompra;
                _cTipoDocDestino = "devolución depósito";
                _lEsDevolucion = true;
                AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito);
            }
        }

        private void ewradioPedido_CheckedChanged(object sender, EventArgs e)
        {
            if (((ewradiobutton)sender).Checked)
            {
                // Order destinations follow only the sales/purchase nature of the document, not
                // _lConvertirEnVenta.
                _TipoDocDestino = EsUnDocumentoDeVenta() ? eTipoDocumento.PedidoVenta : eTipoDocumento.PedidoCompra;
                _cTipoDocDestino = "pedido";
                _lEsDevolucion = false;
                AdaptacionPorCambioDocumentoDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido);
            }
        }

        /// <summary>
        /// Makes every row that is not fully served, and every comment, editable and unmarked.
        /// Fully served lines that are not comments are left as they are. The pending-reset flag is
        /// then cleared.
        /// </summary>
        private void Reiniciar_Grid()
        {
            for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
            {
                if (!FilaServida(i) || _EsComentario(i))
                {
                    ewgridDetalle.Rows[i].ReadOnly = false;
                    _Marcar_Fila(i, false);
                }
            }
            this.reinicioGridPendiente = false;
        }

        private bool FilaServida(int tnIndexFila)
        {
            // A row is served when its units equal its served units. For example, 5 and 5 counts
            // as served, while 5 and 3 does not. Null cells convert to 0, so a row with both empty
            // counts as served.
            return Convert.ToDecimal(ewgridDetalle[_nIndexColUnidades, tnIndexFila].Value) == Convert.ToDecimal(ewgridDetalle[_nIndexColServidas, tnIndexFila].Value);
        }

        private void ewtxtNumAlb_Enter(object sender, EventArgs e)
        {
            ewtextbox lcControl = (ewtextbox)sender;
            // Keeps the text on entry so that Leave can tell whether the number was edited.
            lcControl.Tag = lcControl.Text;
        }

        private void ewtxtNumAlb_Leave(object sender, EventArgs e)
        {
            //Se compara el número de documento por si se ha modificado
            if ((ewtxtNumAlb.Text != Convert.ToString(ewtxtNumAlb.Tag)) && !_Comprobar_Numero())
            {
                ewtxtNumAlb.Text = new string(' ', 10);
            }
        }

        private void txtSerieDestino_Enter(object sender, EventArgs e)
        {
            // Keeps the series code on entry for the comparison on Leave.
            this.txtSerieDestino.Tag = this.txtSerieDestino._Codigo;
        }

        private void txtSerieDestino_Leave(object sender, EventArgs e)
        {
            // A changed series that fails the number check blanks the document number, not the
            // series field.
            if (this.txtSerieDestino._Codigo != Convert.ToString(this.txtSerieDestino.Tag) && !_Comprobar_Numero())
            {
                ewtxtNumAlb.Text = new string(' ', 10);
            }
        }

        #endregion
    }

}
