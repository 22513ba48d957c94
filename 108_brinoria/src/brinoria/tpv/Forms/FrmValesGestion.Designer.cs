namespace brinoria.tpv.Forms
{
    partial class frmValesGestion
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValesGestion));
            this.nudOrden = new brinoria.objetos.ewnumericupdown();
            this.lbEjercicio = new brinoria.objetos.ewlabel();
            this.nudEjercicio = new brinoria.objetos.ewnumericupdown();
            this.lbOrden = new brinoria.objetos.ewlabel();
            this.txtTicket = new brinoria.objetos.ewtextbox();
            this.lbTicket = new brinoria.objetos.ewlabel();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.lbSerie = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.ewlabel28 = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.objetos.txtImporte();
            this.ewlabel14 = new brinoria.objetos.ewlabel();
            this.ewlabel15 = new brinoria.objetos.ewlabel();
            this.txtCaducidad = new brinoria.objetos.ewdate();
            this.txtDefVales = new brinoria.txtbox.UserControls.txtDefVales();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtDescripcion = new brinoria.objetos.ewtextbox();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.lblCanjeado = new brinoria.objetos.ewlabel();
            this.lblArqueado = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.tabPageAdicional.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.Controls.Add(this.txtSerie);
            this.tabPageAdicional.Controls.Add(this.ewPanelTitulo1);
            this.tabPageAdicional.Controls.Add(this.lbSerie);
            this.tabPageAdicional.Controls.Add(this.lbTicket);
            this.tabPageAdicional.Controls.Add(this.txtTicket);
            this.tabPageAdicional.Controls.Add(this.nudOrden);
            this.tabPageAdicional.Controls.Add(this.lbEjercicio);
            this.tabPageAdicional.Controls.Add(this.nudEjercicio);
            this.tabPageAdicional.Controls.Add(this.lbOrden);
            this.tabPageAdicional.Controls.Add(this.lblImporte);
            this.tabPageAdicional.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(637, 389);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.lblArqueado);
            this.tpGeneral.Controls.Add(this.lblCanjeado);
            this.tpGeneral.Controls.Add(this.txtDescripcion);
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Controls.Add(this.txtDefVales);
            this.tpGeneral.Controls.Add(this.txtImporte);
            this.tpGeneral.Controls.Add(this.ewlabel14);
            this.tpGeneral.Controls.Add(this.ewlabel15);
            this.tpGeneral.Controls.Add(this.txtCaducidad);
            this.tpGeneral.Controls.Add(this.txtFecha);
            this.tpGeneral.Controls.Add(this.ewlabel28);
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.txtOperario);
            this.tpGeneral.Size = new System.Drawing.Size(629, 360);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(637, 561);
            this._oToolStripContainer.Size = new System.Drawing.Size(637, 586);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(623, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(623, 22);
            // 
            // nudOrden
            // 
            this.nudOrden._ReadOnly = false;
            this.nudOrden._SelectOnEntry = true;
            this.nudOrden._Tooltip = "";
            this.nudOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudOrden.Location = new System.Drawing.Point(285, 41);
            this.nudOrden.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudOrden.Name = "nudOrden";
            this.nudOrden.Size = new System.Drawing.Size(44, 24);
            this.nudOrden.TabIndex = 4;
            this.nudOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudOrden.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lbEjercicio
            // 
            this.lbEjercicio.AutoSize = true;
            this.lbEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbEjercicio.Location = new System.Drawing.Point(36, 10);
            this.lbEjercicio.Name = "lbEjercicio";
            this.lbEjercicio.Size = new System.Drawing.Size(59, 17);
            this.lbEjercicio.TabIndex = 0;
            this.lbEjercicio.Text = "Ejercicio:";
            // 
            // nudEjercicio
            // 
            this.nudEjercicio._ReadOnly = false;
            this.nudEjercicio._SelectOnEntry = true;
            this.nudEjercicio._Tooltip = "";
            this.nudEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.nudEjercicio.Location = new System.Drawing.Point(99, 7);
            this.nudEjercicio.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            this.nudEjercicio.Name = "nudEjercicio";
            this.nudEjercicio.Size = new System.Drawing.Size(68, 24);
            this.nudEjercicio.TabIndex = 1;
            this.nudEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudEjercicio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lbOrden
            // 
            this.lbOrden.AutoSize = true;
            this.lbOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbOrden.Location = new System.Drawing.Point(233, 43);
            this.lbOrden.Name = "lbOrden";
            this.lbOrden.Size = new System.Drawing.Size(48, 17);
            this.lbOrden.TabIndex = 6;
            this.lbOrden.Text = "Orden:";
            // 
            // txtTicket
            // 
            this.txtTicket._CanChangeStyle = false;
            this.txtTicket._NoMostrarTecladoTactil = false;
            this.txtTicket._PasswordChar = '\0';
            this.txtTicket._SoloNumeros = false;
            this.txtTicket._Tactil_Teclat_Numeric = false;
            this.txtTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTicket.Location = new System.Drawing.Point(99, 41);
            this.txtTicket.MaxLength = 10;
            this.txtTicket.Name = "txtTicket";
            this.txtTicket.Size = new System.Drawing.Size(115, 24);
            this.txtTicket.TabIndex = 3;
            this.txtTicket.Validated += new System.EventHandler(this.txtTicket_Validated);
            // 
            // lbTicket
            // 
            this.lbTicket.AutoSize = true;
            this.lbTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbTicket.Location = new System.Drawing.Point(36, 43);
            this.lbTicket.Name = "lbTicket";
            this.lbTicket.Size = new System.Drawing.Size(44, 17);
            this.lbTicket.TabIndex = 4;
            this.lbTicket.Text = "Ticket:";
            // 
            // txtSerie
            // 
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._Esconder_Label = true;
            this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new System.Drawing.Point(285, 7);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(202, 25);
            this.txtSerie.TabIndex = 2;
            // 
            // lbSerie
            // 
            this.lbSerie.AutoSize = true;
            this.lbSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbSerie.Location = new System.Drawing.Point(233, 10);
            this.lbSerie.Name = "lbSerie";
            this.lbSerie.Size = new System.Drawing.Size(40, 17);
            this.lbSerie.TabIndex = 2;
            this.lbSerie.Text = "Serie:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(37, 113);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(64, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario._Browser_Clave = "CODIGO";
            this.txtOperario._Browser_Database = "COMUNES";
            this.txtOperario._Browser_Tabla = "OPERARIO";
            this.txtOperario._Browser_Titulo = "Listado de operarios";
            this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Clave = "CODIGO";
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._Database = "COMUNES";
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._Len = 2;
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mante = "OPERARIOS";
            this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Nombre = "NOMBRE";
            this.txtOperario._Relleno = '0';
            this.txtOperario._Tabla = "OPERARIO";
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._Valor_Vacio = true;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(121, 110);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(484, 25);
            this.txtOperario.TabIndex = 7;
            // 
            // txtFecha
            // 
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.Checked = false;
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFecha.Location = new System.Drawing.Point(121, 8);
            this.txtFecha.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(119, 24);
            this.txtFecha.TabIndex = 10;
            // 
            // ewlabel28
            // 
            this.ewlabel28.AutoSize = true;
            this.ewlabel28.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel28.Location = new System.Drawing.Point(37, 10);
            this.ewlabel28.Name = "ewlabel28";
            this.ewlabel28.Size = new System.Drawing.Size(44, 17);
            this.ewlabel28.TabIndex = 0;
            this.ewlabel28.Text = "Fecha:";
            // 
            // txtImporte
            // 
            this.txtImporte._Divisa = "";
            this.txtImporte._ReadOnly = false;
            this.txtImporte._SelectOnEntry = false;
            this.txtImporte._Tooltip = "";
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(121, 76);
            this.txtImporte.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(120, 24);
            this.txtImporte.TabIndex = 6;
            this.txtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporte.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtImporte.ValueChanged += new System.EventHandler(this.txtImporte_ValueChanged);
            // 
            // ewlabel14
            // 
            this.ewlabel14.AutoSize = true;
            this.ewlabel14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel14.Location = new System.Drawing.Point(37, 46);
            this.ewlabel14.Name = "ewlabel14";
            this.ewlabel14.Size = new System.Drawing.Size(73, 17);
            this.ewlabel14.TabIndex = 2;
            this.ewlabel14.Text = "Caducidad:";
            // 
            // ewlabel15
            // 
            this.ewlabel15.AutoSize = true;
            this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel15.Location = new System.Drawing.Point(37, 79);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new System.Drawing.Size(57, 17);
            this.ewlabel15.TabIndex = 4;
            this.ewlabel15.Text = "Importe:";
            // 
            // txtCaducidad
            // 
            this.txtCaducidad._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtCaducidad._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtCaducidad._Intervalo_Ejercicio = false;
            this.txtCaducidad.Checked = false;
            this.txtCaducidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCaducidad.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtCaducidad.Location = new System.Drawing.Point(121, 42);
            this.txtCaducidad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtCaducidad.Name = "txtCaducidad";
            this.txtCaducidad.Size = new System.Drawing.Size(119, 24);
            this.txtCaducidad.TabIndex = 5;
            this.txtCaducidad.ValueChanged += new System.EventHandler(this.txtCaducidad_ValueChanged);
            this.txtCaducidad.Enter += new System.EventHandler(this.txtCaducidad_Enter);
            this.txtCaducidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCaducidad_KeyDown);
            this.txtCaducidad.Leave += new System.EventHandler(this.txtCaducidad_Leave);
            // 
            // txtDefVales
            // 
            this.txtDefVales._Alto_Despleg_Combo = 106;
            this.txtDefVales._Ancho_Despleg_Combo = 197;
            this.txtDefVales._Autoload_Mante_FirstValue = false;
            this.txtDefVales._CaracterAncho = ' ';
            this.txtDefVales._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtDefVales._Esconder_Label = true;
            this.txtDefVales._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefVales._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtDefVales._ListaTodosCodigos")));
            this.txtDefVales._Mostrar_Mensaje = true;
            this.txtDefVales._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtDefVales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefVales.Location = new System.Drawing.Point(121, 145);
            this.txtDefVales.Margin = new System.Windows.Forms.Padding(2);
            this.txtDefVales.Name = "txtDefVales";
            this.txtDefVales.Size = new System.Drawing.Size(191, 25);
            this.txtDefVales.TabIndex = 8;
            this.txtDefVales._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtDefVales__Codigo_Cambiado);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(37, 148);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(79, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Descripción:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(121, 174);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescripcion.Size = new System.Drawing.Size(488, 179);
            this.txtDescripcion.TabIndex = 9;
            // 
            // lblImporte
            // 
            this.lblImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImporte.Font = new System.Drawing.Font("Arial Narrow", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImporte.Location = new System.Drawing.Point(424, 18);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(204, 51);
            this.lblImporte.TabIndex = 9;
            this.lblImporte.Text = "0,00";
            this.lblImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCanjeado
            // 
            this.lblCanjeado.AutoSize = true;
            this.lblCanjeado.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCanjeado.ForeColor = System.Drawing.Color.Red;
            this.lblCanjeado.Location = new System.Drawing.Point(498, 10);
            this.lblCanjeado.Name = "lblCanjeado";
            this.lblCanjeado.Size = new System.Drawing.Size(115, 32);
            this.lblCanjeado.TabIndex = 11;
            this.lblCanjeado.Text = "Canjeado";
            this.lblCanjeado.Visible = false;
            // 
            // lblArqueado
            // 
            this.lblArqueado.AutoSize = true;
            this.lblArqueado.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArqueado.ForeColor = System.Drawing.Color.FromArgb(255, 88, 0);
            this.lblArqueado.Location = new System.Drawing.Point(495, 46);
            this.lblArqueado.Name = "lblArqueado";
            this.lblArqueado.Size = new System.Drawing.Size(119, 32);
            this.lblArqueado.TabIndex = 12;
            this.lblArqueado.Text = "Arqueado";
            this.lblArqueado.Visible = false;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(623, 22);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Detalles";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(623, 22);
            this.ewPanelTitulo1.TabIndex = 10;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // frmValesGestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 619);
            this.Name = "frmValesGestion";
            this.Text = "frmValesGestion";
            this.Load += new System.EventHandler(this.frmValesGestion_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tabPageAdicional.ResumeLayout(false);
            this.tabPageAdicional.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudOrden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewnumericupdown nudOrden;
        private brinoria.objetos.ewlabel lbEjercicio;
        private brinoria.objetos.ewnumericupdown nudEjercicio;
        private brinoria.objetos.ewlabel lbOrden;
        private brinoria.objetos.ewlabel lbTicket;
        private brinoria.objetos.ewtextbox txtTicket;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private brinoria.objetos.ewlabel lbSerie;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewdate txtFecha;
        private brinoria.objetos.ewlabel ewlabel28;
        private brinoria.objetos.txtImporte txtImporte;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.objetos.ewdate txtCaducidad;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtDefVales txtDefVales;
        private brinoria.objetos.ewtextbox txtDescripcion;
        private brinoria.objetos.ewlabel lblImporte;
        private brinoria.objetos.ewlabel lblArqueado;
        private brinoria.objetos.ewlabel lblCanjeado;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
    }
}
