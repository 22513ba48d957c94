using System.ComponentModel;

namespace gardenix.factucert.Visual.Forms
{
    partial class frmOpcionesEmpresaBaja
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesEmpresaBaja));
            this.btNo = new brinoria.objetos.ewbutton();
            this.btSi = new brinoria.objetos.ewbutton();
            this.IconMensaje = new brinoria.objetos.ewpicturebox();
            this.ewlabelConfirmar = new brinoria.objetos.ewlabel();
            this.ewlabelFechaBaja = new brinoria.objetos.ewlabel();
            this.ewlblNV1 = new brinoria.objetos.ewlabel();
            this.ewlblNV3 = new brinoria.objetos.ewlabel();
            this.ewlblNV2 = new brinoria.objetos.ewlabel();
            this.ewlblNV4 = new brinoria.objetos.ewlabel();
            this.ewlabelNuevoSistema = new brinoria.objetos.ewlabel();
            this.ewcmbNuevoSistema = new brinoria.objetos.ewcombobox();
            this.ewdateFechaBaja = new brinoria.objetos.ewdatetime();
            this.ewlblVERI4 = new brinoria.objetos.ewlabel();
            this.txtMotivoNoObligada = new brinoria.objetos.ewtextbox();
            this.lblMotivoNoObligada = new brinoria.objetos.ewlabel();
            this.ewlblVERI3 = new brinoria.objetos.ewlabel();
            this.panelVerifactu = new brinoria.objetos.ewpanel();
            this.ewlblVERI1 = new brinoria.objetos.ewlabel();
            this.ewlblVERI2 = new brinoria.objetos.ewlabel();
            this.panelNoVerifactu = new brinoria.objetos.ewpanel();
            this.panelCampos = new brinoria.objetos.ewpanel();
            this.ewlblTituloCampos1 = new brinoria.objetos.ewlabel();
            this.ewlblTituloCampos2 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).BeginInit();
            this.panelVerifactu.SuspendLayout();
            this.panelNoVerifactu.SuspendLayout();
            this.panelCampos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btNo
            // 
            this.btNo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btNo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNo._Tooltip = "";
            this.btNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btNo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNo.Location = new System.Drawing.Point(603, 442);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(51, 35);
            this.btNo.TabIndex = 15;
            this.btNo.Text = "No";
            this.btNo.UseVisualStyleBackColor = true;
            // 
            // btSi
            // 
            this.btSi._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btSi._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSi._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSi._Tooltip = "";
            this.btSi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSi.Location = new System.Drawing.Point(546, 442);
            this.btSi.Name = "btSi";
            this.btSi.Size = new System.Drawing.Size(51, 35);
            this.btSi.TabIndex = 14;
            this.btSi.Text = "Sí";
            this.btSi.UseVisualStyleBackColor = true;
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
            // ewlabelConfirmar
            // 
            this.ewlabelConfirmar._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelConfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelConfirmar.AutoSize = true;
            this.ewlabelConfirmar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConfirmar.Location = new System.Drawing.Point(119, 422);
            this.ewlabelConfirmar.MaximumSize = new System.Drawing.Size(400, 0);
            this.ewlabelConfirmar.Name = "ewlabelConfirmar";
            this.ewlabelConfirmar.Size = new System.Drawing.Size(273, 17);
            this.ewlabelConfirmar.TabIndex = 13;
            this.ewlabelConfirmar.Text = "¿Desea confirmar la baja en NO VERI*FACTU?";
            // 
            // ewlabelFechaBaja
            // 
            this.ewlabelFechaBaja._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFechaBaja.AutoSize = true;
            this.ewlabelFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaBaja.Location = new System.Drawing.Point(14, 108);
            this.ewlabelFechaBaja.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlabelFechaBaja.Name = "ewlabelFechaBaja";
            this.ewlabelFechaBaja.Size = new System.Drawing.Size(82, 17);
            this.ewlabelFechaBaja.TabIndex = 6;
            this.ewlabelFechaBaja.Text = "- Fecha baja:";
            // 
            // ewlblNV1
            // 
            this.ewlblNV1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblNV1.AutoSize = true;
            this.ewlblNV1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNV1.Location = new System.Drawing.Point(12, 9);
            this.ewlblNV1.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlblNV1.Name = "ewlblNV1";
            this.ewlblNV1.Size = new System.Drawing.Size(407, 17);
            this.ewlblNV1.TabIndex = 0;
            this.ewlblNV1.Text = "La fecha de baja del sistema: NO VERI*FACTU será la fecha indicada.";
            // 
            // ewlblNV3
            // 
            this.ewlblNV3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblNV3.AutoSize = true;
            this.ewlblNV3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNV3.Location = new System.Drawing.Point(12, 94);
            this.ewlblNV3.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblNV3.Name = "ewlblNV3";
            this.ewlblNV3.Size = new System.Drawing.Size(520, 51);
            this.ewlblNV3.TabIndex = 2;
            this.ewlblNV3.Text = resources.GetString("ewlblNV3.Text");
            // 
            // ewlblNV2
            // 
            this.ewlblNV2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblNV2.AutoSize = true;
            this.ewlblNV2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNV2.Location = new System.Drawing.Point(12, 43);
            this.ewlblNV2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblNV2.Name = "ewlblNV2";
            this.ewlblNV2.Size = new System.Drawing.Size(512, 34);
            this.ewlblNV2.TabIndex = 2;
            this.ewlblNV2.Text = "Automáticamente, dejará de estar en sistema: NO VERI*FACTU y se activará el sist" +
    "ema seleccionado tras la baja.";
            // 
            // ewlblNV4
            // 
            this.ewlblNV4._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblNV4.AutoSize = true;
            this.ewlblNV4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNV4.Location = new System.Drawing.Point(12, 162);
            this.ewlblNV4.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblNV4.Name = "ewlblNV4";
            this.ewlblNV4.Size = new System.Drawing.Size(335, 17);
            this.ewlblNV4.TabIndex = 5;
            this.ewlblNV4.Text = "Seleccione la fecha de baja y nuevo sistema tras la baja:";
            this.ewlblNV4.Visible = false;
            // 
            // ewlabelNuevoSistema
            // 
            this.ewlabelNuevoSistema._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelNuevoSistema.AutoSize = true;
            this.ewlabelNuevoSistema.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNuevoSistema.Location = new System.Drawing.Point(14, 143);
            this.ewlabelNuevoSistema.MaximumSize = new System.Drawing.Size(450, 0);
            this.ewlabelNuevoSistema.Name = "ewlabelNuevoSistema";
            this.ewlabelNuevoSistema.Size = new System.Drawing.Size(106, 17);
            this.ewlabelNuevoSistema.TabIndex = 9;
            this.ewlabelNuevoSistema.Text = "- Nuevo sistema:";
            // 
            // ewcmbNuevoSistema
            // 
            this.ewcmbNuevoSistema._DescripcionError = "";
            this.ewcmbNuevoSistema._DescripcionOpcional = null;
            this.ewcmbNuevoSistema._EditMode = false;
            this.ewcmbNuevoSistema._ErrorValidation = false;
            this.ewcmbNuevoSistema._EsOpcionalConfigUser = false;
            this.ewcmbNuevoSistema._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcmbNuevoSistema._PermitirConfigUser = true;
            this.ewcmbNuevoSistema._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbNuevoSistema._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbNuevoSistema._UsuarioPermiteConfigUser = false;
            this.ewcmbNuevoSistema.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbNuevoSistema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbNuevoSistema.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbNuevoSistema.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbNuevoSistema.Location = new System.Drawing.Point(159, 141);
            this.ewcmbNuevoSistema.Name = "ewcmbNuevoSistema";
            this.ewcmbNuevoSistema.Size = new System.Drawing.Size(214, 24);
            this.ewcmbNuevoSistema.TabIndex = 1;
            // 
            // ewdateFechaBaja
            // 
            this.ewdateFechaBaja._ErrorValidation = false;
            this.ewdateFechaBaja.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaBaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaBaja.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaBaja.Location = new System.Drawing.Point(159, 108);
            this.ewdateFechaBaja.Name = "ewdateFechaBaja";
            this.ewdateFechaBaja.Size = new System.Drawing.Size(115, 24);
            this.ewdateFechaBaja.TabIndex = 0;
            // 
            // ewlblVERI4
            // 
            this.ewlblVERI4._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblVERI4.AutoSize = true;
            this.ewlblVERI4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVERI4.Location = new System.Drawing.Point(30, 31);
            this.ewlblVERI4.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblVERI4.Name = "ewlblVERI4";
            this.ewlblVERI4.Size = new System.Drawing.Size(507, 34);
            this.ewlblVERI4.TabIndex = 1;
            this.ewlblVERI4.Text = "Durante el año 2026 es posible indicar cualquier fecha de baja al considerarse da" +
    "tos de prueba.";
            // 
            // txtMotivoNoObligada
            // 
            this.txtMotivoNoObligada._CanChangeStyle = false;
            this.txtMotivoNoObligada._DescripcionError = "";
            this.txtMotivoNoObligada._DescripcionOpcional = null;
            this.txtMotivoNoObligada._EditMode = false;
            this.txtMotivoNoObligada._ErrorValidation = false;
            this.txtMotivoNoObligada._EsOpcionalConfigUser = false;
            this.txtMotivoNoObligada._NoMostrarTecladoTactil = false;
            this.txtMotivoNoObligada._PasswordChar = '\0';
            this.txtMotivoNoObligada._PermitirConfigUser = true;
            this.txtMotivoNoObligada._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtMotivoNoObligada._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMotivoNoObligada._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMotivoNoObligada._SoloNumeros = false;
            this.txtMotivoNoObligada._Tactil_Teclat_Numeric = false;
            this.txtMotivoNoObligada._Tooltip = "";
            this.txtMotivoNoObligada._UsuarioPermiteConfigUser = false;
            this.txtMotivoNoObligada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivoNoObligada.Location = new System.Drawing.Point(159, 174);
            this.txtMotivoNoObligada.Multiline = true;
            this.txtMotivoNoObligada.Name = "txtMotivoNoObligada";
            this.txtMotivoNoObligada.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMotivoNoObligada.Size = new System.Drawing.Size(335, 43);
            this.txtMotivoNoObligada.TabIndex = 2;
            // 
            // lblMotivoNoObligada
            // 
            this.lblMotivoNoObligada._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblMotivoNoObligada.AutoSize = true;
            this.lblMotivoNoObligada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMotivoNoObligada.Location = new System.Drawing.Point(14, 174);
            this.lblMotivoNoObligada.Name = "lblMotivoNoObligada";
            this.lblMotivoNoObligada.Size = new System.Drawing.Size(136, 17);
            this.lblMotivoNoObligada.TabIndex = 11;
            this.lblMotivoNoObligada.Text = "- Motivo no obligada:";
            // 
            // ewlblVERI3
            // 
            this.ewlblVERI3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblVERI3.AutoSize = true;
            this.ewlblVERI3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVERI3.Location = new System.Drawing.Point(11, 9);
            this.ewlblVERI3.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblVERI3.Name = "ewlblVERI3";
            this.ewlblVERI3.Size = new System.Drawing.Size(212, 17);
            this.ewlblVERI3.TabIndex = 16;
            this.ewlblVERI3.Text = "* Baja durante periodo de pruebas";
            // 
            // panelVerifactu
            // 
            this.panelVerifactu.Controls.Add(this.ewlblVERI1);
            this.panelVerifactu.Controls.Add(this.ewlblVERI2);
            this.panelVerifactu.Controls.Add(this.ewlblVERI3);
            this.panelVerifactu.Controls.Add(this.ewlblVERI4);
            this.panelVerifactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelVerifactu.Location = new System.Drawing.Point(111, 18);
            this.panelVerifactu.Name = "panelVerifactu";
            this.panelVerifactu.Size = new System.Drawing.Size(553, 163);
            this.panelVerifactu.TabIndex = 18;
            // 
            // ewlblVERI1
            // 
            this.ewlblVERI1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblVERI1.AutoSize = true;
            this.ewlblVERI1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVERI1.Location = new System.Drawing.Point(11, 75);
            this.ewlblVERI1.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblVERI1.Name = "ewlblVERI1";
            this.ewlblVERI1.Size = new System.Drawing.Size(210, 17);
            this.ewlblVERI1.TabIndex = 19;
            this.ewlblVERI1.Text = "* Baja durante periodo obligatorio";
            // 
            // ewlblVERI2
            // 
            this.ewlblVERI2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblVERI2.AutoSize = true;
            this.ewlblVERI2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVERI2.Location = new System.Drawing.Point(30, 100);
            this.ewlblVERI2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblVERI2.Name = "ewlblVERI2";
            this.ewlblVERI2.Size = new System.Drawing.Size(493, 17);
            this.ewlblVERI2.TabIndex = 18;
            this.ewlblVERI2.Text = "Desde el año 2027 la fecha baja solo puede ser un 31/12 del año correspondiente." +
    "";
            // 
            // panelNoVerifactu
            // 
            this.panelNoVerifactu.Controls.Add(this.ewlblNV1);
            this.panelNoVerifactu.Controls.Add(this.ewlblNV2);
            this.panelNoVerifactu.Controls.Add(this.ewlblNV3);
            this.panelNoVerifactu.Controls.Add(this.ewlblNV4);
            this.panelNoVerifactu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelNoVerifactu.Location = new System.Drawing.Point(111, 18);
            this.panelNoVerifactu.Name = "panelNoVerifactu";
            this.panelNoVerifactu.Size = new System.Drawing.Size(542, 163);
            this.panelNoVerifactu.TabIndex = 19;
            // 
            // panelCampos
            // 
            this.panelCampos.Controls.Add(this.ewlblTituloCampos1);
            this.panelCampos.Controls.Add(this.ewlblTituloCampos2);
            this.panelCampos.Controls.Add(this.ewlabelFechaBaja);
            this.panelCampos.Controls.Add(this.ewdateFechaBaja);
            this.panelCampos.Controls.Add(this.ewlabelNuevoSistema);
            this.panelCampos.Controls.Add(this.ewcmbNuevoSistema);
            this.panelCampos.Controls.Add(this.lblMotivoNoObligada);
            this.panelCampos.Controls.Add(this.txtMotivoNoObligada);
            this.panelCampos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelCampos.Location = new System.Drawing.Point(111, 187);
            this.panelCampos.Name = "panelCampos";
            this.panelCampos.Size = new System.Drawing.Size(553, 229);
            this.panelCampos.TabIndex = 20;
            // 
            // ewlblTituloCampos1
            // 
            this.ewlblTituloCampos1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblTituloCampos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTituloCampos1.Location = new System.Drawing.Point(11, 10);
            this.ewlblTituloCampos1.Name = "ewlblTituloCampos1";
            this.ewlblTituloCampos1.Size = new System.Drawing.Size(536, 56);
            this.ewlblTituloCampos1.TabIndex = 21;
            this.ewlblTituloCampos1.Text = resources.GetString("ewlblTituloCampos1.Text");
            // 
            // ewlblTituloCampos2
            // 
            this.ewlblTituloCampos2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblTituloCampos2.AutoSize = true;
            this.ewlblTituloCampos2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTituloCampos2.Location = new System.Drawing.Point(11, 81);
            this.ewlblTituloCampos2.MaximumSize = new System.Drawing.Size(520, 0);
            this.ewlblTituloCampos2.Name = "ewlblTituloCampos2";
            this.ewlblTituloCampos2.Size = new System.Drawing.Size(335, 17);
            this.ewlblTituloCampos2.TabIndex = 20;
            this.ewlblTituloCampos2.Text = "Seleccione la fecha de baja y nuevo sistema tras la baja:";
            // 
            // frmOpcionesEmpresaBaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 489);
            this.Controls.Add(this.panelVerifactu);
            this.Controls.Add(this.panelNoVerifactu);
            this.Controls.Add(this.panelCampos);
            this.Controls.Add(this.ewlabelConfirmar);
            this.Controls.Add(this.IconMensaje);
            this.Controls.Add(this.btSi);
            this.Controls.Add(this.btNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmOpcionesEmpresaBaja";
            this.Text = "Baja en NO VERI*FACTU";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconMensaje)).EndInit();
            this.panelVerifactu.ResumeLayout(false);
            this.panelVerifactu.PerformLayout();
            this.panelNoVerifactu.ResumeLayout(false);
            this.panelNoVerifactu.PerformLayout();
            this.panelCampos.ResumeLayout(false);
            this.panelCampos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewbutton btNo;
        private brinoria.objetos.ewbutton btSi;
        private brinoria.objetos.ewpicturebox IconMensaje;
        private brinoria.objetos.ewlabel ewlabelConfirmar;
        private brinoria.objetos.ewlabel ewlabelFechaBaja;
        private brinoria.objetos.ewlabel ewlblNV1;
        private brinoria.objetos.ewlabel ewlblNV3;
        private brinoria.objetos.ewlabel ewlblNV2;
        private brinoria.objetos.ewlabel ewlblNV4;
        private brinoria.objetos.ewlabel ewlabelNuevoSistema;
        private brinoria.objetos.ewcombobox ewcmbNuevoSistema;
        private brinoria.objetos.ewdatetime ewdateFechaBaja;
        private brinoria.objetos.ewlabel ewlblVERI4;
        private brinoria.objetos.ewtextbox txtMotivoNoObligada;
        private brinoria.objetos.ewlabel lblMotivoNoObligada;
        private brinoria.objetos.ewlabel ewlblVERI3;
        private brinoria.objetos.ewpanel panelVerifactu;
        private brinoria.objetos.ewlabel ewlblVERI1;
        private brinoria.objetos.ewlabel ewlblVERI2;
        private brinoria.objetos.ewpanel panelNoVerifactu;
        private brinoria.objetos.ewpanel panelCampos;
        private brinoria.objetos.ewlabel ewlblTituloCampos2;
        private brinoria.objetos.ewlabel ewlblTituloCampos1;
    }
}
