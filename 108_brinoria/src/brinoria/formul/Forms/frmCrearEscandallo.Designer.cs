namespace brinoria.formul.Forms
{
    partial class frmCrearEscandallo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private objetos.ewFlowLayoutPanel _oFlowPpal;
        private objetos.ewpanel _oPanelInfo;
        private objetos.ewlabel lblInfo;
        private objetos.ewpanel _oPanelCodigoArt;
        private objetos.ewtextbox txtCodigoArt;
        private objetos.ewlabel lblCodigoArt;
        private objetos.ewpanel _oPanelNombreArt;
        private objetos.ewtextbox txtNombreArt;
        private objetos.ewlabel lblNombreArt;
        private objetos.ewpanel _oPanelCodigoFamilia;
        private txtbox.UserControls.txtFamilia txtFamilia1;
        private objetos.ewlabel lblCodFam;
        private objetos.ewpanel _oPanelCodigoTipoIva;
        private txtbox.UserControls.txtTipoIva txtTipoIva1;
        private objetos.ewlabel lblCodTipoIva;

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

        #region Código generado por el Diseñador de VB

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCrearEscandallo));
            _oFlowPpal = new objetos.ewFlowLayoutPanel();
            _oPanelInfo = new objetos.ewpanel();
            lblInfo = new objetos.ewlabel();
            _oPanelCodigoArt = new objetos.ewpanel();
            _oPanelNombreArt = new objetos.ewpanel();
            _oPanelCodigoFamilia = new objetos.ewpanel();
            _oPanelCodigoTipoIva = new objetos.ewpanel();
            lblCodigoArt = new objetos.ewlabel();
            lblNombreArt = new objetos.ewlabel();
            lblCodFam = new objetos.ewlabel();
            lblCodTipoIva = new objetos.ewlabel();
            txtFamilia1 = new txtbox.UserControls.txtFamilia();
            txtTipoIva1 = new txtbox.UserControls.txtTipoIva();
            txtCodigoArt = new objetos.ewtextbox();
            txtNombreArt = new objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            _oFlowPpal.SuspendLayout();
            _oPanelInfo.SuspendLayout();
            _oPanelCodigoArt.SuspendLayout();
            _oPanelNombreArt.SuspendLayout();
            _oPanelCodigoFamilia.SuspendLayout();
            _oPanelCodigoTipoIva.SuspendLayout();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1.Location = new System.Drawing.Point(361, 218);
            btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            btSalir1.Location = new System.Drawing.Point(69, 388);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1.Location = new System.Drawing.Point(235, 218);
            btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            _oFlowPpal.AutoSize = true;
            _oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _oFlowPpal.Controls.Add(_oPanelInfo);
            _oFlowPpal.Controls.Add(_oPanelCodigoArt);
            _oFlowPpal.Controls.Add(_oPanelNombreArt);
            _oFlowPpal.Controls.Add(_oPanelCodigoFamilia);
            _oFlowPpal.Controls.Add(_oPanelCodigoTipoIva);
            _oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            _oFlowPpal.Location = new System.Drawing.Point(11, 12);
            _oFlowPpal.Name = "_oFlowPpal";
            _oFlowPpal.Size = new System.Drawing.Size(469, 198);
            _oFlowPpal.TabIndex = 3;
            // 
            // _oPanelInfo
            // 
            _oPanelInfo.Controls.Add(lblInfo);
            _oPanelInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            _oPanelInfo.Location = new System.Drawing.Point(3, 3);
            _oPanelInfo.Name = "_oPanelInfo";
            _oPanelInfo.Size = new System.Drawing.Size(463, 40);
            _oPanelInfo.TabIndex = 0;
            // 
            // lblInfo
            // 
            lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            lblInfo.Location = new System.Drawing.Point(0, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(463, 40);
            lblInfo.TabIndex = 0;
            lblInfo.Text = @"Esta opción creará el artículo especificado abajo con todos los artículos del documento como parte del escandallo del artículo principal.";
            // 
            // _oPanelCodigoArt
            // 
            _oPanelCodigoArt.AutoSize = true;
            _oPanelCodigoArt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _oPanelCodigoArt.Controls.Add(txtCodigoArt);
            _oPanelCodigoArt.Controls.Add(lblCodigoArt);
            _oPanelCodigoArt.Font = new System.Drawing.Font("Arial", 9.5F);
            _oPanelCodigoArt.Location = new System.Drawing.Point(3, 49);
            _oPanelCodigoArt.Name = "_oPanelCodigoArt";
            _oPanelCodigoArt.Size = new System.Drawing.Size(276, 31);
            _oPanelCodigoArt.TabIndex = 1;
            // 
            // _oPanelNombreArt
            // 
            _oPanelNombreArt.AutoSize = true;
            _oPanelNombreArt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _oPanelNombreArt.Controls.Add(txtNombreArt);
            _oPanelNombreArt.Controls.Add(lblNombreArt);
            _oPanelNombreArt.Font = new System.Drawing.Font("Arial", 9.5F);
            _oPanelNombreArt.Location = new System.Drawing.Point(3, 86);
            _oPanelNombreArt.Name = "_oPanelNombreArt";
            _oPanelNombreArt.Size = new System.Drawing.Size(458, 32);
            _oPanelNombreArt.TabIndex = 2;
            // 
            // _oPanelCodigoFamilia
            // 
            _oPanelCodigoFamilia.AutoSize = true;
            _oPanelCodigoFamilia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _oPanelCodigoFamilia.Controls.Add(txtFamilia1);
            _oPanelCodigoFamilia.Controls.Add(lblCodFam);
            _oPanelCodigoFamilia.Font = new System.Drawing.Font("Arial", 9.5F);
            _oPanelCodigoFamilia.Location = new System.Drawing.Point(3, 124);
            _oPanelCodigoFamilia.Name = "_oPanelCodigoFamilia";
            _oPanelCodigoFamilia.Size = new System.Drawing.Size(457, 32);
            _oPanelCodigoFamilia.TabIndex = 3;
            // 
            // _oPanelCodigoTipoIva
            // 
            _oPanelCodigoTipoIva.AutoSize = true;
            _oPanelCodigoTipoIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _oPanelCodigoTipoIva.Controls.Add(txtTipoIva1);
            _oPanelCodigoTipoIva.Controls.Add(lblCodTipoIva);
            _oPanelCodigoTipoIva.Font = new System.Drawing.Font("Arial", 9.5F);
            _oPanelCodigoTipoIva.Location = new System.Drawing.Point(3, 162);
            _oPanelCodigoTipoIva.Name = "_oPanelCodigoTipoIva";
            _oPanelCodigoTipoIva.Size = new System.Drawing.Size(457, 33);
            _oPanelCodigoTipoIva.TabIndex = 4;
            // 
            // lblCodigoArt
            // 
            lblCodigoArt.AutoSize = true;
            lblCodigoArt.Font = new System.Drawing.Font("Arial", 9.5F);
            lblCodigoArt.Location = new System.Drawing.Point(28, 9);
            lblCodigoArt.Name = "lblCodigoArt";
            lblCodigoArt.Size = new System.Drawing.Size(115, 16);
            lblCodigoArt.TabIndex = 0;
            lblCodigoArt.Text = "Código del artículo";
            // 
            // lblNombreArt
            // 
            lblNombreArt.AutoSize = true;
            lblNombreArt.Font = new System.Drawing.Font("Arial", 9.5F);
            lblNombreArt.Location = new System.Drawing.Point(23, 10);
            lblNombreArt.Name = "lblNombreArt";
            lblNombreArt.Size = new System.Drawing.Size(120, 16);
            lblNombreArt.TabIndex = 1;
            lblNombreArt.Text = "Nombre del artículo";
            // 
            // lblCodFam
            // 
            lblCodFam.AutoSize = true;
            lblCodFam.Font = new System.Drawing.Font("Arial", 9.5F);
            lblCodFam.Location = new System.Drawing.Point(93, 9);
            lblCodFam.Name = "lblCodFam";
            lblCodFam.Size = new System.Drawing.Size(50, 16);
            lblCodFam.TabIndex = 2;
            lblCodFam.Text = "Família";
            // 
            // lblCodTipoIva
            // 
            lblCodTipoIva.AutoSize = true;
            lblCodTipoIva.Font = new System.Drawing.Font("Arial", 9.5F);
            lblCodTipoIva.Location = new System.Drawing.Point(36, 9);
            lblCodTipoIva.Name = "lblCodTipoIva";
            lblCodTipoIva.Size = new System.Drawing.Size(107, 16);
            lblCodTipoIva.TabIndex = 3;
            lblCodTipoIva.Text = "Tipo de impuesto";
            // 
            // txtFamilia1
            // 
            txtFamilia1._Alto_Despleg_Combo = 106;
            txtFamilia1._Ancho_Despleg_Combo = 197;
            txtFamilia1._Autoload_Mante_FirstValue = false;
            txtFamilia1._Consultar_Usuario_Seleccion_Multiple = true;
            txtFamilia1._Expandir = false;
            txtFamilia1._Font = new System.Drawing.Font("Arial", 9.5F);
            txtFamilia1._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtFamilia1._ListaTodosCodigos");
            txtFamilia1._Mostrar_Mensaje = true;
            txtFamilia1._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtFamilia1.Location = new System.Drawing.Point(163, 7);
            txtFamilia1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            txtFamilia1.Name = "txtFamilia1";
            txtFamilia1.Size = new System.Drawing.Size(292, 23);
            txtFamilia1.TabIndex = 3;
            // 
            // txtTipoIva1
            // 
            txtTipoIva1._Alto_Despleg_Combo = 106;
            txtTipoIva1._Ancho_Despleg_Combo = 197;
            txtTipoIva1._Autoload_Mante_FirstValue = false;
            txtTipoIva1._Consultar_Usuario_Seleccion_Multiple = true;
            txtTipoIva1._Expandir = false;
            txtTipoIva1._Font = new System.Drawing.Font("Arial", 9.5F);
            txtTipoIva1._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtTipoIva1._ListaTodosCodigos");
            txtTipoIva1._Mostrar_Mensaje = true;
            txtTipoIva1._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTipoIva1.Location = new System.Drawing.Point(163, 8);
            txtTipoIva1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            txtTipoIva1.Name = "txtTipoIva1";
            txtTipoIva1.Size = new System.Drawing.Size(292, 23);
            txtTipoIva1.TabIndex = 4;
            // 
            // txtCodigoArt
            // 
            txtCodigoArt._CanChangeStyle = false;
            txtCodigoArt._NoMostrarTecladoTactil = false;
            txtCodigoArt._PasswordChar = '\0';
            txtCodigoArt._SoloNumeros = false;
            txtCodigoArt._Tactil_Teclat_Numeric = false;
            txtCodigoArt.Font = new System.Drawing.Font("Arial", 9.5F);
            txtCodigoArt.Location = new System.Drawing.Point(163, 6);
            txtCodigoArt.Name = "txtCodigoArt";
            txtCodigoArt.Size = new System.Drawing.Size(110, 22);
            txtCodigoArt.TabIndex = 1;
            // 
            // txtNombreArt
            // 
            txtNombreArt._CanChangeStyle = false;
            txtNombreArt._NoMostrarTecladoTactil = false;
            txtNombreArt._PasswordChar = '\0';
            txtNombreArt._SoloNumeros = false;
            txtNombreArt._Tactil_Teclat_Numeric = false;
            txtNombreArt.Font = new System.Drawing.Font("Arial", 9.5F);
            txtNombreArt.Location = new System.Drawing.Point(163, 7);
            txtNombreArt.Name = "txtNombreArt";
            txtNombreArt.Size = new System.Drawing.Size(292, 22);
            txtNombreArt.TabIndex = 2;
            // 
            // frmCrearEscandallo
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(493, 274);
            Controls.Add(_oFlowPpal);
            Name = "frmCrearEscandallo";
            Text = "Creación del artículo con escandallo";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(_oFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            _oFlowPpal.ResumeLayout(false);
            _oFlowPpal.PerformLayout();
            _oPanelInfo.ResumeLayout(false);
            _oPanelCodigoArt.ResumeLayout(false);
            _oPanelCodigoArt.PerformLayout();
            _oPanelNombreArt.ResumeLayout(false);
            _oPanelNombreArt.PerformLayout();
            _oPanelCodigoFamilia.ResumeLayout(false);
            _oPanelCodigoFamilia.PerformLayout();
            _oPanelCodigoTipoIva.ResumeLayout(false);
            _oPanelCodigoTipoIva.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
