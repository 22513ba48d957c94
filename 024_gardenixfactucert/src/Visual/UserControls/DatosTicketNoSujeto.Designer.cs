namespace gardenix.factucert.Visual.UserControls
{
    partial class DatosTicketNoSujeto
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelNoSujeto = new brinoria.objetos.ewpanel();
            this.btNumerosTactilesNoSujeto = new brinoria.botones.UserControls.btNumerosTactiles();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabelBase = new brinoria.objetos.ewlabel();
            this.TituloNoSujeto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDesgloseNoSujeto = new brinoria.contabilidad.UserControls.MantegridDesgloseExenciones();
            this.PanelNoSujeto.SuspendLayout();
            this.TituloNoSujeto.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelNoSujeto
            // 
            this.PanelNoSujeto.Controls.Add(this.btNumerosTactilesNoSujeto);
            this.PanelNoSujeto.Controls.Add(this.txtTotal);
            this.PanelNoSujeto.Controls.Add(this.ewlabelBase);
            this.PanelNoSujeto.Controls.Add(this.TituloNoSujeto);
            this.PanelNoSujeto.Controls.Add(this.mtgDesgloseNoSujeto);
            this.PanelNoSujeto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNoSujeto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelNoSujeto.Location = new System.Drawing.Point(0, 0);
            this.PanelNoSujeto.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.PanelNoSujeto.Name = "PanelNoSujeto";
            this.PanelNoSujeto.Size = new System.Drawing.Size(556, 469);
            this.PanelNoSujeto.TabIndex = 3;
            // 
            // btNumerosTactilesNoSujeto
            // 
            this.btNumerosTactilesNoSujeto._BotoIntro = false;
            this.btNumerosTactilesNoSujeto._BotonsNumeric = true;
            this.btNumerosTactilesNoSujeto._Decimals = 2;
            this.btNumerosTactilesNoSujeto._MaxLenght = 10;
            this.btNumerosTactilesNoSujeto._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactilesNoSujeto._otxtBox = null;
            this.btNumerosTactilesNoSujeto._SelectOnEntry = true;
            this.btNumerosTactilesNoSujeto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNumerosTactilesNoSujeto.Location = new System.Drawing.Point(278, 228);
            this.btNumerosTactilesNoSujeto.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.btNumerosTactilesNoSujeto.Name = "btNumerosTactilesNoSujeto";
            this.btNumerosTactilesNoSujeto.Size = new System.Drawing.Size(260, 241);
            this.btNumerosTactilesNoSujeto.TabIndex = 87;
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
            this.txtTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtTotal.Location = new System.Drawing.Point(15, 249);
            this.txtTotal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(175, 25);
            this.txtTotal.TabIndex = 86;
            this.txtTotal.TabStop = false;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelBase
            // 
            this.ewlabelBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelBase.AutoSize = true;
            this.ewlabelBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBase.Location = new System.Drawing.Point(12, 223);
            this.ewlabelBase.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.ewlabelBase.Name = "ewlabelBase";
            this.ewlabelBase.Size = new System.Drawing.Size(97, 17);
            this.ewlabelBase.TabIndex = 85;
            this.ewlabelBase.Text = "Base imponible";
            // 
            // TituloNoSujeto
            // 
            this.TituloNoSujeto._Panel.AllowDrop = true;
            this.TituloNoSujeto._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloNoSujeto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloNoSujeto._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloNoSujeto._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloNoSujeto._Panel.Name = "_Panel";
            this.TituloNoSujeto._Panel.Size = new System.Drawing.Size(556, 32);
            this.TituloNoSujeto._Panel.TabIndex = 1;
            this.TituloNoSujeto._Titulo = "Causas de no sujeción del ticket";
            this.TituloNoSujeto.AllowDrop = true;
            this.TituloNoSujeto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TituloNoSujeto.BackColor = System.Drawing.SystemColors.Control;
            this.TituloNoSujeto.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloNoSujeto.Location = new System.Drawing.Point(0, 10);
            this.TituloNoSujeto.Margin = new System.Windows.Forms.Padding(0);
            this.TituloNoSujeto.Name = "TituloNoSujeto";
            this.TituloNoSujeto.Size = new System.Drawing.Size(556, 32);
            this.TituloNoSujeto.TabIndex = 1;
            // 
            // mtgDesgloseNoSujeto
            // 
            this.mtgDesgloseNoSujeto._CausaDefecto = 7;
            this.mtgDesgloseNoSujeto._CausasExenciones = null;
            this.mtgDesgloseNoSujeto._CausasNoSujetas = null;
            this.mtgDesgloseNoSujeto._Mensaje_Error = "";
            this.mtgDesgloseNoSujeto._ModoNoSujeta = true;
            this.mtgDesgloseNoSujeto._MostrarTipoIva = true;
            this.mtgDesgloseNoSujeto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDesgloseNoSujeto.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.mtgDesgloseNoSujeto.Location = new System.Drawing.Point(10, 40);
            this.mtgDesgloseNoSujeto.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.mtgDesgloseNoSujeto.Name = "mtgDesgloseNoSujeto";
            this.mtgDesgloseNoSujeto.Size = new System.Drawing.Size(530, 175);
            this.mtgDesgloseNoSujeto.TabIndex = 3;
            // 
            // DatosTicketNoSujeto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelNoSujeto);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DatosTicketNoSujeto";
            this.Size = new System.Drawing.Size(556, 469);
            this.PanelNoSujeto.ResumeLayout(false);
            this.PanelNoSujeto.PerformLayout();
            this.TituloNoSujeto.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewpanel PanelNoSujeto;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactilesNoSujeto;
        private brinoria.objetos.ewtextbox txtTotal;
        private brinoria.objetos.ewlabel ewlabelBase;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloNoSujeto;
        public brinoria.contabilidad.UserControls.MantegridDesgloseExenciones mtgDesgloseNoSujeto;
    }
}
