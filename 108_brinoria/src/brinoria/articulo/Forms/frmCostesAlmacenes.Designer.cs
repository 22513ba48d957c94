namespace brinoria.articulo.Forms
{
    partial class frmCostesAlmacenes
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCostesAlmacenes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanelPrincipal = new brinoria.objetos.ewpanel();
            this.ewFlowPanelPrincipal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelArticulo = new brinoria.objetos.ewpanel();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewpanelTipoCalculo = new brinoria.objetos.ewpanel();
            this.ewlblTipoCalculo = new brinoria.objetos.ewlabel();
            this.ewcomboTipoCalculo = new brinoria.objetos.ewcombobox();
            this.ewpanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.ewlblValoracion = new brinoria.objetos.ewlabel();
            this.ewlblPrecioMedio = new brinoria.objetos.ewlabel();
            this.ewlabelStockTotal = new brinoria.objetos.ewlabel();
            this.txtStockTotal = new brinoria.objetos.ewtextbox();
            this.txtPrecioMedio = new brinoria.objetos.ewtextbox();
            this.txtValoracion = new brinoria.objetos.ewtextbox();
            this.btInfo1 = new brinoria.botones.UserControls.btInfo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelPrincipal.SuspendLayout();
            this.ewFlowPanelPrincipal.SuspendLayout();
            this.ewpanelArticulo.SuspendLayout();
            this.ewpanelTipoCalculo.SuspendLayout();
            this.ewpanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(836, 378);
            this.btSalir1.TabIndex = 7;
            // 
            // ewpanelPrincipal
            // 
            this.ewpanelPrincipal.Controls.Add(this.ewFlowPanelPrincipal);
            this.ewpanelPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPrincipal.Location = new System.Drawing.Point(11, 12);
            this.ewpanelPrincipal.Name = "ewpanelPrincipal";
            this.ewpanelPrincipal.Size = new System.Drawing.Size(915, 360);
            this.ewpanelPrincipal.TabIndex = 0;
            // 
            // ewFlowPanelPrincipal
            // 
            this.ewFlowPanelPrincipal.AutoSize = true;
            this.ewFlowPanelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelPrincipal.Controls.Add(this.ewpanelArticulo);
            this.ewFlowPanelPrincipal.Controls.Add(this.ewpanelTipoCalculo);
            this.ewFlowPanelPrincipal.Controls.Add(this.ewpanelGrid);
            this.ewFlowPanelPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelPrincipal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelPrincipal.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelPrincipal.Name = "ewFlowPanelPrincipal";
            this.ewFlowPanelPrincipal.Size = new System.Drawing.Size(915, 360);
            this.ewFlowPanelPrincipal.TabIndex = 0;
            // 
            // ewpanelArticulo
            // 
            this.ewpanelArticulo.AutoSize = true;
            this.ewpanelArticulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelArticulo.Controls.Add(this.ewlabelArticulo);
            this.ewpanelArticulo.Controls.Add(this.txtArticulo);
            this.ewpanelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelArticulo.Location = new System.Drawing.Point(3, 3);
            this.ewpanelArticulo.Name = "ewpanelArticulo";
            this.ewpanelArticulo.Size = new System.Drawing.Size(912, 31);
            this.ewpanelArticulo.TabIndex = 0;
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelArticulo.Location = new System.Drawing.Point(12, 7);
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size(56, 16);
            this.ewlabelArticulo.TabIndex = 0;
            this.ewlabelArticulo.Text = "Artículo:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtArticulo._ColumnasMultiLine")));
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._DescripcionError = "";
            this.txtArticulo._DescripcionOpcional = null;
            this.txtArticulo._EditMode = false;
            this.txtArticulo._EsOpcionalConfigUser = false;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._PermitirConfigUser = true;
            this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._UsuarioPermiteConfigUser = false;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(99, 4);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(811, 25);
            this.txtArticulo.TabIndex = 1;
            this.txtArticulo._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtArticulo__Codigo_Cambiado);
            // 
            // ewpanelTipoCalculo
            // 
            this.ewpanelTipoCalculo.AutoSize = true;
            this.ewpanelTipoCalculo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoCalculo.Controls.Add(this.ewlblTipoCalculo);
            this.ewpanelTipoCalculo.Controls.Add(this.ewcomboTipoCalculo);
            this.ewpanelTipoCalculo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTipoCalculo.Location = new System.Drawing.Point(3, 40);
            this.ewpanelTipoCalculo.Name = "ewpanelTipoCalculo";
            this.ewpanelTipoCalculo.Size = new System.Drawing.Size(279, 31);
            this.ewpanelTipoCalculo.TabIndex = 1;
            // 
            // ewlblTipoCalculo
            // 
            this.ewlblTipoCalculo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoCalculo.AutoSize = true;
            this.ewlblTipoCalculo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblTipoCalculo.Location = new System.Drawing.Point(12, 7);
            this.ewlblTipoCalculo.Name = "ewlblTipoCalculo";
            this.ewlblTipoCalculo.Size = new System.Drawing.Size(81, 16);
            this.ewlblTipoCalculo.TabIndex = 0;
            this.ewlblTipoCalculo.Text = "Tipo cálculo:";
            // 
            // ewcomboTipoCalculo
            // 
            this.ewcomboTipoCalculo._DescripcionError = "";
            this.ewcomboTipoCalculo._DescripcionOpcional = null;
            this.ewcomboTipoCalculo._EditMode = false;
            this.ewcomboTipoCalculo._ErrorValidation = false;
            this.ewcomboTipoCalculo._EsOpcionalConfigUser = false;
            this.ewcomboTipoCalculo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoCalculo._PermitirConfigUser = true;
            this.ewcomboTipoCalculo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoCalculo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoCalculo._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoCalculo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoCalculo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoCalculo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboTipoCalculo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoCalculo.FormattingEnabled = true;
            this.ewcomboTipoCalculo.Location = new System.Drawing.Point(99, 4);
            this.ewcomboTipoCalculo.Name = "ewcomboTipoCalculo";
            this.ewcomboTipoCalculo.Size = new System.Drawing.Size(177, 24);
            this.ewcomboTipoCalculo.TabIndex = 1;
            this.ewcomboTipoCalculo.SelectedIndexChanged += new System.EventHandler(this.ewcomboTipoCalculo_SelectedIndexChanged);
            // 
            // ewpanelGrid
            // 
            this.ewpanelGrid.AutoSize = true;
            this.ewpanelGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGrid.Controls.Add(this.ewgridDatos);
            this.ewpanelGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelGrid.Location = new System.Drawing.Point(921, 3);
            this.ewpanelGrid.Name = "ewpanelGrid";
            this.ewpanelGrid.Size = new System.Drawing.Size(915, 281);
            this.ewpanelGrid.TabIndex = 2;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(0, 0);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDatos.Size = new System.Drawing.Size(912, 278);
            this.ewgridDatos.TabIndex = 0;
            // 
            // ewlblValoracion
            // 
            this.ewlblValoracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblValoracion.AutoSize = true;
            this.ewlblValoracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblValoracion.Location = new System.Drawing.Point(455, 394);
            this.ewlblValoracion.Name = "ewlblValoracion";
            this.ewlblValoracion.Size = new System.Drawing.Size(72, 16);
            this.ewlblValoracion.TabIndex = 5;
            this.ewlblValoracion.Text = "Valoración:";
            this.ewlblValoracion.Visible = false;
            // 
            // ewlblPrecioMedio
            // 
            this.ewlblPrecioMedio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPrecioMedio.AutoSize = true;
            this.ewlblPrecioMedio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblPrecioMedio.Location = new System.Drawing.Point(228, 394);
            this.ewlblPrecioMedio.Name = "ewlblPrecioMedio";
            this.ewlblPrecioMedio.Size = new System.Drawing.Size(88, 16);
            this.ewlblPrecioMedio.TabIndex = 3;
            this.ewlblPrecioMedio.Text = "Precio medio:";
            this.ewlblPrecioMedio.Visible = false;
            // 
            // ewlabelStockTotal
            // 
            this.ewlabelStockTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelStockTotal.AutoSize = true;
            this.ewlabelStockTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelStockTotal.Location = new System.Drawing.Point(19, 394);
            this.ewlabelStockTotal.Name = "ewlabelStockTotal";
            this.ewlabelStockTotal.Size = new System.Drawing.Size(75, 16);
            this.ewlabelStockTotal.TabIndex = 1;
            this.ewlabelStockTotal.Text = "Stock total:";
            this.ewlabelStockTotal.Visible = false;
            // 
            // txtStockTotal
            // 
            this.txtStockTotal._CanChangeStyle = false;
            this.txtStockTotal._DescripcionError = "";
            this.txtStockTotal._DescripcionOpcional = null;
            this.txtStockTotal._EditMode = false;
            this.txtStockTotal._ErrorValidation = false;
            this.txtStockTotal._EsOpcionalConfigUser = false;
            this.txtStockTotal._NoMostrarTecladoTactil = false;
            this.txtStockTotal._PasswordChar = '\0';
            this.txtStockTotal._PermitirConfigUser = true;
            this.txtStockTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtStockTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtStockTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtStockTotal._SoloNumeros = true;
            this.txtStockTotal._Tactil_Teclat_Numeric = false;
            this.txtStockTotal._Tooltip = "";
            this.txtStockTotal._UsuarioPermiteConfigUser = false;
            this.txtStockTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStockTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtStockTotal.Location = new System.Drawing.Point(113, 391);
            this.txtStockTotal.Name = "txtStockTotal";
            this.txtStockTotal.ReadOnly = true;
            this.txtStockTotal.Size = new System.Drawing.Size(111, 22);
            this.txtStockTotal.TabIndex = 8;
            this.txtStockTotal.TabStop = false;
            this.txtStockTotal.Visible = false;
            // 
            // txtPrecioMedio
            // 
            this.txtPrecioMedio._CanChangeStyle = false;
            this.txtPrecioMedio._DescripcionError = "";
            this.txtPrecioMedio._DescripcionOpcional = null;
            this.txtPrecioMedio._EditMode = false;
            this.txtPrecioMedio._ErrorValidation = false;
            this.txtPrecioMedio._EsOpcionalConfigUser = false;
            this.txtPrecioMedio._NoMostrarTecladoTactil = false;
            this.txtPrecioMedio._PasswordChar = '\0';
            this.txtPrecioMedio._PermitirConfigUser = true;
            this.txtPrecioMedio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPrecioMedio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPrecioMedio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPrecioMedio._SoloNumeros = true;
            this.txtPrecioMedio._Tactil_Teclat_Numeric = false;
            this.txtPrecioMedio._Tooltip = "";
            this.txtPrecioMedio._UsuarioPermiteConfigUser = false;
            this.txtPrecioMedio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrecioMedio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPrecioMedio.Location = new System.Drawing.Point(338, 391);
            this.txtPrecioMedio.Name = "txtPrecioMedio";
            this.txtPrecioMedio.ReadOnly = true;
            this.txtPrecioMedio.Size = new System.Drawing.Size(111, 22);
            this.txtPrecioMedio.TabIndex = 9;
            this.txtPrecioMedio.TabStop = false;
            this.txtPrecioMedio.Visible = false;
            // 
            // txtValoracion
            // 
            this.txtValoracion._CanChangeStyle = false;
            this.txtValoracion._DescripcionError = "";
            this.txtValoracion._DescripcionOpcional = null;
            this.txtValoracion._EditMode = false;
            this.txtValoracion._ErrorValidation = false;
            this.txtValoracion._EsOpcionalConfigUser = false;
            this.txtValoracion._NoMostrarTecladoTactil = false;
            this.txtValoracion._PasswordChar = '\0';
            this.txtValoracion._PermitirConfigUser = true;
            this.txtValoracion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtValoracion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtValoracion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtValoracion._SoloNumeros = true;
            this.txtValoracion._Tactil_Teclat_Numeric = false;
            this.txtValoracion._Tooltip = "";
            this.txtValoracion._UsuarioPermiteConfigUser = false;
            this.txtValoracion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValoracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtValoracion.Location = new System.Drawing.Point(533, 391);
            this.txtValoracion.Name = "txtValoracion";
            this.txtValoracion.ReadOnly = true;
            this.txtValoracion.Size = new System.Drawing.Size(111, 22);
            this.txtValoracion.TabIndex = 10;
            this.txtValoracion.TabStop = false;
            this.txtValoracion.Visible = false;
            // 
            // btInfo1
            // 
            this.btInfo1._NavegadorExterno = false;
            this.btInfo1._UrlMasInformacion = null;
            this.btInfo1._UrlWeb = null;
            this.btInfo1.Location = new System.Drawing.Point(900, 15);
            this.btInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo1.Name = "btInfo1";
            this.btInfo1.Size = new System.Drawing.Size(27, 27);
            this.btInfo1.TabIndex = 3;
            // 
            // frmCostesAlmacenes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 434);
            this.Controls.Add(this.txtValoracion);
            this.Controls.Add(this.txtPrecioMedio);
            this.Controls.Add(this.txtStockTotal);
            this.Controls.Add(this.btInfo1);
            this.Controls.Add(this.ewpanelPrincipal);
            this.Controls.Add(this.ewlabelStockTotal);
            this.Controls.Add(this.ewlblPrecioMedio);
            this.Controls.Add(this.ewlblValoracion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCostesAlmacenes";
            this.Text = "Precio medio por almacén";
            this.Load += new System.EventHandler(this.frmCostesAlmacenes_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewlblValoracion, 0);
            this.Controls.SetChildIndex(this.ewlblPrecioMedio, 0);
            this.Controls.SetChildIndex(this.ewlabelStockTotal, 0);
            this.Controls.SetChildIndex(this.ewpanelPrincipal, 0);
            this.Controls.SetChildIndex(this.btInfo1, 0);
            this.Controls.SetChildIndex(this.txtStockTotal, 0);
            this.Controls.SetChildIndex(this.txtPrecioMedio, 0);
            this.Controls.SetChildIndex(this.txtValoracion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelPrincipal.ResumeLayout(false);
            this.ewpanelPrincipal.PerformLayout();
            this.ewFlowPanelPrincipal.ResumeLayout(false);
            this.ewFlowPanelPrincipal.PerformLayout();
            this.ewpanelArticulo.ResumeLayout(false);
            this.ewpanelArticulo.PerformLayout();
            this.ewpanelTipoCalculo.ResumeLayout(false);
            this.ewpanelTipoCalculo.PerformLayout();
            this.ewpanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.objetos.ewlabel ewlblTipoCalculo;
        private brinoria.objetos.ewcombobox ewcomboTipoCalculo;
        private brinoria.objetos.ewlabel ewlabelStockTotal;
        private brinoria.objetos.ewlabel ewlblPrecioMedio;
        private brinoria.objetos.ewlabel ewlblValoracion;
        private brinoria.objetos.ewpanel ewpanelPrincipal;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelPrincipal;
        private brinoria.objetos.ewpanel ewpanelArticulo;
        private brinoria.objetos.ewpanel ewpanelTipoCalculo;
        private brinoria.objetos.ewpanel ewpanelGrid;
        private brinoria.objetos.ewtextbox txtStockTotal;
        private brinoria.objetos.ewtextbox txtPrecioMedio;
        private brinoria.objetos.ewtextbox txtValoracion;
        private brinoria.botones.UserControls.btInfo btInfo1;
    }
}
