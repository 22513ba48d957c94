namespace brinoria.contabilidad.UserControls
{
    partial class DatosFacturaContabilizacion
    {
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosFacturaContabilizacion));
            ewtcAsiento = new brinoria.objetos.ewtabcontrol();
            tpGeneral = new System.Windows.Forms.TabPage();
            chkGeneralCarburantes = new brinoria.objetos.ewcheckbox();
            txtGeneralTipoTercero = new txtTipoTercero();
            txtGeneralRazonSucedida = new brinoria.objetos.ewtextbox();
            txtGeneralNifSucedida = new brinoria.txtbox.Clases.ewTxtCIF();
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral = new DatosFacturaContabilizacionImpuestoEspecialAIEM();
            datosFacturaContabilizacionRegimenViajerosGeneral = new DatosFacturaContabilizacionRegimenViajeros();
            ewlabel4 = new brinoria.objetos.ewlabel();
            ewlabel5 = new brinoria.objetos.ewlabel();
            ewPanelTituloGeneralSucedida = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewPanelTituloGeneralVarios = new brinoria.objetos.UserControls.ewPanelTitulo();
            chkGeneralRECM = new brinoria.objetos.ewcheckbox();
            chkGeneralGas = new brinoria.objetos.ewcheckbox();
            chkGeneralF1SinIdentificar = new brinoria.objetos.ewcheckbox();
            chkGeneralTercero = new brinoria.objetos.ewcheckbox();
            tpExenta = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionExenta = new DatosFacturaContabilizacionExenta();
            tpNoSujeta = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionNoSujeta = new DatosFacturaContabilizacionNoSujeta();
            tpReferencias = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionReferCat = new DatosFacturaContabilizacionReferCat();
            tpSustitucionSimplificada = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionSustitucionSimplificada = new DatosFacturaContabilizacionDevengo();
            tpDevengo = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionPendienteDevengo = new DatosFacturaContabilizacionDevengo();
            tpArticulo25 = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionArt25 = new DatosFacturaContabilizacionArt25();
            tpViajeros = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionRegimenViajeros = new DatosFacturaContabilizacionRegimenViajeros();
            tpCAC = new System.Windows.Forms.TabPage();
            datosOperacionSugetaIEEGestionadoCAC = new DatosOperacionSugetaIEEGestionadoCAC();
            tpTickets = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionResumenTickets = new DatosFacturaContabilizacionResumenTickets();
            tpSimplificada = new System.Windows.Forms.TabPage();
            datosFacturaContabilizacionSimplificada = new DatosFacturaContabilizacionSimplificada();
            PanelSuperior = new brinoria.objetos.ewpanel();
            txtTipoOperacion = new brinoria.txtbox.UserControls.txtOperacionFactura();
            lblTipoOperacion = new brinoria.objetos.ewlabel();
            txtFraExpedicion = new brinoria.docsven.UserControls.txtNumFraExpedicion();
            ewlabel1 = new brinoria.objetos.ewlabel();
            txtFraDescripcion = new brinoria.objetos.ewtextbox();
            lblFraDescripcion = new brinoria.objetos.ewlabel();
            ewPanelTituloOperacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewPanelTituloOtros = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewPanelTituloAsiento = new brinoria.objetos.UserControls.ewPanelTitulo();
            PanelInferior = new brinoria.objetos.ewpanel();
            ewtcAsiento.SuspendLayout();
            tpGeneral.SuspendLayout();
            ewPanelTituloGeneralSucedida.SuspendLayout();
            ewPanelTituloGeneralVarios.SuspendLayout();
            tpExenta.SuspendLayout();
            tpNoSujeta.SuspendLayout();
            tpReferencias.SuspendLayout();
            tpSustitucionSimplificada.SuspendLayout();
            tpDevengo.SuspendLayout();
            tpArticulo25.SuspendLayout();
            tpViajeros.SuspendLayout();
            tpCAC.SuspendLayout();
            tpTickets.SuspendLayout();
            tpSimplificada.SuspendLayout();
            PanelSuperior.SuspendLayout();
            ewPanelTituloOperacion.SuspendLayout();
            ewPanelTituloOtros.SuspendLayout();
            ewPanelTituloAsiento.SuspendLayout();
            PanelInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtcAsiento
            // 
            ewtcAsiento._NavegacionTeclasEspeciales = false;
            ewtcAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtcAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtcAsiento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtcAsiento.Controls.Add(tpGeneral);
            ewtcAsiento.Controls.Add(tpExenta);
            ewtcAsiento.Controls.Add(tpNoSujeta);
            ewtcAsiento.Controls.Add(tpReferencias);
            ewtcAsiento.Controls.Add(tpSustitucionSimplificada);
            ewtcAsiento.Controls.Add(tpDevengo);
            ewtcAsiento.Controls.Add(tpArticulo25);
            ewtcAsiento.Controls.Add(tpViajeros);
            ewtcAsiento.Controls.Add(tpCAC);
            ewtcAsiento.Controls.Add(tpTickets);
            ewtcAsiento.Controls.Add(tpSimplificada);
            ewtcAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtcAsiento.Location = new System.Drawing.Point(0, 5);
            ewtcAsiento.Name = "ewtcAsiento";
            ewtcAsiento.SelectedIndex = 0;
            ewtcAsiento.Size = new System.Drawing.Size(521, 417);
            ewtcAsiento.TabIndex = 0;
            ewtcAsiento.TabStop = false;
            // 
            // tpGeneral
            // 
            tpGeneral.BackColor = System.Drawing.SystemColors.Control;
            tpGeneral.Controls.Add(chkGeneralCarburantes);
            tpGeneral.Controls.Add(txtGeneralTipoTercero);
            tpGeneral.Controls.Add(txtGeneralRazonSucedida);
            tpGeneral.Controls.Add(txtGeneralNifSucedida);
            tpGeneral.Controls.Add(datosFacturaContabilizacionImpuestoEspecialAIEMGeneral);
            tpGeneral.Controls.Add(datosFacturaContabilizacionRegimenViajerosGeneral);
            tpGeneral.Controls.Add(ewlabel4);
            tpGeneral.Controls.Add(ewlabel5);
            tpGeneral.Controls.Add(ewPanelTituloGeneralSucedida);
            tpGeneral.Controls.Add(ewPanelTituloGeneralVarios);
            tpGeneral.Controls.Add(chkGeneralRECM);
            tpGeneral.Controls.Add(chkGeneralGas);
            tpGeneral.Controls.Add(chkGeneralF1SinIdentificar);
            tpGeneral.Controls.Add(chkGeneralTercero);
            tpGeneral.Location = new System.Drawing.Point(4, 25);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            tpGeneral.Size = new System.Drawing.Size(513, 388);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "General";
            // 
            // chkGeneralCarburantes
            // 
            chkGeneralCarburantes._DescripcionError = "";
            chkGeneralCarburantes._DescripcionOpcional = null;
            chkGeneralCarburantes._EditMode = false;
            chkGeneralCarburantes._EsOpcionalConfigUser = false;
            chkGeneralCarburantes._GuardarEnSettings = false;
            chkGeneralCarburantes._OpcionConfiguracion = "";
            chkGeneralCarburantes._PermitirConfigUser = true;
            chkGeneralCarburantes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkGeneralCarburantes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkGeneralCarburantes._UsuarioPermiteConfigUser = false;
            chkGeneralCarburantes.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkGeneralCarburantes.Location = new System.Drawing.Point(17, 103);
            chkGeneralCarburantes.Name = "chkGeneralCarburantes";
            chkGeneralCarburantes.Size = new System.Drawing.Size(480, 42);
            chkGeneralCarburantes.TabIndex = 5;
            chkGeneralCarburantes.Text = "Entrega o entregas de carburantes extraídos de depósito fiscal previa prestación de la garantía exigida";
            chkGeneralCarburantes.UseVisualStyleBackColor = true;
            // 
            // txtGeneralTipoTercero
            // 
            txtGeneralTipoTercero._Alto_Despleg_Combo = 106;
            txtGeneralTipoTercero._Ancho_Despleg_Combo = 177;
            txtGeneralTipoTercero._AnchoCombo = 0;
            txtGeneralTipoTercero._Autoload_Mante_FirstValue = false;
            txtGeneralTipoTercero._CaracterAncho = ' ';
            txtGeneralTipoTercero._Clave = "codigo";
            txtGeneralTipoTercero._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtGeneralTipoTercero._ColumnasMultiLine");
            txtGeneralTipoTercero._Consultar_Usuario_Seleccion_Multiple = true;
            txtGeneralTipoTercero._CrearManteSiCodigoNoExiste = true;
            txtGeneralTipoTercero._DesactivarRespuestasAutomaticas = false;
            txtGeneralTipoTercero._DescripcionError = "";
            txtGeneralTipoTercero._DescripcionOpcional = null;
            txtGeneralTipoTercero._EditMode = false;
            txtGeneralTipoTercero._EsOpcionalConfigUser = false;
            txtGeneralTipoTercero._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtGeneralTipoTercero._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtGeneralTipoTercero._ListaTodosCodigos");
            txtGeneralTipoTercero._MensajeNoSePuedeCrear = "El código no es válido.";
            txtGeneralTipoTercero._Mostrar_Mante = false;
            txtGeneralTipoTercero._Mostrar_Mensaje = true;
            txtGeneralTipoTercero._PermitirConfigUser = true;
            txtGeneralTipoTercero._PermitirFiltradoAutomaticoTextoParcial = true;
            txtGeneralTipoTercero._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            txtGeneralTipoTercero._UsuarioPermiteConfigUser = false;
            txtGeneralTipoTercero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtGeneralTipoTercero.Location = new System.Drawing.Point(320, 32);
            txtGeneralTipoTercero.Margin = new System.Windows.Forms.Padding(2);
            txtGeneralTipoTercero.Name = "txtGeneralTipoTercero";
            txtGeneralTipoTercero.Size = new System.Drawing.Size(177, 25);
            txtGeneralTipoTercero.TabIndex = 2;
            // 
            // txtGeneralRazonSucedida
            // 
            txtGeneralRazonSucedida._CanChangeStyle = false;
            txtGeneralRazonSucedida._DescripcionError = "";
            txtGeneralRazonSucedida._DescripcionOpcional = null;
            txtGeneralRazonSucedida._EditMode = false;
            txtGeneralRazonSucedida._ErrorValidation = false;
            txtGeneralRazonSucedida._EsOpcionalConfigUser = false;
            txtGeneralRazonSucedida._NoMostrarTecladoTactil = false;
            txtGeneralRazonSucedida._PasswordChar = '\0';
            txtGeneralRazonSucedida._PermitirConfigUser = true;
            txtGeneralRazonSucedida._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtGeneralRazonSucedida._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtGeneralRazonSucedida._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtGeneralRazonSucedida._SoloNumeros = false;
            txtGeneralRazonSucedida._Tactil_Teclat_Numeric = false;
            txtGeneralRazonSucedida._Tooltip = "";
            txtGeneralRazonSucedida._UsuarioPermiteConfigUser = false;
            txtGeneralRazonSucedida.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtGeneralRazonSucedida.Font = new System.Drawing.Font("Segoe UI", 9F);
            txtGeneralRazonSucedida.Location = new System.Drawing.Point(133, 228);
            txtGeneralRazonSucedida.MaxLength = 60;
            txtGeneralRazonSucedida.Name = "txtGeneralRazonSucedida";
            txtGeneralRazonSucedida.Size = new System.Drawing.Size(367, 23);
            txtGeneralRazonSucedida.TabIndex = 10;
            // 
            // txtGeneralNifSucedida
            // 
            txtGeneralNifSucedida._CanChangeStyle = false;
            txtGeneralNifSucedida._DescripcionError = "";
            txtGeneralNifSucedida._DescripcionOpcional = null;
            txtGeneralNifSucedida._EditMode = false;
            txtGeneralNifSucedida._ErrorValidation = false;
            txtGeneralNifSucedida._EsOpcionalConfigUser = false;
            txtGeneralNifSucedida._NoMostrarTecladoTactil = false;
            txtGeneralNifSucedida._PasswordChar = '\0';
            txtGeneralNifSucedida._PermitirConfigUser = true;
            txtGeneralNifSucedida._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtGeneralNifSucedida._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtGeneralNifSucedida._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtGeneralNifSucedida._SoloNumeros = false;
            txtGeneralNifSucedida._Tactil_Teclat_Numeric = false;
            txtGeneralNifSucedida._Tooltip = "";
            txtGeneralNifSucedida._UsuarioPermiteConfigUser = false;
            txtGeneralNifSucedida._Validacion = true;
            txtGeneralNifSucedida.Font = new System.Drawing.Font("Segoe UI", 9F);
            txtGeneralNifSucedida.Location = new System.Drawing.Point(133, 200);
            txtGeneralNifSucedida.Name = "txtGeneralNifSucedida";
            txtGeneralNifSucedida.Size = new System.Drawing.Size(181, 23);
            txtGeneralNifSucedida.TabIndex = 8;
            // 
            // datosFacturaContabilizacionImpuestoEspecialAIEMGeneral
            // 
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._DatosAdicionalesFactura = null;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._DatosDatosSII = null;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._ReadOnly = false;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral._Visible = true;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Location = new System.Drawing.Point(8, 255);
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Margin = new System.Windows.Forms.Padding(0);
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Name = "datosFacturaContabilizacionImpuestoEspecialAIEMGeneral";
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Size = new System.Drawing.Size(495, 63);
            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.TabIndex = 11;
            // 
            // datosFacturaContabilizacionRegimenViajerosGeneral
            // 
            datosFacturaContabilizacionRegimenViajerosGeneral._DatosAdicionalesFactura = null;
            datosFacturaContabilizacionRegimenViajerosGeneral._ModoManual = false;
            datosFacturaContabilizacionRegimenViajerosGeneral._ReadOnly = false;
            datosFacturaContabilizacionRegimenViajerosGeneral._Visible = true;
            datosFacturaContabilizacionRegimenViajerosGeneral.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            datosFacturaContabilizacionRegimenViajerosGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionRegimenViajerosGeneral.Location = new System.Drawing.Point(8, 320);
            datosFacturaContabilizacionRegimenViajerosGeneral.Margin = new System.Windows.Forms.Padding(0);
            datosFacturaContabilizacionRegimenViajerosGeneral.Name = "datosFacturaContabilizacionRegimenViajerosGeneral";
            datosFacturaContabilizacionRegimenViajerosGeneral.Size = new System.Drawing.Size(495, 56);
            datosFacturaContabilizacionRegimenViajerosGeneral.TabIndex = 14;
            datosFacturaContabilizacionRegimenViajerosGeneral.Visible = false;
            // 
            // ewlabel4
            // 
            ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel4.AutoSize = true;
            ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel4.Location = new System.Drawing.Point(14, 230);
            ewlabel4.Name = "ewlabel4";
            ewlabel4.Size = new System.Drawing.Size(81, 17);
            ewlabel4.TabIndex = 9;
            ewlabel4.Text = "Razón social";
            // 
            // ewlabel5
            // 
            ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel5.AutoSize = true;
            ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel5.Location = new System.Drawing.Point(14, 202);
            ewlabel5.Name = "ewlabel5";
            ewlabel5.Size = new System.Drawing.Size(49, 17);
            ewlabel5.TabIndex = 7;
            ewlabel5.Text = "NIF/CIF";
            // 
            // ewPanelTituloGeneralSucedida
            // 
            ewPanelTituloGeneralSucedida._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloGeneralSucedida._Panel.Name = "_Panel";
            ewPanelTituloGeneralSucedida._Panel.Size = new System.Drawing.Size(200, 2379);
            ewPanelTituloGeneralSucedida._Panel.TabIndex = 1;
            ewPanelTituloGeneralSucedida._Titulo = "Entidad sucedida";
            ewPanelTituloGeneralSucedida.AllowDrop = true;
            ewPanelTituloGeneralSucedida.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloGeneralSucedida.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloGeneralSucedida.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            ewPanelTituloGeneralSucedida.Location = new System.Drawing.Point(8, 167);
            ewPanelTituloGeneralSucedida.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloGeneralSucedida.Name = "ewPanelTituloGeneralSucedida";
            ewPanelTituloGeneralSucedida.Size = new System.Drawing.Size(495, 30);
            ewPanelTituloGeneralSucedida.TabIndex = 7;
            ewPanelTituloGeneralSucedida.TabStop = false;
            // 
            // ewPanelTituloGeneralVarios
            // 
            ewPanelTituloGeneralVarios._Panel.AllowDrop = true;
            ewPanelTituloGeneralVarios._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloGeneralVarios._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloGeneralVarios._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloGeneralVarios._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloGeneralVarios._Panel.Name = "_Panel";
            ewPanelTituloGeneralVarios._Panel.Size = new System.Drawing.Size(495, 26);
            ewPanelTituloGeneralVarios._Panel.TabIndex = 1;
            ewPanelTituloGeneralVarios._Titulo = "Varios";
            ewPanelTituloGeneralVarios.AllowDrop = true;
            ewPanelTituloGeneralVarios.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloGeneralVarios.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloGeneralVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            ewPanelTituloGeneralVarios.Location = new System.Drawing.Point(8, 4);
            ewPanelTituloGeneralVarios.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloGeneralVarios.Name = "ewPanelTituloGeneralVarios";
            ewPanelTituloGeneralVarios.Size = new System.Drawing.Size(495, 26);
            ewPanelTituloGeneralVarios.TabIndex = 0;
            ewPanelTituloGeneralVarios.TabStop = false;
            // 
            // chkGeneralRECM
            // 
            chkGeneralRECM._DescripcionError = "";
            chkGeneralRECM._DescripcionOpcional = null;
            chkGeneralRECM._EditMode = false;
            chkGeneralRECM._EsOpcionalConfigUser = false;
            chkGeneralRECM._GuardarEnSettings = false;
            chkGeneralRECM._OpcionConfiguracion = "";
            chkGeneralRECM._PermitirConfigUser = true;
            chkGeneralRECM._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkGeneralRECM._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkGeneralRECM._UsuarioPermiteConfigUser = false;
            chkGeneralRECM.AutoSize = true;
            chkGeneralRECM.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkGeneralRECM.Location = new System.Drawing.Point(17, 144);
            chkGeneralRECM.Name = "chkGeneralRECM";
            chkGeneralRECM.Size = new System.Drawing.Size(160, 21);
            chkGeneralRECM.TabIndex = 6;
            chkGeneralRECM.Text = "Factura sujeta al RECM";
            chkGeneralRECM.UseVisualStyleBackColor = true;
            // 
            // chkGeneralGas
            // 
            chkGeneralGas._DescripcionError = "";
            chkGeneralGas._DescripcionOpcional = null;
            chkGeneralGas._EditMode = false;
            chkGeneralGas._EsOpcionalConfigUser = false;
            chkGeneralGas._GuardarEnSettings = false;
            chkGeneralGas._OpcionConfiguracion = "";
            chkGeneralGas._PermitirConfigUser = true;
            chkGeneralGas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkGeneralGas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkGeneralGas._UsuarioPermiteConfigUser = false;
            chkGeneralGas.AutoSize = true;
            chkGeneralGas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkGeneralGas.Location = new System.Drawing.Point(17, 83);
            chkGeneralGas.Name = "chkGeneralGas";
            chkGeneralGas.Size = new System.Drawing.Size(480, 21);
            chkGeneralGas.TabIndex = 4;
            chkGeneralGas.Text = "Factura disposición adicional tercera y sexta del mercado organizado del gas";
            chkGeneralGas.UseVisualStyleBackColor = true;
            // 
            // chkGeneralF1SinIdentificar
            // 
            chkGeneralF1SinIdentificar._DescripcionError = "";
            chkGeneralF1SinIdentificar._DescripcionOpcional = null;
            chkGeneralF1SinIdentificar._EditMode = false;
            chkGeneralF1SinIdentificar._EsOpcionalConfigUser = false;
            chkGeneralF1SinIdentificar._GuardarEnSettings = false;
            chkGeneralF1SinIdentificar._OpcionConfiguracion = "";
            chkGeneralF1SinIdentificar._PermitirConfigUser = true;
            chkGeneralF1SinIdentificar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkGeneralF1SinIdentificar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkGeneralF1SinIdentificar._UsuarioPermiteConfigUser = false;
            chkGeneralF1SinIdentificar.AutoSize = true;
            chkGeneralF1SinIdentificar.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            chkGeneralF1SinIdentificar.Location = new System.Drawing.Point(17, 58);
            chkGeneralF1SinIdentificar.Name = "chkGeneralF1SinIdentificar";
            chkGeneralF1SinIdentificar.Size = new System.Drawing.Size(435, 21);
            chkGeneralF1SinIdentificar.TabIndex = 3;
            chkGeneralF1SinIdentificar.Text = "Ventas a distancia (Factura sin identificación del destinatario art. 6.1.d)";
            chkGeneralF1SinIdentificar.UseVisualStyleBackColor = true;
            // 
            // chkGeneralTercero
            // 
            chkGeneralTercero._DescripcionError = "";
            chkGeneralTercero._DescripcionOpcional = null;
            chkGeneralTercero._EditMode = false;
            chkGeneralTercero._EsOpcionalConfigUser = false;
            chkGeneralTercero._GuardarEnSettings = false;
            chkGeneralTercero._OpcionConfiguracion = "";
            chkGeneralTercero._PermitirConfigUser = true;
            chkGeneralTercero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkGeneralTercero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkGeneralTercero._UsuarioPermiteConfigUser = false;
            chkGeneralTercero.AutoSize = true;
            chkGeneralTercero.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkGeneralTercero.Location = new System.Drawing.Point(17, 34);
            chkGeneralTercero.Name = "chkGeneralTercero";
            chkGeneralTercero.Size = new System.Drawing.Size(303, 21);
            chkGeneralTercero.TabIndex = 1;
            chkGeneralTercero.Text = "Factura emitida por terceros o por destinatario";
            chkGeneralTercero.UseVisualStyleBackColor = true;
            // 
            // tpExenta
            // 
            tpExenta.BackColor = System.Drawing.SystemColors.Control;
            tpExenta.Controls.Add(datosFacturaContabilizacionExenta);
            tpExenta.Location = new System.Drawing.Point(4, 25);
            tpExenta.Name = "tpExenta";
            tpExenta.Padding = new System.Windows.Forms.Padding(3);
            tpExenta.Size = new System.Drawing.Size(513, 388);
            tpExenta.TabIndex = 1;
            tpExenta.Text = "Causa op. exenta";
            // 
            // datosFacturaContabilizacionExenta
            // 
            datosFacturaContabilizacionExenta._CausasExenciones = null;
            datosFacturaContabilizacionExenta._Mensaje_Error = "";
            datosFacturaContabilizacionExenta._ReadOnly = false;
            datosFacturaContabilizacionExenta.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionExenta.Location = new System.Drawing.Point(3, 3);
            datosFacturaContabilizacionExenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionExenta.Name = "datosFacturaContabilizacionExenta";
            datosFacturaContabilizacionExenta.Size = new System.Drawing.Size(507, 382);
            datosFacturaContabilizacionExenta.TabIndex = 0;
            // 
            // tpNoSujeta
            // 
            tpNoSujeta.BackColor = System.Drawing.SystemColors.Control;
            tpNoSujeta.Controls.Add(datosFacturaContabilizacionNoSujeta);
            tpNoSujeta.Location = new System.Drawing.Point(4, 25);
            tpNoSujeta.Name = "tpNoSujeta";
            tpNoSujeta.Size = new System.Drawing.Size(513, 388);
            tpNoSujeta.TabIndex = 2;
            tpNoSujeta.Text = "Causa op. no sujeta";
            // 
            // datosFacturaContabilizacionNoSujeta
            // 
            datosFacturaContabilizacionNoSujeta._ReadOnly = false;
            datosFacturaContabilizacionNoSujeta.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionNoSujeta.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionNoSujeta.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionNoSujeta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionNoSujeta.Name = "datosFacturaContabilizacionNoSujeta";
            datosFacturaContabilizacionNoSujeta.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionNoSujeta.TabIndex = 0;
            // 
            // tpReferencias
            // 
            tpReferencias.BackColor = System.Drawing.SystemColors.Control;
            tpReferencias.Controls.Add(datosFacturaContabilizacionReferCat);
            tpReferencias.Location = new System.Drawing.Point(4, 25);
            tpReferencias.Name = "tpReferencias";
            tpReferencias.Size = new System.Drawing.Size(513, 388);
            tpReferencias.TabIndex = 3;
            tpReferencias.Text = "Referencias catastrales";
            // 
            // datosFacturaContabilizacionReferCat
            // 
            datosFacturaContabilizacionReferCat._Mensaje_Error = "";
            datosFacturaContabilizacionReferCat._ReadOnly = false;
            datosFacturaContabilizacionReferCat.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionReferCat.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionReferCat.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionReferCat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionReferCat.Name = "datosFacturaContabilizacionReferCat";
            datosFacturaContabilizacionReferCat.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            datosFacturaContabilizacionReferCat.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionReferCat.TabIndex = 0;
            // 
            // tpSustitucionSimplificada
            // 
            tpSustitucionSimplificada.BackColor = System.Drawing.SystemColors.Control;
            tpSustitucionSimplificada.Controls.Add(datosFacturaContabilizacionSustitucionSimplificada);
            tpSustitucionSimplificada.Location = new System.Drawing.Point(4, 25);
            tpSustitucionSimplificada.Name = "tpSustitucionSimplificada";
            tpSustitucionSimplificada.Size = new System.Drawing.Size(513, 388);
            tpSustitucionSimplificada.TabIndex = 4;
            tpSustitucionSimplificada.Text = "Sustitución fra. simplificada";
            // 
            // datosFacturaContabilizacionSustitucionSimplificada
            // 
            datosFacturaContabilizacionSustitucionSimplificada._ReadOnly = false;
            datosFacturaContabilizacionSustitucionSimplificada.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionSustitucionSimplificada.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionSustitucionSimplificada.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionSustitucionSimplificada.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionSustitucionSimplificada.Name = "datosFacturaContabilizacionSustitucionSimplificada";
            datosFacturaContabilizacionSustitucionSimplificada.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionSustitucionSimplificada.TabIndex = 0;
            // 
            // tpDevengo
            // 
            tpDevengo.BackColor = System.Drawing.SystemColors.Control;
            tpDevengo.Controls.Add(datosFacturaContabilizacionPendienteDevengo);
            tpDevengo.Location = new System.Drawing.Point(4, 25);
            tpDevengo.Name = "tpDevengo";
            tpDevengo.Size = new System.Drawing.Size(513, 388);
            tpDevengo.TabIndex = 5;
            tpDevengo.Text = "Factura inicial pendiente devengo";
            // 
            // datosFacturaContabilizacionPendienteDevengo
            // 
            datosFacturaContabilizacionPendienteDevengo._ReadOnly = false;
            datosFacturaContabilizacionPendienteDevengo.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionPendienteDevengo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionPendienteDevengo.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionPendienteDevengo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionPendienteDevengo.Name = "datosFacturaContabilizacionPendienteDevengo";
            datosFacturaContabilizacionPendienteDevengo.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionPendienteDevengo.TabIndex = 1;
            // 
            // tpArticulo25
            // 
            tpArticulo25.BackColor = System.Drawing.SystemColors.Control;
            tpArticulo25.Controls.Add(datosFacturaContabilizacionArt25);
            tpArticulo25.Location = new System.Drawing.Point(4, 25);
            tpArticulo25.Name = "tpArticulo25";
            tpArticulo25.Size = new System.Drawing.Size(513, 388);
            tpArticulo25.TabIndex = 6;
            tpArticulo25.Text = "Operación int. exenta art. 25";
            // 
            // datosFacturaContabilizacionArt25
            // 
            datosFacturaContabilizacionArt25._ReadOnly = false;
            datosFacturaContabilizacionArt25.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionArt25.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionArt25.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionArt25.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionArt25.Name = "datosFacturaContabilizacionArt25";
            datosFacturaContabilizacionArt25.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionArt25.TabIndex = 0;
            // 
            // tpViajeros
            // 
            tpViajeros.BackColor = System.Drawing.SystemColors.Control;
            tpViajeros.Controls.Add(datosFacturaContabilizacionRegimenViajeros);
            tpViajeros.Location = new System.Drawing.Point(4, 25);
            tpViajeros.Name = "tpViajeros";
            tpViajeros.Size = new System.Drawing.Size(513, 388);
            tpViajeros.TabIndex = 10;
            tpViajeros.Text = "Modificación régimen viajeros";
            // 
            // datosFacturaContabilizacionRegimenViajeros
            // 
            datosFacturaContabilizacionRegimenViajeros._DatosAdicionalesFactura = null;
            datosFacturaContabilizacionRegimenViajeros._ModoManual = false;
            datosFacturaContabilizacionRegimenViajeros._ReadOnly = false;
            datosFacturaContabilizacionRegimenViajeros._Visible = false;
            datosFacturaContabilizacionRegimenViajeros.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionRegimenViajeros.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionRegimenViajeros.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionRegimenViajeros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionRegimenViajeros.Name = "datosFacturaContabilizacionRegimenViajeros";
            datosFacturaContabilizacionRegimenViajeros.Size = new System.Drawing.Size(516, 286);
            datosFacturaContabilizacionRegimenViajeros.TabIndex = 0;
            // 
            // tpCAC
            // 
            tpCAC.BackColor = System.Drawing.SystemColors.Control;
            tpCAC.Controls.Add(datosOperacionSugetaIEEGestionadoCAC);
            tpCAC.Location = new System.Drawing.Point(4, 25);
            tpCAC.Name = "tpCAC";
            tpCAC.Size = new System.Drawing.Size(513, 388);
            tpCAC.TabIndex = 7;
            tpCAC.Text = "Operacion sujeta II.EE gestionado por la CAC";
            // 
            // datosOperacionSugetaIEEGestionadoCAC
            // 
            datosOperacionSugetaIEEGestionadoCAC._DatosAdicionalesFactura = null;
            datosOperacionSugetaIEEGestionadoCAC._DatosDatosSII = null;
            datosOperacionSugetaIEEGestionadoCAC._ReadOnly = false;
            datosOperacionSugetaIEEGestionadoCAC._Visible = true;
            datosOperacionSugetaIEEGestionadoCAC.Dock = System.Windows.Forms.DockStyle.Fill;
            datosOperacionSugetaIEEGestionadoCAC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosOperacionSugetaIEEGestionadoCAC.Location = new System.Drawing.Point(0, 0);
            datosOperacionSugetaIEEGestionadoCAC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosOperacionSugetaIEEGestionadoCAC.Name = "datosOperacionSugetaIEEGestionadoCAC";
            datosOperacionSugetaIEEGestionadoCAC.Size = new System.Drawing.Size(513, 388);
            datosOperacionSugetaIEEGestionadoCAC.TabIndex = 0;
            // 
            // tpTickets
            // 
            tpTickets.BackColor = System.Drawing.SystemColors.Control;
            tpTickets.Controls.Add(datosFacturaContabilizacionResumenTickets);
            tpTickets.Location = new System.Drawing.Point(4, 25);
            tpTickets.Name = "tpTickets";
            tpTickets.Size = new System.Drawing.Size(513, 388);
            tpTickets.TabIndex = 8;
            tpTickets.Text = "Factura resumen tickets";
            // 
            // datosFacturaContabilizacionResumenTickets
            // 
            datosFacturaContabilizacionResumenTickets._ReadOnly = false;
            datosFacturaContabilizacionResumenTickets.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionResumenTickets.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            datosFacturaContabilizacionResumenTickets.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionResumenTickets.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionResumenTickets.Name = "datosFacturaContabilizacionResumenTickets";
            datosFacturaContabilizacionResumenTickets.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionResumenTickets.TabIndex = 0;
            // 
            // tpSimplificada
            // 
            tpSimplificada.BackColor = System.Drawing.SystemColors.Control;
            tpSimplificada.Controls.Add(datosFacturaContabilizacionSimplificada);
            tpSimplificada.Location = new System.Drawing.Point(4, 25);
            tpSimplificada.Name = "tpSimplificada";
            tpSimplificada.Size = new System.Drawing.Size(513, 388);
            tpSimplificada.TabIndex = 9;
            tpSimplificada.Text = "Factura simplificada";
            // 
            // datosFacturaContabilizacionSimplificada
            // 
            datosFacturaContabilizacionSimplificada._ReadOnly = false;
            datosFacturaContabilizacionSimplificada.Dock = System.Windows.Forms.DockStyle.Fill;
            datosFacturaContabilizacionSimplificada.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            datosFacturaContabilizacionSimplificada.Location = new System.Drawing.Point(0, 0);
            datosFacturaContabilizacionSimplificada.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            datosFacturaContabilizacionSimplificada.Name = "datosFacturaContabilizacionSimplificada";
            datosFacturaContabilizacionSimplificada.Size = new System.Drawing.Size(513, 388);
            datosFacturaContabilizacionSimplificada.TabIndex = 0;
            // 
            // PanelSuperior
            // 
            PanelSuperior.Controls.Add(txtTipoOperacion);
            PanelSuperior.Controls.Add(lblTipoOperacion);
            PanelSuperior.Controls.Add(txtFraExpedicion);
            PanelSuperior.Controls.Add(ewlabel1);
            PanelSuperior.Controls.Add(txtFraDescripcion);
            PanelSuperior.Controls.Add(lblFraDescripcion);
            PanelSuperior.Controls.Add(ewPanelTituloOperacion);
            PanelSuperior.Controls.Add(ewPanelTituloOtros);
            PanelSuperior.Controls.Add(ewPanelTituloAsiento);
            PanelSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            PanelSuperior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            PanelSuperior.Location = new System.Drawing.Point(0, 0);
            PanelSuperior.Name = "PanelSuperior";
            PanelSuperior.Size = new System.Drawing.Size(526, 194);
            PanelSuperior.TabIndex = 1;
            // 
            // txtTipoOperacion
            // 
            txtTipoOperacion._Alto_Despleg_Combo = 106;
            txtTipoOperacion._Ancho_Despleg_Combo = 381;
            txtTipoOperacion._AnchoCombo = 0;
            txtTipoOperacion._Autoload_Mante_FirstValue = false;
            txtTipoOperacion._CaracterAncho = ' ';
            txtTipoOperacion._Clave = "codigo";
            txtTipoOperacion._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtTipoOperacion._ColumnasMultiLine");
            txtTipoOperacion._Consultar_Usuario_Seleccion_Multiple = true;
            txtTipoOperacion._CrearManteSiCodigoNoExiste = true;
            txtTipoOperacion._DesactivarRespuestasAutomaticas = false;
            txtTipoOperacion._DescripcionError = "";
            txtTipoOperacion._DescripcionOpcional = null;
            txtTipoOperacion._EditMode = false;
            txtTipoOperacion._EsOpcionalConfigUser = false;
            txtTipoOperacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTipoOperacion._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtTipoOperacion._ListaTodosCodigos");
            txtTipoOperacion._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTipoOperacion._Mostrar_Mante = false;
            txtTipoOperacion._Mostrar_Mensaje = true;
            txtTipoOperacion._PermitirConfigUser = true;
            txtTipoOperacion._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTipoOperacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            txtTipoOperacion._UsuarioPermiteConfigUser = false;
            txtTipoOperacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTipoOperacion.Location = new System.Drawing.Point(135, 120);
            txtTipoOperacion.Margin = new System.Windows.Forms.Padding(2);
            txtTipoOperacion.Name = "txtTipoOperacion";
            txtTipoOperacion.Size = new System.Drawing.Size(381, 25);
            txtTipoOperacion.TabIndex = 7;
            // 
            // lblTipoOperacion
            // 
            lblTipoOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblTipoOperacion.AutoSize = true;
            lblTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblTipoOperacion.Location = new System.Drawing.Point(9, 124);
            lblTipoOperacion.Name = "lblTipoOperacion";
            lblTipoOperacion.Size = new System.Drawing.Size(116, 17);
            lblTipoOperacion.TabIndex = 6;
            lblTipoOperacion.Text = "Tipo de operación";
            // 
            // txtFraExpedicion
            // 
            txtFraExpedicion._CanChangeStyle = false;
            txtFraExpedicion._DescripcionError = "";
            txtFraExpedicion._DescripcionOpcional = null;
            txtFraExpedicion._Documento = null;
            txtFraExpedicion._EditMode = false;
            txtFraExpedicion._ErrorValidation = false;
            txtFraExpedicion._EsOpcionalConfigUser = false;
            txtFraExpedicion._Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtFraExpedicion._NoMostrarTecladoTactil = false;
            txtFraExpedicion._Numero = "";
            txtFraExpedicion._PasswordChar = '\0';
            txtFraExpedicion._PermitirConfigUser = true;
            txtFraExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtFraExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtFraExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtFraExpedicion._ReadOnly = false;
            txtFraExpedicion._SoloNumeros = false;
            txtFraExpedicion._Tactil_Teclat_Numeric = false;
            txtFraExpedicion._Tooltip = "";
            txtFraExpedicion._UsuarioPermiteConfigUser = false;
            txtFraExpedicion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtFraExpedicion.Location = new System.Drawing.Point(135, 31);
            txtFraExpedicion.MaxLength = 60;
            txtFraExpedicion.Name = "txtFraExpedicion";
            txtFraExpedicion.Size = new System.Drawing.Size(207, 23);
            txtFraExpedicion.TabIndex = 2;
            // 
            // ewlabel1
            // 
            ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(9, 33);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(114, 17);
            ewlabel1.TabIndex = 1;
            ewlabel1.Text = "Nº fra. expedición";
            // 
            // txtFraDescripcion
            // 
            txtFraDescripcion._CanChangeStyle = false;
            txtFraDescripcion._DescripcionError = "";
            txtFraDescripcion._DescripcionOpcional = null;
            txtFraDescripcion._EditMode = false;
            txtFraDescripcion._ErrorValidation = false;
            txtFraDescripcion._EsOpcionalConfigUser = false;
            txtFraDescripcion._NoMostrarTecladoTactil = false;
            txtFraDescripcion._PasswordChar = '\0';
            txtFraDescripcion._PermitirConfigUser = true;
            txtFraDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtFraDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtFraDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtFraDescripcion._SoloNumeros = false;
            txtFraDescripcion._Tactil_Teclat_Numeric = false;
            txtFraDescripcion._Tooltip = "";
            txtFraDescripcion._UsuarioPermiteConfigUser = false;
            txtFraDescripcion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFraDescripcion.Font = new System.Drawing.Font("Segoe UI", 9F);
            txtFraDescripcion.Location = new System.Drawing.Point(135, 58);
            txtFraDescripcion.MaxLength = 60;
            txtFraDescripcion.Name = "txtFraDescripcion";
            txtFraDescripcion.Size = new System.Drawing.Size(381, 23);
            txtFraDescripcion.TabIndex = 4;
            // 
            // lblFraDescripcion
            // 
            lblFraDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblFraDescripcion.AutoSize = true;
            lblFraDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblFraDescripcion.Location = new System.Drawing.Point(9, 60);
            lblFraDescripcion.Name = "lblFraDescripcion";
            lblFraDescripcion.Size = new System.Drawing.Size(120, 17);
            lblFraDescripcion.TabIndex = 3;
            lblFraDescripcion.Text = "Descripción factura";
            // 
            // ewPanelTituloOperacion
            // 
            ewPanelTituloOperacion._Panel.AllowDrop = true;
            ewPanelTituloOperacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloOperacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloOperacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloOperacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloOperacion._Panel.Name = "_Panel";
            ewPanelTituloOperacion._Panel.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloOperacion._Panel.TabIndex = 1;
            ewPanelTituloOperacion._Titulo = "Tipo de operación de la factura";
            ewPanelTituloOperacion.AllowDrop = true;
            ewPanelTituloOperacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloOperacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            ewPanelTituloOperacion.Location = new System.Drawing.Point(0, 89);
            ewPanelTituloOperacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloOperacion.Name = "ewPanelTituloOperacion";
            ewPanelTituloOperacion.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloOperacion.TabIndex = 4;
            ewPanelTituloOperacion.TabStop = false;
            // 
            // ewPanelTituloOtros
            // 
            ewPanelTituloOtros._Panel.AllowDrop = true;
            ewPanelTituloOtros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloOtros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloOtros._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloOtros._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloOtros._Panel.Name = "_Panel";
            ewPanelTituloOtros._Panel.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloOtros._Panel.TabIndex = 1;
            ewPanelTituloOtros._Titulo = "Otros datos identificativos";
            ewPanelTituloOtros.AllowDrop = true;
            ewPanelTituloOtros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloOtros.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloOtros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloOtros.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloOtros.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloOtros.Name = "ewPanelTituloOtros";
            ewPanelTituloOtros.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloOtros.TabIndex = 0;
            ewPanelTituloOtros.TabStop = false;
            // 
            // ewPanelTituloAsiento
            // 
            ewPanelTituloAsiento._Panel.AllowDrop = true;
            ewPanelTituloAsiento._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloAsiento._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloAsiento._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloAsiento._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloAsiento._Panel.Name = "_Panel";
            ewPanelTituloAsiento._Panel.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloAsiento._Panel.TabIndex = 1;
            ewPanelTituloAsiento._Titulo = "Datos adicionales para el asiento";
            ewPanelTituloAsiento.AllowDrop = true;
            ewPanelTituloAsiento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloAsiento.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            ewPanelTituloAsiento.Location = new System.Drawing.Point(0, 154);
            ewPanelTituloAsiento.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloAsiento.Name = "ewPanelTituloAsiento";
            ewPanelTituloAsiento.Size = new System.Drawing.Size(526, 24);
            ewPanelTituloAsiento.TabIndex = 8;
            ewPanelTituloAsiento.TabStop = false;
            // 
            // PanelInferior
            // 
            PanelInferior.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PanelInferior.Controls.Add(ewtcAsiento);
            PanelInferior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            PanelInferior.Location = new System.Drawing.Point(0, 178);
            PanelInferior.Name = "PanelInferior";
            PanelInferior.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            PanelInferior.Size = new System.Drawing.Size(526, 421);
            PanelInferior.TabIndex = 2;
            // 
            // DatosFacturaContabilizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(PanelInferior);
            this.Controls.Add(PanelSuperior);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "DatosFacturaContabilizacion";
            this.Size = new System.Drawing.Size(526, 602);
            ewtcAsiento.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tpGeneral.PerformLayout();
            ewPanelTituloGeneralSucedida.ResumeLayout(false);
            ewPanelTituloGeneralVarios.ResumeLayout(false);
            tpExenta.ResumeLayout(false);
            tpNoSujeta.ResumeLayout(false);
            tpReferencias.ResumeLayout(false);
            tpSustitucionSimplificada.ResumeLayout(false);
            tpDevengo.ResumeLayout(false);
            tpArticulo25.ResumeLayout(false);
            tpViajeros.ResumeLayout(false);
            tpCAC.ResumeLayout(false);
            tpTickets.ResumeLayout(false);
            tpSimplificada.ResumeLayout(false);
            PanelSuperior.ResumeLayout(false);
            PanelSuperior.PerformLayout();
            ewPanelTituloOperacion.ResumeLayout(false);
            ewPanelTituloOtros.ResumeLayout(false);
            ewPanelTituloAsiento.ResumeLayout(false);
            PanelInferior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
