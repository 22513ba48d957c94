namespace CallaBex.S50.Fabricacion.Visual.Forms {
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento {
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartesCostes));
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelTipo_Coste = new brinoria.objetos.ewlabel();
            this.txtTipo_Coste = new brinoria.txtbox.UserControls.txtTipoCostFab();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.btObserva = new brinoria.objetos.ewbutton();
            this.ewComboBoxCausaOperacionNoSujeta1 = new brinoria.contabilidad.UserControls.ewComboBoxCausaOperacionNoSujeta();
            this.ewpanelTotales = new brinoria.objetos.ewpanel();
            this.ewgridResumenPorTipoOperacion = new brinoria.objetos.ewgrid();
            this.ewRectangulo1 = new brinoria.perfiles.ewRectangulo();
            this.ewlabelUnidadesTotal = new brinoria.objetos.ewlabel();
            this.ewlabelHorasTotal = new brinoria.objetos.ewlabel();
            this.ewlabelCantidadTotal = new brinoria.objetos.ewlabel();
            this.ewlabelhhmm = new brinoria.objetos.ewlabel();
            this.ewlabelEuros = new brinoria.objetos.ewlabel();
            this.ewlabelTotal = new brinoria.objetos.ewlabel();
            this.ewPanelTituloResumenCostes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btNavegacionOrden1 = new brinoria.botones.UserControls.btNavegacionOrden();
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewpanelObserv = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtabObserv = new brinoria.objetos.ewtabcontrol();
            this.tabObserv = new System.Windows.Forms.TabPage();
            this.ewtextboxObserv = new brinoria.objetos.ewtextbox();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewPanelBorder2 = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelBorderObserv = new brinoria.objetos.UserControls.ewPanelBorder();
            this.btBrowPartesCostes = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowPartesCostes();
            this.btBrowDocumento1 = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowPartesCostes();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            this.tabPageLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelTotales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResumenPorTipoOperacion)).BeginInit();
            this.ewRectangulo1.SuspendLayout();
            this.ewPanelTituloResumenCostes.SuspendLayout();
            this.ewpanelObserv.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewtabObserv.SuspendLayout();
            this.tabObserv.SuspendLayout();
            this.ewPanelBorderObserv._Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // btNavegacion
            // 
            this.btNavegacion.Location = new System.Drawing.Point(4, 1);
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(706, 106);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(8, 92);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(708, 108);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelContenido.Controls.Add(this.btBrowPartesCostes);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Controls.Add(this.ewlabelTipo_Coste);
            this.ewPanelContenido.Controls.Add(this.txtTipo_Coste);
            this.ewPanelContenido.Dock = System.Windows.Forms.DockStyle.None;
            this.ewPanelContenido.Size = new System.Drawing.Size(1226, 106);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtTipo_Coste, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelTipo_Coste, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.btBrowPartesCostes, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(463, 13);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(280, 77);
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(217, 81);
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Size = new System.Drawing.Size(1222, 350);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.BackColor = System.Drawing.Color.White;
            this.ewpanelLineas.Controls.Add(this.ewpanelTotales);
            this.ewpanelLineas.Size = new System.Drawing.Size(1226, 494);
            this.ewpanelLineas.Controls.SetChildIndex(this.ewpanelLineasInterior, 0);
            this.ewpanelLineas.Controls.SetChildIndex(this.ewpanelTotales, 0);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(2, 1);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(1224, 385);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.btObserva);
            this.ewpanelCabecera.Controls.Add(this.btOpciones);
            this.ewpanelCabecera.Size = new System.Drawing.Size(697, 60);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btOpciones, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btObserva, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolLineas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrolLineas.Location = new System.Drawing.Point(1, 4);
            this.ewtabcontrolLineas.Size = new System.Drawing.Size(1217, 357);
            // 
            // tabPageLineas
            // 
            this.tabPageLineas.Controls.Add(this.ewComboBoxCausaOperacionNoSujeta1);
            this.tabPageLineas.Size = new System.Drawing.Size(1209, 328);
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(20, 19);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(62, 17);
            this.ewlabelNumero.TabIndex = 1;
            this.ewlabelNumero.Text = "Nº parte:";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(120, 16);
            this.ewtextboxNumero.MaxLength = 10;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxNumero.TabIndex = 2;
            // 
            // ewlabelTipo_Coste
            // 
            this.ewlabelTipo_Coste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTipo_Coste.AutoSize = true;
            this.ewlabelTipo_Coste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTipo_Coste.Location = new System.Drawing.Point(20, 49);
            this.ewlabelTipo_Coste.Name = "ewlabelTipo_Coste";
            this.ewlabelTipo_Coste.Size = new System.Drawing.Size(72, 17);
            this.ewlabelTipo_Coste.TabIndex = 3;
            this.ewlabelTipo_Coste.Text = "Tipo coste:";
            // 
            // txtTipo_Coste
            // 
            this.txtTipo_Coste._Alto_Despleg_Combo = 106;
            this.txtTipo_Coste._Ancho_Despleg_Combo = 197;
            this.txtTipo_Coste._AnchoCombo = 0;
            this.txtTipo_Coste._Autoload_Mante_FirstValue = false;
            this.txtTipo_Coste._CaracterAncho = ' ';
            this.txtTipo_Coste._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipo_Coste._CrearManteSiCodigoNoExiste = true;
            this.txtTipo_Coste._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo_Coste._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipo_Coste._ListaTodosCodigos")));
            this.txtTipo_Coste._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipo_Coste._Mostrar_Mensaje = true;
            this.txtTipo_Coste._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipo_Coste._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipo_Coste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo_Coste.Location = new System.Drawing.Point(120, 46);
            this.txtTipo_Coste.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipo_Coste.Name = "txtTipo_Coste";
            this.txtTipo_Coste.Size = new System.Drawing.Size(446, 25);
            this.txtTipo_Coste.TabIndex = 4;
            // 
            // btOpciones
            // 
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.Image = ((System.Drawing.Image)(resources.GetObject("btOpciones.Image")));
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(297, 2);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 4;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Click += new System.EventHandler(this.btOpciones_Click);
            // 
            // btObserva
            // 
            this.btObserva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btObserva._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btObserva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btObserva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btObserva._Tooltip = "";
            this.btObserva.BackColor = System.Drawing.Color.White;
            this.btObserva.FlatAppearance.BorderSize = 0;
            this.btObserva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btObserva.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btObserva.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btObserva.Location = new System.Drawing.Point(222, 2);
            this.btObserva.Name = "btObserva";
            this.btObserva.Size = new System.Drawing.Size(70, 55);
            this.btObserva.TabIndex = 9;
            this.btObserva.Text = "Observ.";
            this.btObserva.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btObserva.UseVisualStyleBackColor = true;
            this.btObserva.Click += new System.EventHandler(this.btObserva_Click);
            // 
            // ewComboBoxCausaOperacionNoSujeta1
            // 
            this.ewComboBoxCausaOperacionNoSujeta1._ErrorValidation = false;
            this.ewComboBoxCausaOperacionNoSujeta1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboBoxCausaOperacionNoSujeta1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboBoxCausaOperacionNoSujeta1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboBoxCausaOperacionNoSujeta1.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboBoxCausaOperacionNoSujeta1.DisplayMember = "nombre";
            this.ewComboBoxCausaOperacionNoSujeta1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboBoxCausaOperacionNoSujeta1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboBoxCausaOperacionNoSujeta1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboBoxCausaOperacionNoSujeta1.FormattingEnabled = true;
            this.ewComboBoxCausaOperacionNoSujeta1.Location = new System.Drawing.Point(608, 71);
            this.ewComboBoxCausaOperacionNoSujeta1.Name = "ewComboBoxCausaOperacionNoSujeta1";
            this.ewComboBoxCausaOperacionNoSujeta1.Size = new System.Drawing.Size(121, 24);
            this.ewComboBoxCausaOperacionNoSujeta1.TabIndex = 28;
            this.ewComboBoxCausaOperacionNoSujeta1.ValueMember = "codigo";
            // 
            // ewpanelTotales
            // 
            this.ewpanelTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTotales.BackColor = System.Drawing.Color.White;
            this.ewpanelTotales.Controls.Add(this.ewgridResumenPorTipoOperacion);
            this.ewpanelTotales.Controls.Add(this.ewRectangulo1);
            this.ewpanelTotales.Controls.Add(this.ewPanelTituloResumenCostes);
            this.ewpanelTotales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotales.Location = new System.Drawing.Point(5, 363);
            this.ewpanelTotales.Name = "ewpanelTotales";
            this.ewpanelTotales.Size = new System.Drawing.Size(1220, 131);
            this.ewpanelTotales.TabIndex = 87;
            // 
            // ewgridResumenPorTipoOperacion
            // 
            this.ewgridResumenPorTipoOperacion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridResumenPorTipoOperacion.AllowUserToAddRows = false;
            this.ewgridResumenPorTipoOperacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridResumenPorTipoOperacion.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridResumenPorTipoOperacion.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgridResumenPorTipoOperacion.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridResumenPorTipoOperacion.ColumnHeadersHeight = 25;
            this.ewgridResumenPorTipoOperacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Format = "#,#0";
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridResumenPorTipoOperacion.DefaultCellStyle = dataGridViewCellStyle3;
            this.ewgridResumenPorTipoOperacion.EnableHeadersVisualStyles = false;
            this.ewgridResumenPorTipoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridResumenPorTipoOperacion.Location = new System.Drawing.Point(14, 21);
            this.ewgridResumenPorTipoOperacion.Name = "ewgridResumenPorTipoOperacion";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 8F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgridResumenPorTipoOperacion.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.ewgridResumenPorTipoOperacion.RowHeadersVisible = false;
            this.ewgridResumenPorTipoOperacion.Size = new System.Drawing.Size(826, 107);
            this.ewgridResumenPorTipoOperacion.TabIndex = 127;
            // 
            // ewRectangulo1
            // 
            this.ewRectangulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRectangulo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewRectangulo1.Controls.Add(this.ewlabelUnidadesTotal);
            this.ewRectangulo1.Controls.Add(this.ewlabelHorasTotal);
            this.ewRectangulo1.Controls.Add(this.ewlabelCantidadTotal);
            this.ewRectangulo1.Controls.Add(this.ewlabelhhmm);
            this.ewRectangulo1.Controls.Add(this.ewlabelEuros);
            this.ewRectangulo1.Controls.Add(this.ewlabelTotal);
            this.ewRectangulo1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewRectangulo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewRectangulo1.Location = new System.Drawing.Point(846, 5);
            this.ewRectangulo1.Name = "ewRectangulo1";
            this.ewRectangulo1.Size = new System.Drawing.Size(367, 123);
            this.ewRectangulo1.TabIndex = 123;
            // 
            // ewlabelUnidadesTotal
            // 
            this.ewlabelUnidadesTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnidadesTotal._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelUnidadesTotal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ewlabelUnidadesTotal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelUnidadesTotal.Location = new System.Drawing.Point(129, 29);
            this.ewlabelUnidadesTotal.Name = "ewlabelUnidadesTotal";
            this.ewlabelUnidadesTotal.Size = new System.Drawing.Size(146, 26);
            this.ewlabelUnidadesTotal.TabIndex = 39;
            this.ewlabelUnidadesTotal.Text = "0.00";
            this.ewlabelUnidadesTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelHorasTotal
            // 
            this.ewlabelHorasTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelHorasTotal._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelHorasTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewlabelHorasTotal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelHorasTotal.Location = new System.Drawing.Point(129, 29);
            this.ewlabelHorasTotal.Name = "ewlabelHorasTotal";
            this.ewlabelHorasTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ewlabelHorasTotal.Size = new System.Drawing.Size(146, 26);
            this.ewlabelHorasTotal.TabIndex = 38;
            this.ewlabelHorasTotal.Text = "0,0";
            this.ewlabelHorasTotal.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ewlabelCantidadTotal
            // 
            this.ewlabelCantidadTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCantidadTotal._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelCantidadTotal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ewlabelCantidadTotal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelCantidadTotal.Location = new System.Drawing.Point(129, 71);
            this.ewlabelCantidadTotal.Name = "ewlabelCantidadTotal";
            this.ewlabelCantidadTotal.Size = new System.Drawing.Size(146, 26);
            this.ewlabelCantidadTotal.TabIndex = 36;
            this.ewlabelCantidadTotal.Text = "0.00";
            this.ewlabelCantidadTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelhhmm
            // 
            this.ewlabelhhmm._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelhhmm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewlabelhhmm.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelhhmm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelhhmm.Location = new System.Drawing.Point(275, 29);
            this.ewlabelhhmm.Name = "ewlabelhhmm";
            this.ewlabelhhmm.Size = new System.Drawing.Size(89, 29);
            this.ewlabelhhmm.TabIndex = 4;
            this.ewlabelhhmm.Text = "(hh:mm)";
            this.ewlabelhhmm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelEuros
            // 
            this.ewlabelEuros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEuros.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewlabelEuros.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelEuros.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelEuros.Location = new System.Drawing.Point(3, 71);
            this.ewlabelEuros.Name = "ewlabelEuros";
            this.ewlabelEuros.Size = new System.Drawing.Size(134, 29);
            this.ewlabelEuros.TabIndex = 2;
            this.ewlabelEuros.Text = "Total (€)";
            this.ewlabelEuros.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelTotal
            // 
            this.ewlabelTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotal._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewlabelTotal.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotal.ForeColor = System.Drawing.Color.Black;
            this.ewlabelTotal.Location = new System.Drawing.Point(2, 29);
            this.ewlabelTotal.Name = "ewlabelTotal";
            this.ewlabelTotal.Size = new System.Drawing.Size(135, 33);
            this.ewlabelTotal.TabIndex = 0;
            this.ewlabelTotal.Text = "Total horas";
            // 
            // ewPanelTituloResumenCostes
            // 
            // 
            // ewPanelTituloResumenCostes._Panel
            // 
            this.ewPanelTituloResumenCostes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloResumenCostes._Panel.Name = "_Panel";
            this.ewPanelTituloResumenCostes._Panel.Size = new System.Drawing.Size(987, 14682);
            this.ewPanelTituloResumenCostes._Panel.TabIndex = 1;
            this.ewPanelTituloResumenCostes._Titulo = "Tipo de operaciones";
            this.ewPanelTituloResumenCostes.AllowDrop = true;
            this.ewPanelTituloResumenCostes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloResumenCostes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloResumenCostes.Controls.Add(this.groupBox1);
            this.ewPanelTituloResumenCostes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloResumenCostes.Location = new System.Drawing.Point(14, -5);
            this.ewPanelTituloResumenCostes.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelTituloResumenCostes.Name = "ewPanelTituloResumenCostes";
            this.ewPanelTituloResumenCostes.Size = new System.Drawing.Size(826, 22);
            this.ewPanelTituloResumenCostes.TabIndex = 118;
            this.ewPanelTituloResumenCostes.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(43, 32130);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 65535);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // btNavegacionOrden1
            // 
            this.btNavegacionOrden1._BackColor = System.Drawing.Color.White;
            this.btNavegacionOrden1._BackColorBotones = System.Drawing.SystemColors.Control;
            this.btNavegacionOrden1._Documento = null;
            this.btNavegacionOrden1._ForeColor = System.Drawing.SystemColors.ControlText;
            this.btNavegacionOrden1._ReadOnly = false;
            this.btNavegacionOrden1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacionOrden1.BackColor = System.Drawing.Color.White;
            this.btNavegacionOrden1.Location = new System.Drawing.Point(963, 38);
            this.btNavegacionOrden1.Name = "btNavegacionOrden1";
            this.btNavegacionOrden1.Size = new System.Drawing.Size(188, 30);
            this.btNavegacionOrden1.TabIndex = 30;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.BackColor = System.Drawing.SystemColors.Control;
            this._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._Panel.Location = new System.Drawing.Point(1, 1);
            this._Panel.Margin = new System.Windows.Forms.Padding(0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(420, 105);
            this._Panel.TabIndex = 0;
            // 
            // ewpanelObserv
            // 
            this.ewpanelObserv.BackColor = System.Drawing.Color.White;
            this.ewpanelObserv.Controls.Add(this.ewpanel1);
            this.ewpanelObserv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelObserv.Location = new System.Drawing.Point(-1, -2);
            this.ewpanelObserv.Name = "ewpanelObserv";
            this.ewpanelObserv.Size = new System.Drawing.Size(508, 106);
            this.ewpanelObserv.TabIndex = 88;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtabObserv);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, -1);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(508, 105);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewtabObserv
            // 
            this.ewtabObserv._NavegacionTeclasEspeciales = false;
            this.ewtabObserv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabObserv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabObserv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabObserv.Controls.Add(this.tabObserv);
            this.ewtabObserv.Enabled = false;
            this.ewtabObserv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabObserv.Location = new System.Drawing.Point(7, 5);
            this.ewtabObserv.Name = "ewtabObserv";
            this.ewtabObserv.SelectedIndex = 0;
            this.ewtabObserv.Size = new System.Drawing.Size(495, 103);
            this.ewtabObserv.TabIndex = 0;
            // 
            // tabObserv
            // 
            this.tabObserv.BackColor = System.Drawing.SystemColors.Control;
            this.tabObserv.Controls.Add(this.ewtextboxObserv);
            this.tabObserv.Location = new System.Drawing.Point(4, 25);
            this.tabObserv.Name = "tabObserv";
            this.tabObserv.Padding = new System.Windows.Forms.Padding(3);
            this.tabObserv.Size = new System.Drawing.Size(487, 74);
            this.tabObserv.TabIndex = 0;
            this.tabObserv.Text = "Observaciones";
            // 
            // ewtextboxObserv
            // 
            this.ewtextboxObserv._CanChangeStyle = false;
            this.ewtextboxObserv._ErrorValidation = false;
            this.ewtextboxObserv._NoMostrarTecladoTactil = false;
            this.ewtextboxObserv._PasswordChar = '\0';
            this.ewtextboxObserv._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxObserv._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxObserv._SoloNumeros = false;
            this.ewtextboxObserv._Tactil_Teclat_Numeric = false;
            this.ewtextboxObserv._Tooltip = "";
            this.ewtextboxObserv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxObserv.Location = new System.Drawing.Point(3, 4);
            this.ewtextboxObserv.Multiline = true;
            this.ewtextboxObserv.Name = "ewtextboxObserv";
            this.ewtextboxObserv.Size = new System.Drawing.Size(478, 69);
            this.ewtextboxObserv.TabIndex = 0;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Enabled = false;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(6, 7);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(408, 96);
            this.ewtabcontrol1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(400, 67);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Observaciones";
            // 
            // ewPanelBorder2
            // 
            this.ewPanelBorder2._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            // 
            // ewPanelBorder2._Panel
            // 
            this.ewPanelBorder2._Panel.AllowDrop = true;
            this.ewPanelBorder2._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorder2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorder2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder2._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorder2._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorder2._Panel.Name = "_Panel";
            this.ewPanelBorder2._Panel.Size = new System.Drawing.Size(335, 245);
            this.ewPanelBorder2._Panel.TabIndex = 0;
            this.ewPanelBorder2.AllowDrop = true;
            this.ewPanelBorder2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder2.Location = new System.Drawing.Point(-2, -9);
            this.ewPanelBorder2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorder2.Name = "ewPanelBorder2";
            this.ewPanelBorder2.Size = new System.Drawing.Size(337, 247);
            this.ewPanelBorder2.TabIndex = 1;
            // 
            // ewPanelBorderObserv
            // 
            this.ewPanelBorderObserv._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            // 
            // ewPanelBorderObserv._Panel
            // 
            this.ewPanelBorderObserv._Panel.AllowDrop = true;
            this.ewPanelBorderObserv._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorderObserv._Panel.Controls.Add(this.ewpanelObserv);
            this.ewPanelBorderObserv._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderObserv._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderObserv._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderObserv._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderObserv._Panel.Name = "_Panel";
            this.ewPanelBorderObserv._Panel.Size = new System.Drawing.Size(506, 105);
            this.ewPanelBorderObserv._Panel.TabIndex = 0;
            this.ewPanelBorderObserv.AllowDrop = true;
            this.ewPanelBorderObserv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBorderObserv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderObserv.Location = new System.Drawing.Point(727, 92);
            this.ewPanelBorderObserv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderObserv.Name = "ewPanelBorderObserv";
            this.ewPanelBorderObserv.Size = new System.Drawing.Size(508, 107);
            this.ewPanelBorderObserv.TabIndex = 87;
            // 
            // btBrowPartesCostes
            // 
            this.btBrowPartesCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowPartesCostes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowPartesCostes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowPartesCostes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowPartesCostes._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowPartesCostes._Tooltip = "";
            this.btBrowPartesCostes.FlatAppearance.BorderSize = 0;
            this.btBrowPartesCostes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowPartesCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowPartesCostes.Image = ((System.Drawing.Image)(resources.GetObject("btBrowPartesCostes.Image")));
            this.btBrowPartesCostes.Location = new System.Drawing.Point(227, 16);
            this.btBrowPartesCostes.Name = "btBrowPartesCostes";
            this.btBrowPartesCostes.NombreMantenimiento = "";
            this.btBrowPartesCostes.Size = new System.Drawing.Size(23, 24);
            this.btBrowPartesCostes.TabIndex = 81;
            this.btBrowPartesCostes.UseVisualStyleBackColor = true;
            // 
            // btBrowDocumento1
            // 
            this.btBrowDocumento1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowDocumento1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowDocumento1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowDocumento1._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowDocumento1._Tooltip = "";
            this.btBrowDocumento1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowDocumento1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowDocumento1.Image = ((System.Drawing.Image)(resources.GetObject("btBrowDocumento1.Image")));
            this.btBrowDocumento1.Location = new System.Drawing.Point(0, 0);
            this.btBrowDocumento1.Name = "btBrowDocumento1";
            this.btBrowDocumento1.NombreMantenimiento = "";
            this.btBrowDocumento1.Size = new System.Drawing.Size(75, 23);
            this.btBrowDocumento1.TabIndex = 0;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // frmPartesCostes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1243, 705);
            this.Controls.Add(this.btNavegacionOrden1);
            this.Controls.Add(this.ewPanelBorderObserv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPartesCostes";
            this.ShowIcon = false;
            this.Text = "Partes de costes";
            this.Shown += new System.EventHandler(this.frmPartesCostes_Shown);
            this.Controls.SetChildIndex(this.ewPanelBorderObserv, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.btNavegacionOrden1, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            this.tabPageLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelTotales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResumenPorTipoOperacion)).EndInit();
            this.ewRectangulo1.ResumeLayout(false);
            this.ewPanelTituloResumenCostes.ResumeLayout(false);
            this.ewpanelObserv.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewtabObserv.ResumeLayout(false);
            this.tabObserv.ResumeLayout(false);
            this.tabObserv.PerformLayout();
            this.ewPanelBorderObserv._Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
