namespace brinoria.usuario.UserControls
{
    partial class ewPasswordFlowPanel
    {
        /// <summary> 
        /// Variable del diseñador requerida.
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
            oFlowMain = new objetos.ewFlowLayoutPanel();
            oPanelUsuario = new objetos.ewpanel();
            ewlbl_Usuario = new objetos.ewlabel();
            txtUsuario = new objetos.ewtextbox();
            oPanelOldPwd = new objetos.ewpanel();
            ewlbl_OldPwd = new objetos.ewlabel();
            txtOldPwd = new objetos.ewtextbox();
            oPanelNewPwd = new objetos.ewpanel();
            ewlbl_NuevoPwd = new objetos.ewlabel();
            txtNewPwd = new objetos.ewtextbox();
            oPanelConfirmar = new objetos.ewpanel();
            ewlbl_Confirmacion = new objetos.ewlabel();
            txtConfirmarPwd = new objetos.ewtextbox();
            oPanelStrenght = new objetos.ewpanel();
            ewlbl_strenght = new objetos.ewlabel();
            ewIntensityMeter1 = new ewIntensityMeter();
            oPanelValidez = new objetos.ewpanel();
            lbldias = new objetos.ewlabel();
            nudNumDias = new objetos.ewnumericupdown();
            lblValidez = new objetos.ewlabel();
            oFlowMain.SuspendLayout();
            oPanelUsuario.SuspendLayout();
            oPanelOldPwd.SuspendLayout();
            oPanelNewPwd.SuspendLayout();
            oPanelConfirmar.SuspendLayout();
            oPanelStrenght.SuspendLayout();
            oPanelValidez.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudNumDias).BeginInit();
            SuspendLayout();
            // 
            // oFlowMain
            // 
            oFlowMain.AutoSize = true;
            oFlowMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            oFlowMain.Controls.Add(oPanelUsuario);
            oFlowMain.Controls.Add(oPanelOldPwd);
            oFlowMain.Controls.Add(oPanelNewPwd);
            oFlowMain.Controls.Add(oPanelConfirmar);
            oFlowMain.Controls.Add(oPanelStrenght);
            oFlowMain.Controls.Add(oPanelValidez);
            oFlowMain.Dock = System.Windows.Forms.DockStyle.Fill;
            oFlowMain.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            oFlowMain.Location = new System.Drawing.Point(0, 0);
            oFlowMain.Margin = new System.Windows.Forms.Padding(0);
            oFlowMain.Name = "oFlowMain";
            oFlowMain.Size = new System.Drawing.Size(406, 192);
            oFlowMain.TabIndex = 0;
            // 
            // oPanelUsuario
            // 
            oPanelUsuario.Controls.Add(ewlbl_Usuario);
            oPanelUsuario.Controls.Add(txtUsuario);
            oPanelUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelUsuario.Location = new System.Drawing.Point(0, 0);
            oPanelUsuario.Margin = new System.Windows.Forms.Padding(0);
            oPanelUsuario.Name = "oPanelUsuario";
            oPanelUsuario.Size = new System.Drawing.Size(406, 30);
            oPanelUsuario.TabIndex = 0;
            // 
            // ewlbl_Usuario
            // 
            ewlbl_Usuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlbl_Usuario.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewlbl_Usuario.AutoSize = true;
            ewlbl_Usuario.Font = new System.Drawing.Font("Arial", 9.5F);
            ewlbl_Usuario.Location = new System.Drawing.Point(3, 7);
            ewlbl_Usuario.Name = "ewlbl_Usuario";
            ewlbl_Usuario.Size = new System.Drawing.Size(57, 16);
            ewlbl_Usuario.TabIndex = 1;
            ewlbl_Usuario.Text = "Nombre:";
            // 
            // txtUsuario
            // 
            txtUsuario._CanChangeStyle = false;
            txtUsuario._DescripcionError = "";
            txtUsuario._DescripcionOpcional = null;
            txtUsuario._EditMode = false;
            txtUsuario._ErrorValidation = false;
            txtUsuario._EsOpcionalConfigUser = false;
            txtUsuario._NoMostrarTecladoTactil = false;
            txtUsuario._PasswordChar = '\0';
            txtUsuario._PermitirConfigUser = true;
            txtUsuario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtUsuario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtUsuario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtUsuario._SoloNumeros = false;
            txtUsuario._Tactil_Teclat_Numeric = false;
            txtUsuario._Tooltip = "";
            txtUsuario._UsuarioPermiteConfigUser = false;
            txtUsuario.Font = new System.Drawing.Font("Arial", 9.5F);
            txtUsuario.Location = new System.Drawing.Point(196, 4);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new System.Drawing.Size(176, 22);
            txtUsuario.TabIndex = 2;
            // 
            // oPanelOldPwd
            // 
            oPanelOldPwd.Controls.Add(ewlbl_OldPwd);
            oPanelOldPwd.Controls.Add(txtOldPwd);
            oPanelOldPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelOldPwd.Location = new System.Drawing.Point(0, 30);
            oPanelOldPwd.Margin = new System.Windows.Forms.Padding(0);
            oPanelOldPwd.Name = "oPanelOldPwd";
            oPanelOldPwd.Size = new System.Drawing.Size(406, 30);
            oPanelOldPwd.TabIndex = 1;
            // 
            // ewlbl_OldPwd
            // 
            ewlbl_OldPwd._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlbl_OldPwd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewlbl_OldPwd.AutoSize = true;
            ewlbl_OldPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            ewlbl_OldPwd.Location = new System.Drawing.Point(3, 7);
            ewlbl_OldPwd.Name = "ewlbl_OldPwd";
            ewlbl_OldPwd.Size = new System.Drawing.Size(117, 16);
            ewlbl_OldPwd.TabIndex = 1;
            ewlbl_OldPwd.Text = "Contraseña actual:";
            // 
            // txtOldPwd
            // 
            txtOldPwd._CanChangeStyle = false;
            txtOldPwd._DescripcionError = "";
            txtOldPwd._DescripcionOpcional = null;
            txtOldPwd._EditMode = false;
            txtOldPwd._ErrorValidation = false;
            txtOldPwd._EsOpcionalConfigUser = false;
            txtOldPwd._NoMostrarTecladoTactil = false;
            txtOldPwd._PasswordChar = '●';
            txtOldPwd._PermitirConfigUser = true;
            txtOldPwd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtOldPwd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtOldPwd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtOldPwd._SoloNumeros = false;
            txtOldPwd._Tactil_Teclat_Numeric = false;
            txtOldPwd._Tooltip = "";
            txtOldPwd._UsuarioPermiteConfigUser = false;
            txtOldPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            txtOldPwd.Location = new System.Drawing.Point(196, 4);
            txtOldPwd.Name = "txtOldPwd";
            txtOldPwd.Size = new System.Drawing.Size(176, 22);
            txtOldPwd.TabIndex = 2;
            txtOldPwd.UseSystemPasswordChar = true;
            txtOldPwd.Leave += TxtOldPwd_Leave;
            // 
            // oPanelNewPwd
            // 
            oPanelNewPwd.Controls.Add(ewlbl_NuevoPwd);
            oPanelNewPwd.Controls.Add(txtNewPwd);
            oPanelNewPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelNewPwd.Location = new System.Drawing.Point(0, 60);
            oPanelNewPwd.Margin = new System.Windows.Forms.Padding(0);
            oPanelNewPwd.Name = "oPanelNewPwd";
            oPanelNewPwd.Size = new System.Drawing.Size(406, 30);
            oPanelNewPwd.TabIndex = 2;
            // 
            // ewlbl_NuevoPwd
            // 
            ewlbl_NuevoPwd._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlbl_NuevoPwd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewlbl_NuevoPwd.AutoSize = true;
            ewlbl_NuevoPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            ewlbl_NuevoPwd.Location = new System.Drawing.Point(3, 7);
            ewlbl_NuevoPwd.Name = "ewlbl_NuevoPwd";
            ewlbl_NuevoPwd.Size = new System.Drawing.Size(115, 16);
            ewlbl_NuevoPwd.TabIndex = 1;
            ewlbl_NuevoPwd.Text = "Nueva contraseña:";
            // 
            // txtNewPwd
            // 
            txtNewPwd._CanChangeStyle = false;
            txtNewPwd._DescripcionError = "";
            txtNewPwd._DescripcionOpcional = null;
            txtNewPwd._EditMode = false;
            txtNewPwd._ErrorValidation = false;
            txtNewPwd._EsOpcionalConfigUser = false;
            txtNewPwd._NoMostrarTecladoTactil = false;
            txtNewPwd._PasswordChar = '●';
            txtNewPwd._PermitirConfigUser = true;
            txtNewPwd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtNewPwd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtNewPwd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtNewPwd._SoloNumeros = false;
            txtNewPwd._Tactil_Teclat_Numeric = false;
            txtNewPwd._Tooltip = "";
            txtNewPwd._UsuarioPermiteConfigUser = false;
            txtNewPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            txtNewPwd.Location = new System.Drawing.Point(196, 4);
            txtNewPwd.Name = "txtNewPwd";
            txtNewPwd.Size = new System.Drawing.Size(176, 22);
            txtNewPwd.TabIndex = 2;
            txtNewPwd.UseSystemPasswordChar = true;
            // 
            // oPanelConfirmar
            // 
            oPanelConfirmar.Controls.Add(ewlbl_Confirmacion);
            oPanelConfirmar.Controls.Add(txtConfirmarPwd);
            oPanelConfirmar.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelConfirmar.Location = new System.Drawing.Point(0, 90);
            oPanelConfirmar.Margin = new System.Windows.Forms.Padding(0);
            oPanelConfirmar.Name = "oPanelConfirmar";
            oPanelConfirmar.Size = new System.Drawing.Size(406, 30);
            oPanelConfirmar.TabIndex = 3;
            // 
            // ewlbl_Confirmacion
            // 
            ewlbl_Confirmacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlbl_Confirmacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewlbl_Confirmacion.AutoSize = true;
            ewlbl_Confirmacion.Font = new System.Drawing.Font("Arial", 9.5F);
            ewlbl_Confirmacion.Location = new System.Drawing.Point(3, 7);
            ewlbl_Confirmacion.Name = "ewlbl_Confirmacion";
            ewlbl_Confirmacion.Size = new System.Drawing.Size(135, 16);
            ewlbl_Confirmacion.TabIndex = 1;
            ewlbl_Confirmacion.Text = "Confirmar contraseña:";
            // 
            // txtConfirmarPwd
            // 
            txtConfirmarPwd._CanChangeStyle = false;
            txtConfirmarPwd._DescripcionError = "";
            txtConfirmarPwd._DescripcionOpcional = null;
            txtConfirmarPwd._EditMode = false;
            txtConfirmarPwd._ErrorValidation = false;
            txtConfirmarPwd._EsOpcionalConfigUser = false;
            txtConfirmarPwd._NoMostrarTecladoTactil = false;
            txtConfirmarPwd._PasswordChar = '●';
            txtConfirmarPwd._PermitirConfigUser = true;
            txtConfirmarPwd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            txtConfirmarPwd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            txtConfirmarPwd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            txtConfirmarPwd._SoloNumeros = false;
            txtConfirmarPwd._Tactil_Teclat_Numeric = false;
            txtConfirmarPwd._Tooltip = "";
            txtConfirmarPwd._UsuarioPermiteConfigUser = false;
            txtConfirmarPwd.Font = new System.Drawing.Font("Arial", 9.5F);
            txtConfirmarPwd.Location = new System.Drawing.Point(196, 4);
            txtConfirmarPwd.Name = "txtConfirmarPwd";
            txtConfirmarPwd.Size = new System.Drawing.Size(176, 22);
            txtConfirmarPwd.TabIndex = 2;
            txtConfirmarPwd.UseSystemPasswordChar = true;
            // 
            // oPanelStrenght
            // 
            oPanelStrenght.Controls.Add(ewlbl_strenght);
            oPanelStrenght.Controls.Add(ewIntensityMeter1);
            oPanelStrenght.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelStrenght.Location = new System.Drawing.Point(0, 120);
            oPanelStrenght.Margin = new System.Windows.Forms.Padding(0);
            oPanelStrenght.Name = "oPanelStrenght";
            oPanelStrenght.Size = new System.Drawing.Size(406, 36);
            oPanelStrenght.TabIndex = 4;
            oPanelStrenght.Paint += OPanelStrenght_Paint;
            // 
            // ewlbl_strenght
            // 
            ewlbl_strenght._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlbl_strenght.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewlbl_strenght.AutoSize = true;
            ewlbl_strenght.Font = new System.Drawing.Font("Arial", 9.5F);
            ewlbl_strenght.Location = new System.Drawing.Point(3, 10);
            ewlbl_strenght.Name = "ewlbl_strenght";
            ewlbl_strenght.Size = new System.Drawing.Size(155, 16);
            ewlbl_strenght.TabIndex = 1;
            ewlbl_strenght.Text = "Solidez de la contraseña:";
            // 
            // ewIntensityMeter1
            // 
            ewIntensityMeter1._ColorBarra = System.Drawing.Color.Green;
            ewIntensityMeter1._Definicion = "";
            ewIntensityMeter1._MostrarValoracion = true;
            ewIntensityMeter1._Valor = 0;
            ewIntensityMeter1.AutoSize = true;
            ewIntensityMeter1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewIntensityMeter1.Location = new System.Drawing.Point(190, 1);
            ewIntensityMeter1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            ewIntensityMeter1.Name = "ewIntensityMeter1";
            ewIntensityMeter1.Size = new System.Drawing.Size(135, 33);
            ewIntensityMeter1.TabIndex = 0;
            // 
            // oPanelValidez
            // 
            oPanelValidez.Controls.Add(lbldias);
            oPanelValidez.Controls.Add(nudNumDias);
            oPanelValidez.Controls.Add(lblValidez);
            oPanelValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            oPanelValidez.Location = new System.Drawing.Point(0, 156);
            oPanelValidez.Margin = new System.Windows.Forms.Padding(0);
            oPanelValidez.Name = "oPanelValidez";
            oPanelValidez.Size = new System.Drawing.Size(406, 36);
            oPanelValidez.TabIndex = 5;
            // 
            // lbldias
            // 
            lbldias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lbldias.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbldias.AutoSize = true;
            lbldias.Font = new System.Drawing.Font("Arial", 9.5F);
            lbldias.Location = new System.Drawing.Point(291, 10);
            lbldias.Name = "lbldias";
            lbldias.Size = new System.Drawing.Size(34, 16);
            lbldias.TabIndex = 3;
            lbldias.Text = "Días";
            // 
            // nudNumDias
            // 
            nudNumDias._DescripcionError = "";
            nudNumDias._DescripcionOpcional = null;
            nudNumDias._EditMode = false;
            nudNumDias._ErrorValidation = false;
            nudNumDias._EsOpcionalConfigUser = false;
            nudNumDias._PermitirConfigUser = true;
            nudNumDias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            nudNumDias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            nudNumDias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            nudNumDias._ReadOnly = false;
            nudNumDias._SelectOnEntry = false;
            nudNumDias._Tooltip = "";
            nudNumDias._UsuarioPermiteConfigUser = false;
            nudNumDias.Font = new System.Drawing.Font("Arial", 9.5F);
            nudNumDias.Location = new System.Drawing.Point(196, 8);
            nudNumDias.Name = "nudNumDias";
            nudNumDias.Size = new System.Drawing.Size(75, 22);
            nudNumDias.TabIndex = 2;
            nudNumDias.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            nudNumDias.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // lblValidez
            // 
            lblValidez._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblValidez.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblValidez.AutoSize = true;
            lblValidez.Font = new System.Drawing.Font("Arial", 9.5F);
            lblValidez.Location = new System.Drawing.Point(3, 10);
            lblValidez.Name = "lblValidez";
            lblValidez.Size = new System.Drawing.Size(154, 16);
            lblValidez.TabIndex = 1;
            lblValidez.Text = "Validez de la contraseña:";
            // 
            // ewPasswordFlowPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(oFlowMain);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ewPasswordFlowPanel";
            Size = new System.Drawing.Size(406, 192);
            oFlowMain.ResumeLayout(false);
            oPanelUsuario.ResumeLayout(false);
            oPanelUsuario.PerformLayout();
            oPanelOldPwd.ResumeLayout(false);
            oPanelOldPwd.PerformLayout();
            oPanelNewPwd.ResumeLayout(false);
            oPanelNewPwd.PerformLayout();
            oPanelConfirmar.ResumeLayout(false);
            oPanelConfirmar.PerformLayout();
            oPanelStrenght.ResumeLayout(false);
            oPanelStrenght.PerformLayout();
            oPanelValidez.ResumeLayout(false);
            oPanelValidez.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudNumDias).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private objetos.ewFlowLayoutPanel oFlowMain;
        private objetos.ewpanel oPanelStrenght;
        private ewIntensityMeter ewIntensityMeter1;
        private objetos.ewlabel ewlbl_strenght;
        private objetos.ewpanel oPanelConfirmar;
        private objetos.ewlabel ewlbl_Confirmacion;
        private objetos.ewtextbox txtConfirmarPwd;
        private objetos.ewpanel oPanelNewPwd;
        private objetos.ewtextbox txtNewPwd;
        private objetos.ewlabel ewlbl_NuevoPwd;
        private objetos.ewpanel oPanelOldPwd;
        private objetos.ewlabel ewlbl_OldPwd;
        private objetos.ewtextbox txtOldPwd;
        private objetos.ewpanel oPanelUsuario;
        private objetos.ewlabel ewlbl_Usuario;
        private objetos.ewtextbox txtUsuario;
        private objetos.ewpanel oPanelValidez;
        private objetos.ewlabel lbldias;
        private objetos.ewnumericupdown nudNumDias;
        private objetos.ewlabel lblValidez;
    }
}
