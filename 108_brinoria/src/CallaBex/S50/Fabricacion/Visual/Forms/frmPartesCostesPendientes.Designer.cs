namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    partial class frmPartesCostesPendientes
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartesCostesPendientes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtTipoCostFabFin = new brinoria.txtbox.UserControls.txtTipoCostFab();
            this.txtTipoCostFabIni = new brinoria.txtbox.UserControls.txtTipoCostFab();
            this.txtParteCosteFabFin = new brinoria.txtbox.UserControls.txtParteCosteFab();
            this.txtParteCosteFabIni = new brinoria.txtbox.UserControls.txtParteCosteFab();
            this.txtOperacionFabFin = new brinoria.txtbox.UserControls.txtOperacionFab();
            this.txtOperacionFabIni = new brinoria.txtbox.UserControls.txtOperacionFab();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.lblOperacion = new brinoria.objetos.ewlabel();
            this.lblFechaIni = new brinoria.objetos.ewlabel();
            this.txtFechaIni = new brinoria.objetos.ewdatetime();
            this.lblFechaFin = new brinoria.objetos.ewlabel();
            this.txtFechaFin = new brinoria.objetos.ewdatetime();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.lblParteCosteIni = new brinoria.objetos.ewlabel();
            this.lblTipoCosteIni = new brinoria.objetos.ewlabel();
            this.lblParteCoste = new brinoria.objetos.ewlabel();
            this.lblParteCosteFin = new brinoria.objetos.ewlabel();
            this.lblTipoCoste = new brinoria.objetos.ewlabel();
            this.lblTipoCosteFin = new brinoria.objetos.ewlabel();
            this.lblOperacionIni = new brinoria.objetos.ewlabel();
            this.lblOperacionFin = new brinoria.objetos.ewlabel();
            this.ewPanelPartesCostes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.btVerParteCoste = new brinoria.objetos.ewbutton();
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewpanelNumeroParte = new brinoria.objetos.ewpanel();
            this.ewpanelTipoCoste = new brinoria.objetos.ewpanel();
            this.ewpanelFecha = new brinoria.objetos.ewpanel();
            this.ewpanelOperacion = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo._Panel.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.ewPanelPartesCostes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.ewpanelNumeroParte.SuspendLayout();
            this.ewpanelTipoCoste.SuspendLayout();
            this.ewpanelFecha.SuspendLayout();
            this.ewpanelOperacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(1050, 714);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 44);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(428, 398);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(908, 714);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 44);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ewPanelTitulo
            // 
            // 
            // ewPanelTitulo._Panel
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Controls.Add(this.ewpanelNumeroParte);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewpanelTipoCoste);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewpanelFecha);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewpanelOperacion);
            this.ewPanelTitulo._Panel.Controls.Add(this.btRefrescar);
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(1206, 192);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Opciones para filtrado de detalle de partes de coste pendientes de asignar";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(1209, 192);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // txtTipoCostFabFin
            // 
            this.txtTipoCostFabFin._Alto_Despleg_Combo = 106;
            this.txtTipoCostFabFin._Ancho_Despleg_Combo = 197;
            this.txtTipoCostFabFin._AnchoCombo = 0;
            this.txtTipoCostFabFin._Autoload_Mante_FirstValue = false;
            this.txtTipoCostFabFin._CaracterAncho = ' ';
            this.txtTipoCostFabFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoCostFabFin._CrearManteSiCodigoNoExiste = true;
            this.txtTipoCostFabFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCostFabFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoCostFabFin._ListaTodosCodigos")));
            this.txtTipoCostFabFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoCostFabFin._Mostrar_Mensaje = true;
            this.txtTipoCostFabFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoCostFabFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoCostFabFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCostFabFin.Location = new System.Drawing.Point(643, 4);
            this.txtTipoCostFabFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoCostFabFin.Name = "txtTipoCostFabFin";
            this.txtTipoCostFabFin.Size = new System.Drawing.Size(330, 25);
            this.txtTipoCostFabFin.TabIndex = 9;
            // 
            // txtTipoCostFabIni
            // 
            this.txtTipoCostFabIni._Alto_Despleg_Combo = 106;
            this.txtTipoCostFabIni._Ancho_Despleg_Combo = 197;
            this.txtTipoCostFabIni._AnchoCombo = 0;
            this.txtTipoCostFabIni._Autoload_Mante_FirstValue = false;
            this.txtTipoCostFabIni._CaracterAncho = ' ';
            this.txtTipoCostFabIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoCostFabIni._CrearManteSiCodigoNoExiste = true;
            this.txtTipoCostFabIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCostFabIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoCostFabIni._ListaTodosCodigos")));
            this.txtTipoCostFabIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoCostFabIni._Mostrar_Mensaje = true;
            this.txtTipoCostFabIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoCostFabIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoCostFabIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoCostFabIni.Location = new System.Drawing.Point(173, 4);
            this.txtTipoCostFabIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoCostFabIni.Name = "txtTipoCostFabIni";
            this.txtTipoCostFabIni.Size = new System.Drawing.Size(330, 25);
            this.txtTipoCostFabIni.TabIndex = 7;
            // 
            // txtParteCosteFabFin
            // 
            this.txtParteCosteFabFin._Alto_Despleg_Combo = 106;
            this.txtParteCosteFabFin._Ancho_Despleg_Combo = 197;
            this.txtParteCosteFabFin._AnchoCombo = 0;
            this.txtParteCosteFabFin._Autoload_Mante_FirstValue = false;
            this.txtParteCosteFabFin._CaracterAncho = ' ';
            this.txtParteCosteFabFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtParteCosteFabFin._CrearManteSiCodigoNoExiste = true;
            this.txtParteCosteFabFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtParteCosteFabFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtParteCosteFabFin._ListaTodosCodigos")));
            this.txtParteCosteFabFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtParteCosteFabFin._Mostrar_Mensaje = true;
            this.txtParteCosteFabFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtParteCosteFabFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtParteCosteFabFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtParteCosteFabFin.Location = new System.Drawing.Point(643, 4);
            this.txtParteCosteFabFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtParteCosteFabFin.Name = "txtParteCosteFabFin";
            this.txtParteCosteFabFin.Size = new System.Drawing.Size(330, 25);
            this.txtParteCosteFabFin.TabIndex = 4;
            // 
            // txtParteCosteFabIni
            // 
            this.txtParteCosteFabIni._Alto_Despleg_Combo = 106;
            this.txtParteCosteFabIni._Ancho_Despleg_Combo = 197;
            this.txtParteCosteFabIni._AnchoCombo = 0;
            this.txtParteCosteFabIni._Autoload_Mante_FirstValue = false;
            this.txtParteCosteFabIni._CaracterAncho = ' ';
            this.txtParteCosteFabIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtParteCosteFabIni._CrearManteSiCodigoNoExiste = true;
            this.txtParteCosteFabIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtParteCosteFabIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtParteCosteFabIni._ListaTodosCodigos")));
            this.txtParteCosteFabIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtParteCosteFabIni._Mostrar_Mensaje = true;
            this.txtParteCosteFabIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtParteCosteFabIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtParteCosteFabIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtParteCosteFabIni.Location = new System.Drawing.Point(173, 4);
            this.txtParteCosteFabIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtParteCosteFabIni.Name = "txtParteCosteFabIni";
            this.txtParteCosteFabIni.Size = new System.Drawing.Size(330, 25);
            this.txtParteCosteFabIni.TabIndex = 2;
            // 
            // txtOperacionFabFin
            // 
            this.txtOperacionFabFin._Alto_Despleg_Combo = 106;
            this.txtOperacionFabFin._Ancho_Despleg_Combo = 197;
            this.txtOperacionFabFin._AnchoCombo = 0;
            this.txtOperacionFabFin._Autoload_Mante_FirstValue = false;
            this.txtOperacionFabFin._CaracterAncho = ' ';
            this.txtOperacionFabFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperacionFabFin._CrearManteSiCodigoNoExiste = true;
            this.txtOperacionFabFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacionFabFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperacionFabFin._ListaTodosCodigos")));
            this.txtOperacionFabFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperacionFabFin._Mostrar_Mensaje = true;
            this.txtOperacionFabFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperacionFabFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperacionFabFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacionFabFin.Location = new System.Drawing.Point(643, 4);
            this.txtOperacionFabFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperacionFabFin.Name = "txtOperacionFabFin";
            this.txtOperacionFabFin.Size = new System.Drawing.Size(330, 25);
            this.txtOperacionFabFin.TabIndex = 19;
            // 
            // txtOperacionFabIni
            // 
            this.txtOperacionFabIni._Alto_Despleg_Combo = 106;
            this.txtOperacionFabIni._Ancho_Despleg_Combo = 197;
            this.txtOperacionFabIni._AnchoCombo = 0;
            this.txtOperacionFabIni._Autoload_Mante_FirstValue = false;
            this.txtOperacionFabIni._CaracterAncho = ' ';
            this.txtOperacionFabIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperacionFabIni._CrearManteSiCodigoNoExiste = true;
            this.txtOperacionFabIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacionFabIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperacionFabIni._ListaTodosCodigos")));
            this.txtOperacionFabIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperacionFabIni._Mostrar_Mensaje = true;
            this.txtOperacionFabIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperacionFabIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperacionFabIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacionFabIni.Location = new System.Drawing.Point(173, 4);
            this.txtOperacionFabIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperacionFabIni.Name = "txtOperacionFabIni";
            this.txtOperacionFabIni.Size = new System.Drawing.Size(330, 25);
            this.txtOperacionFabIni.TabIndex = 17;
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            this.btRefrescar.Location = new System.Drawing.Point(1050, 34);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(4);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(140, 53);
            this.btRefrescar.TabIndex = 20;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // lblOperacion
            // 
            this.lblOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperacion.Location = new System.Drawing.Point(13, 7);
            this.lblOperacion.Name = "lblOperacion";
            this.lblOperacion.Size = new System.Drawing.Size(72, 21);
            this.lblOperacion.TabIndex = 15;
            this.lblOperacion.Text = "Operación:";
            // 
            // lblFechaIni
            // 
            this.lblFechaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaIni.AutoSize = true;
            this.lblFechaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaIni.Location = new System.Drawing.Point(123, 7);
            this.lblFechaIni.Name = "lblFechaIni";
            this.lblFechaIni.Size = new System.Drawing.Size(45, 17);
            this.lblFechaIni.TabIndex = 11;
            this.lblFechaIni.Text = "Desde";
            // 
            // txtFechaIni
            // 
            this.txtFechaIni._ErrorValidation = false;
            this.txtFechaIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaIni.Location = new System.Drawing.Point(173, 4);
            this.txtFechaIni.Name = "txtFechaIni";
            this.txtFechaIni.Size = new System.Drawing.Size(120, 24);
            this.txtFechaIni.TabIndex = 12;
            // 
            // lblFechaFin
            // 
            this.lblFechaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaFin.AutoSize = true;
            this.lblFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaFin.Location = new System.Drawing.Point(597, 7);
            this.lblFechaFin.Name = "lblFechaFin";
            this.lblFechaFin.Size = new System.Drawing.Size(41, 17);
            this.lblFechaFin.TabIndex = 13;
            this.lblFechaFin.Text = "Hasta";
            // 
            // txtFechaFin
            // 
            this.txtFechaFin._ErrorValidation = false;
            this.txtFechaFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFin.Location = new System.Drawing.Point(643, 4);
            this.txtFechaFin.Name = "txtFechaFin";
            this.txtFechaFin.Size = new System.Drawing.Size(120, 24);
            this.txtFechaFin.TabIndex = 14;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(13, 7);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(44, 21);
            this.lblFecha.TabIndex = 10;
            this.lblFecha.Text = "Fecha:";
            // 
            // lblParteCosteIni
            // 
            this.lblParteCosteIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblParteCosteIni.AutoSize = true;
            this.lblParteCosteIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblParteCosteIni.Location = new System.Drawing.Point(123, 7);
            this.lblParteCosteIni.Name = "lblParteCosteIni";
            this.lblParteCosteIni.Size = new System.Drawing.Size(45, 17);
            this.lblParteCosteIni.TabIndex = 1;
            this.lblParteCosteIni.Text = "Desde";
            // 
            // lblTipoCosteIni
            // 
            this.lblTipoCosteIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoCosteIni.AutoSize = true;
            this.lblTipoCosteIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoCosteIni.Location = new System.Drawing.Point(123, 7);
            this.lblTipoCosteIni.Name = "lblTipoCosteIni";
            this.lblTipoCosteIni.Size = new System.Drawing.Size(45, 17);
            this.lblTipoCosteIni.TabIndex = 6;
            this.lblTipoCosteIni.Text = "Desde";
            // 
            // lblParteCoste
            // 
            this.lblParteCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblParteCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblParteCoste.Location = new System.Drawing.Point(13, 7);
            this.lblParteCoste.Name = "lblParteCoste";
            this.lblParteCoste.Size = new System.Drawing.Size(94, 21);
            this.lblParteCoste.TabIndex = 0;
            this.lblParteCoste.Text = "Número parte:";
            // 
            // lblParteCosteFin
            // 
            this.lblParteCosteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblParteCosteFin.AutoSize = true;
            this.lblParteCosteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblParteCosteFin.Location = new System.Drawing.Point(597, 7);
            this.lblParteCosteFin.Name = "lblParteCosteFin";
            this.lblParteCosteFin.Size = new System.Drawing.Size(41, 17);
            this.lblParteCosteFin.TabIndex = 3;
            this.lblParteCosteFin.Text = "Hasta";
            // 
            // lblTipoCoste
            // 
            this.lblTipoCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoCoste.Location = new System.Drawing.Point(13, 7);
            this.lblTipoCoste.Name = "lblTipoCoste";
            this.lblTipoCoste.Size = new System.Drawing.Size(72, 21);
            this.lblTipoCoste.TabIndex = 5;
            this.lblTipoCoste.Text = "Tipo coste:";
            // 
            // lblTipoCosteFin
            // 
            this.lblTipoCosteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoCosteFin.AutoSize = true;
            this.lblTipoCosteFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoCosteFin.Location = new System.Drawing.Point(597, 7);
            this.lblTipoCosteFin.Name = "lblTipoCosteFin";
            this.lblTipoCosteFin.Size = new System.Drawing.Size(41, 17);
            this.lblTipoCosteFin.TabIndex = 8;
            this.lblTipoCosteFin.Text = "Hasta";
            // 
            // lblOperacionIni
            // 
            this.lblOperacionIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperacionIni.AutoSize = true;
            this.lblOperacionIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperacionIni.Location = new System.Drawing.Point(123, 7);
            this.lblOperacionIni.Name = "lblOperacionIni";
            this.lblOperacionIni.Size = new System.Drawing.Size(45, 17);
            this.lblOperacionIni.TabIndex = 16;
            this.lblOperacionIni.Text = "Desde";
            // 
            // lblOperacionFin
            // 
            this.lblOperacionFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperacionFin.AutoSize = true;
            this.lblOperacionFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperacionFin.Location = new System.Drawing.Point(597, 7);
            this.lblOperacionFin.Name = "lblOperacionFin";
            this.lblOperacionFin.Size = new System.Drawing.Size(41, 17);
            this.lblOperacionFin.TabIndex = 18;
            this.lblOperacionFin.Text = "Hasta";
            // 
            // ewPanelPartesCostes
            // 
            // 
            // ewPanelPartesCostes._Panel
            // 
            this.ewPanelPartesCostes._Panel.AllowDrop = true;
            this.ewPanelPartesCostes._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelPartesCostes._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPartesCostes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPartesCostes._Panel.Name = "_Panel";
            this.ewPanelPartesCostes._Panel.Size = new System.Drawing.Size(1209, 33);
            this.ewPanelPartesCostes._Panel.TabIndex = 1;
            this.ewPanelPartesCostes._Titulo = "Detalle de partes de coste pendientes";
            this.ewPanelPartesCostes.AllowDrop = true;
            this.ewPanelPartesCostes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPartesCostes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPartesCostes.Controls.Add(this.ewgridDetalle);
            this.ewPanelPartesCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPartesCostes.Location = new System.Drawing.Point(0, 192);
            this.ewPanelPartesCostes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPartesCostes.Name = "ewPanelPartesCostes";
            this.ewPanelPartesCostes.Size = new System.Drawing.Size(1209, 503);
            this.ewPanelPartesCostes.TabIndex = 1;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(18, 36);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(1172, 467);
            this.ewgridDetalle.TabIndex = 0;
            this.ewgridDetalle.TabStop = false;
            // 
            // btVerParteCoste
            // 
            this.btVerParteCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerParteCoste._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerParteCoste._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerParteCoste._Tooltip = "";
            this.btVerParteCoste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerParteCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerParteCoste.Location = new System.Drawing.Point(18, 714);
            this.btVerParteCoste.Name = "btVerParteCoste";
            this.btVerParteCoste.Size = new System.Drawing.Size(140, 44);
            this.btVerParteCoste.TabIndex = 2;
            this.btVerParteCoste.Text = "Ver parte de coste";
            this.btVerParteCoste.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerParteCoste.UseVisualStyleBackColor = true;
            this.btVerParteCoste.Click += new System.EventHandler(this.btVerParteCoste_Click);
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 2);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(963, 212);
            this._Panel.TabIndex = 1;
            // 
            // ewpanelNumeroParte
            // 
            this.ewpanelNumeroParte.Controls.Add(this.lblParteCoste);
            this.ewpanelNumeroParte.Controls.Add(this.lblParteCosteFin);
            this.ewpanelNumeroParte.Controls.Add(this.lblParteCosteIni);
            this.ewpanelNumeroParte.Controls.Add(this.txtParteCosteFabFin);
            this.ewpanelNumeroParte.Controls.Add(this.txtParteCosteFabIni);
            this.ewpanelNumeroParte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNumeroParte.Location = new System.Drawing.Point(18, 32);
            this.ewpanelNumeroParte.Name = "ewpanelNumeroParte";
            this.ewpanelNumeroParte.Size = new System.Drawing.Size(1000, 35);
            this.ewpanelNumeroParte.TabIndex = 21;
            // 
            // ewpanelTipoCoste
            // 
            this.ewpanelTipoCoste.Controls.Add(this.lblTipoCosteIni);
            this.ewpanelTipoCoste.Controls.Add(this.lblTipoCosteFin);
            this.ewpanelTipoCoste.Controls.Add(this.txtTipoCostFabFin);
            this.ewpanelTipoCoste.Controls.Add(this.lblTipoCoste);
            this.ewpanelTipoCoste.Controls.Add(this.txtTipoCostFabIni);
            this.ewpanelTipoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoCoste.Location = new System.Drawing.Point(18, 72);
            this.ewpanelTipoCoste.Name = "ewpanelTipoCoste";
            this.ewpanelTipoCoste.Size = new System.Drawing.Size(1000, 35);
            this.ewpanelTipoCoste.TabIndex = 22;
            // 
            // ewpanelFecha
            // 
            this.ewpanelFecha.Controls.Add(this.lblFecha);
            this.ewpanelFecha.Controls.Add(this.txtFechaFin);
            this.ewpanelFecha.Controls.Add(this.lblFechaFin);
            this.ewpanelFecha.Controls.Add(this.txtFechaIni);
            this.ewpanelFecha.Controls.Add(this.lblFechaIni);
            this.ewpanelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFecha.Location = new System.Drawing.Point(18, 112);
            this.ewpanelFecha.Name = "ewpanelFecha";
            this.ewpanelFecha.Size = new System.Drawing.Size(1000, 35);
            this.ewpanelFecha.TabIndex = 23;
            // 
            // ewpanelOperacion
            // 
            this.ewpanelOperacion.Controls.Add(this.lblOperacion);
            this.ewpanelOperacion.Controls.Add(this.lblOperacionFin);
            this.ewpanelOperacion.Controls.Add(this.lblOperacionIni);
            this.ewpanelOperacion.Controls.Add(this.txtOperacionFabIni);
            this.ewpanelOperacion.Controls.Add(this.txtOperacionFabFin);
            this.ewpanelOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOperacion.Location = new System.Drawing.Point(18, 152);
            this.ewpanelOperacion.Name = "ewpanelOperacion";
            this.ewpanelOperacion.Size = new System.Drawing.Size(1000, 35);
            this.ewpanelOperacion.TabIndex = 24;
            // 
            // frmPartesCostesPendientes
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1209, 762);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.ewPanelPartesCostes);
            this.Controls.Add(this.btVerParteCoste);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmPartesCostesPendientes";
            this.Text = "Detalle de partes de costes pendientes";
            this.Controls.SetChildIndex(this.btVerParteCoste, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelPartesCostes, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo._Panel.ResumeLayout(false);
            this.ewPanelTitulo.ResumeLayout(false);
            this.ewPanelPartesCostes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ewpanelNumeroParte.ResumeLayout(false);
            this.ewpanelNumeroParte.PerformLayout();
            this.ewpanelTipoCoste.ResumeLayout(false);
            this.ewpanelTipoCoste.PerformLayout();
            this.ewpanelFecha.ResumeLayout(false);
            this.ewpanelFecha.PerformLayout();
            this.ewpanelOperacion.ResumeLayout(false);
            this.ewpanelOperacion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewbutton btVerParteCoste;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private brinoria.objetos.ewlabel lblParteCoste;
        private brinoria.objetos.ewlabel lblParteCosteFin;
        private brinoria.objetos.ewlabel lblTipoCoste;
        private brinoria.objetos.ewlabel lblTipoCosteFin;
        private brinoria.objetos.ewlabel lblOperacionIni;
        private brinoria.objetos.ewlabel lblOperacionFin;
        protected brinoria.objetos.ewbutton btRefrescar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPartesCostes;
        private brinoria.objetos.ewgrid ewgridDetalle;
        private brinoria.objetos.ewlabel lblParteCosteIni;
        private brinoria.objetos.ewlabel lblTipoCosteIni;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewlabel lblOperacion;
        private brinoria.objetos.ewlabel lblFechaIni;
        private brinoria.objetos.ewdatetime txtFechaIni;
        private brinoria.objetos.ewlabel lblFechaFin;
        private brinoria.objetos.ewdatetime txtFechaFin;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.txtbox.UserControls.txtTipoCostFab txtTipoCostFabFin;
        private brinoria.txtbox.UserControls.txtTipoCostFab txtTipoCostFabIni;
        private brinoria.txtbox.UserControls.txtParteCosteFab txtParteCosteFabFin;
        private brinoria.txtbox.UserControls.txtParteCosteFab txtParteCosteFabIni;
        private brinoria.txtbox.UserControls.txtOperacionFab txtOperacionFabFin;
        private brinoria.txtbox.UserControls.txtOperacionFab txtOperacionFabIni;
        private brinoria.objetos.ewpanel ewpanelNumeroParte;
        private brinoria.objetos.ewpanel ewpanelTipoCoste;
        private brinoria.objetos.ewpanel ewpanelFecha;
        private brinoria.objetos.ewpanel ewpanelOperacion;
    }
}
