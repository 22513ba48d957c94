namespace brinoria.perfiles.Forms
{
    partial class frmPerfilDocumentos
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
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.chkFactura = new System.Windows.Forms.CheckBox();
            this.chkAlbaran = new System.Windows.Forms.CheckBox();
            this.chkTicket = new System.Windows.Forms.CheckBox();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.cmbDocumento_Habitual = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.ewRecuadro2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(254, 197);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 35;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Location = new System.Drawing.Point(178, 197);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 34;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.chkFactura);
            this.ewRecuadro1.Controls.Add(this.chkAlbaran);
            this.ewRecuadro1.Controls.Add(this.chkTicket);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(5, 3);
            this.ewRecuadro1.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro1.Size = new System.Drawing.Size(324, 110);
            this.ewRecuadro1.TabIndex = 39;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Documentos que podrá realizar el usuario";
            // 
            // chkFactura
            // 
            this.chkFactura.AutoSize = true;
            this.chkFactura.Checked = true;
            this.chkFactura.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFactura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkFactura.Location = new System.Drawing.Point(13, 79);
            this.chkFactura.Name = "chkFactura";
            this.chkFactura.Size = new System.Drawing.Size(67, 19);
            this.chkFactura.TabIndex = 41;
            this.chkFactura.Text = "&Factura";
            this.chkFactura.UseVisualStyleBackColor = true;
            // 
            // chkAlbaran
            // 
            this.chkAlbaran.AutoSize = true;
            this.chkAlbaran.Checked = true;
            this.chkAlbaran.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlbaran.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkAlbaran.Location = new System.Drawing.Point(13, 51);
            this.chkAlbaran.Name = "chkAlbaran";
            this.chkAlbaran.Size = new System.Drawing.Size(68, 19);
            this.chkAlbaran.TabIndex = 40;
            this.chkAlbaran.Text = "A&lbarán";
            this.chkAlbaran.UseVisualStyleBackColor = true;
            // 
            // chkTicket
            // 
            this.chkTicket.AutoSize = true;
            this.chkTicket.Checked = true;
            this.chkTicket.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkTicket.Location = new System.Drawing.Point(13, 24);
            this.chkTicket.Name = "chkTicket";
            this.chkTicket.Size = new System.Drawing.Size(58, 19);
            this.chkTicket.TabIndex = 39;
            this.chkTicket.Text = "&Ticket";
            this.chkTicket.UseVisualStyleBackColor = true;
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.cmbDocumento_Habitual);
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(6, 119);
            this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Size = new System.Drawing.Size(323, 74);
            this.ewRecuadro2.TabIndex = 40;
            this.ewRecuadro2.TabStop = false;
            this.ewRecuadro2.Text = "Documento inicial";
            // 
            // cmbDocumento_Habitual
            // 
            this.cmbDocumento_Habitual._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbDocumento_Habitual._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbDocumento_Habitual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocumento_Habitual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDocumento_Habitual.FormattingEnabled = true;
            this.cmbDocumento_Habitual.Location = new System.Drawing.Point(12, 31);
            this.cmbDocumento_Habitual.Name = "cmbDocumento_Habitual";
            this.cmbDocumento_Habitual.Size = new System.Drawing.Size(298, 24);
            this.cmbDocumento_Habitual.TabIndex = 0;
            // 
            // frmPerfilDocumentos
            // 
            this._AplicarEstilos = false;
            this.CancelButton = this.cmdCancelar;
            this.ClientSize = new System.Drawing.Size(336, 222);
            this.Controls.Add(this.ewRecuadro2);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfilDocumentos";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tipo de documento";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ewRecuadro2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private System.Windows.Forms.CheckBox chkFactura;
        private System.Windows.Forms.CheckBox chkAlbaran;
        private System.Windows.Forms.CheckBox chkTicket;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.objetos.ewcombobox cmbDocumento_Habitual;
    }
}
