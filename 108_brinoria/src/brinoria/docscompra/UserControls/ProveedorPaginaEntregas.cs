using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.objetos.UserControls;
using brinoria.formul.UserControls;
using brinoria.usuario;

namespace brinoria.docscompra.UserControls
{
    public partial class ProveedorPaginaEntregas : PaginaManteBase, ITabMante
    {
        #region Vars,...
        /// <summary>
        /// Control de la divisa del proveedor.
        /// </summary>
        private bool _lDivisaCompras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));

        #endregion

        #region Propiedades...
        public Proveedor _oProveedor
        {
            get
            {
                return (Proveedor)_ewMante;
            }
        }

        public string _Proveedor
        {
            get
            {
                return _ewMante._Codigo;
            }
        }
        #endregion

        #region Constructors...

        public ProveedorPaginaEntregas()
        {
            InitializeComponent();
        }

        public ProveedorPaginaEntregas(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                this.eventosControles();
                this._ewMante = toProveedor;
                _oForm = loForm;
                constructorVarios();
            }
        }


        #endregion

        #region Métodos...

        private void constructorVarios()
        {

            // On screens 900 pixels tall or less the grid panel and grid both shrink by the same
            // 70 pixels so the totals panel below stays visible; changing one without the other
            // would clip the grid.
            if(Screen.PrimaryScreen.Bounds.Height <= 900) // Si la resolución vertical es menor o igual a 900, para que no salga
            {
                ewpanelGridEntregas.Height -= 70; //Bajamos de tamaño los paneles, para adaptarlos a pantalla
                mtgEntregas.Height -= 70; // del grid de Entregas y Cuenta
            }

            var oEntregasProveedor = _oProveedor._TRelEntregas;

            //Pide el grid al user control
            if (oEntregasProveedor._Grid == null)
            {
                oEntregasProveedor._Grid = mtgEntregas;
            }

            //Configuramos los anchos de las columnas del grid de Entregas y cuenta
            mtgEntregas._Grid.Columns["_Fecha"].Width = 85;
            mtgEntregas._Grid.Columns["_Concepto"].Width = 200;
            mtgEntregas._Grid.Columns["_TipoIva"].Width = 35;
            // Concepto takes the remaining width, so its fixed width of 200 only acts as the
            // starting value.
            mtgEntregas._Grid.Columns["_Concepto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mtgEntregas._Grid.Columns["_Moneda"].Width = 0;
            mtgEntregas._Grid.Columns["_Moneda"].Visible = false;
            mtgEntregas._Grid.Columns["_Entrega"].Width = 100;
            mtgEntregas._Grid.Columns["_Liquidado"].Width = 100;
            // The account column is sized from the account digit count times the font size, e.g. 9
            // digits at 9.5 points gives 85 pixels after conversion; it is not touched in Torbetro
            // mode.
            if (!_lTorbetro)
            {
                mtgEntregas._Grid.Columns["_Cuenta"].Width = Convert.ToInt16(_lnDigitos * mtgEntregas._Grid.Font.Size);
            }
            mtgEntregas._Grid.Columns["_Factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            mtgEntregas._Grid.Columns["_N_Factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

        }

        protected override void eventosControles()
        {
            mtgEntregas._Grid.RowPrePaint += mtgEntregas_Grid_RowPrePaint;
            mtgEntregas._Grid.CellValueChanged += mtgEntregas_CellValueChanged;
            mtgEntregas._Row_Delete_Before += mtgEntregas__Row_Delete_Before;
            mtgEntregas._Row_Delete_After += mtgEntregas__Row_Delete_After;
            mtgEntregas._Row_New_Before += mtgEntregas__Row_New_Before;
            //Primer paso
            ewbtFacturarEntrega.Click += menuEntregasFacturarEntrega;
            // Segundo Paso
            ewbtAsentarEntrega.Click += menuEntregasAsentarEntrega_Click;
        }

        void mtgEntregas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = true;

            // Comprobamos si tiene la divisa activada y además si tiene la divisa puesta
            if (_lDivisaCompras && !string.IsNullOrWhiteSpace(((Proveedor)_ewMante)._Moneda) && EW_GLOBAL._Moneda._Codigo != ((Proveedor)_ewMante)._Moneda)
            {
                DialogResult ol = FUNCTIONS._MessageBox("El proveedor tiene marcado la divisa " + Divisa._ObtenerNombreDivisa(((Proveedor)_ewMante)._Moneda)
                                                        + " y está realizando una entrega a cuenta. El importe de esta entrega a cuenta es en " + EW_GLOBAL._Moneda._Nombre + " (moneda de la empresa). ¿Desea continuar añadiendo la entrega a cuenta?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                tlOk = (ol == DialogResult.Yes);
            }
        }

        /// <summary>
        /// Valida y en caso de que tenga asientos, borra el asiento de la entrega a cuenta.
        /// </summary>
        /// <param name="tlOk"></param>
        private void mtgEntregas__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            bool llasientospendientesdeborrar = false;
            string lcMsgBorrar = string.Empty;
            // With an empty grid nothing is checked and tlOk keeps whatever value the caller
            // passed in.
            if (mtgEntregas._Grid.Rows.Count > 0)
            {

                if (tlOk)
                {
                    // Either of these special options blocks deletion outright, before any posting
                    // or usage check runs.
                    if (Usuario._This._Opcesp("M001") || Usuario._This._Opcesp("0074"))
                    {
                        FUNCTIONS._MessageBox("No tiene derechos para borrar una factura de venta." + Environment.NewLine + "Por favor consulte con su supervisor.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        tlOk = false;
                        return;
                    }
                }

                var loEntregasProveedor = _oProveedor._TRelEntregas;
                var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[tdgvRowDelete.Index].DataBoundItem;

                string lcFactura = loEntrega._N_Factura;
                DateTime ldfecha = Convert.ToDateTime(loEntrega._Fecha);

                string lcAsiento = loEntrega._Asi;

                //Control de si la entrega a cuenta está siendo empleada por otra factura
                if (!loEntregasProveedor._CanDeleteEntrega(loEntrega))
                {
                    if (!string.IsNullOrWhiteSpace(loEntregasProveedor._Error_Message))
                    {
                        FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                        loEntregasProveedor._Error_Message = "";
                    }

                    tlOk = false;
                }

                // Postings are offered for deletion only when the advance has an entry and that
                // entry does not belong to a previous year; entries from an earlier year are left
                // alone.
                if (tlOk && !string.IsNullOrWhiteSpace(lcAsiento) && !loEntrega.EsContablilizadoEjercicioAnterior())
                {
                    //Control del usuario si desea borrar los asientos o no
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone")))
                    { //Si no es Torbetro ni standalone
                        lcMsgBorrar = "La entrega está contabilizada." + Environment.NewLine + "¿Desea borrar los asientos y la previsión de la entrega?";
                    }
                    else
                    { //Si es Torbetro o standalone
                        lcMsgBorrar = "La entrega está cobrada." + Environment.NewLine + "¿Desea borrar la previsión de la entrega?";
                    }
                    // The default result passed here is OK, not Yes, so only an explicit Yes sets
                    // the flag; any other answer leaves the postings in place.
                    llasientospendientesdeborrar = (FUNCTIONS._MessageBox(lcMsgBorrar, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.Yes);
                }

                //Si todo está validado como correcto
                if (tlOk & llasientospendientesdeborrar)
                {
                    var loAsiento = new Asientos(loEntrega._Asi);
                    DateTime fecha = loAsiento._Fecha;
                    // The payment forecast is looked up by company, supplier code and invoice,
                    // with the year taken from the journal entry's date rather than from the
                    // advance's own date, so the entry must load for the lookup to land in the
                    // right year.
                    var loPrevision = new PrevisionPago(loEntrega._Empresa, loEntrega._Codigo, loEntrega._Factura, 1, 0, fecha.Year);
                    // A forecast that already has its own posting means the payment side was
                    // booked; deleting the advance first would leave that posting without its
                    // source, so deletion is refused until it is removed.
                    if (!string.IsNullOrWhiteSpace(loPrevision._Asi))
                    {
                        lcMsgBorrar = "Antes de borrar la entrega debe borrar el asiento de la parte del pago";
                        FUNCTIONS._MessageBox(lcMsgBorrar, "Entrega a cuenta");
                        tlOk = false;
                    }

                    // When _DeleteEntrega fails tlOk is set to false, so the grid does not go on
                    // with its own delete; any message it left is shown.
                    if (tlOk && !loEntregasProveedor._DeleteEntrega(loEntrega))
                    {
                        tlOk = false;
                        if (!string.IsNullOrWhiteSpace(loEntregasProveedor._Error_Message))
                        {
                            FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                            loEntregasProveedor._Error_Message = string.Empty;
                        }
                        return;
                    }

                }
                else if (tlOk && !string.IsNullOrWhiteSpace(loEntrega._Guid_Ori))
                {
                    // A carried-over advance (one with an origin guid) updates the settled amount
                    // in the previous year with zero returned before the row disappears here.
                    decimal lnDevuelto = 0;
                    loEntrega.lActualizarLiquidadoEjercicioAnterior(lnDevuelto);
                }
            }
        }

        /// <summary>
        /// Recarga el importe total de las entregas y el control
        /// </summary>
        private void mtgEntregas__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            refreshTotalesEntregas();
        }


        private void mtgEntregas_Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            Color loColorReturn;
            ewgrid loewgridEntregas = mtgEntregas._Grid;

            var loEntrega = (EntregasFactura.Entrega)loewgridEntregas.Rows[e.RowIndex].DataBoundItem;

            // The colour order mirrors the legend under the grid: carried over to another year
            // wins over everything, then no posting (red), then posted but nothing settled
            // (yellow), then white.
            if (loEntrega.TraspasadoASiguienteEjercicio())
            {
                loColorReturn = Color.FromArgb(239, 103, 0); //Naranja
            }
            else
            {
                if (string.IsNullOrWhiteSpace(loEntrega._Asi))
                {
                    loColorReturn = Color.FromArgb(255, 185, 185); //Rojo
                }
                else if (loEntrega._Liquidado == 0.0M)
                {
                    loColorReturn = Color.FromArgb(255, 255, 184); //Amarillo
                }
                else
                {
                    loColorReturn = Color.FromArgb(255, 255, 255); //Blanco
                }
            }

            // The back colour is only assigned when it differs, because setting a row style forces
            // a repaint and this handler runs on every row paint.
            if (loColorReturn != loewgridEntregas.Rows[e.RowIndex].DefaultCellStyle.BackColor)
            {
                loewgridEntregas.Rows[e.RowIndex].DefaultCellStyle.BackColor = loColorReturn;
            }
        }

        /// <summary>
        /// Evento guardar fila o guardar celda.
        /// Recalcula los totales de las entregas cuando cambia el importe entregado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgEntregas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var loGrid = (ewgrid)sender;
            //Si la celda actual que cambiamos el valor es la del nombre del campo (_Entrega)
            if (loGrid.CurrentCell.OwningColumn.Name == "_Entrega")
            {
                refreshTotalesEntregas();
            }
        }

        /// <summary>
        /// Refresca los campos de total de entregas, total de liquidado y total disponible.
        /// </summary>
        private void refreshTotalesEntregas()
        {
            var loEntregasProveedor = _oProveedor._TRelEntregas;

            //Primer total de entregas
            decimal lnTotalEntregas = 0.0M;

            //Total de liquidado
            decimal lnTotalLiquidado = 0.0M;

            // Disponible is paid minus settled, e.g. 1,000.00 paid and 250.00 settled shows
            // 750.00; with no advances all three show zero in the amount mask.
            if (loEntregasProveedor._Items.Count > 0)
            {
                lnTotalEntregas = loEntregasProveedor._Items.Sum(x => x._Entrega);
                lnTotalLiquidado = loEntregasProveedor._Items.Sum(x => x._Liquidado);
            }

            //Asignamos los importes al total de entregas
            ewtxtboxEntregasTotal.Text = lnTotalEntregas.ToString(_oMascaraImport._Mascara_Net);

            //Asignamos los importes al total liquidado
            ewtxtboxEntregasTotalLiquidado.Text = lnTotalLiquidado.ToString(_oMascaraImport._Mascara_Net);

            //Asignamos los importes al total disponible
            ewtxtboxEntregasTotalDisponible.Text = (lnTotalEntregas - lnTotalLiquidado).ToString(_oMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Opción que muestra un pop up para facturar la entrega seleccionada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuEntregasFacturarEntrega(object sender, EventArgs e)
        {
            // The invoicing step comes first; posting is the second step and is validated
            // separately by _AsentarValidarEntrega.
            if (!menuEntregasValidar())
            {
                return;
            }

            var loEntregasProveedor = _oProveedor._TRelEntregas;
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            
            if (!loEntregasProveedor._FacturarValidarEntrega(loEntrega))
            {
                FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                loEntregasProveedor._Error_Message = string.Empty;
                return;
            }

            //Abrimos el form para preguntar por la fecha de la factura
            var loFormFechaFacturaCompra = new frmFechaFacturaCompra();
            loFormFechaFacturaCompra._Proveedor = loEntrega._Codigo;
            loFormFechaFacturaCompra._ShowDialog();

            //Si el usuario ha seleccionado la opción facturar del form
            if (loFormFechaFacturaCompra.DialogResult == DialogResult.OK)
            {
                //Post fecha
                if (loEntregasProveedor._FacturarEntrega(loEntrega, loFormFechaFacturaCompra._EntregaFacturaImpresion))
                {
                    // A print type of zero means no printing was chosen in the date dialog.
                    if (loFormFechaFacturaCompra._EntregaFacturaImpresion._TipoImpresion > 0)
                    {
                        loEntregasProveedor._Print(loEntrega, loFormFechaFacturaCompra._EntregaFacturaImpresion._TipoImpresion);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(loEntregasProveedor._Error_Message))
                {
                    FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                    loEntregasProveedor._Error_Message = string.Empty;
                }
            }
        }

        /// <summary>
        /// Opción que muestra un pop up con un combo para asentar la entrega a cobrar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuEntregasAsentarEntrega_Click(object sender, EventArgs e)
        {
            if (!menuEntregasValidar())
            {
                return;
            }

            var loEntregasProveedor = _oProveedor._TRelEntregas;
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            

            if (!loEntregasProveedor._AsentarValidarEntrega(loEntrega))
            {
                FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                loEntregasProveedor._Error_Message = string.Empty;
                return;
            }

            //Creamos un nuevo formulario para elegir la fecha y el banco
            var loFormFechaBanco = new frmFechaBanco();

            //Ponemos como banco el de pago del proveedor por defecto si tiene
            string lcBanqueSeleccionado = ((Proveedor)_ewMante)._FactBanco.Trim();
            if (!string.IsNullOrWhiteSpace(lcBanqueSeleccionado))
            {
                loFormFechaBanco._Banco = lcBanqueSeleccionado;
            }

            loFormFechaBanco._ShowDialog();

            //Si el usuario en el formulario ha seleccionado la opción aceptar
            if (loFormFechaBanco.DialogResult == DialogResult.OK)
            {
                //Post fecha
                DateTime lFecha = DateTime.Now.Date;
                if (loFormFechaBanco._Fecha != null)
                {
                    lFecha = Convert.ToDateTime(loFormFechaBanco._Fecha);
                }

                if (!loEntregasProveedor._AsentarEntrega(loEntrega, lFecha, loFormFechaBanco._Banco) && !string.IsNullOrWhiteSpace(loEntregasProveedor._Error_Message))
                {
                    FUNCTIONS._MessageBox(loEntregasProveedor._Error_Message, "Entrega a cuenta");
                    loEntregasProveedor._Error_Message = string.Empty;
                }
            }
        }

        /// <summary>
        /// Valida los datos del proveedor y de la entrega que ha seleccionado en el grid.
        /// </summary>
        /// <returns></returns>
        private bool menuEntregasValidar(string tcMensaje = "")
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                FUNCTIONS._MessageBox("Debe estar situado en la ficha de un proveedor concreto para activar esta opción.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (mtgEntregas._Grid.CurrentRow == null)
            {
                string lcMensaje;
                if (string.IsNullOrWhiteSpace(tcMensaje))
                {
                    lcMensaje = "Debe estar situado sobre una entrega a cuenta para activar esta opción.";
                }
                else
                {
                    lcMensaje = tcMensaje;
                }

                FUNCTIONS._MessageBox(lcMensaje, "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bloquea los controles de la página
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            //Bloqueamos la escritura de los grids
            mtgEntregas._ReadOnly = llReadOnlyPaginas;

            //Preguntamos si hay form con nivel de acceso completo y se está mostrando un registro
            bool lActivarOpcionesAsentarFacturar = _oForm != null && _oForm._NivelAcceso == _TiposAccesosPantalla.Completo && _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro;

            ewbtFacturarEntrega.Enabled = lActivarOpcionesAsentarFacturar;
            ewbtAsentarEntrega.Enabled = lActivarOpcionesAsentarFacturar;

            ewtxtboxEntregasTotal.ReadOnly = true;
            ewtxtboxEntregasTotalLiquidado.ReadOnly = true;
            ewtxtboxEntregasTotalDisponible.ReadOnly = true;
        }

        /// <summary>
        /// Bindea los grids de la página
        /// </summary>
        public override void _Binding()
        {
            var loEntregasProveedor = _oProveedor._TRelEntregas;

            refreshTotalesEntregas();
        }

        /// <summary>
        /// Retorna un objeto de la página que se le pidan
        /// </summary>
        /// <param name="tcNombreDato"></param>
        /// <returns></returns>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        public void _MenuEntregasImprimirFactura()
        {

            if (!menuEntregasValidar("Seleccione una línea de entrega para imprimir la entrega."))
            {
                return;
            }

            //Campos para poder imprimir
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            var loEntregasProveedor = _oProveedor._TRelEntregas;
            // Si no esta facturada mostramos el aviso
            if (string.IsNullOrWhiteSpace(loEntrega._Factura))
            {
                FUNCTIONS._MessageBox("Seleccione una línea de entrega facturada para imprimir la entrega.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Advances invoiced in a previous year must be printed, viewed or posted from that
            // year, so these options stop here.
            if (loEntrega.EsFacturadoEjercicioAnterior())
            {
                FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." +
                            Environment.NewLine + Environment.NewLine +
                            "Ejecute esta opción en dicho ejercicio.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Imprimimos la factura en modo previ.
            loEntregasProveedor._Print(loEntrega, 1);
        }

        public void _MenuEntregasVerFactura()
        {
            //Primer paso validamos si tenemos entregas o no.
            if (!menuEntregasValidar("Seleccione una línea de entrega facturada para ver la factura de la entrega."))
            {
                return;
            }
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            //Segundo ir al pendiente, si no tenemos mostramos el mensaje correspondiente.
            if (loEntrega != null )
            {
                if (!string.IsNullOrWhiteSpace(loEntrega._N_Factura))
                {
                    //Tercer paso llamar a la factura
                    var loNavegarFactura = new btNavegarFactura(eTipoDocumentoGeneral.Compras, loEntrega._N_Factura, "", loEntrega._Codigo);
                    loNavegarFactura.PerformClick();
                }
                else
                {
                    FUNCTIONS._MessageBox("Esta línea no pertenece a una entrega de albarán facturado.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }

        public void _MenuEntregasVerPrevision()
        {
            //Primer paso validamos que tengamos entregas
            if (!menuEntregasValidar("Seleccione una línea de entrega facturada para ver la previsión de la factura."))
            {
                return;
            }
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;

            if (loEntrega != null )
            {
                if (loEntrega.EsFacturadoEjercicioAnterior())
                {
                    FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." +
                            Environment.NewLine + Environment.NewLine +
                            "Ejecute esta opción en dicho ejercicio.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrWhiteSpace(loEntrega._Factura))
                {
                    // A forecast is only shown when the entry number is not zero; otherwise
                    // nothing happens and no message appears.
                    if (FUNCTIONS._Numero_Asiento(loEntrega._Asi) != 0)
                    {
                        var loAsiento = new Asientos(loEntrega._Asi);
                        DateTime fecha = loAsiento._Fecha;
                        var loPrevision = new PrevisionPago(loEntrega._Empresa, loEntrega._Codigo, loEntrega._Factura, 1, 0, fecha.Year);
                        loPrevision._Show();
                    }
                }
                else {
                    // A row with a delivery note but no invoice is not an advance of its own,
                    // hence the different message.
                    if (string.IsNullOrWhiteSpace(loEntrega._Albaran))
                    {
                        FUNCTIONS._MessageBox("Esta entrega no está facturada.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Esta línea no es una entrega.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        public void _MenuEntregasVerAsiento()
        {
            //Primer paso validamos que tengamos entregas
            if (!menuEntregasValidar("Seleccione una línea de entrega facturada para ver el asiento de la factura."))
            {
                return;
            }
            var loEntrega = (EntregasFactura.Entrega)mtgEntregas._Grid.Rows[mtgEntregas._Grid.CurrentRow.Index].DataBoundItem;
            //Segundo buscamos el asiento
            //Si no lo encuentra que muestre el msg correspondiente.
            if (loEntrega != null)
            {
                if (loEntrega.EsFacturadoEjercicioAnterior())
                {
                    FUNCTIONS._MessageBox("Entrega a cuenta creada en ejercicio anterior ." +
                            Environment.NewLine + Environment.NewLine +
                            "Ejecute esta opción en dicho ejercicio.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (string.IsNullOrWhiteSpace(loEntrega._Asi))
                {
                    if(string.IsNullOrWhiteSpace(loEntrega._Albaran))
                    {
                        FUNCTIONS._MessageBox("Esta entrega no está contabilizada.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Esta línea no es una entrega.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    var loAsiento = new Asientos(loEntrega._Asi);
                    // An entry code that no longer resolves loads with a number of zero or less.
                    if (loAsiento._Numero <= 0)
                    {
                        FUNCTIONS._MessageBox("No se ha podido localizar el asiento.", "Entrega a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    //Llamamos a la aparición del asiento.
                    loAsiento._Show();
                }
            }
        }

        #endregion
    }
}
