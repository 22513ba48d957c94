using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.UserControls;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.interficies;


namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        public override void _AddonsAddCustomObject(System.Windows.Forms.Control toControl)
        {
            // Integración F2000 - S70: Añadimos manager para ewTabControlAddOnsManager
            if (toControl is IUserControlFacturarAlbaranVenta)
                this.ewTabImpr.AddUserControl(toControl as IAddOnsUserControl);
            else
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlFacturarAlbaranVenta");
        }

        private void frmImpAlb_Shown(object sender, System.EventArgs e)
        {
            //Comprobamos la Inicialización de variables.
            if (!chRectificativa.Visible)
                chRectificativa.Checked = false;
            if (!chSolicitarFactura.Visible || !chSolicitarFactura.Enabled)
                chSolicitarFactura.Checked = false;

            _Resize(this._nTipoImpresion);

            chContabilizarFactura.CheckedChanged += new EventHandler(chContabilizarFactura_CheckeChanged);
            this.txtIdioma._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtIdioma__Codigo_Cambiado);
            // Integración F2000 - S70: Estamos modificando el tabPage "Datos de Facturación (y los 2 demás tabPages)
            this.ewCkRepetir.CheckedChanged += new System.EventHandler(this.ewCkRepetir_CheckedChanged);
            this.chPresentaPrevis.CheckedChanged += new System.EventHandler(this.chPresentaPrevis_CheckedChanged);
            this.chContabilizarCobro.CheckedChanged += new System.EventHandler(this.chContabilizarCobro_CheckedChanged);
            this.ewComboActionAfter.SelectedValueChanged += new System.EventHandler(this.EwComboActionAfter_SelectedValueChanged);
            this.chImprimirFactura.CheckedChanged += new EventHandler(this.chImprimirFactura_CheckedChanged);
            this.chImprimirCabecera.CheckedChanged += new System.EventHandler(this.chImprimirCabecera_CheckedChanged);
            this.cmbImprimirAgrupado.SelectedIndexChanged += new System.EventHandler(this.cmbImprimirAgrupado_SelectedIndexChanged);
            this.chImprimirAgrupado.CheckedChanged += new System.EventHandler(this.chImprimirAgrupado_CheckedChanged);
            this.chFormatoTicket.CheckedChanged += new System.EventHandler(this.chFormatoTicket_CheckedChanged);
            this.chValorado.CheckedChanged += new System.EventHandler(this.chValorado_CheckedChanged);
            this.chDesglosarIva.CheckedChanged += new System.EventHandler(this.chDesglosarIva_CheckedChanged);
            this.printTemplateSelector._CodigoCambiado += new PrintTemplateSelectorBase.Delegar_Codigo_Cambiado(this.printTemplateSelector__CodigoCambiado);
            this.printTemplateSelector._CodigoIdiomaCambiado += new PrintTemplateSelectorBase.Delegar_CodigoIdioma_Cambiado(this.printTemplateSelector__CodigoIdiomaCambiado);
            this.cmbOrdenar.SelectedIndexChanged += new System.EventHandler(this.cmbOrdenar_SelectedIndexChanged);
            this.ewTabImpr.SelectedIndexChanged += new System.EventHandler(this.ewTabImpr_SelectedIndexChanged);

            _CheckNombreBoton();
            chImprimirFactura_CheckedChanged(this.chImprimirFactura, null);

            revisarOpcionesIncompatibles();
        }

        private void revisarOpcionesIncompatibles() {
            if (!string.IsNullOrWhiteSpace(_cFactura) && _bContabilizada) {
                if (this.chContabilizarCobro.Checked) {
                    this.chContabilizarCobro.Checked = false;
                }
                if (this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta) {
                    if (this.chPresentaPrevis.Checked) {
                        this.chPresentaPrevis.Checked = false;
                    }
                    if (this.chContabilizarFactura.Checked) {
                        this.chContabilizarFactura.Checked = false; // La factura ya está contabilizada.
                    }
                }
                else if (this._Documento._TipoDocumento == eTipoDocumento.Factura) {
                    if (!this.chContabilizarFactura.Checked) {
                        this.chContabilizarFactura.Checked = true;
                    }
                }
            }
            else {
                if (this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta && !_bContabilizada) {
                    this.ewCkRepetir.Checked = false;
                }
            }
        }
        //Redimensionamos los campos
        private void _Resize(int tnTipo) //Metodo   para ajustar el tamaño de las ventana.
        {
            switch (tnTipo)
            {
                case 0:
                case 1:

					int nHeight = this._TipoImpresion == brinoria.enumerations.ImpresionNormalMultiple.Multiple ? 580 : 450; //Variable para el tamaño de las ventana.

                    if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
                        nHeight -= 20;

                    if (this.chImprimirSeriesAlb.Visible)
                        nHeight = nHeight + this.chImprimirSeriesAlb.Height;
                    if (this.chImprimirLotesAlb.Visible)
                        nHeight = nHeight + this.chImprimirLotesAlb.Height;

                    if (this.chImprimirCuentaDesencriptada.Visible)
                        nHeight = nHeight + this.chImprimirCuentaDesencriptada.Height; 

                    this.Height = nHeight;

                    // Integración F2000 - S70 (se invierte la posición: ya no es más grande el tab que la cabecera)
                    this.ewTabImpr.Location = new System.Drawing.Point(-4, -25);
                    this.ewTabImpr.SelectedTab = this.ewTabDatosFacturacion;
                    break;

                case 2:
					int nHeight2 = 610; //Variable para el tamaño de las ventana.

					if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
						nHeight2 -= 20;

                    if (this._oPanelCotizacion.Visible)
                        nHeight2 = nHeight2 + this._oPanelCotizacion.Height + 5;

                    if (this.ewTabImpr.TabPages.Contains(this.ewTabDatosRectificativas) || this.ewTabImpr.TabPages.Contains(this.ewTabDatosContabilizacion))
                        if (_oPanelCotizacion.Visible) nHeight2 = nHeight2 + 50; else nHeight2 = nHeight2 + 70;

                    if (this.cmbTipoImpresion.Visible)
                        nHeight2 = nHeight2 + 50;

                    if (this.ewCkImprimirMarcaCopia.Visible)
                        nHeight2 = nHeight2 + this.ewCkImprimirMarcaCopia.Height + 5;

                    if (this.chFormatoTicket.Visible)
                        nHeight2 = nHeight2 + this.chFormatoTicket.Height + 5;

                    if (chImprimirSeriesFac.Visible)
                        nHeight2 = nHeight2 + chImprimirSeriesFac.Height + 5;

                    if (chImprimirLotesFac.Visible)
                        nHeight2 = nHeight2 + chImprimirLotesFac.Height + 5;

                    if (chImprimirCuentaDesencriptadaFac.Visible)
                        nHeight2 = nHeight2 + chImprimirCuentaDesencriptadaFac.Height + 5;

                    this.Height = nHeight2;

                    // Integración F2000 - S70 (se invierte la posición: ya no es más pequeño el tab que la cabecera)
                    this.ewTabImpr.Location = new System.Drawing.Point(-4, 0);
                    break;
            }

            this._oFlowBotones.BringToFront();
            this.Refresh();
        }
        #region F2000 - S70 eventos
        private void BtBorrarDatosRectificativa_Click(object sender, EventArgs e) {
            if (this._MessageBox("¿Seguro que desea borrar los datos de rectificativa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                this.datosFacturaRectificativaImp._Borrar(true);
        }

        private void BtBorrarDatosContabilizacion_OnClickInvalidate(ewbutton toButton, ref bool tlCancel) {
            tlCancel = false;
            if (this._MessageBox("¿Seguro que desea borrar los datos de contabilización?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                this.datosFacturaContabilizacionImp._Borrar(true);
            else
                tlCancel = true;
        }

        private void EwTabImpr_Selecting(object sender, TabControlCancelEventArgs e) {
            var tabPage = e.TabPage;
            if (tabPage != null) {
                if (tabPage.Name == this.ewTabDatosRectificativas.Name && !this._TabRectificativasEnabled && !this._ConfigUserOptionsEditing) {
                    this._MessageBox("Para poder introducir datos de rectificativa puede:" + Environment.NewLine + Environment.NewLine + "- Activar la opción 'Trabajar con series de factura' en la empresa y seleccionar una serie con la marca de rectificativa en esta pantalla." + Environment.NewLine + "- Sin activar la opción 'Trabajar con series de factura', marcar el check 'Factura rectificativa' en esta pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                }
                else if ((tabPage.Name == this.ewTabDatosRectificativas.Name || tabPage.Name == this.ewTabDatosContabilizacion.Name) && (!this.ewCkRepetir.Checked && !this.chContabilizarFactura.Checked)) {
                    this._MessageBox("Para poder introducir datos debe tener marcada alguna de las opciones:" + Environment.NewLine + Environment.NewLine + "-" + ewCkRepetir.Text + Environment.NewLine + "-" + chContabilizarFactura.Text + Environment.NewLine + Environment.NewLine + "Los datos introducidos no se actualizarán si no hay alguna de estas dos opciones activas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                }
            }
        }

        private void ewTabImpr_SelectedIndexChanged(object sender, EventArgs e) {
            switch (ewTabImpr.SelectedTab.Name) {
                case "ewTabDatosFacturacion":
                    this.btBorrarDatosContabilizacion.Visible = false;
                    this.btBorrarDatosRectificativa.Visible = false;
                    break;
                case "ewTabDatosContabilizacion":
                    this.btBorrarDatosRectificativa.Visible = false;
                    this.MostrarBotonBarraInferior(this.btBorrarDatosContabilizacion);
                    break;
                case "ewTabDatosRectificativas":
                    this.btBorrarDatosContabilizacion.Visible = false;
                    this.MostrarBotonBarraInferior(this.btBorrarDatosRectificativa);
                    break;
            }
            this.AcceptButton = ewTabImpr.SelectedTab.Name == "ewTabDatosFacturacion" ? this.btDocAceptar1 : null;
        }
        protected void MostrarBotonBarraInferior(ewbutton toBoton) {
            toBoton.Parent = this;
            toBoton.Location = new System.Drawing.Point(12, this._oFlowBotones.Top + 8);
            toBoton.Visible = true;
            toBoton.BringToFront();
        }
        #endregion
    }
}
