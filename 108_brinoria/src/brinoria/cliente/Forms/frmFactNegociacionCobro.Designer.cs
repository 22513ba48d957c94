namespace brinoria.cliente.Forms
{
    partial class frmFactNegociacionCobro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactNegociacionCobro));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewIrA = new brinoria.objetos.ewbutton();
            this.txtTotalDiv = new brinoria.objetos.ewtextbox();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(346, 333);
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(15, 15);
            this.ewGrid.MultiSelect = false;
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.ReadOnly = true;
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGrid.Size = new System.Drawing.Size(418, 270);
            this.ewGrid.TabIndex = 1;
            this.ewGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellClick);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.txtTotalDiv);
            this.ewpanel1.Controls.Add(this.txtTotal);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewGrid);
            this.ewpanel1.Controls.Add(this.ewIrA);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.MinimumSize = new System.Drawing.Size(448, 385);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(15, 15, 15, 100);
            this.ewpanel1.Size = new System.Drawing.Size(448, 385);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewIrA
            // 
            this.ewIrA._Tooltip = "";
            this.ewIrA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewIrA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewIrA.Location = new System.Drawing.Point(15, 333);
            this.ewIrA.Name = "ewIrA";
            this.ewIrA.Size = new System.Drawing.Size(148, 40);
            this.ewIrA.TabIndex = 5;
            this.ewIrA.Text = "&Ir al documento";
            this.ewIrA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewIrA.UseVisualStyleBackColor = true;
            this.ewIrA.Click += new System.EventHandler(this.ewIrA_Click);
            // 
            // txtTotalDiv
            // 
            this.txtTotalDiv._CanChangeStyle = false;
            this.txtTotalDiv._NoMostrarTecladoTactil = false;
            this.txtTotalDiv._PasswordChar = '\0';
            this.txtTotalDiv._SoloNumeros = false;
            this.txtTotalDiv._Tactil_Teclat_Numeric = false;
            this.txtTotalDiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotalDiv.Location = new System.Drawing.Point(354, 298);
            this.txtTotalDiv.Name = "txtTotalDiv";
            this.txtTotalDiv.ReadOnly = true;
            this.txtTotalDiv.Size = new System.Drawing.Size(79, 22);
            this.txtTotalDiv.TabIndex = 13;
            this.txtTotalDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Location = new System.Drawing.Point(269, 298);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(79, 22);
            this.txtTotal.TabIndex = 12;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(177, 301);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(86, 16);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Total importe:";
            // 
            // frmFactNegociacionCobro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 385);
            this.Controls.Add(this.ewpanel1);
            this.Name = "frmFactNegociacionCobro";
            this.Text = "frmMostrarRegistros";
            this.Load += new System.EventHandler(this.frmMostrarRegistros_Load);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewgrid ewGrid;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewbutton ewIrA;
        private brinoria.objetos.ewtextbox txtTotalDiv;
        private brinoria.objetos.ewtextbox txtTotal;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
