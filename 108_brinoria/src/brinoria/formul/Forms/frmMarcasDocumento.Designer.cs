namespace brinoria.formul.Forms
{
    partial class frmMarcasDocumento
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Código generado por el Diseñador de Windows Forms
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMarcasDocumento));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewGridMarcas = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewTitulo.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridMarcas)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(263, 302);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-225, 124);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(137, 302);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewTitulo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(393, 354);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewTitulo
            // 
            // 
            // ewTitulo._Panel
            // 
            this.ewTitulo._Panel.AllowDrop = true;
            this.ewTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo._Panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTitulo._Panel.Name = "_Panel";
            this.ewTitulo._Panel.Size = new System.Drawing.Size(393, 26);
            this.ewTitulo._Panel.TabIndex = 1;
            this.ewTitulo._Titulo = "Marcas del documento";
            this.ewTitulo.AllowDrop = true;
            this.ewTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTitulo.Name = "ewTitulo";
            this.ewTitulo.Size = new System.Drawing.Size(393, 26);
            this.ewTitulo.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGridMarcas);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
            this.ewpanel1.Size = new System.Drawing.Size(393, 268);
            this.ewpanel1.TabIndex = 5;
            // 
            // ewGridMarcas
            // 
            this.ewGridMarcas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridMarcas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridMarcas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridMarcas.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridMarcas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridMarcas.EnableHeadersVisualStyles = false;
            this.ewGridMarcas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridMarcas.Location = new System.Drawing.Point(10, 10);
            this.ewGridMarcas.Name = "ewGridMarcas";
            this.ewGridMarcas.RowHeadersVisible = false;
            this.ewGridMarcas.Size = new System.Drawing.Size(373, 248);
            this.ewGridMarcas.TabIndex = 1;
            // 
            // frmMarcasDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(393, 354);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmMarcasDocumento";
            this.Text = "Modificar marcas de documento";
            this.Load += new System.EventHandler(this.frmMarcasDocumento_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewTitulo.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridMarcas)).EndInit();
            this.ResumeLayout(false);

        }

        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.UserControls.ewPanelTitulo ewTitulo;
        private objetos.ewpanel ewpanel1;
        private objetos.ewgrid ewGridMarcas;
    }
}
