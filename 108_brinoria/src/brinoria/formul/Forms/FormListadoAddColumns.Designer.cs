namespace brinoria.formul.Forms
{
    partial class FormListadoAddColumns
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewLeyenda = new brinoria.objetos.ewlabel();
            this.ewBtRefresh = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Panel2Collapsed = false;
            this.ewsplitcontainer1.Panel2MinSize = 300;
            this.ewsplitcontainer1.Size = new System.Drawing.Size(834, 514);
            this.ewsplitcontainer1.SplitterDistance = 526;
            // 
            // ewTreeViewColums
            // 
            this.ewTreeViewColums.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.ewTreeViewColums.LineColor = System.Drawing.Color.Black;
            this.ewTreeViewColums.Size = new System.Drawing.Size(526, 514);
            // 
            // ewPropertyGrid
            // 
            this.ewPropertyGrid.Size = new System.Drawing.Size(304, 514);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 514);
            this.panel1.Size = new System.Drawing.Size(834, 64);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(702, 522);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(723, 522);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(576, 522);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(33, 525);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(243, 17);
            this.ewlabel2.TabIndex = 10;
            this.ewlabel2.Text = "Columnas personalizadas por el usuario";
            // 
            // ewLeyenda
            // 
            this.ewLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLeyenda.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewLeyenda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLeyenda.Location = new System.Drawing.Point(8, 523);
            this.ewLeyenda.Name = "ewLeyenda";
            this.ewLeyenda.Size = new System.Drawing.Size(20, 20);
            this.ewLeyenda.TabIndex = 9;
            // 
            // ewBtRefresh
            // 
            this.ewBtRefresh._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtRefresh._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewBtRefresh._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewBtRefresh._Tooltip = "";
            this.ewBtRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ewBtRefresh.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtRefresh.Location = new System.Drawing.Point(449, 523);
            this.ewBtRefresh.Name = "ewBtRefresh";
            this.ewBtRefresh.Size = new System.Drawing.Size(120, 44);
            this.ewBtRefresh.TabIndex = 10;
            this.ewBtRefresh.Text = "Aplicar";
            this.ewBtRefresh.UseVisualStyleBackColor = true;
            this.ewBtRefresh.Click += new System.EventHandler(this.ewBtRefresh_Click);
            // 
            // FormListadoAddColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 578);
            this.Controls.Add(this.ewBtRefresh);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewLeyenda);
            this.Name = "FormListadoAddColumns";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ewsplitcontainer1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewLeyenda, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewBtRefresh, 0);
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewLeyenda;
        private brinoria.objetos.ewbutton ewBtRefresh;
    }
}
