namespace brinoria.docsven
{
    partial class frmImpAlb
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpAlb));
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.nudCopias = new brinoria.objetos.ewnumericupdown();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.tlpFactura = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelFechaFactura = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.dtFecha = new brinoria.objetos.ewdate();
            this.lblRepeticion = new brinoria.objetos.ewlabel();
            this.ewpanelFechaOperacion = new brinoria.objetos.ewpanel();
            this.ewlabelFechaOperacion = new brinoria.objetos.ewlabel();
            this.ewdateFechaOperacion = new brinoria.objetos.ewdate();
            this._oPanelCotizacion = new brinoria.objetos.ewpanel();
            this._oDivisaDocumentos = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.lblCotizacion = new brinoria.objetos.ewlabel();
            this.ewPanelRepetir = new brinoria.objetos.ewpanel();
            this.ewCkRepetir = new brinoria.objetos.ewcheckbox();
            this.chContabilizarFactura = new brinoria.objetos.ewcheckbox();
            this.chRectificativa = new brinoria.objetos.ewcheckbox();
            this.chPresentaPrevis = new brinoria.objetos.ewcheckbox();
            this.chContabilizarCobro = new brinoria.objetos.ewcheckbox();
            this.chVencimPorOperacion = new brinoria.objetos.ewcheckbox();
            this.chSolicitarFactura = new brinoria.objetos.ewcheckbox();
            this.chFacturaElectronicaDoc = new brinoria.docsven.UserControls.chFacturaElectronicaDoc();
            this.ewpanelEnvioSageConnect = new brinoria.objetos.ewpanel();
            this.ewlblEnvioSageConnect = new brinoria.objetos.ewlabel();
            this.ewcmbEnvioSageConnect = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloTipoImpresion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelActionAfer = new brinoria.objetos.ewpanel();
            this.ewAccionImpresion = new brinoria.objetos.ewlabel();
            this.ewComboActionAfter = new brinoria.objetos.ewcombobox();
            this.chImprimirFactura = new brinoria.objetos.ewcheckbox();
            this.chImprimirCabecera = new brinoria.objetos.ewcheckbox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.cmbImprimirAgrupado = new brinoria.objetos.ewcombobox();
            this.chImprimirAgrupado = new brinoria.objetos.ewcheckbox();
            this.ewCkImprimirMarcaCopia = new brinoria.objetos.ewcheckbox();
            this.chFormatoTicket = new brinoria.objetos.ewcheckbox();
            this.chImprimirSeriesFac = new brinoria.objetos.ewcheckbox();
            this.chImprimirLotesFac = new brinoria.objetos.ewcheckbox();
            this.chImprimirCuentaDesencriptadaFac = new brinoria.objetos.ewcheckbox();
            this.ewtablelayoutpanelserie = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelSerie = new brinoria.objetos.ewlabel();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.tlpAlbaran = new brinoria.objetos.ewtablelayoutpanel();
            this.chImprimirCuentaDesencriptada = new brinoria.objetos.ewcheckbox();
            this.chImprimirLotesAlb = new brinoria.objetos.ewcheckbox();
            this.chImprimirSeriesAlb = new brinoria.objetos.ewcheckbox();
            this.chValorado = new brinoria.objetos.ewcheckbox();
            this.chAgruparArticulo = new brinoria.objetos.ewcheckbox();
            this.chDesglosarIva = new brinoria.objetos.ewcheckbox();
            this.cmbTipoImpresion = new brinoria.objetos.ewcombobox();
            this.chImprimirSeries = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelSelectorPlantilla = new brinoria.objetos.ewpanel();
            this.printTemplateSelector = new brinoria.ewbase.UserControls.PrintTemplateSelector();
            this.ewPanelIdioma = new brinoria.objetos.ewpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.cmbOrdenar = new brinoria.objetos.ewcombobox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtImpresora1 = new brinoria.txtbox.UserControls.txtImpresora();
            this.ewImpresionMasivaMail = new brinoria.formul.UserControls.OpcionesImpresionMasivaAcciones();
            this.ewPanelDatosFacturacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTableOpcionesMultiple = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloOpcionesMultiple = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelImpresionMasiva = new brinoria.objetos.ewpanel();
            this.ewcontextFacturar = new brinoria.objetos.ewcontextmenustrip(this.components);
            this.ewTabImpr = new brinoria.objetos.ewTabControlAddOnsManager();
            this.ewTabDatosFacturacion = new brinoria.objetos.ewTabPage();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewTabDatosContabilizacion = new brinoria.objetos.ewTabPage();
            this.btBorrarDatosContabilizacion = new brinoria.objetos.ewbutton();
            this.datosFacturaContabilizacionImp = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacion();
            this.ewTabDatosRectificativas = new brinoria.objetos.ewTabPage();
            this.ewpanelRecti = new brinoria.objetos.ewpanel();
            this.btBorrarDatosRectificativa = new brinoria.objetos.ewbutton();
            this.datosFacturaRectificativaImp = new brinoria.contabilidad.UserControls.DatosFacturaRectificativa();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this.tlpFactura.SuspendLayout();
            this.ewPanelFechaFactura.SuspendLayout();
            this.ewpanelFechaOperacion.SuspendLayout();
            this._oPanelCotizacion.SuspendLayout();
            this.ewPanelRepetir.SuspendLayout();
            this.ewpanelEnvioSageConnect.SuspendLayout();
            this.ewPanelTituloTipoImpresion.SuspendLayout();
            this.ewPanelActionAfer.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanelserie.SuspendLayout();
            this.tlpAlbaran.SuspendLayout();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelSelectorPlantilla.SuspendLayout();
            this.ewPanelIdioma.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelDatosFacturacion._Panel.SuspendLayout();
            this.ewPanelDatosFacturacion.SuspendLayout();
            this.ewTableOpcionesMultiple.SuspendLayout();
            this.ewPanelTituloOpcionesMultiple.SuspendLayout();
            this.ewTabImpr.SuspendLayout();
            this.ewTabDatosFacturacion.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewTabDatosContabilizacion.SuspendLayout();
            this.ewTabDatosRectificativas.SuspendLayout();
            this.ewpanelRecti.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(7, 13);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(67, 16);
            this.ewlabel3.TabIndex = 3;
            this.ewlabel3.Text = "Nº copias:";
            // 
            // nudCopias
            // 
            this.nudCopias._DescripcionError = "";
            this.nudCopias._DescripcionOpcional = null;
            this.nudCopias._EditMode = false;
            this.nudCopias._ErrorValidation = false;
            this.nudCopias._EsOpcionalConfigUser = false;
            this.nudCopias._PermitirConfigUser = true;
            this.nudCopias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102,132,148);
            this.nudCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199,56,79);
            this.nudCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0,130,0);
            this.nudCopias._ReadOnly = false;
            this.nudCopias._SelectOnEntry = false;
            this.nudCopias._Tooltip = "";
            this.nudCopias._UsuarioPermiteConfigUser = false;
            this.nudCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudCopias.Location = new System.Drawing.Point(76, 10);
            this.nudCopias.Name = "nudCopias";
            this.nudCopias.Size = new System.Drawing.Size(52, 22);
            this.nudCopias.TabIndex = 4;
            this.nudCopias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudCopias.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 149;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "CODIGO";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIdioma._ColumnasMultiLine")));
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._DescripcionOpcional = null;
            this.txtIdioma._EditMode = false;
            this.txtIdioma._EsOpcionalConfigUser = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma._UsuarioPermiteConfigUser = false;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(65, 10);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(152, 25);
            this.txtIdioma.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(7, 15);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(49, 16);
            this.ewlabel2.TabIndex = 1;
            this.ewlabel2.Text = "Idioma:";
            // 
            // tlpFactura
            // 
            this.tlpFactura.ColumnCount = 1;
            this.tlpFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 366F));
            this.tlpFactura.Controls.Add(this.ewPanelFechaFactura, 0, 0);
            this.tlpFactura.Controls.Add(this.ewpanelFechaOperacion, 0, 1);
            this.tlpFactura.Controls.Add(this._oPanelCotizacion, 0, 3);
            this.tlpFactura.Controls.Add(this.ewPanelRepetir, 0, 4);
            this.tlpFactura.Controls.Add(this.chContabilizarFactura, 0, 5);
            this.tlpFactura.Controls.Add(this.chRectificativa, 0, 6);
            this.tlpFactura.Controls.Add(this.chPresentaPrevis, 0, 7);
            this.tlpFactura.Controls.Add(this.chContabilizarCobro, 0, 8);
            this.tlpFactura.Controls.Add(this.chVencimPorOperacion, 0, 9);
            this.tlpFactura.Controls.Add(this.chSolicitarFactura, 0, 10);
            this.tlpFactura.Controls.Add(this.chFacturaElectronicaDoc, 0, 11);
            this.tlpFactura.Controls.Add(this.ewpanelEnvioSageConnect, 0, 12);
            this.tlpFactura.Controls.Add(this.ewPanelTituloTipoImpresion, 0, 13);
            this.tlpFactura.Controls.Add(this.ewPanelActionAfer, 0, 14);
            this.tlpFactura.Controls.Add(this.chImprimirCabecera, 0, 15);
            this.tlpFactura.Controls.Add(this.ewpanel2, 0, 16);
            this.tlpFactura.Controls.Add(this.ewCkImprimirMarcaCopia, 0, 17);
            this.tlpFactura.Controls.Add(this.chFormatoTicket, 0, 18);
            this.tlpFactura.Controls.Add(this.chImprimirSeriesFac, 0, 19);
            this.tlpFactura.Controls.Add(this.chImprimirLotesFac, 0, 20);
            this.tlpFactura.Controls.Add(this.chImprimirCuentaDesencriptadaFac, 0, 21);
            this.tlpFactura.Controls.Add(this.ewtablelayoutpanelserie, 0, 2);
            this.tlpFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tlpFactura.Location = new System.Drawing.Point(252, 55);
            this.tlpFactura.Name = "tlpFactura";
            this.tlpFactura.RowCount = 23;
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactura.Size = new System.Drawing.Size(366, 487);
            this.tlpFactura.TabIndex = 2;
            // 
            // ewPanelFechaFactura
            // 
            this.ewPanelFechaFactura.Controls.Add(this.ewlabel1);
            this.ewPanelFechaFactura.Controls.Add(this.dtFecha);
            this.ewPanelFechaFactura.Controls.Add(this.lblRepeticion);
            this.ewPanelFechaFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFechaFactura.Location = new System.Drawing.Point(3, 3);
            this.ewPanelFechaFactura.Name = "ewPanelFechaFactura";
            this.ewPanelFechaFactura.Size = new System.Drawing.Size(360, 26);
            this.ewPanelFechaFactura.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel1.Location = new System.Drawing.Point(-3, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(90, 16);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Fecha factura:";
            // 
            // dtFecha
            // 
            this.dtFecha._ErrorValidation = false;
            this.dtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.dtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.dtFecha._Intervalo_Ejercicio = false;
            this.dtFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.dtFecha.Checked = false;
            this.dtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.dtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtFecha.Location = new System.Drawing.Point(108, 3);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Size = new System.Drawing.Size(104, 22);
            this.dtFecha.TabIndex = 1;
            this.dtFecha.Value = new System.DateTime(2020, 5, 28, 9, 6, 15, 735);
            // 
            // lblRepeticion
            // 
            this.lblRepeticion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRepeticion.AutoSize = true;
            this.lblRepeticion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRepeticion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRepeticion.Location = new System.Drawing.Point(210, 6);
            this.lblRepeticion.Name = "lblRepeticion";
            this.lblRepeticion.Size = new System.Drawing.Size(83, 16);
            this.lblRepeticion.TabIndex = 1;
            this.lblRepeticion.Text = "(Repetición)";
            this.lblRepeticion.Visible = false;
            // 
            // ewpanelFechaOperacion
            // 
            this.ewpanelFechaOperacion.Controls.Add(this.ewlabelFechaOperacion);
            this.ewpanelFechaOperacion.Controls.Add(this.ewdateFechaOperacion);
            this.ewpanelFechaOperacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaOperacion.Location = new System.Drawing.Point(3, 35);
            this.ewpanelFechaOperacion.Name = "ewpanelFechaOperacion";
            this.ewpanelFechaOperacion.Size = new System.Drawing.Size(360, 26);
            this.ewpanelFechaOperacion.TabIndex = 1;
            // 
            // ewlabelFechaOperacion
            // 
            this.ewlabelFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFechaOperacion.AutoSize = true;
            this.ewlabelFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaOperacion.Location = new System.Drawing.Point(-3, 6);
            this.ewlabelFechaOperacion.Name = "ewlabelFechaOperacion";
            this.ewlabelFechaOperacion.Size = new System.Drawing.Size(107, 16);
            this.ewlabelFechaOperacion.TabIndex = 0;
            this.ewlabelFechaOperacion.Text = "Fecha operación:";
            // 
            // ewdateFechaOperacion
            // 
            this.ewdateFechaOperacion._ErrorValidation = false;
            this.ewdateFechaOperacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOperacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOperacion._Intervalo_Ejercicio = false;
            this.ewdateFechaOperacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateFechaOperacion.Checked = false;
            this.ewdateFechaOperacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaOperacion.Location = new System.Drawing.Point(108, 3);
            this.ewdateFechaOperacion.Name = "ewdateFechaOperacion";
            this.ewdateFechaOperacion.Size = new System.Drawing.Size(104, 22);
            this.ewdateFechaOperacion.TabIndex = 1;
            this.ewdateFechaOperacion.Value = new System.DateTime(2020, 5, 28, 9, 6, 15, 735);
            // 
            // _oPanelCotizacion
            // 
            this._oPanelCotizacion.AutoSize = true;
            this._oPanelCotizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCotizacion.Controls.Add(this._oDivisaDocumentos);
            this._oPanelCotizacion.Controls.Add(this.lblCotizacion);
            this._oPanelCotizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCotizacion.Location = new System.Drawing.Point(0, 98);
            this._oPanelCotizacion.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelCotizacion.Name = "_oPanelCotizacion";
            this._oPanelCotizacion.Size = new System.Drawing.Size(363, 38);
            this._oPanelCotizacion.TabIndex = 2;
            // 
            // _oDivisaDocumentos
            // 
            this._oDivisaDocumentos._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this._oDivisaDocumentos._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this._oDivisaDocumentos._Browser_Condicion = "";
            this._oDivisaDocumentos._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._oDivisaDocumentos._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this._oDivisaDocumentos._DescripcionError = null;
            this._oDivisaDocumentos._DescripcionOpcional = "";
            this._oDivisaDocumentos._Divisa = "";
            this._oDivisaDocumentos._Documento = null;
            this._oDivisaDocumentos._EditMode = false;
            this._oDivisaDocumentos._EsOpcionalConfigUser = false;
            this._oDivisaDocumentos._Fecha = new System.DateTime(2023, 7, 20, 0, 0, 0, 0);
            this._oDivisaDocumentos._Mensaje_Info_Cambio = "";
            this._oDivisaDocumentos._PermitirConfigUser = false;
            this._oDivisaDocumentos._ReadOnly = false;
            this._oDivisaDocumentos._ReadOnlybtCotiza = false;
            this._oDivisaDocumentos._ReadOnlyoCmbDivisa = true;
            this._oDivisaDocumentos._ReadOnlyoNudCotiza = false;
            this._oDivisaDocumentos._TipoCambio = ewbase.eTipoCambio.Indeterminado;
            this._oDivisaDocumentos._TooltipCambio = "";
            this._oDivisaDocumentos._UsuarioPermiteConfigUser = false;
            this._oDivisaDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oDivisaDocumentos.Location = new System.Drawing.Point(75, 4);
            this._oDivisaDocumentos.Name = "_oDivisaDocumentos";
            this._oDivisaDocumentos.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this._oDivisaDocumentos.Size = new System.Drawing.Size(285, 31);
            this._oDivisaDocumentos.TabIndex = 3;
            // 
            // lblCotizacion
            // 
            this.lblCotizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCotizacion.AutoSize = true;
            this.lblCotizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCotizacion.Location = new System.Drawing.Point(0, 9);
            this.lblCotizacion.Name = "lblCotizacion";
            this.lblCotizacion.Size = new System.Drawing.Size(75, 17);
            this.lblCotizacion.TabIndex = 0;
            this.lblCotizacion.Text = "Cotización: ";
            // 
            // ewPanelRepetir
            // 
            this.ewPanelRepetir.AutoSize = true;
            this.ewPanelRepetir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelRepetir.Controls.Add(this.ewCkRepetir);
            this.ewPanelRepetir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelRepetir.Location = new System.Drawing.Point(0, 136);
            this.ewPanelRepetir.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelRepetir.Name = "ewPanelRepetir";
            this.ewPanelRepetir.Size = new System.Drawing.Size(240, 23);
            this.ewPanelRepetir.TabIndex = 1;
            // 
            // ewCkRepetir
            // 
            this.ewCkRepetir._DescripcionError = "";
            this.ewCkRepetir._DescripcionOpcional = null;
            this.ewCkRepetir._EditMode = false;
            this.ewCkRepetir._EsOpcionalConfigUser = false;
            this.ewCkRepetir._GuardarEnSettings = false;
            this.ewCkRepetir._OpcionConfiguracion = "";
            this.ewCkRepetir._PermitirConfigUser = false;
            this.ewCkRepetir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.ewCkRepetir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.ewCkRepetir._UsuarioPermiteConfigUser = false;
            this.ewCkRepetir.AutoSize = true;
            this.ewCkRepetir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkRepetir.Location = new System.Drawing.Point(3, 0);
            this.ewCkRepetir.Name = "ewCkRepetir";
            this.ewCkRepetir.Size = new System.Drawing.Size(234, 20);
            this.ewCkRepetir.TabIndex = 14;
            this.ewCkRepetir.Text = "Repetir factura y actualizar contabilización";
            this.ewCkRepetir.UseVisualStyleBackColor = true;
            // 
            // chContabilizarFactura
            // 
            this.chContabilizarFactura._DescripcionError = "";
            this.chContabilizarFactura._DescripcionOpcional = null;
            this.chContabilizarFactura._EditMode = false;
            this.chContabilizarFactura._EsOpcionalConfigUser = false;
            this.chContabilizarFactura._GuardarEnSettings = false;
            this.chContabilizarFactura._OpcionConfiguracion = "";
            this.chContabilizarFactura._PermitirConfigUser = true;
            this.chContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chContabilizarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chContabilizarFactura._UsuarioPermiteConfigUser = false;
            this.chContabilizarFactura.AutoSize = true;
            this.chContabilizarFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chContabilizarFactura.Location = new System.Drawing.Point(3, 162);
            this.chContabilizarFactura.Name = "chContabilizarFactura";
            this.chContabilizarFactura.Size = new System.Drawing.Size(137, 20);
            this.chContabilizarFactura.TabIndex = 3;
            this.chContabilizarFactura.Text = "Contabilizar factura";
            this.chContabilizarFactura.UseVisualStyleBackColor = true;
            // 
            // chRectificativa
            // 
            this.chRectificativa._DescripcionError = "";
            this.chRectificativa._DescripcionOpcional = null;
            this.chRectificativa._EditMode = false;
            this.chRectificativa._EsOpcionalConfigUser = false;
            this.chRectificativa._GuardarEnSettings = false;
            this.chRectificativa._OpcionConfiguracion = "";
            this.chRectificativa._PermitirConfigUser = true;
            this.chRectificativa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chRectificativa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chRectificativa._UsuarioPermiteConfigUser = false;
            this.chRectificativa.AutoSize = true;
            this.chRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chRectificativa.Location = new System.Drawing.Point(3, 188);
            this.chRectificativa.Name = "chRectificativa";
            this.chRectificativa.Size = new System.Drawing.Size(138, 20);
            this.chRectificativa.TabIndex = 4;
            this.chRectificativa.Text = "Factura rectificativa";
            this.chRectificativa.UseVisualStyleBackColor = true;
            // 
            // chPresentaPrevis
            // 
            this.chPresentaPrevis._DescripcionError = "";
            this.chPresentaPrevis._DescripcionOpcional = null;
            this.chPresentaPrevis._EditMode = false;
            this.chPresentaPrevis._EsOpcionalConfigUser = false;
            this.chPresentaPrevis._GuardarEnSettings = false;
            this.chPresentaPrevis._OpcionConfiguracion = "";
            this.chPresentaPrevis._PermitirConfigUser = true;
            this.chPresentaPrevis._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chPresentaPrevis._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chPresentaPrevis._UsuarioPermiteConfigUser = false;
            this.chPresentaPrevis.AutoSize = true;
            this.chPresentaPrevis.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chPresentaPrevis.Location = new System.Drawing.Point(3, 214);
            this.chPresentaPrevis.Name = "chPresentaPrevis";
            this.chPresentaPrevis.Size = new System.Drawing.Size(150, 20);
            this.chPresentaPrevis.TabIndex = 5;
            this.chPresentaPrevis.Text = "Presentar previsiones";
            this.chPresentaPrevis.UseVisualStyleBackColor = true;
            // 
            // chContabilizarCobro
            // 
            this.chContabilizarCobro._DescripcionError = "";
            this.chContabilizarCobro._DescripcionOpcional = null;
            this.chContabilizarCobro._EditMode = false;
            this.chContabilizarCobro._EsOpcionalConfigUser = false;
            this.chContabilizarCobro._GuardarEnSettings = false;
            this.chContabilizarCobro._OpcionConfiguracion = "";
            this.chContabilizarCobro._PermitirConfigUser = true;
            this.chContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chContabilizarCobro._UsuarioPermiteConfigUser = false;
            this.chContabilizarCobro.AutoSize = true;
            this.chContabilizarCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chContabilizarCobro.Location = new System.Drawing.Point(3, 240);
            this.chContabilizarCobro.Name = "chContabilizarCobro";
            this.chContabilizarCobro.Size = new System.Drawing.Size(130, 20);
            this.chContabilizarCobro.TabIndex = 6;
            this.chContabilizarCobro.Text = "Contabilizar cobro";
            this.chContabilizarCobro.UseVisualStyleBackColor = true;
            // 
            // chVencimPorOperacion
            // 
            this.chVencimPorOperacion._DescripcionError = "";
            this.chVencimPorOperacion._DescripcionOpcional = null;
            this.chVencimPorOperacion._EditMode = false;
            this.chVencimPorOperacion._EsOpcionalConfigUser = false;
            this.chVencimPorOperacion._GuardarEnSettings = false;
            this.chVencimPorOperacion._OpcionConfiguracion = "";
            this.chVencimPorOperacion._PermitirConfigUser = true;
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chVencimPorOperacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chVencimPorOperacion._UsuarioPermiteConfigUser = false;
            this.chVencimPorOperacion.AutoSize = true;
            this.chVencimPorOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chVencimPorOperacion.Location = new System.Drawing.Point(3, 266);
            this.chVencimPorOperacion.Name = "chVencimPorOperacion";
            this.chVencimPorOperacion.Size = new System.Drawing.Size(239, 20);
            this.chVencimPorOperacion.TabIndex = 7;
            this.chVencimPorOperacion.Text = "Vencimientos por fecha de operación";
            this.chVencimPorOperacion.UseVisualStyleBackColor = true;
            // 
            // chSolicitarFactura
            // 
            this.chSolicitarFactura._DescripcionError = "";
            this.chSolicitarFactura._DescripcionOpcional = null;
            this.chSolicitarFactura._EditMode = false;
            this.chSolicitarFactura._EsOpcionalConfigUser = false;
            this.chSolicitarFactura._GuardarEnSettings = false;
            this.chSolicitarFactura._OpcionConfiguracion = "";
            this.chSolicitarFactura._PermitirConfigUser = true;
            this.chSolicitarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chSolicitarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chSolicitarFactura._UsuarioPermiteConfigUser = false;
            this.chSolicitarFactura.AutoSize = true;
            this.chSolicitarFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chSolicitarFactura.Location = new System.Drawing.Point(3, 292);
            this.chSolicitarFactura.Name = "chSolicitarFactura";
            this.chSolicitarFactura.Size = new System.Drawing.Size(181, 20);
            this.chSolicitarFactura.TabIndex = 8;
            this.chSolicitarFactura.Text = "Solicitar número de factura";
            this.chSolicitarFactura.UseVisualStyleBackColor = true;
            // 
            // chFacturaElectronicaDoc
            // 
            this.chFacturaElectronicaDoc._Activado = false;
            this.chFacturaElectronicaDoc.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chFacturaElectronicaDoc.Location = new System.Drawing.Point(0, 308);
            this.chFacturaElectronicaDoc.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chFacturaElectronicaDoc.MinimumSize = new System.Drawing.Size(0, 26);
            this.chFacturaElectronicaDoc.Name = "chFacturaElectronicaDoc";
            this.chFacturaElectronicaDoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chFacturaElectronicaDoc.Size = new System.Drawing.Size(206, 26);
            this.chFacturaElectronicaDoc.TabIndex = 9;
            // 
            // ewpanelEnvioSageConnect
            // 
            this.ewpanelEnvioSageConnect.AutoSize = true;
            this.ewpanelEnvioSageConnect.Controls.Add(this.ewlblEnvioSageConnect);
            this.ewpanelEnvioSageConnect.Controls.Add(this.ewcmbEnvioSageConnect);
            this.ewpanelEnvioSageConnect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEnvioSageConnect.Location = new System.Drawing.Point(0, 368);
            this.ewpanelEnvioSageConnect.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEnvioSageConnect.Name = "ewpanelEnvioSageConnect";
            this.ewpanelEnvioSageConnect.Size = new System.Drawing.Size(275, 31);
            this.ewpanelEnvioSageConnect.TabIndex = 15;
            // 
            // ewlblEnvioSageConnect
            // 
            this.ewlblEnvioSageConnect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEnvioSageConnect.AutoSize = true;
            this.ewlblEnvioSageConnect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEnvioSageConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblEnvioSageConnect.Location = new System.Drawing.Point(2, 5);
            this.ewlblEnvioSageConnect.Name = "ewlblEnvioSageConnect";
            this.ewlblEnvioSageConnect.Size = new System.Drawing.Size(172, 17);
            this.ewlblEnvioSageConnect.TabIndex = 15;
            this.ewlblEnvioSageConnect.Text = "Envío a Automatizar cobros:";
            // 
            // ewcmbEnvioSageConnect
            // 
            this.ewcmbEnvioSageConnect._DescripcionError = "";
            this.ewcmbEnvioSageConnect._DescripcionOpcional = null;
            this.ewcmbEnvioSageConnect._EditMode = false;
            this.ewcmbEnvioSageConnect._ErrorValidation = false;
            this.ewcmbEnvioSageConnect._EsOpcionalConfigUser = false;
            this.ewcmbEnvioSageConnect._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbEnvioSageConnect._PermitirConfigUser = true;
            this.ewcmbEnvioSageConnect._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioSageConnect._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioSageConnect._UsuarioPermiteConfigUser = false;
            this.ewcmbEnvioSageConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbEnvioSageConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbEnvioSageConnect.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbEnvioSageConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbEnvioSageConnect.FormattingEnabled = true;
            this.ewcmbEnvioSageConnect.Location = new System.Drawing.Point(175, 2);
            this.ewcmbEnvioSageConnect.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewcmbEnvioSageConnect.Name = "ewcmbEnvioSageConnect";
            this.ewcmbEnvioSageConnect.Size = new System.Drawing.Size(130, 24);
            this.ewcmbEnvioSageConnect.TabIndex = 14;
            // 
            // ewPanelTituloTipoImpresion
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloTipoImpresion._Panel.AllowDrop = true;
            this.ewPanelTituloTipoImpresion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoImpresion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoImpresion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoImpresion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTipoImpresion._Panel.Name = "_Panel";
            this.ewPanelTituloTipoImpresion._Panel.Size = new System.Drawing.Size(366, 26);
            this.ewPanelTituloTipoImpresion._Panel.TabIndex = 1;
            this.ewPanelTituloTipoImpresion._Titulo = "Tipo de impresión";
            this.ewPanelTituloTipoImpresion.AllowDrop = true;
            this.ewPanelTituloTipoImpresion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoImpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoImpresion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoImpresion.Location = new System.Drawing.Point(0, 341);
            this.ewPanelTituloTipoImpresion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoImpresion.Name = "ewPanelTituloTipoImpresion";
            this.ewPanelTituloTipoImpresion.Size = new System.Drawing.Size(366, 26);
            this.ewPanelTituloTipoImpresion.TabIndex = 11;
            this.ewPanelTituloTipoImpresion.TabStop = false;
            // 
            // ewPanelActionAfer
            // 
            this.ewPanelActionAfer.Controls.Add(this.ewAccionImpresion);
            this.ewPanelActionAfer.Controls.Add(this.ewComboActionAfter);
            this.ewPanelActionAfer.Controls.Add(this.chImprimirFactura);
            this.ewPanelActionAfer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelActionAfer.Location = new System.Drawing.Point(0, 367);
            this.ewPanelActionAfer.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelActionAfer.Name = "ewPanelActionAfer";
            this.ewPanelActionAfer.Size = new System.Drawing.Size(289, 30);
            this.ewPanelActionAfer.TabIndex = 12;
            // 
            // ewAccionImpresion
            // 
            this.ewAccionImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewAccionImpresion.AutoSize = true;
            this.ewAccionImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewAccionImpresion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewAccionImpresion.Location = new System.Drawing.Point(3, 6);
            this.ewAccionImpresion.Name = "ewAccionImpresion";
            this.ewAccionImpresion.Size = new System.Drawing.Size(169, 16);
            this.ewAccionImpresion.TabIndex = 1;
            this.ewAccionImpresion.Text = "Acción después de facturar:";
            // 
            // ewComboActionAfter
            // 
            this.ewComboActionAfter._DescripcionError = "";
            this.ewComboActionAfter._DescripcionOpcional = null;
            this.ewComboActionAfter._EditMode = false;
            this.ewComboActionAfter._ErrorValidation = false;
            this.ewComboActionAfter._EsOpcionalConfigUser = false;
            this.ewComboActionAfter._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboActionAfter._PermitirConfigUser = true;
            this.ewComboActionAfter._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewComboActionAfter._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboActionAfter._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboActionAfter._UsuarioPermiteConfigUser = false;
            this.ewComboActionAfter.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboActionAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboActionAfter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboActionAfter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboActionAfter.FormattingEnabled = true;
            this.ewComboActionAfter.Location = new System.Drawing.Point(186, 2);
            this.ewComboActionAfter.Name = "ewComboActionAfter";
            this.ewComboActionAfter.Size = new System.Drawing.Size(102, 24);
            this.ewComboActionAfter.TabIndex = 2;
            // 
            // chImprimirFactura
            // 
            this.chImprimirFactura._DescripcionError = "";
            this.chImprimirFactura._DescripcionOpcional = null;
            this.chImprimirFactura._EditMode = false;
            this.chImprimirFactura._EsOpcionalConfigUser = false;
            this.chImprimirFactura._GuardarEnSettings = false;
            this.chImprimirFactura._OpcionConfiguracion = "";
            this.chImprimirFactura._PermitirConfigUser = true;
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirFactura._UsuarioPermiteConfigUser = false;
            this.chImprimirFactura.AutoSize = true;
            this.chImprimirFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirFactura.Location = new System.Drawing.Point(3, 5);
            this.chImprimirFactura.Margin = new System.Windows.Forms.Padding(0);
            this.chImprimirFactura.Name = "chImprimirFactura";
            this.chImprimirFactura.Size = new System.Drawing.Size(115, 20);
            this.chImprimirFactura.TabIndex = 0;
            this.chImprimirFactura.Text = "Imprimir factura";
            this.chImprimirFactura.UseVisualStyleBackColor = true;
            this.chImprimirFactura.Visible = false;
            // 
            // chImprimirCabecera
            // 
            this.chImprimirCabecera._DescripcionError = "";
            this.chImprimirCabecera._DescripcionOpcional = null;
            this.chImprimirCabecera._EditMode = false;
            this.chImprimirCabecera._EsOpcionalConfigUser = false;
            this.chImprimirCabecera._GuardarEnSettings = false;
            this.chImprimirCabecera._OpcionConfiguracion = "";
            this.chImprimirCabecera._PermitirConfigUser = true;
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirCabecera._UsuarioPermiteConfigUser = false;
            this.chImprimirCabecera.AutoSize = true;
            this.chImprimirCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirCabecera.Location = new System.Drawing.Point(14, 397);
            this.chImprimirCabecera.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.chImprimirCabecera.Name = "chImprimirCabecera";
            this.chImprimirCabecera.Size = new System.Drawing.Size(129, 20);
            this.chImprimirCabecera.TabIndex = 10;
            this.chImprimirCabecera.Text = "Imprimir cabecera";
            this.chImprimirCabecera.UseVisualStyleBackColor = true;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.cmbImprimirAgrupado);
            this.ewpanel2.Controls.Add(this.chImprimirAgrupado);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 417);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ewpanel2.Size = new System.Drawing.Size(289, 28);
            this.ewpanel2.TabIndex = 10;
            // 
            // cmbImprimirAgrupado
            // 
            this.cmbImprimirAgrupado._DescripcionError = "";
            this.cmbImprimirAgrupado._DescripcionOpcional = null;
            this.cmbImprimirAgrupado._EditMode = false;
            this.cmbImprimirAgrupado._ErrorValidation = false;
            this.cmbImprimirAgrupado._EsOpcionalConfigUser = false;
            this.cmbImprimirAgrupado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbImprimirAgrupado._PermitirConfigUser = true;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._AplicarEstilos = false;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado._UsuarioPermiteConfigUser = false;
            this.cmbImprimirAgrupado.BackColor = System.Drawing.SystemColors.Window;
            this.cmbImprimirAgrupado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImprimirAgrupado.Enabled = false;
            this.cmbImprimirAgrupado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbImprimirAgrupado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbImprimirAgrupado.FormattingEnabled = true;
            this.cmbImprimirAgrupado.Location = new System.Drawing.Point(186, 1);
            this.cmbImprimirAgrupado.Name = "cmbImprimirAgrupado";
            this.cmbImprimirAgrupado.Size = new System.Drawing.Size(101, 24);
            this.cmbImprimirAgrupado.TabIndex = 1;
            // 
            // chImprimirAgrupado
            // 
            this.chImprimirAgrupado._DescripcionError = "";
            this.chImprimirAgrupado._DescripcionOpcional = null;
            this.chImprimirAgrupado._EditMode = false;
            this.chImprimirAgrupado._EsOpcionalConfigUser = false;
            this.chImprimirAgrupado._GuardarEnSettings = false;
            this.chImprimirAgrupado._OpcionConfiguracion = "";
            this.chImprimirAgrupado._PermitirConfigUser = true;
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirAgrupado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirAgrupado._UsuarioPermiteConfigUser = false;
            this.chImprimirAgrupado.AutoSize = true;
            this.chImprimirAgrupado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirAgrupado.Location = new System.Drawing.Point(14, 4);
            this.chImprimirAgrupado.Margin = new System.Windows.Forms.Padding(0);
            this.chImprimirAgrupado.Name = "chImprimirAgrupado";
            this.chImprimirAgrupado.Size = new System.Drawing.Size(155, 20);
            this.chImprimirAgrupado.TabIndex = 11;
            this.chImprimirAgrupado.Text = "Imprimir agrupado por:";
            this.chImprimirAgrupado.UseVisualStyleBackColor = true;
            // 
            // ewCkImprimirMarcaCopia
            // 
            this.ewCkImprimirMarcaCopia._DescripcionError = "";
            this.ewCkImprimirMarcaCopia._DescripcionOpcional = null;
            this.ewCkImprimirMarcaCopia._EditMode = false;
            this.ewCkImprimirMarcaCopia._EsOpcionalConfigUser = false;
            this.ewCkImprimirMarcaCopia._GuardarEnSettings = false;
            this.ewCkImprimirMarcaCopia._OpcionConfiguracion = "";
            this.ewCkImprimirMarcaCopia._PermitirConfigUser = true;
            this.ewCkImprimirMarcaCopia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.ewCkImprimirMarcaCopia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.ewCkImprimirMarcaCopia._UsuarioPermiteConfigUser = false;
            this.ewCkImprimirMarcaCopia.AutoSize = true;
            this.ewCkImprimirMarcaCopia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkImprimirMarcaCopia.Location = new System.Drawing.Point(14, 445);
            this.ewCkImprimirMarcaCopia.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.ewCkImprimirMarcaCopia.Name = "ewCkImprimirMarcaCopia";
            this.ewCkImprimirMarcaCopia.Size = new System.Drawing.Size(185, 20);
            this.ewCkImprimirMarcaCopia.TabIndex = 11;
            this.ewCkImprimirMarcaCopia.Text = "No imprimir marca de copia";
            this.ewCkImprimirMarcaCopia.UseVisualStyleBackColor = true;
            // 
            // chFormatoTicket
            // 
            this.chFormatoTicket._DescripcionError = "";
            this.chFormatoTicket._DescripcionOpcional = null;
            this.chFormatoTicket._EditMode = false;
            this.chFormatoTicket._EsOpcionalConfigUser = false;
            this.chFormatoTicket._GuardarEnSettings = false;
            this.chFormatoTicket._OpcionConfiguracion = "";
            this.chFormatoTicket._PermitirConfigUser = true;
            this.chFormatoTicket._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chFormatoTicket._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chFormatoTicket._UsuarioPermiteConfigUser = false;
            this.chFormatoTicket.AutoSize = true;
            this.chFormatoTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chFormatoTicket.Location = new System.Drawing.Point(14, 466);
            this.chFormatoTicket.Margin = new System.Windows.Forms.Padding(14, 1, 0, 0);
            this.chFormatoTicket.Name = "chFormatoTicket";
            this.chFormatoTicket.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.chFormatoTicket.Size = new System.Drawing.Size(173, 23);
            this.chFormatoTicket.TabIndex = 11;
            this.chFormatoTicket.Text = "Imprimir en formato ticket";
            this.chFormatoTicket.UseVisualStyleBackColor = true;
            // 
            // chImprimirSeriesFac
            // 
            this.chImprimirSeriesFac._DescripcionError = "";
            this.chImprimirSeriesFac._DescripcionOpcional = null;
            this.chImprimirSeriesFac._EditMode = false;
            this.chImprimirSeriesFac._EsOpcionalConfigUser = false;
            this.chImprimirSeriesFac._GuardarEnSettings = false;
            this.chImprimirSeriesFac._OpcionConfiguracion = "";
            this.chImprimirSeriesFac._PermitirConfigUser = true;
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirSeriesFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirSeriesFac._UsuarioPermiteConfigUser = false;
            this.chImprimirSeriesFac.AutoSize = true;
            this.chImprimirSeriesFac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirSeriesFac.Location = new System.Drawing.Point(14, 489);
            this.chImprimirSeriesFac.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.chImprimirSeriesFac.Name = "chImprimirSeriesFac";
            this.chImprimirSeriesFac.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.chImprimirSeriesFac.Size = new System.Drawing.Size(182, 23);
            this.chImprimirSeriesFac.TabIndex = 12;
            this.chImprimirSeriesFac.Text = "Imprimir conjunto de series";
            this.chImprimirSeriesFac.UseVisualStyleBackColor = true;
            // 
            // chImprimirLotesFac
            // 
            this.chImprimirLotesFac._DescripcionError = "";
            this.chImprimirLotesFac._DescripcionOpcional = null;
            this.chImprimirLotesFac._EditMode = false;
            this.chImprimirLotesFac._EsOpcionalConfigUser = false;
            this.chImprimirLotesFac._GuardarEnSettings = false;
            this.chImprimirLotesFac._OpcionConfiguracion = "";
            this.chImprimirLotesFac._PermitirConfigUser = true;
            this.chImprimirLotesFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirLotesFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirLotesFac._UsuarioPermiteConfigUser = false;
            this.chImprimirLotesFac.AutoSize = true;
            this.chImprimirLotesFac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirLotesFac.Location = new System.Drawing.Point(14, 512);
            this.chImprimirLotesFac.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.chImprimirLotesFac.Name = "chImprimirLotesFac";
            this.chImprimirLotesFac.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.chImprimirLotesFac.Size = new System.Drawing.Size(175, 23);
            this.chImprimirLotesFac.TabIndex = 13;
            this.chImprimirLotesFac.Text = "Imprimir conjunto de lotes";
            this.chImprimirLotesFac.UseVisualStyleBackColor = true;
            // 
            // chImprimirCuentaDesencriptadaFac
            // 
            this.chImprimirCuentaDesencriptadaFac._DescripcionError = "";
            this.chImprimirCuentaDesencriptadaFac._DescripcionOpcional = null;
            this.chImprimirCuentaDesencriptadaFac._EditMode = false;
            this.chImprimirCuentaDesencriptadaFac._EsOpcionalConfigUser = false;
            this.chImprimirCuentaDesencriptadaFac._GuardarEnSettings = false;
            this.chImprimirCuentaDesencriptadaFac._OpcionConfiguracion = "";
            this.chImprimirCuentaDesencriptadaFac._PermitirConfigUser = true;
            this.chImprimirCuentaDesencriptadaFac._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirCuentaDesencriptadaFac._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirCuentaDesencriptadaFac._UsuarioPermiteConfigUser = false;
            this.chImprimirCuentaDesencriptadaFac.AutoSize = true;
            this.chImprimirCuentaDesencriptadaFac.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirCuentaDesencriptadaFac.Location = new System.Drawing.Point(14, 688);
            this.chImprimirCuentaDesencriptadaFac.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.chImprimirCuentaDesencriptadaFac.Name = "chImprimirCuentaDesencriptadaFac";
            this.chImprimirCuentaDesencriptadaFac.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.chImprimirCuentaDesencriptadaFac.Size = new System.Drawing.Size(238, 24);
            this.chImprimirCuentaDesencriptadaFac.TabIndex = 14;
            this.chImprimirCuentaDesencriptadaFac.Text = "Desencriptar cuenta bancaria cliente";
            this.chImprimirCuentaDesencriptadaFac.UseVisualStyleBackColor = true;
            // 
            // ewtablelayoutpanelserie
            // 
            this.ewtablelayoutpanelserie.ColumnCount = 2;
            this.ewtablelayoutpanelserie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelserie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelserie.Controls.Add(this.ewlabelSerie, 0, 0);
            this.ewtablelayoutpanelserie.Controls.Add(this.txtSerie, 1, 0);
            this.ewtablelayoutpanelserie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelserie.Location = new System.Drawing.Point(0, 67);
            this.ewtablelayoutpanelserie.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.ewtablelayoutpanelserie.Name = "ewtablelayoutpanelserie";
            this.ewtablelayoutpanelserie.RowCount = 1;
            this.ewtablelayoutpanelserie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelserie.Size = new System.Drawing.Size(356, 28);
            this.ewtablelayoutpanelserie.TabIndex = 2;
            // 
            // ewlabelSerie
            // 
            this.ewlabelSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelSerie.AutoSize = true;
            this.ewlabelSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSerie.Location = new System.Drawing.Point(0, 5);
            this.ewlabelSerie.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.ewlabelSerie.Name = "ewlabelSerie";
            this.ewlabelSerie.Size = new System.Drawing.Size(84, 16);
            this.ewlabelSerie.TabIndex = 21;
            this.ewlabelSerie.Text = "Serie factura:";
            // 
            // txtSerie
            // 
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._AnchoCombo = 0;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerie._ColumnasMultiLine")));
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._CrearManteSiCodigoNoExiste = true;
            this.txtSerie._DescripcionError = "";
            this.txtSerie._DescripcionOpcional = null;
            this.txtSerie._EditMode = false;
            this.txtSerie._EsOpcionalConfigUser = false;
            this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
            this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._PermitirConfigUser = true;
            this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerie._UsuarioPermiteConfigUser = false;
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new System.Drawing.Point(92, 2);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(271, 23);
            this.txtSerie.TabIndex = 2;
            // 
            // tlpAlbaran
            // 
            this.tlpAlbaran.ColumnCount = 1;
            this.tlpAlbaran.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAlbaran.Controls.Add(this.chImprimirCuentaDesencriptada, 0, 5);
            this.tlpAlbaran.Controls.Add(this.chImprimirLotesAlb, 0, 4);
            this.tlpAlbaran.Controls.Add(this.chImprimirSeriesAlb, 0, 3);
            this.tlpAlbaran.Controls.Add(this.chValorado, 0, 0);
            this.tlpAlbaran.Controls.Add(this.chAgruparArticulo, 0, 2);
            this.tlpAlbaran.Controls.Add(this.chDesglosarIva, 0, 1);
            this.tlpAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tlpAlbaran.Location = new System.Drawing.Point(7, 55);
            this.tlpAlbaran.Name = "tlpAlbaran";
            this.tlpAlbaran.RowCount = 6;
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlbaran.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpAlbaran.Size = new System.Drawing.Size(240, 169);
            this.tlpAlbaran.TabIndex = 6;
            // 
            // chImprimirCuentaDesencriptada
            // 
            this.chImprimirCuentaDesencriptada._DescripcionError = "";
            this.chImprimirCuentaDesencriptada._DescripcionOpcional = null;
            this.chImprimirCuentaDesencriptada._EditMode = false;
            this.chImprimirCuentaDesencriptada._EsOpcionalConfigUser = false;
            this.chImprimirCuentaDesencriptada._GuardarEnSettings = false;
            this.chImprimirCuentaDesencriptada._OpcionConfiguracion = "";
            this.chImprimirCuentaDesencriptada._PermitirConfigUser = true;
            this.chImprimirCuentaDesencriptada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirCuentaDesencriptada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirCuentaDesencriptada._UsuarioPermiteConfigUser = false;
            this.chImprimirCuentaDesencriptada.AutoSize = true;
            this.chImprimirCuentaDesencriptada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirCuentaDesencriptada.Location = new System.Drawing.Point(3, 134);
            this.chImprimirCuentaDesencriptada.Name = "chImprimirCuentaDesencriptada";
            this.chImprimirCuentaDesencriptada.Size = new System.Drawing.Size(238, 21);
            this.chImprimirCuentaDesencriptada.TabIndex = 5;
            this.chImprimirCuentaDesencriptada.Text = "Desencriptar cuenta bancaria cliente";
            this.chImprimirCuentaDesencriptada.UseVisualStyleBackColor = true;
            // 
            // chImprimirLotesAlb
            // 
            this.chImprimirLotesAlb._DescripcionError = "";
            this.chImprimirLotesAlb._DescripcionOpcional = null;
            this.chImprimirLotesAlb._EditMode = false;
            this.chImprimirLotesAlb._EsOpcionalConfigUser = false;
            this.chImprimirLotesAlb._GuardarEnSettings = false;
            this.chImprimirLotesAlb._OpcionConfiguracion = "";
            this.chImprimirLotesAlb._PermitirConfigUser = true;
            this.chImprimirLotesAlb._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirLotesAlb._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirLotesAlb._UsuarioPermiteConfigUser = false;
            this.chImprimirLotesAlb.AutoSize = true;
            this.chImprimirLotesAlb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirLotesAlb.Location = new System.Drawing.Point(3, 103);
            this.chImprimirLotesAlb.Name = "chImprimirLotesAlb";
            this.chImprimirLotesAlb.Size = new System.Drawing.Size(175, 20);
            this.chImprimirLotesAlb.TabIndex = 4;
            this.chImprimirLotesAlb.Text = "Imprimir conjunto de lotes";
            this.chImprimirLotesAlb.UseVisualStyleBackColor = true;
            // 
            // chImprimirSeriesAlb
            // 
            this.chImprimirSeriesAlb._DescripcionError = "";
            this.chImprimirSeriesAlb._DescripcionOpcional = null;
            this.chImprimirSeriesAlb._EditMode = false;
            this.chImprimirSeriesAlb._EsOpcionalConfigUser = false;
            this.chImprimirSeriesAlb._GuardarEnSettings = false;
            this.chImprimirSeriesAlb._OpcionConfiguracion = "";
            this.chImprimirSeriesAlb._PermitirConfigUser = true;
            this.chImprimirSeriesAlb._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirSeriesAlb._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirSeriesAlb._UsuarioPermiteConfigUser = false;
            this.chImprimirSeriesAlb.AutoSize = true;
            this.chImprimirSeriesAlb.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirSeriesAlb.Location = new System.Drawing.Point(3, 77);
            this.chImprimirSeriesAlb.Name = "chImprimirSeriesAlb";
            this.chImprimirSeriesAlb.Size = new System.Drawing.Size(182, 20);
            this.chImprimirSeriesAlb.TabIndex = 3;
            this.chImprimirSeriesAlb.Text = "Imprimir conjunto de series";
            this.chImprimirSeriesAlb.UseVisualStyleBackColor = true;
            // 
            // chValorado
            // 
            this.chValorado._DescripcionError = "";
            this.chValorado._DescripcionOpcional = null;
            this.chValorado._EditMode = false;
            this.chValorado._EsOpcionalConfigUser = false;
            this.chValorado._GuardarEnSettings = false;
            this.chValorado._OpcionConfiguracion = "";
            this.chValorado._PermitirConfigUser = true;
            this.chValorado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chValorado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chValorado._UsuarioPermiteConfigUser = false;
            this.chValorado.AutoSize = true;
            this.chValorado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chValorado.Location = new System.Drawing.Point(3, 3);
            this.chValorado.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.chValorado.Name = "chValorado";
            this.chValorado.Size = new System.Drawing.Size(121, 20);
            this.chValorado.TabIndex = 0;
            this.chValorado.Text = "Albarán valorado";
            this.chValorado.UseVisualStyleBackColor = true;
            // 
            // chAgruparArticulo
            // 
            this.chAgruparArticulo._DescripcionError = "";
            this.chAgruparArticulo._DescripcionOpcional = null;
            this.chAgruparArticulo._EditMode = false;
            this.chAgruparArticulo._EsOpcionalConfigUser = false;
            this.chAgruparArticulo._GuardarEnSettings = false;
            this.chAgruparArticulo._OpcionConfiguracion = "";
            this.chAgruparArticulo._PermitirConfigUser = true;
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chAgruparArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chAgruparArticulo._UsuarioPermiteConfigUser = false;
            this.chAgruparArticulo.AutoSize = true;
            this.chAgruparArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAgruparArticulo.Location = new System.Drawing.Point(3, 51);
            this.chAgruparArticulo.Name = "chAgruparArticulo";
            this.chAgruparArticulo.Size = new System.Drawing.Size(139, 20);
            this.chAgruparArticulo.TabIndex = 2;
            this.chAgruparArticulo.Text = "Agrupar por artículo";
            this.chAgruparArticulo.UseVisualStyleBackColor = true;
            // 
            // chDesglosarIva
            // 
            this.chDesglosarIva._DescripcionError = "";
            this.chDesglosarIva._DescripcionOpcional = null;
            this.chDesglosarIva._EditMode = false;
            this.chDesglosarIva._EsOpcionalConfigUser = false;
            this.chDesglosarIva._GuardarEnSettings = false;
            this.chDesglosarIva._OpcionConfiguracion = "";
            this.chDesglosarIva._PermitirConfigUser = true;
            this.chDesglosarIva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chDesglosarIva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chDesglosarIva._UsuarioPermiteConfigUser = false;
            this.chDesglosarIva.AutoSize = true;
            this.chDesglosarIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chDesglosarIva.Location = new System.Drawing.Point(16, 25);
            this.chDesglosarIva.Margin = new System.Windows.Forms.Padding(16, 2, 3, 3);
            this.chDesglosarIva.Name = "chDesglosarIva";
            this.chDesglosarIva.Size = new System.Drawing.Size(108, 20);
            this.chDesglosarIva.TabIndex = 1;
            this.chDesglosarIva.Text = "Desglosar IVA";
            this.chDesglosarIva.UseVisualStyleBackColor = true;
            // 
            // cmbTipoImpresion
            // 
            this.cmbTipoImpresion._DescripcionError = "";
            this.cmbTipoImpresion._DescripcionOpcional = null;
            this.cmbTipoImpresion._EditMode = false;
            this.cmbTipoImpresion._ErrorValidation = false;
            this.cmbTipoImpresion._EsOpcionalConfigUser = false;
            this.cmbTipoImpresion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoImpresion._PermitirConfigUser = true;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion._UsuarioPermiteConfigUser = false;
            this.cmbTipoImpresion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoImpresion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoImpresion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoImpresion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoImpresion.FormattingEnabled = true;
            this.cmbTipoImpresion.Location = new System.Drawing.Point(7, 29);
            this.cmbTipoImpresion.Name = "cmbTipoImpresion";
            this.cmbTipoImpresion.Size = new System.Drawing.Size(134, 24);
            this.cmbTipoImpresion.TabIndex = 0;
            // 
            // chImprimirSeries
            // 
            this.chImprimirSeries._DescripcionError = "";
            this.chImprimirSeries._DescripcionOpcional = null;
            this.chImprimirSeries._EditMode = false;
            this.chImprimirSeries._EsOpcionalConfigUser = false;
            this.chImprimirSeries._GuardarEnSettings = false;
            this.chImprimirSeries._OpcionConfiguracion = "";
            this.chImprimirSeries._PermitirConfigUser = true;
            this.chImprimirSeries._PropiedadesDeEstilos._AplicarEstilos = false;
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.chImprimirSeries._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.chImprimirSeries._UsuarioPermiteConfigUser = false;
            this.chImprimirSeries.AutoSize = true;
            this.chImprimirSeries.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chImprimirSeries.Location = new System.Drawing.Point(6, 83);
            this.chImprimirSeries.Name = "chImprimirSeries";
            this.chImprimirSeries.Size = new System.Drawing.Size(183, 20);
            this.chImprimirSeries.TabIndex = 9;
            this.chImprimirSeries.Text = "Imprimir conjunto de serie";
            this.chImprimirSeries.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloOpciones
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(257, 520);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(367, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(257, 520);
            this.ewPanelTituloOpciones.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelSelectorPlantilla);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIdioma);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewImpresionMasivaMail);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 23);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(254, 470);
            this.ewFlowLayoutPanel1.TabIndex = 2;
            // 
            // ewPanelSelectorPlantilla
            // 
            this.ewPanelSelectorPlantilla.Controls.Add(this.printTemplateSelector);
            this.ewPanelSelectorPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelSelectorPlantilla.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSelectorPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSelectorPlantilla.Name = "ewPanelSelectorPlantilla";
            this.ewPanelSelectorPlantilla.Size = new System.Drawing.Size(251, 100);
            this.ewPanelSelectorPlantilla.TabIndex = 1;
            // 
            // printTemplateSelector
            // 
            this.printTemplateSelector._CodigoIdioma = "";
            this.printTemplateSelector._DescripcionError = "";
            this.printTemplateSelector._DescripcionOpcional = "";
            this.printTemplateSelector._EditMode = false;
            this.printTemplateSelector._EsOpcionalConfigUser = false;
            this.printTemplateSelector._PermitirConfigUser = true;
            this.printTemplateSelector._TiposReport = 0;
            this.printTemplateSelector._ToolTip = "";
            this.printTemplateSelector._UsuarioPermiteConfigUser = false;
            this.printTemplateSelector._ValorVacio = false;
            this.printTemplateSelector.AutoSize = true;
            this.printTemplateSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printTemplateSelector.Location = new System.Drawing.Point(0, 0);
            this.printTemplateSelector.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printTemplateSelector.Name = "printTemplateSelector";
            this.printTemplateSelector.Size = new System.Drawing.Size(251, 100);
            this.printTemplateSelector.TabIndex = 3;
            // 
            // ewPanelIdioma
            // 
            this.ewPanelIdioma.AutoSize = true;
            this.ewPanelIdioma.Controls.Add(this.txtIdioma);
            this.ewPanelIdioma.Controls.Add(this.ewlabel2);
            this.ewPanelIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIdioma.Location = new System.Drawing.Point(0, 100);
            this.ewPanelIdioma.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIdioma.Name = "ewPanelIdioma";
            this.ewPanelIdioma.Size = new System.Drawing.Size(219, 37);
            this.ewPanelIdioma.TabIndex = 0;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewlabel3);
            this.ewpanel5.Controls.Add(this.cmbOrdenar);
            this.ewpanel5.Controls.Add(this.nudCopias);
            this.ewpanel5.Controls.Add(this.ewlabel6);
            this.ewpanel5.Controls.Add(this.ewlabel5);
            this.ewpanel5.Controls.Add(this.txtImpresora1);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 137);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(251, 156);
            this.ewpanel5.TabIndex = 2;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar._DescripcionError = "";
            this.cmbOrdenar._DescripcionOpcional = null;
            this.cmbOrdenar._EditMode = false;
            this.cmbOrdenar._ErrorValidation = false;
            this.cmbOrdenar._EsOpcionalConfigUser = false;
            this.cmbOrdenar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbOrdenar._PermitirConfigUser = true;
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrdenar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar._UsuarioPermiteConfigUser = false;
            this.cmbOrdenar.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOrdenar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrdenar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbOrdenar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.Location = new System.Drawing.Point(7, 122);
            this.cmbOrdenar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(225, 24);
            this.cmbOrdenar.TabIndex = 13;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(7, 101);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(117, 16);
            this.ewlabel6.TabIndex = 12;
            this.ewlabel6.Text = "Ordenar líneas por:";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(7, 41);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(68, 16);
            this.ewlabel5.TabIndex = 11;
            this.ewlabel5.Text = "Impresora:";
            // 
            // txtImpresora1
            // 
            this.txtImpresora1._Alto_Despleg_Combo = 106;
            this.txtImpresora1._Ancho_Despleg_Combo = 212;
            this.txtImpresora1._AnchoCombo = 0;
            this.txtImpresora1._Autoload_Mante_FirstValue = false;
            this.txtImpresora1._CaracterAncho = ' ';
            this.txtImpresora1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtImpresora1._ColumnasMultiLine")));
            this.txtImpresora1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtImpresora1._CrearManteSiCodigoNoExiste = true;
            this.txtImpresora1._DescripcionError = "";
            this.txtImpresora1._DescripcionOpcional = null;
            this.txtImpresora1._EditMode = false;
            this.txtImpresora1._EsOpcionalConfigUser = false;
            this.txtImpresora1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtImpresora1._ListaTodosCodigos")));
            this.txtImpresora1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtImpresora1._Mostrar_Mante = false;
            this.txtImpresora1._Mostrar_Mensaje = true;
            this.txtImpresora1._PermitirConfigUser = true;
            this.txtImpresora1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtImpresora1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtImpresora1._UsuarioPermiteConfigUser = false;
            this.txtImpresora1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImpresora1.Location = new System.Drawing.Point(7, 63);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(2);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Size = new System.Drawing.Size(225, 25);
            this.txtImpresora1.TabIndex = 10;
            // 
            // ewImpresionMasivaMail
            // 
            this.ewImpresionMasivaMail._Accion = 0;
            this.ewImpresionMasivaMail._Automatico = false;
            this.ewImpresionMasivaMail._MarcarImpreso = false;
            this.ewImpresionMasivaMail._MostrarMarcarImpreso = true;
            this.ewImpresionMasivaMail._TipoExportacion = brinoria.objetos.ewTiposExportacion.PDF;
            this.ewImpresionMasivaMail._UnMailCliente = false;
            this.ewImpresionMasivaMail.AutoSize = true;
            this.ewImpresionMasivaMail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImpresionMasivaMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImpresionMasivaMail.Location = new System.Drawing.Point(3, 293);
            this.ewImpresionMasivaMail.Margin = new System.Windows.Forms.Padding(3, 0, 3, 4);
            this.ewImpresionMasivaMail.Name = "ewImpresionMasivaMail";
            this.ewImpresionMasivaMail.Size = new System.Drawing.Size(343, 62);
            this.ewImpresionMasivaMail.TabIndex = 6;
            // 
            // ewPanelDatosFacturacion
            // 
            // 
            // _Panel
            // 
            this.ewPanelDatosFacturacion._Panel.AllowDrop = true;
            this.ewPanelDatosFacturacion._Panel.Controls.Add(this.ewTableOpcionesMultiple);
            this.ewPanelDatosFacturacion._Panel.Controls.Add(this.tlpFactura);
            this.ewPanelDatosFacturacion._Panel.Controls.Add(this.cmbTipoImpresion);
            this.ewPanelDatosFacturacion._Panel.Controls.Add(this.tlpAlbaran);
            this.ewPanelDatosFacturacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelDatosFacturacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDatosFacturacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosFacturacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelDatosFacturacion._Panel.Name = "_Panel";
            this.ewPanelDatosFacturacion._Panel.Size = new System.Drawing.Size(367, 580);
            this.ewPanelDatosFacturacion._Panel.TabIndex = 1;
            this.ewPanelDatosFacturacion._Titulo = "Datos facturación";
            this.ewPanelDatosFacturacion.AllowDrop = true;
            this.ewPanelDatosFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosFacturacion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosFacturacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosFacturacion.Name = "ewPanelDatosFacturacion";
            this.ewPanelDatosFacturacion.Size = new System.Drawing.Size(367, 580);
            this.ewPanelDatosFacturacion.TabIndex = 0;
            // 
            // ewTableOpcionesMultiple
            // 
            this.ewTableOpcionesMultiple.AutoSize = true;
            this.ewTableOpcionesMultiple.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewTableOpcionesMultiple.ColumnCount = 1;
            this.ewTableOpcionesMultiple.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelTituloOpcionesMultiple, 0, 0);
            this.ewTableOpcionesMultiple.Controls.Add(this.ewPanelImpresionMasiva, 0, 1);
            this.ewTableOpcionesMultiple.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableOpcionesMultiple.Location = new System.Drawing.Point(3, 215);
            this.ewTableOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewTableOpcionesMultiple.Name = "ewTableOpcionesMultiple";
            this.ewTableOpcionesMultiple.RowCount = 2;
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewTableOpcionesMultiple.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableOpcionesMultiple.Size = new System.Drawing.Size(369, 28);
            this.ewTableOpcionesMultiple.TabIndex = 16;
            // 
            // ewPanelTituloOpcionesMultiple
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloOpcionesMultiple._Panel.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpcionesMultiple._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesMultiple._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpcionesMultiple._Panel.Name = "_Panel";
            this.ewPanelTituloOpcionesMultiple._Panel.Size = new System.Drawing.Size(369, 27);
            this.ewPanelTituloOpcionesMultiple._Panel.TabIndex = 1;
            this.ewPanelTituloOpcionesMultiple._Titulo = "Tipos de documentos a imprimir";
            this.ewPanelTituloOpcionesMultiple.AllowDrop = true;
            this.ewPanelTituloOpcionesMultiple.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpcionesMultiple.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpcionesMultiple.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpcionesMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpcionesMultiple.Name = "ewPanelTituloOpcionesMultiple";
            this.ewPanelTituloOpcionesMultiple.Size = new System.Drawing.Size(369, 27);
            this.ewPanelTituloOpcionesMultiple.TabIndex = 17;
            this.ewPanelTituloOpcionesMultiple.TabStop = false;
            // 
            // ewPanelImpresionMasiva
            // 
            this.ewPanelImpresionMasiva.AutoSize = true;
            this.ewPanelImpresionMasiva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelImpresionMasiva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImpresionMasiva.Location = new System.Drawing.Point(0, 28);
            this.ewPanelImpresionMasiva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImpresionMasiva.Name = "ewPanelImpresionMasiva";
            this.ewPanelImpresionMasiva.Size = new System.Drawing.Size(0, 0);
            this.ewPanelImpresionMasiva.TabIndex = 17;
            // 
            // ewcontextFacturar
            // 
            this.ewcontextFacturar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcontextFacturar.Name = "ewcontextFacturar";
            this.ewcontextFacturar.Size = new System.Drawing.Size(61, 4);
            // 
            // ewTabImpr
            // 
            this.ewTabImpr._NavegacionTeclasEspeciales = false;
            this.ewTabImpr._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.ewTabImpr._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.ewTabImpr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTabImpr.Controls.Add(this.ewTabDatosFacturacion);
            this.ewTabImpr.Controls.Add(this.ewTabDatosContabilizacion);
            this.ewTabImpr.Controls.Add(this.ewTabDatosRectificativas);
            this.ewTabImpr.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabImpr.Location = new System.Drawing.Point(-4, 0);
            this.ewTabImpr.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabImpr.Name = "ewTabImpr";
            this.ewTabImpr.SelectedIndex = 0;
            this.ewTabImpr.Size = new System.Drawing.Size(635, 579);
            this.ewTabImpr.TabIndex = 6;
            // 
            // ewTabDatosFacturacion
            // 
            this.ewTabDatosFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDatosFacturacion.Controls.Add(this.ewpanel3);
            this.ewTabDatosFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabDatosFacturacion.Location = new System.Drawing.Point(4, 25);
            this.ewTabDatosFacturacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewTabDatosFacturacion.Name = "ewTabDatosFacturacion";
            this.ewTabDatosFacturacion.Size = new System.Drawing.Size(627, 550);
            this.ewTabDatosFacturacion.TabIndex = 0;
            this.ewTabDatosFacturacion.Text = "Datos facturación";
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewPanelDatosFacturacion);
            this.ewpanel3.Controls.Add(this.ewPanelTituloOpciones);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(627, 550);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewTabDatosContabilizacion
            // 
            this.ewTabDatosContabilizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDatosContabilizacion.Controls.Add(this.btBorrarDatosContabilizacion);
            this.ewTabDatosContabilizacion.Controls.Add(this.datosFacturaContabilizacionImp);
            this.ewTabDatosContabilizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabDatosContabilizacion.Location = new System.Drawing.Point(4, 25);
            this.ewTabDatosContabilizacion.Name = "ewTabDatosContabilizacion";
            this.ewTabDatosContabilizacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabDatosContabilizacion.Size = new System.Drawing.Size(627, 550);
            this.ewTabDatosContabilizacion.TabIndex = 0;
            this.ewTabDatosContabilizacion.Text = "Datos contabilización";
            // 
            // btBorrarDatosContabilizacion
            // 
            this.btBorrarDatosContabilizacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBorrarDatosContabilizacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.btBorrarDatosContabilizacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.btBorrarDatosContabilizacion._Tooltip = "";
            this.btBorrarDatosContabilizacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btBorrarDatosContabilizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrarDatosContabilizacion.Location = new System.Drawing.Point(12, -25373);
            this.btBorrarDatosContabilizacion.Name = "btBorrarDatosContabilizacion";
            this.btBorrarDatosContabilizacion.Size = new System.Drawing.Size(160, 42);
            this.btBorrarDatosContabilizacion.TabIndex = 3;
            this.btBorrarDatosContabilizacion.Text = "Borrar datos contabilización";
            this.btBorrarDatosContabilizacion.UseVisualStyleBackColor = true;
            this.btBorrarDatosContabilizacion.Visible = false;
            // 
            // datosFacturaContabilizacionImp
            // 
            this.datosFacturaContabilizacionImp._DatosAdicionalesFactura = null;
            this.datosFacturaContabilizacionImp._Documento = null;
            this.datosFacturaContabilizacionImp._Factura = null;
            this.datosFacturaContabilizacionImp._FormCreado = false;
            this.datosFacturaContabilizacionImp._ModoEntregas = false;
            this.datosFacturaContabilizacionImp._ReadOnly = false;
            this.datosFacturaContabilizacionImp._TituloPagina = "";
            this.datosFacturaContabilizacionImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaContabilizacionImp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaContabilizacionImp.Location = new System.Drawing.Point(3, 3);
            this.datosFacturaContabilizacionImp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.datosFacturaContabilizacionImp.Name = "datosFacturaContabilizacionImp";
            this.datosFacturaContabilizacionImp.Size = new System.Drawing.Size(621, 544);
            this.datosFacturaContabilizacionImp.TabIndex = 4;
            // 
            // ewTabDatosRectificativas
            // 
            this.ewTabDatosRectificativas.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDatosRectificativas.Controls.Add(this.ewpanelRecti);
            this.ewTabDatosRectificativas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabDatosRectificativas.Location = new System.Drawing.Point(4, 25);
            this.ewTabDatosRectificativas.Name = "ewTabDatosRectificativas";
            this.ewTabDatosRectificativas.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabDatosRectificativas.Size = new System.Drawing.Size(627, 550);
            this.ewTabDatosRectificativas.TabIndex = 0;
            this.ewTabDatosRectificativas.Text = "Datos rectificativa";
            // 
            // ewpanelRecti
            // 
            this.ewpanelRecti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRecti.Controls.Add(this.btBorrarDatosRectificativa);
            this.ewpanelRecti.Controls.Add(this.datosFacturaRectificativaImp);
            this.ewpanelRecti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelRecti.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecti.Location = new System.Drawing.Point(3, 3);
            this.ewpanelRecti.Name = "ewpanelRecti";
            this.ewpanelRecti.Size = new System.Drawing.Size(621, 544);
            this.ewpanelRecti.TabIndex = 1;
            // 
            // btBorrarDatosRectificativa
            // 
            this.btBorrarDatosRectificativa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBorrarDatosRectificativa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.btBorrarDatosRectificativa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.btBorrarDatosRectificativa._Tooltip = "";
            this.btBorrarDatosRectificativa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btBorrarDatosRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrarDatosRectificativa.Location = new System.Drawing.Point(34, 490);
            this.btBorrarDatosRectificativa.Name = "btBorrarDatosRectificativa";
            this.btBorrarDatosRectificativa.Size = new System.Drawing.Size(160, 42);
            this.btBorrarDatosRectificativa.TabIndex = 2;
            this.btBorrarDatosRectificativa.Text = "Borrar datos rectificativa";
            this.btBorrarDatosRectificativa.UseVisualStyleBackColor = true;
            this.btBorrarDatosRectificativa.Visible = false;
            // 
            // datosFacturaRectificativaImp
            // 
            this.datosFacturaRectificativaImp._DatosRectificativa = null;
            this.datosFacturaRectificativaImp._Documento = null;
            this.datosFacturaRectificativaImp._MaxFacturasRectificativas = 0;
            this.datosFacturaRectificativaImp._ReadOnly = false;
            this.datosFacturaRectificativaImp._TituloPagina = "";
            this.datosFacturaRectificativaImp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.datosFacturaRectificativaImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaRectificativaImp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.datosFacturaRectificativaImp.Location = new System.Drawing.Point(0, 0);
            this.datosFacturaRectificativaImp.MinimumSize = new System.Drawing.Size(370, 485);
            this.datosFacturaRectificativaImp.Name = "datosFacturaRectificativaImp";
            this.datosFacturaRectificativaImp.Size = new System.Drawing.Size(621, 544);
            this.datosFacturaRectificativaImp.TabIndex = 0;
            // 
            // frmImpAlb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(624, 590);
            this.Controls.Add(this.ewTabImpr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(500, 39);
            this.Name = "frmImpAlb";
            this.Text = "Impresión albarán / factura";
            this.Load += new System.EventHandler(this.frmImpAlb_Load);
            this.Shown += new System.EventHandler(this.frmImpAlb_Shown);
            this.Controls.SetChildIndex(this.ewTabImpr, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this.tlpFactura.ResumeLayout(false);
            this.tlpFactura.PerformLayout();
            this.ewPanelFechaFactura.ResumeLayout(false);
            this.ewPanelFechaFactura.PerformLayout();
            this.ewpanelFechaOperacion.ResumeLayout(false);
            this.ewpanelFechaOperacion.PerformLayout();
            this._oPanelCotizacion.ResumeLayout(false);
            this._oPanelCotizacion.PerformLayout();
            this.ewPanelRepetir.ResumeLayout(false);
            this.ewPanelRepetir.PerformLayout();
            this.ewpanelEnvioSageConnect.ResumeLayout(false);
            this.ewpanelEnvioSageConnect.PerformLayout();
            this.ewPanelTituloTipoImpresion.ResumeLayout(false);
            this.ewPanelActionAfer.ResumeLayout(false);
            this.ewPanelActionAfer.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewtablelayoutpanelserie.ResumeLayout(false);
            this.ewtablelayoutpanelserie.PerformLayout();
            this.tlpAlbaran.ResumeLayout(false);
            this.tlpAlbaran.PerformLayout();
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelSelectorPlantilla.ResumeLayout(false);
            this.ewPanelSelectorPlantilla.PerformLayout();
            this.ewPanelIdioma.ResumeLayout(false);
            this.ewPanelIdioma.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewPanelDatosFacturacion._Panel.ResumeLayout(false);
            this.ewPanelDatosFacturacion._Panel.PerformLayout();
            this.ewPanelDatosFacturacion.ResumeLayout(false);
            this.ewTableOpcionesMultiple.ResumeLayout(false);
            this.ewTableOpcionesMultiple.PerformLayout();
            this.ewPanelTituloOpcionesMultiple.ResumeLayout(false);
            this.ewTabImpr.ResumeLayout(false);
            this.ewTabDatosFacturacion.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewTabDatosContabilizacion.ResumeLayout(false);
            this.ewTabDatosRectificativas.ResumeLayout(false);
            this.ewpanelRecti.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
