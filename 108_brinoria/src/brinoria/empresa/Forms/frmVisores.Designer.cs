namespace brinoria.empresa.Forms
{
    partial class frmVisores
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisores));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabel = new brinoria.objetos.ewlabel();
            this.ewVisores = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewprogressbar = new brinoria.objetos.ewprogressbar();
            this.ewlblProgreso = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewVisores)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(596, 310);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(247, 141);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(471, 310);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Descargar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel
            // 
            this.ewlabel._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel.AutoSize = true;
            this.ewlabel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel.Location = new System.Drawing.Point(12, 12);
            this.ewlabel.Name = "ewlabel";
            this.ewlabel.Size = new System.Drawing.Size(261, 16);
            this.ewlabel.TabIndex = 0;
            this.ewlabel.Text = "Selecciona los visores que desea actualizar";
            // 
            // ewVisores
            // 
            this.ewVisores._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewVisores._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewVisores._DescripcionOpcional = null;
            this.ewVisores._EditMode = false;
            this.ewVisores._EsOpcionalConfigUser = false;
            this.ewVisores._PermitirConfigUser = false;
            this.ewVisores._UsuarioPermiteConfigUser = false;
            this.ewVisores.AllowUserToAddRows = false;
            this.ewVisores.AllowUserToDeleteRows = false;
            this.ewVisores.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewVisores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewVisores.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewVisores.EnableHeadersVisualStyles = false;
            this.ewVisores.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewVisores.Location = new System.Drawing.Point(12, 41);
            this.ewVisores.Name = "ewVisores";
            this.ewVisores.RowHeadersVisible = false;
            this.ewVisores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewVisores.Size = new System.Drawing.Size(704, 260);
            this.ewVisores.StandardTab = true;
            this.ewVisores.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewprogressbar);
            this.ewpanel1.Controls.Add(this.ewlblProgreso);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(12, 310);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(405, 48);
            this.ewpanel1.TabIndex = 10;
            this.ewpanel1.Visible = false;
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewprogressbar.Location = new System.Drawing.Point(6, 19);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(384, 23);
            this.ewprogressbar.TabIndex = 6;
            // 
            // ewlblProgreso
            // 
            this.ewlblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProgreso.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblProgreso.Location = new System.Drawing.Point(3, 0);
            this.ewlblProgreso.Name = "ewlblProgreso";
            this.ewlblProgreso.Size = new System.Drawing.Size(387, 16);
            this.ewlblProgreso.TabIndex = 7;
            this.ewlblProgreso.Text = "label";
            // 
            // frmVisores
            // 
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 361);
            this.Controls.Add(this.ewVisores);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.ewlabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmVisores";
            this.Text = "Mantenimiento de visores";
            this.Shown += new System.EventHandler(this.frmVisores_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.ewVisores, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewVisores)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewgrid ewVisores;
        private brinoria.objetos.ewlabel ewlabel;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewprogressbar ewprogressbar;
        private brinoria.objetos.ewlabel ewlblProgreso;
    }
}
