using brinoria.objetos;
namespace brinoria.formul.Forms
{
    partial class FormListadoGogleMapsColumnas
    {
        private System.ComponentModel.IContainer components;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewGridColumnasNumericas = new brinoria.objetos.ewgrid();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.activo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.titulo = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridColumnasNumericas)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Location = new System.Drawing.Point(330, 352);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 58);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(359, 231);
            this.btSalir1.Size = new System.Drawing.Size(115, 58);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Location = new System.Drawing.Point(182, 352);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 58);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGridColumnasNumericas);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(478, 344);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewGridColumnasNumericas
            // 
            this.ewGridColumnasNumericas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridColumnasNumericas.AllowUserToAddRows = false;
            this.ewGridColumnasNumericas.AllowUserToDeleteRows = false;
            this.ewGridColumnasNumericas.AllowUserToOrderColumns = true;
            this.ewGridColumnasNumericas.AllowUserToResizeColumns = false;
            this.ewGridColumnasNumericas.AllowUserToResizeRows = false;
            this.ewGridColumnasNumericas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridColumnasNumericas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewGridColumnasNumericas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.activo,
            this.titulo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridColumnasNumericas.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridColumnasNumericas.EnableHeadersVisualStyles = false;
            this.ewGridColumnasNumericas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridColumnasNumericas.Location = new System.Drawing.Point(17, 41);
            this.ewGridColumnasNumericas.Name = "ewGridColumnasNumericas";
            this.ewGridColumnasNumericas.RowHeadersVisible = false;
            this.ewGridColumnasNumericas.Size = new System.Drawing.Size(446, 290);
            this.ewGridColumnasNumericas.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(20, 18);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(357, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Seleccione las columnas que se mostrarán en Google Maps";
            // 
            // activo
            // 
            this.activo._ColumnHeaderImage = null;
            this.activo._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.activo._NoParar = false;
            this.activo.DataPropertyName = "_Activo";
            this.activo.FillWeight = 50F;
            this.activo.HeaderText = "Sel.";
            this.activo.Name = "activo";
            this.activo.Width = 50;
            // 
            // titulo
            // 
            this.titulo._NoParar = false;
            this.titulo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.titulo.DataPropertyName = "_Titulo";
            this.titulo.HeaderText = "Título";
            this.titulo.MaxInputLength = 100;
            this.titulo.Name = "titulo";
            // 
            // FormListadoGogleMapsColumnas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 422);
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(350, 460);
            this.Name = "FormListadoGogleMapsColumnas";
            this.Text = "Seleccione las columnas que se mostrarán en Google Maps";
            this.Load += new System.EventHandler(this.FormListadoPosicionColumnas_Load);
            this.Shown += new System.EventHandler(this.FormListadoPosicionColumnas_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridColumnasNumericas)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lista con las columnas ya generadas por el usuario, las existentes en el listado y las inmobilizables
        /// </summary>
        private System.Collections.Generic.Dictionary<string, brinoria.formul.Clases.ColumnDefinition> _oColumnsList;

        /// <summary>
        /// Columnas generadas por el usuario
        /// </summary>
        private brinoria.formul.Clases.GoogleMapsConfig _oGoogle;

        /// <summary>
        /// Le configuración para google maps que se pasará a otra forma
        /// </summary>
        private brinoria.formul.Clases.GoogleMapsConfig _oGoogleMapsColumns;

        #region Parámetros recibidos

        public override _TiposAccesosPantalla _NivelAcceso
        {
            get { return (base._NivelAcceso != _TiposAccesosPantalla.BajaSuscripcion ? base._NivelAcceso : _TiposAccesosPantalla.Completo); }
            set { base._NivelAcceso = value; }
        }

        /// <summary>
        /// Lista con las columnas ya generadas por el usuario, las existentes en el listado y las inmobilizables
        /// </summary>
        public System.Collections.Generic.Dictionary<string, brinoria.formul.Clases.ColumnDefinition> _ColumnsList
        {
            get { return _oColumnsList; }
            set { _oColumnsList = value; }
        }

        /// <summary>
        /// Columnas generadas por el usuario
        /// </summary>
        public brinoria.formul.Clases.GoogleMapsConfig _GoogleMapsColumns
        {
            get { return _oGoogleMapsColumns; }
            set { _oGoogleMapsColumns = value; }
        }

        #endregion

        private ewpanel ewpanel1;
        private ewlabel ewlabel1;
        private ewgrid ewGridColumnasNumericas;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn activo;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn titulo;
    }
}
