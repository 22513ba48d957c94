namespace CallaBex.S50.Modelos.UserControls
{
    partial class UserGridLibro
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabelEntorno = new brinoria.objetos.ewlabel();
            this.ewtLibro = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanelMensaje = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelIconoMensaje = new brinoria.objetos.ewpanel();
            this.ewpictureboxMensaje = new brinoria.objetos.ewpicturebox();
            this.ewpanelMensaje = new brinoria.objetos.ewpanel();
            this.ewlabelMensajeLibro = new brinoria.objetos.ewlabel();
            this.panelTitulo = new brinoria.objetos.ewpanel();
            this.ewPanelSubcapituloLibro = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelSeleccion = new brinoria.objetos.ewpanel();
            this.ewcheckboxSeleccion = new brinoria.objetos.ewcheckbox();
            this.gridLibro = new brinoria.objetos.ewgrid();
            this.ewtLibro.SuspendLayout();
            this.ewtablelayoutpanelMensaje.SuspendLayout();
            this.ewpanelIconoMensaje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxMensaje)).BeginInit();
            this.ewpanelMensaje.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.ewPanelSubcapituloLibro.SuspendLayout();
            this.ewpanelSeleccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLibro)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlabelEntorno
            // 
            this.ewlabelEntorno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEntorno._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelEntorno.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.ewlabelEntorno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEntorno.ForeColor = System.Drawing.Color.Red;
            this.ewlabelEntorno.Location = new System.Drawing.Point(845, 0);
            this.ewlabelEntorno.Name = "ewlabelEntorno";
            this.ewlabelEntorno.Size = new System.Drawing.Size(100, 24);
            this.ewlabelEntorno.TabIndex = 0;
            this.ewlabelEntorno.Text = "ENVÍO PRE";
            this.ewlabelEntorno.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ewlabelEntorno.Visible = false;
            // 
            // ewtLibro
            // 
            this.ewtLibro.ColumnCount = 1;
            this.ewtLibro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtLibro.Controls.Add(this.ewtablelayoutpanelMensaje, 0, 1);
            this.ewtLibro.Controls.Add(this.panelTitulo, 0, 0);
            this.ewtLibro.Controls.Add(this.ewpanelSeleccion, 0, 3);
            this.ewtLibro.Controls.Add(this.gridLibro, 0, 2);
            this.ewtLibro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtLibro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtLibro.Location = new System.Drawing.Point(0, 0);
            this.ewtLibro.Name = "ewtLibro";
            this.ewtLibro.RowCount = 4;
            this.ewtLibro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.ewtLibro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.ewtLibro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtLibro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.ewtLibro.Size = new System.Drawing.Size(954, 465);
            this.ewtLibro.TabIndex = 3;
            // 
            // ewtablelayoutpanelMensaje
            // 
            this.ewtablelayoutpanelMensaje.ColumnCount = 2;
            this.ewtablelayoutpanelMensaje.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanelMensaje.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMensaje.Controls.Add(this.ewpanelIconoMensaje, 0, 0);
            this.ewtablelayoutpanelMensaje.Controls.Add(this.ewpanelMensaje, 1, 0);
            this.ewtablelayoutpanelMensaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelMensaje.Location = new System.Drawing.Point(0, 24);
            this.ewtablelayoutpanelMensaje.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelMensaje.Name = "ewtablelayoutpanelMensaje";
            this.ewtablelayoutpanelMensaje.RowCount = 1;
            this.ewtablelayoutpanelMensaje.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelMensaje.Size = new System.Drawing.Size(954, 24);
            this.ewtablelayoutpanelMensaje.TabIndex = 0;
            // 
            // ewpanelIconoMensaje
            // 
            this.ewpanelIconoMensaje.Controls.Add(this.ewpictureboxMensaje);
            this.ewpanelIconoMensaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelIconoMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelIconoMensaje.Location = new System.Drawing.Point(0, 0);
            this.ewpanelIconoMensaje.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelIconoMensaje.Name = "ewpanelIconoMensaje";
            this.ewpanelIconoMensaje.Size = new System.Drawing.Size(26, 24);
            this.ewpanelIconoMensaje.TabIndex = 6;
            // 
            // ewpictureboxMensaje
            // 
            this.ewpictureboxMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpictureboxMensaje.Location = new System.Drawing.Point(6, 4);
            this.ewpictureboxMensaje.Margin = new System.Windows.Forms.Padding(0);
            this.ewpictureboxMensaje.Name = "ewpictureboxMensaje";
            this.ewpictureboxMensaje.Size = new System.Drawing.Size(16, 16);
            this.ewpictureboxMensaje.TabIndex = 0;
            this.ewpictureboxMensaje.TabStop = false;
            // 
            // ewpanelMensaje
            // 
            this.ewpanelMensaje.Controls.Add(this.ewlabelMensajeLibro);
            this.ewpanelMensaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMensaje.Location = new System.Drawing.Point(26, 0);
            this.ewpanelMensaje.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelMensaje.Name = "ewpanelMensaje";
            this.ewpanelMensaje.Size = new System.Drawing.Size(928, 24);
            this.ewpanelMensaje.TabIndex = 5;
            // 
            // ewlabelMensajeLibro
            // 
            this.ewlabelMensajeLibro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelMensajeLibro._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelMensajeLibro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMensajeLibro.Location = new System.Drawing.Point(7, 3);
            this.ewlabelMensajeLibro.Name = "ewlabelMensajeLibro";
            this.ewlabelMensajeLibro.Size = new System.Drawing.Size(912, 21);
            this.ewlabelMensajeLibro.TabIndex = 1;
            this.ewlabelMensajeLibro.Text = "Mensaje del libro";
            // 
            // panelTitulo
            // 
            this.panelTitulo.Controls.Add(this.ewPanelSubcapituloLibro);
            this.panelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTitulo.Location = new System.Drawing.Point(1, 0);
            this.panelTitulo.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(950, 20);
            this.panelTitulo.TabIndex = 0;
            // 
            // ewPanelSubcapituloLibro
            // 
            this.ewPanelSubcapituloLibro.AllowDrop = true;
            this.ewPanelSubcapituloLibro.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelSubcapituloLibro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelSubcapituloLibro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSubcapituloLibro.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSubcapituloLibro.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSubcapituloLibro.Name = "ewPanelSubcapituloLibro";
            this.ewPanelSubcapituloLibro.Size = new System.Drawing.Size(950, 20);
            this.ewPanelSubcapituloLibro.TabIndex = 0;
            this.ewPanelSubcapituloLibro._Panel.AllowDrop = true;
            this.ewPanelSubcapituloLibro._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelSubcapituloLibro._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSubcapituloLibro._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSubcapituloLibro._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelSubcapituloLibro._Panel.Name = "_Panel";
            this.ewPanelSubcapituloLibro._Panel.Size = new System.Drawing.Size(950, 20);
            this.ewPanelSubcapituloLibro._Panel.TabIndex = 1;
            this.ewPanelSubcapituloLibro._Titulo = "Subcapítulo del libro";
            // 
            // ewpanelSeleccion
            // 
            this.ewpanelSeleccion.Controls.Add(this.ewcheckboxSeleccion);
            this.ewpanelSeleccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSeleccion.Location = new System.Drawing.Point(0, 431);
            this.ewpanelSeleccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSeleccion.Name = "ewpanelSeleccion";
            this.ewpanelSeleccion.Size = new System.Drawing.Size(954, 34);
            this.ewpanelSeleccion.TabIndex = 4;
            // 
            // ewcheckboxSeleccion
            // 
            this.ewcheckboxSeleccion._DescripcionError = "";
            this.ewcheckboxSeleccion._DescripcionOpcional = null;
            this.ewcheckboxSeleccion._EditMode = false;
            this.ewcheckboxSeleccion._EsOpcionalConfigUser = false;
            this.ewcheckboxSeleccion._GuardarEnSettings = false;
            this.ewcheckboxSeleccion._OpcionConfiguracion = "";
            this.ewcheckboxSeleccion._PermitirConfigUser = true;
            this.ewcheckboxSeleccion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSeleccion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSeleccion._UsuarioPermiteConfigUser = false;
            this.ewcheckboxSeleccion.AutoSize = true;
            this.ewcheckboxSeleccion.Checked = true;
            this.ewcheckboxSeleccion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSeleccion.Location = new System.Drawing.Point(7, 5);
            this.ewcheckboxSeleccion.Name = "ewcheckboxSeleccion";
            this.ewcheckboxSeleccion.Size = new System.Drawing.Size(131, 21);
            this.ewcheckboxSeleccion.TabIndex = 0;
            this.ewcheckboxSeleccion.Text = "Seleccionar todos";
            this.ewcheckboxSeleccion.UseVisualStyleBackColor = true;
            // 
            // gridLibro
            // 
            this.gridLibro._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridLibro._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridLibro._DescripcionOpcional = null;
            this.gridLibro._EditMode = false;
            this.gridLibro._EsOpcionalConfigUser = false;
            this.gridLibro._PermitirConfigUser = false;
            this.gridLibro._UsuarioPermiteConfigUser = false;
            this.gridLibro.AllowUserToAddRows = false;
            this.gridLibro.AllowUserToDeleteRows = false;
            this.gridLibro.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridLibro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridLibro.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridLibro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLibro.EnableHeadersVisualStyles = false;
            this.gridLibro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridLibro.Location = new System.Drawing.Point(6, 48);
            this.gridLibro.Margin = new System.Windows.Forms.Padding(6, 0, 6, 3);
            this.gridLibro.Name = "gridLibro";
            this.gridLibro.RowHeadersVisible = false;
            this.gridLibro.Size = new System.Drawing.Size(942, 380);
            this.gridLibro.TabIndex = 3;
            // 
            // UserGridLibro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabelEntorno);
            this.Controls.Add(this.ewtLibro);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserGridLibro";
            this.Size = new System.Drawing.Size(954, 465);
            this.ewtLibro.ResumeLayout(false);
            this.ewtablelayoutpanelMensaje.ResumeLayout(false);
            this.ewpanelIconoMensaje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxMensaje)).EndInit();
            this.ewpanelMensaje.ResumeLayout(false);
            this.panelTitulo.ResumeLayout(false);
            this.ewPanelSubcapituloLibro.ResumeLayout(false);
            this.ewpanelSeleccion.ResumeLayout(false);
            this.ewpanelSeleccion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLibro)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewgrid gridLibro;
        private brinoria.objetos.ewpanel panelTitulo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelSubcapituloLibro;
        private brinoria.objetos.ewtablelayoutpanel ewtLibro;
        private brinoria.objetos.ewlabel ewlabelEntorno;
        private brinoria.objetos.ewpanel ewpanelSeleccion;
        private brinoria.objetos.ewcheckbox ewcheckboxSeleccion;
        private brinoria.objetos.ewpanel ewpanelMensaje;
        private brinoria.objetos.ewlabel ewlabelMensajeLibro;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelMensaje;
        private brinoria.objetos.ewpanel ewpanelIconoMensaje;
        private brinoria.objetos.ewpicturebox ewpictureboxMensaje;
    }
}
