namespace brinoria.cliente.Forms
{
    partial class frmFacturasSinContabilizar
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturasSinContabilizar));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtTotalDiv = new brinoria.objetos.ewtextbox();
            this.ewIrA = new brinoria.objetos.ewbutton();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(346, 333);
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid._FiltrarPorColumna = false;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle2;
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
            this.ewpanel1.Controls.Add(this.ewGrid);
            this.ewpanel1.Controls.Add(this.txtTotalDiv);
            this.ewpanel1.Controls.Add(this.ewIrA);
            this.ewpanel1.Controls.Add(this.txtTotal);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(15, 15, 15, 100);
            this.ewpanel1.Size = new System.Drawing.Size(448, 385);
            this.ewpanel1.TabIndex = 2;
            // 
            // txtTotalDiv
            // 
            this.txtTotalDiv._CanChangeStyle = false;
            this.txtTotalDiv._ErrorValidation = false;
            this.txtTotalDiv._NoMostrarTecladoTactil = false;
            this.txtTotalDiv._PasswordChar = '\0';
            this.txtTotalDiv._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalDiv._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotalDiv._SoloNumeros = false;
            this.txtTotalDiv._Tactil_Teclat_Numeric = false;
            this.txtTotalDiv._Tooltip = "";
            this.txtTotalDiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDiv.Enabled = false;
            this.txtTotalDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotalDiv.Location = new System.Drawing.Point(354, 298);
            this.txtTotalDiv.Name = "txtTotalDiv";
            this.txtTotalDiv.ReadOnly = true;
            this.txtTotalDiv.Size = new System.Drawing.Size(79, 22);
            this.txtTotalDiv.TabIndex = 10;
            this.txtTotalDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewIrA
            // 
            this.ewIrA._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewIrA._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewIrA._Tooltip = "";
            this.ewIrA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewIrA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewIrA.Location = new System.Drawing.Point(15, 333);
            this.ewIrA.Name = "ewIrA";
            this.ewIrA.Size = new System.Drawing.Size(148, 40);
            this.ewIrA.TabIndex = 6;
            this.ewIrA.Text = "&Ir al documento";
            this.ewIrA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewIrA.UseVisualStyleBackColor = true;
            this.ewIrA.Click += new System.EventHandler(this.ewIrA_Click);
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._ErrorValidation = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Enabled = false;
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Location = new System.Drawing.Point(269, 298);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(79, 22);
            this.txtTotal.TabIndex = 4;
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
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Total importe:";
            // 
            // frmFacturasSinContabilizar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 385);
            this.Controls.Add(this.ewpanel1);
            this.MinimumSize = new System.Drawing.Size(464, 423);
            this.Name = "frmFacturasSinContabilizar";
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

        #endregion

        private brinoria.objetos.ewgrid ewGrid;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox txtTotal;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewbutton ewIrA;
        private brinoria.objetos.ewtextbox txtTotalDiv;
    }
}
