namespace brinoria.usuario.Forms
{
    partial class frmCopiarAccesosUsuariosMultigrupo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private objetos.ewgrid oGridDestino;
        private objetos.ewlabel lblDescripcionDestino;
        private objetos.UserControls.ewPanelTitulo tituloDestino;
        private objetos.ewlabel lblAviso;
        private objetos.ewlabel lblOrigen;
        private objetos.ewcombobox cmbOrigen;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopiarAccesosUsuariosMultigrupo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.oGridDestino = new brinoria.objetos.ewgrid();
            this.lblDescripcionDestino = new brinoria.objetos.ewlabel();
            this.tituloDestino = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblAviso = new brinoria.objetos.ewlabel();
            this.lblOrigen = new brinoria.objetos.ewlabel();
            this.cmbOrigen = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oGridDestino)).BeginInit();
            this.tituloDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(360, 395);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-122, 221);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(234, 395);
            // 
            // oGridDestino
            // 
            this.oGridDestino._BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridDestino._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.oGridDestino._DescripcionOpcional = null;
            this.oGridDestino._EditMode = false;
            this.oGridDestino._EsOpcionalConfigUser = false;
            this.oGridDestino._PermitirConfigUser = false;
            this.oGridDestino._UsuarioPermiteConfigUser = false;
            this.oGridDestino.BackgroundColor = System.Drawing.SystemColors.Window;
            this.oGridDestino.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.oGridDestino.DefaultCellStyle = dataGridViewCellStyle1;
            this.oGridDestino.EnableHeadersVisualStyles = false;
            this.oGridDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.oGridDestino.Location = new System.Drawing.Point(16, 123);
            this.oGridDestino.Name = "oGridDestino";
            this.oGridDestino.RowHeadersVisible = false;
            this.oGridDestino.Size = new System.Drawing.Size(464, 218);
            this.oGridDestino.TabIndex = 17;
            // 
            // lblDescripcionDestino
            // 
            this.lblDescripcionDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcionDestino.AutoSize = true;
            this.lblDescripcionDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcionDestino.Location = new System.Drawing.Point(13, 90);
            this.lblDescripcionDestino.Name = "lblDescripcionDestino";
            this.lblDescripcionDestino.Size = new System.Drawing.Size(423, 17);
            this.lblDescripcionDestino.TabIndex = 16;
            this.lblDescripcionDestino.Text = "Seleccione a que usuarios quiere copiar los accesos del usuario origen";
            // 
            // tituloDestino
            // 
            // 
            // tituloDestino._Panel
            // 
            this.tituloDestino._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloDestino._Panel.Name = "_Panel";
            this.tituloDestino._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloDestino._Panel.TabIndex = 1;
            this.tituloDestino._Titulo = "Datos destino";
            this.tituloDestino.AllowDrop = true;
            this.tituloDestino.BackColor = System.Drawing.SystemColors.Control;
            this.tituloDestino.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloDestino.Location = new System.Drawing.Point(5, 54);
            this.tituloDestino.Margin = new System.Windows.Forms.Padding(0);
            this.tituloDestino.Name = "tituloDestino";
            this.tituloDestino.Size = new System.Drawing.Size(475, 24);
            this.tituloDestino.TabIndex = 15;
            // 
            // lblAviso
            // 
            this.lblAviso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAviso.AutoSize = true;
            this.lblAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAviso.Location = new System.Drawing.Point(13, 350);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(432, 34);
            this.lblAviso.TabIndex = 18;
            this.lblAviso.Text = "IMPORTANTE: Existen usuarios no unificados que no aparecen en la lista.\r\nPara pode" +
    "r copiar accesos a dichos usuarios debe unificarlos.";
            // 
            // lblOrigen
            // 
            this.lblOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOrigen.Location = new System.Drawing.Point(13, 19);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(98, 17);
            this.lblOrigen.TabIndex = 19;
            this.lblOrigen.Text = "Usuario origen:";
            // 
            // cmbOrigen
            // 
            this.cmbOrigen._DescripcionError = "";
            this.cmbOrigen._DescripcionOpcional = null;
            this.cmbOrigen._EditMode = false;
            this.cmbOrigen._ErrorValidation = false;
            this.cmbOrigen._EsOpcionalConfigUser = false;
            this.cmbOrigen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbOrigen._PermitirConfigUser = true;
            this.cmbOrigen._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbOrigen._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbOrigen._UsuarioPermiteConfigUser = false;
            this.cmbOrigen.BackColor = System.Drawing.SystemColors.Window;
            this.cmbOrigen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbOrigen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbOrigen.FormattingEnabled = true;
            this.cmbOrigen.Location = new System.Drawing.Point(136, 16);
            this.cmbOrigen.Name = "cmbOrigen";
            this.cmbOrigen.Size = new System.Drawing.Size(344, 24);
            this.cmbOrigen.TabIndex = 20;
            // 
            // frmCopiarAccesosUsuariosMultigrupo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 451);
            this.Controls.Add(this.oGridDestino);
            this.Controls.Add(this.cmbOrigen);
            this.Controls.Add(this.lblOrigen);
            this.Controls.Add(this.lblAviso);
            this.Controls.Add(this.lblDescripcionDestino);
            this.Controls.Add(this.tituloDestino);
            this.Name = "frmCopiarAccesosUsuariosMultigrupo";
            this.Text = "Copiar accesos entre usuarios";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.tituloDestino, 0);
            this.Controls.SetChildIndex(this.lblDescripcionDestino, 0);
            this.Controls.SetChildIndex(this.lblAviso, 0);
            this.Controls.SetChildIndex(this.lblOrigen, 0);
            this.Controls.SetChildIndex(this.cmbOrigen, 0);
            this.Controls.SetChildIndex(this.oGridDestino, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oGridDestino)).EndInit();
            this.tituloDestino.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
