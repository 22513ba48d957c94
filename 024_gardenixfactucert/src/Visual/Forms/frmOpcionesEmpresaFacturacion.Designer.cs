namespace gardenix.factucert.Visual.Forms
{
    partial class frmOpcionesEmpresaFacturacion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesEmpresaFacturacion));
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            this.btCancelar = new brinoria.objetos.ewbutton();
            this.btRequerido = new brinoria.objetos.ewbutton();
            this.btVerifactu = new brinoria.objetos.ewbutton();
            this.btTicketbai = new brinoria.objetos.ewbutton();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewlabelNoVeriFactu = new brinoria.objetos.ewlabel();
            this.ewlabelVeriFactu = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelTicketBAI = new brinoria.objetos.ewlabel();
            this.ewlabelNoVeriFactu_2 = new brinoria.objetos.ewlabel();
            this.ewlabelVeriFactu_2 = new brinoria.objetos.ewlabel();
            this.ewlabelSistemaEntorno = new brinoria.objetos.ewlabel();
            this.ewlblConfiguracion = new brinoria.objetos.ewlabel();
            this.ewlabelTicketBAI_2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancelar
            // 
            this.btCancelar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCancelar._Tooltip = "";
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCancelar.Location = new System.Drawing.Point(535, 481);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(136, 30);
            this.btCancelar.TabIndex = 9;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // btRequerido
            // 
            this.btRequerido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRequerido._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRequerido._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRequerido._Tooltip = "";
            this.btRequerido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btRequerido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRequerido.Location = new System.Drawing.Point(394, 481);
            this.btRequerido.Name = "btRequerido";
            this.btRequerido.Size = new System.Drawing.Size(136, 30);
            this.btRequerido.TabIndex = 8;
            this.btRequerido.Text = "NO VERI*FACTU";
            this.btRequerido.UseVisualStyleBackColor = true;
            // 
            // btVerifactu
            // 
            this.btVerifactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerifactu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerifactu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerifactu._Tooltip = "";
            this.btVerifactu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btVerifactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerifactu.Location = new System.Drawing.Point(253, 481);
            this.btVerifactu.Name = "btVerifactu";
            this.btVerifactu.Size = new System.Drawing.Size(136, 30);
            this.btVerifactu.TabIndex = 7;
            this.btVerifactu.Text = "VERI*FACTU";
            this.btVerifactu.UseVisualStyleBackColor = true;
            this.btVerifactu.Click += new System.EventHandler(this.btVerifactu_Click);
            // 
            // btTicketbai
            // 
            this.btTicketbai._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btTicketbai._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btTicketbai._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btTicketbai._Tooltip = "";
            this.btTicketbai.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTicketbai.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btTicketbai.Location = new System.Drawing.Point(111, 481);
            this.btTicketbai.Name = "btTicketbai";
            this.btTicketbai.Size = new System.Drawing.Size(136, 30);
            this.btTicketbai.TabIndex = 6;
            this.btTicketbai.Text = "TicketBAI";
            this.btTicketbai.UseVisualStyleBackColor = true;
            this.btTicketbai.Click += new System.EventHandler(this.btTicketbai_Click);
            // 
            // IconMensaje
            // 
            this.IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.IconMensaje.InitialImage = null;
            this.IconMensaje.Location = new System.Drawing.Point(12, 17);
            this.IconMensaje.Name = "IconMensaje";
            this.IconMensaje.Size = new System.Drawing.Size(74, 64);
            this.IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconMensaje.TabIndex = 11;
            this.IconMensaje.TabStop = false;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(114, 430);
            this.ewlabel10.MaximumSize = new System.Drawing.Size(400, 0);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(272, 17);
            this.ewlabel10.TabIndex = 5;
            this.ewlabel10.Text = "¿Qué sistema de facturación necesita activar?";
            // 
            // ewlabelNoVeriFactu
            // 
            this.ewlabelNoVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNoVeriFactu.AutoSize = true;
            this.ewlabelNoVeriFactu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ewlabelNoVeriFactu.Location = new System.Drawing.Point(127, 280);
            this.ewlabelNoVeriFactu.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelNoVeriFactu.Name = "ewlabelNoVeriFactu";
            this.ewlabelNoVeriFactu.Size = new System.Drawing.Size(228, 17);
            this.ewlabelNoVeriFactu.TabIndex = 25;
            this.ewlabelNoVeriFactu.Text = "- NO VERI*FACTU-Fact. Verificables:";
            // 
            // ewlabelVeriFactu
            // 
            this.ewlabelVeriFactu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelVeriFactu.AutoSize = true;
            this.ewlabelVeriFactu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ewlabelVeriFactu.Location = new System.Drawing.Point(127, 181);
            this.ewlabelVeriFactu.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelVeriFactu.Name = "ewlabelVeriFactu";
            this.ewlabelVeriFactu.Size = new System.Drawing.Size(204, 17);
            this.ewlabelVeriFactu.TabIndex = 24;
            this.ewlabelVeriFactu.Text = "- VERI*FACTU-Fact. Verificables:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(114, 57);
            this.ewlabel2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(489, 34);
            this.ewlabel2.TabIndex = 23;
            this.ewlabel2.Text = "Si la empresa tiene que declarar sus facturas en territorio foral, necesita activar" +
    " el sistema de facturación:";
            // 
            // ewlabelTicketBAI
            // 
            this.ewlabelTicketBAI._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTicketBAI.AutoSize = true;
            this.ewlabelTicketBAI.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.ewlabelTicketBAI.Location = new System.Drawing.Point(127, 108);
            this.ewlabelTicketBAI.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelTicketBAI.Name = "ewlabelTicketBAI";
            this.ewlabelTicketBAI.Size = new System.Drawing.Size(83, 17);
            this.ewlabelTicketBAI.TabIndex = 22;
            this.ewlabelTicketBAI.Text = "- TicketBAI, ";
            // 
            // ewlabelNoVeriFactu_2
            // 
            this.ewlabelNoVeriFactu_2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNoVeriFactu_2.AutoSize = true;
            this.ewlabelNoVeriFactu_2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNoVeriFactu_2.Location = new System.Drawing.Point(143, 297);
            this.ewlabelNoVeriFactu_2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelNoVeriFactu_2.Name = "ewlabelNoVeriFactu_2";
            this.ewlabelNoVeriFactu_2.Size = new System.Drawing.Size(520, 119);
            this.ewlabelNoVeriFactu_2.TabIndex = 21;
            this.ewlabelNoVeriFactu_2.Text = resources.GetString("ewlabelNoVeriFactu_2.Text");
            // 
            // ewlabelVeriFactu_2
            // 
            this.ewlabelVeriFactu_2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelVeriFactu_2.AutoSize = true;
            this.ewlabelVeriFactu_2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelVeriFactu_2.Location = new System.Drawing.Point(143, 200);
            this.ewlabelVeriFactu_2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelVeriFactu_2.Name = "ewlabelVeriFactu_2";
            this.ewlabelVeriFactu_2.Size = new System.Drawing.Size(519, 68);
            this.ewlabelVeriFactu_2.TabIndex = 20;
            this.ewlabelVeriFactu_2.Text = resources.GetString("ewlabelVeriFactu_2.Text");
            // 
            // ewlabelSistemaEntorno
            // 
            this.ewlabelSistemaEntorno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelSistemaEntorno.AutoSize = true;
            this.ewlabelSistemaEntorno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSistemaEntorno.Location = new System.Drawing.Point(114, 3);
            this.ewlabelSistemaEntorno.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlabelSistemaEntorno.Name = "ewlabelSistemaEntorno";
            this.ewlabelSistemaEntorno.Size = new System.Drawing.Size(126, 17);
            this.ewlabelSistemaEntorno.TabIndex = 19;
            this.ewlabelSistemaEntorno.Text = "Sistema certificación";
            this.ewlabelSistemaEntorno.Visible = false;
            // 
            // ewlblConfiguracion
            // 
            this.ewlblConfiguracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblConfiguracion.AutoSize = true;
            this.ewlblConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblConfiguracion.Location = new System.Drawing.Point(114, 29);
            this.ewlblConfiguracion.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlblConfiguracion.Name = "ewlblConfiguracion";
            this.ewlblConfiguracion.Size = new System.Drawing.Size(286, 17);
            this.ewlblConfiguracion.TabIndex = 18;
            this.ewlblConfiguracion.Text = "Seleccione el Sistema de facturación certificada:";
            // 
            // ewlabelTicketBAI_2
            // 
            this.ewlabelTicketBAI_2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTicketBAI_2.AutoSize = true;
            this.ewlabelTicketBAI_2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTicketBAI_2.Location = new System.Drawing.Point(201, 108);
            this.ewlabelTicketBAI_2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabelTicketBAI_2.Name = "ewlabelTicketBAI_2";
            this.ewlabelTicketBAI_2.Size = new System.Drawing.Size(329, 17);
            this.ewlabelTicketBAI_2.TabIndex = 26;
            this.ewlabelTicketBAI_2.Text = "en alguno de los territorios: Araba, Gipuzkoa o Bizkaia.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(114, 134);
            this.ewlabel1.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(513, 34);
            this.ewlabel1.TabIndex = 27;
            this.ewlabel1.Text = "Si la empresa tiene que declarar sus facturas en territorio común, necesita activa" +
    "r uno de los siguientes sistemas de facturación:";
            // 
            // frmOpcionesEmpresaFacturacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 524);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewlabelTicketBAI_2);
            this.Controls.Add(this.ewlabelNoVeriFactu);
            this.Controls.Add(this.ewlabelVeriFactu);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabelTicketBAI);
            this.Controls.Add(this.ewlabelNoVeriFactu_2);
            this.Controls.Add(this.ewlabelVeriFactu_2);
            this.Controls.Add(this.ewlabelSistemaEntorno);
            this.Controls.Add(this.ewlblConfiguracion);
            this.Controls.Add(this.ewlabel10);
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btRequerido);
            this.Controls.Add(this.btVerifactu);
            this.Controls.Add(this.btTicketbai);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmOpcionesEmpresaFacturacion";
            this.Text = "Sistema de certificación Ley Antifraude";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private brinoria.objetos.ewbutton btCancelar;
        private brinoria.objetos.ewbutton btRequerido;
        private brinoria.objetos.ewbutton btVerifactu;
        private brinoria.objetos.ewbutton btTicketbai;
        private brinoria.objetos.ewpicturebox IconMensaje;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewlabel ewlabelNoVeriFactu;
        private brinoria.objetos.ewlabel ewlabelVeriFactu;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabelTicketBAI;
        private brinoria.objetos.ewlabel ewlabelNoVeriFactu_2;
        private brinoria.objetos.ewlabel ewlabelVeriFactu_2;
        private brinoria.objetos.ewlabel ewlabelSistemaEntorno;
        private brinoria.objetos.ewlabel ewlblConfiguracion;
        private brinoria.objetos.ewlabel ewlabelTicketBAI_2;
        private brinoria.objetos.ewlabel ewlabel1;

        public gardenix.factucert.Negocio.Enums.AccionesEmpresaFactuCert _AccionEmpresaFactuCert { get; set; } = gardenix.factucert.Negocio.Enums.AccionesEmpresaFactuCert.Cancelar;
    }
}
