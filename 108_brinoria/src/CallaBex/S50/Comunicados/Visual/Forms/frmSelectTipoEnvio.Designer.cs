namespace CallaBex.S50.Comunicados.Visual.Forms
{
    partial class frmSelectTipoEnvio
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallaBex.S50.Comunicados.Visual.Forms.frmSelectTipoEnvio));
            this.ewPanelTituloSeleccionar = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblTipoEnvio = new brinoria.objetos.ewlabel();
            this.ewcomboTipoEnvio = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloSeleccionar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(307, 99);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-141, 141);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(182, 99);
            // 
            // ewPanelTituloSeleccionar
            // 
            // 
            // ewPanelTituloSeleccionar._Panel
            // 
            this.ewPanelTituloSeleccionar._Panel.AllowDrop = true;
            this.ewPanelTituloSeleccionar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloSeleccionar._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSeleccionar._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSeleccionar._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloSeleccionar._Panel.Name = "_Panel";
            this.ewPanelTituloSeleccionar._Panel.Size = new System.Drawing.Size(433, 30);
            this.ewPanelTituloSeleccionar._Panel.TabIndex = 1;
            this.ewPanelTituloSeleccionar._Titulo = "Selección del tipo de envío del comunicado";
            this.ewPanelTituloSeleccionar.AllowDrop = true;
            this.ewPanelTituloSeleccionar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSeleccionar.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSeleccionar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSeleccionar.Location = new System.Drawing.Point(2, 3);
            this.ewPanelTituloSeleccionar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSeleccionar.Name = "ewPanelTituloSeleccionar";
            this.ewPanelTituloSeleccionar.Size = new System.Drawing.Size(433, 30);
            this.ewPanelTituloSeleccionar.TabIndex = 9;
            // 
            // ewlblTipoEnvio
            // 
            this.ewlblTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoEnvio.AutoSize = true;
            this.ewlblTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEnvio.Location = new System.Drawing.Point(12, 57);
            this.ewlblTipoEnvio.Name = "ewlblTipoEnvio";
            this.ewlblTipoEnvio.Size = new System.Drawing.Size(91, 17);
            this.ewlblTipoEnvio.TabIndex = 10;
            this.ewlblTipoEnvio.Text = "Tipo de envío:";
            // 
            // ewcomboTipoEnvio
            // 
            this.ewcomboTipoEnvio._DescripcionError = "";
            this.ewcomboTipoEnvio._DescripcionOpcional = null;
            this.ewcomboTipoEnvio._EditMode = false;
            this.ewcomboTipoEnvio._ErrorValidation = false;
            this.ewcomboTipoEnvio._EsOpcionalConfigUser = false;
            this.ewcomboTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoEnvio._PermitirConfigUser = false;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoEnvio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio.FormattingEnabled = true;
            this.ewcomboTipoEnvio.Location = new System.Drawing.Point(109, 55);
            this.ewcomboTipoEnvio.Name = "ewcomboTipoEnvio";
            this.ewcomboTipoEnvio.Size = new System.Drawing.Size(250, 24);
            this.ewcomboTipoEnvio.TabIndex = 11;
            // 
            // frmSelectTipoEnvio
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(433, 155);
            this.Controls.Add(this.ewcomboTipoEnvio);
            this.Controls.Add(this.ewlblTipoEnvio);
            this.Controls.Add(this.ewPanelTituloSeleccionar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSelectTipoEnvio";
            this.Text = "Selección de forma de envío del comunicado";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSeleccionar, 0);
            this.Controls.SetChildIndex(this.ewlblTipoEnvio, 0);
            this.Controls.SetChildIndex(this.ewcomboTipoEnvio, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloSeleccionar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSeleccionar;
        private brinoria.objetos.ewlabel ewlblTipoEnvio;
        private brinoria.objetos.ewcombobox ewcomboTipoEnvio;

    }
}
