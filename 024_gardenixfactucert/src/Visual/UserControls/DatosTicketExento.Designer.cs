namespace gardenix.factucert.Visual.UserControls
{
    partial class DatosTicketExento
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.PanelExento = new brinoria.objetos.ewpanel();
            this.btNumerosTactilesExento = new brinoria.botones.UserControls.btNumerosTactiles();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabelBase = new brinoria.objetos.ewlabel();
            this.TituloExento = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDesgloseExenciones = new brinoria.contabilidad.UserControls.MantegridDesgloseExenciones();
            this.PanelExento.SuspendLayout();
            this.TituloExento.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelExento
            // 
            this.PanelExento.Controls.Add(this.btNumerosTactilesExento);
            this.PanelExento.Controls.Add(this.txtTotal);
            this.PanelExento.Controls.Add(this.ewlabelBase);
            this.PanelExento.Controls.Add(this.TituloExento);
            this.PanelExento.Controls.Add(this.mtgDesgloseExenciones);
            this.PanelExento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelExento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelExento.Location = new System.Drawing.Point(0, 0);
            this.PanelExento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PanelExento.Name = "PanelExento";
            this.PanelExento.Size = new System.Drawing.Size(556, 469);
            this.PanelExento.TabIndex = 2;
            // 
            // btNumerosTactilesExento
            // 
            this.btNumerosTactilesExento._BotoIntro = false;
            this.btNumerosTactilesExento._BotonsNumeric = true;
            this.btNumerosTactilesExento._Decimals = 2;
            this.btNumerosTactilesExento._MaxLenght = 10;
            this.btNumerosTactilesExento._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactilesExento._otxtBox = null;
            this.btNumerosTactilesExento._SelectOnEntry = true;
            this.btNumerosTactilesExento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNumerosTactilesExento.Location = new System.Drawing.Point(278, 228);
            this.btNumerosTactilesExento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btNumerosTactilesExento.Name = "btNumerosTactilesExento";
            this.btNumerosTactilesExento.Size = new System.Drawing.Size(260, 241);
            this.btNumerosTactilesExento.TabIndex = 87;
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._ErrorValidation = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Location = new System.Drawing.Point(15, 249);
            this.txtTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(175, 25);
            this.txtTotal.TabIndex = 86;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelBase
            // 
            this.ewlabelBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelBase.AutoSize = true;
            this.ewlabelBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBase.Location = new System.Drawing.Point(12, 223);
            this.ewlabelBase.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.ewlabelBase.Name = "ewlabelBase";
            this.ewlabelBase.Size = new System.Drawing.Size(97, 17);
            this.ewlabelBase.TabIndex = 85;
            this.ewlabelBase.Text = "Base imponible";
            // 
            // TituloExento
            // 
            // 
            // TituloExento._Panel
            // 
            this.TituloExento._Panel.AllowDrop = true;
            this.TituloExento._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloExento._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloExento._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloExento._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloExento._Panel.Name = "_Panel";
            this.TituloExento._Panel.Size = new System.Drawing.Size(556, 35);
            this.TituloExento._Panel.TabIndex = 1;
            this.TituloExento._Titulo = "Causas de exención del ticket";
            this.TituloExento.AllowDrop = true;
            this.TituloExento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloExento.BackColor = System.Drawing.SystemColors.Control;
            this.TituloExento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloExento.Location = new System.Drawing.Point(0, 10);
            this.TituloExento.Margin = new System.Windows.Forms.Padding(0);
            this.TituloExento.Name = "TituloExento";
            this.TituloExento.Size = new System.Drawing.Size(556, 35);
            this.TituloExento.TabIndex = 1;
            // 
            // mtgDesgloseExenciones
            // 
            this.mtgDesgloseExenciones._CausaDefecto = 7;
            this.mtgDesgloseExenciones._CausasExenciones = null;
            this.mtgDesgloseExenciones._CausasNoSujetas = null;
            this.mtgDesgloseExenciones._Mensaje_Error = "";
            this.mtgDesgloseExenciones._ModoNoSujeta = false;
            this.mtgDesgloseExenciones._MostrarTipoIva = true;
            this.mtgDesgloseExenciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDesgloseExenciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtgDesgloseExenciones.Location = new System.Drawing.Point(10, 40);
            this.mtgDesgloseExenciones.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.mtgDesgloseExenciones.Name = "mtgDesgloseExenciones";
            this.mtgDesgloseExenciones.Size = new System.Drawing.Size(530, 175);
            this.mtgDesgloseExenciones.TabIndex = 3;
            // 
            // DatosTicketExento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelExento);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DatosTicketExento";
            this.Size = new System.Drawing.Size(556, 469);
            this.PanelExento.ResumeLayout(false);
            this.PanelExento.PerformLayout();
            this.TituloExento.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public brinoria.contabilidad.UserControls.MantegridDesgloseExenciones mtgDesgloseExenciones;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloExento;
        private brinoria.objetos.ewpanel PanelExento;
        private brinoria.objetos.ewtextbox txtTotal;
        private brinoria.objetos.ewlabel ewlabelBase;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactilesExento;
    }
}
