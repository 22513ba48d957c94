namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaServiciosCloudGeneral
    {
        private brinoria.objetos.ewpanel panelPpal;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewlabel ewLblNoConectado;
        private brinoria.objetos.ewpanel PanelConectadoSXS;
        private brinoria.objetos.ewlabel ewLblEstado1;
        private CallaBex.S50.TalteTix.Visual.RoundedLabel ewLblEstadoBoton;
        private brinoria.objetos.ewlabel ewLblEstado2;
        private brinoria.objetos.ewpanel PanelNoConectadoSXS;
        private brinoria.objetos.ewlabel ewLblRegistroComunicaciones;
        private brinoria.objetos.ewbutton btRegistroComunicaciones;
        private brinoria.objetos.ewpanel ewpanelNoConectadoSageHome;
        private brinoria.objetos.ewlabel ewLblSageHome;
        private brinoria.objetos.ewbutton btSageHome;
        private brinoria.botones.UserControls.btInfo btInfo;
        private brinoria.botones.UserControls.btInfo btInfoNoConectado;
        private brinoria.objetos.ewlabel ewLblSageHomeNoConectado;
        private brinoria.objetos.ewbutton btSageHomeNoConectado;
        private brinoria.objetos.ewbutton btConectar;
        private brinoria.objetos.ewlabel ewLblGestorDatosTitulo;
        private brinoria.objetos.ewlabel ewLblGestorDatosUsuario;
        private brinoria.objetos.ewbutton btCambiarGestorDatos;

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.panelPpal = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelNoConectadoSXS = new brinoria.objetos.ewpanel();
            this.ewLblNoConectado = new brinoria.objetos.ewlabel();
            this.btConectar = new brinoria.objetos.ewbutton();
            this.ewpanelNoConectadoSageHome = new brinoria.objetos.ewpanel();
            this.btInfoNoConectado = new brinoria.botones.UserControls.btInfo();
            this.ewLblSageHomeNoConectado = new brinoria.objetos.ewlabel();
            this.btSageHomeNoConectado = new brinoria.objetos.ewbutton();
            this.PanelConectadoSXS = new brinoria.objetos.ewpanel();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.ewLblSageHome = new brinoria.objetos.ewlabel();
            this.btSageHome = new brinoria.objetos.ewbutton();
            this.ewLblRegistroComunicaciones = new brinoria.objetos.ewlabel();
            this.btRegistroComunicaciones = new brinoria.objetos.ewbutton();
            this.ewLblEstado1 = new brinoria.objetos.ewlabel();
            this.ewLblEstado2 = new brinoria.objetos.ewlabel();
            this.ewLblEstadoBoton = new CallaBex.S50.TalteTix.Visual.RoundedLabel();
            this.ewLblGestorDatosTitulo = new brinoria.objetos.ewlabel();
            this.ewLblGestorDatosUsuario = new brinoria.objetos.ewlabel();
            this.btCambiarGestorDatos = new brinoria.objetos.ewbutton();
            this.panelPpal.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.PanelNoConectadoSXS.SuspendLayout();
            this.ewpanelNoConectadoSageHome.SuspendLayout();
            this.PanelConectadoSXS.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPpal
            // 
            this.panelPpal.Controls.Add(this.ewtablelayoutpanel1);
            this.panelPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPpal.Location = new System.Drawing.Point(0, 0);
            this.panelPpal.Name = "panelPpal";
            this.panelPpal.Size = new System.Drawing.Size(1104, 403);
            this.panelPpal.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.PanelNoConectadoSXS, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.PanelConectadoSXS, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1077, 393);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // PanelNoConectadoSXS
            // 
            this.PanelNoConectadoSXS.AutoSize = true;
            this.PanelNoConectadoSXS.Controls.Add(this.ewLblNoConectado);
            this.PanelNoConectadoSXS.Controls.Add(this.btConectar);
            this.PanelNoConectadoSXS.Controls.Add(this.ewpanelNoConectadoSageHome);
            this.PanelNoConectadoSXS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNoConectadoSXS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelNoConectadoSXS.Location = new System.Drawing.Point(3, 3);
            this.PanelNoConectadoSXS.Name = "PanelNoConectadoSXS";
            this.PanelNoConectadoSXS.Size = new System.Drawing.Size(1071, 166);
            this.PanelNoConectadoSXS.TabIndex = 0;
            // 
            // ewLblNoConectado
            // 
            this.ewLblNoConectado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNoConectado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNoConectado.Location = new System.Drawing.Point(5, 14);
            this.ewLblNoConectado.Name = "ewLblNoConectado";
            this.ewLblNoConectado.Size = new System.Drawing.Size(1055, 18);
            this.ewLblNoConectado.TabIndex = 8;
            this.ewLblNoConectado.Text = "Pulse el botón Configurar empresa para conectar la empresa con los Servicios cloud de Contalia y activar las herramientas conectadas que ofrecen nuevas funcionalidades en Contalia50";
            // 
            // btConectar
            // 
            this.btConectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btConectar._Tooltip = "";
            this.btConectar.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.btConectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConectar.ForeColor = System.Drawing.Color.White;
            this.btConectar.Location = new System.Drawing.Point(27, 41);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new System.Drawing.Size(161, 40);
            this.btConectar.TabIndex = 1;
            this.btConectar.Text = "Configurar empresa";
            this.btConectar.UseVisualStyleBackColor = false;
            // 
            // ewpanelNoConectadoSageHome
            // 
            this.ewpanelNoConectadoSageHome.AutoSize = true;
            this.ewpanelNoConectadoSageHome.Controls.Add(this.btInfoNoConectado);
            this.ewpanelNoConectadoSageHome.Controls.Add(this.ewLblSageHomeNoConectado);
            this.ewpanelNoConectadoSageHome.Controls.Add(this.btSageHomeNoConectado);
            this.ewpanelNoConectadoSageHome.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanelNoConectadoSageHome.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNoConectadoSageHome.Location = new System.Drawing.Point(0, 0);
            this.ewpanelNoConectadoSageHome.Name = "ewpanelNoConectadoSageHome";
            this.ewpanelNoConectadoSageHome.Size = new System.Drawing.Size(1071, 166);
            this.ewpanelNoConectadoSageHome.TabIndex = 74;
            // 
            // btInfoNoConectado
            // 
            this.btInfoNoConectado._NavegadorExterno = false;
            this.btInfoNoConectado._UrlMasInformacion = null;
            this.btInfoNoConectado._UrlWeb = null;
            this.btInfoNoConectado.Location = new System.Drawing.Point(213, 130);
            this.btInfoNoConectado.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoNoConectado.Name = "btInfoNoConectado";
            this.btInfoNoConectado.Size = new System.Drawing.Size(27, 27);
            this.btInfoNoConectado.TabIndex = 73;
            // 
            // ewLblSageHomeNoConectado
            // 
            this.ewLblSageHomeNoConectado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblSageHomeNoConectado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblSageHomeNoConectado.AutoSize = true;
            this.ewLblSageHomeNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblSageHomeNoConectado.Location = new System.Drawing.Point(5, 95);
            this.ewLblSageHomeNoConectado.Name = "ewLblSageHomeNoConectado";
            this.ewLblSageHomeNoConectado.Size = new System.Drawing.Size(640, 17);
            this.ewLblSageHomeNoConectado.TabIndex = 72;
            this.ewLblSageHomeNoConectado.Text = "Pulsa el botón Administrar servicios cloud para gestionar la información de tu cuenta en los Servicios Cloud.";
            // 
            // btSageHomeNoConectado
            // 
            this.btSageHomeNoConectado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSageHomeNoConectado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSageHomeNoConectado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSageHomeNoConectado._Tooltip = "";
            this.btSageHomeNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSageHomeNoConectado.Location = new System.Drawing.Point(30, 123);
            this.btSageHomeNoConectado.Name = "btSageHomeNoConectado";
            this.btSageHomeNoConectado.Size = new System.Drawing.Size(173, 40);
            this.btSageHomeNoConectado.TabIndex = 71;
            this.btSageHomeNoConectado.Text = "Administrar servicios cloud";
            this.btSageHomeNoConectado.UseVisualStyleBackColor = false;
            // 
            // PanelConectadoSXS
            // 
            this.PanelConectadoSXS.AutoSize = true;
            this.PanelConectadoSXS.Controls.Add(this.btInfo);
            this.PanelConectadoSXS.Controls.Add(this.ewLblSageHome);
            this.PanelConectadoSXS.Controls.Add(this.btSageHome);
            this.PanelConectadoSXS.Controls.Add(this.ewLblRegistroComunicaciones);
            this.PanelConectadoSXS.Controls.Add(this.btRegistroComunicaciones);
            this.PanelConectadoSXS.Controls.Add(this.ewLblEstado1);
            this.PanelConectadoSXS.Controls.Add(this.ewLblEstado2);
            this.PanelConectadoSXS.Controls.Add(this.ewLblEstadoBoton);
            this.PanelConectadoSXS.Controls.Add(this.ewLblGestorDatosTitulo);
            this.PanelConectadoSXS.Controls.Add(this.ewLblGestorDatosUsuario);
            this.PanelConectadoSXS.Controls.Add(this.btCambiarGestorDatos);
            this.PanelConectadoSXS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelConectadoSXS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelConectadoSXS.Location = new System.Drawing.Point(3, 175);
            this.PanelConectadoSXS.Name = "PanelConectadoSXS";
            this.PanelConectadoSXS.Size = new System.Drawing.Size(1071, 317);
            this.PanelConectadoSXS.TabIndex = 1;
            // 
            // btInfo
            // 
            this.btInfo._NavegadorExterno = false;
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(213, 125);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 70;
            // 
            // ewLblSageHome
            // 
            this.ewLblSageHome._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblSageHome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblSageHome.AutoSize = true;
            this.ewLblSageHome.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblSageHome.Location = new System.Drawing.Point(5, 90);
            this.ewLblSageHome.Name = "ewLblSageHome";
            this.ewLblSageHome.Size = new System.Drawing.Size(640, 17);
            this.ewLblSageHome.TabIndex = 10;
            this.ewLblSageHome.Text = "Pulsa el botón Administrar servicios cloud para gestionar la información de tu cuenta en los Servicios Cloud.";
            // 
            // btSageHome
            // 
            this.btSageHome._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSageHome._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSageHome._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSageHome._Tooltip = "";
            this.btSageHome.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSageHome.Location = new System.Drawing.Point(30, 118);
            this.btSageHome.Name = "btSageHome";
            this.btSageHome.Size = new System.Drawing.Size(173, 40);
            this.btSageHome.TabIndex = 9;
            this.btSageHome.Text = "Administrar servicios cloud";
            this.btSageHome.UseVisualStyleBackColor = false;
            // 
            // ewLblRegistroComunicaciones
            // 
            this.ewLblRegistroComunicaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblRegistroComunicaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblRegistroComunicaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRegistroComunicaciones.Location = new System.Drawing.Point(5, 168);
            this.ewLblRegistroComunicaciones.Name = "ewLblRegistroComunicaciones";
            this.ewLblRegistroComunicaciones.Size = new System.Drawing.Size(399, 17);
            this.ewLblRegistroComunicaciones.TabIndex = 8;
            this.ewLblRegistroComunicaciones.Text = "Consulta el registro de las comunicaciones con los Servicios Cloud.";
            // 
            // btRegistroComunicaciones
            // 
            this.btRegistroComunicaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRegistroComunicaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRegistroComunicaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRegistroComunicaciones._Tooltip = "";
            this.btRegistroComunicaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRegistroComunicaciones.Location = new System.Drawing.Point(30, 196);
            this.btRegistroComunicaciones.Name = "btRegistroComunicaciones";
            this.btRegistroComunicaciones.Size = new System.Drawing.Size(161, 40);
            this.btRegistroComunicaciones.TabIndex = 1;
            this.btRegistroComunicaciones.Text = "Registro comunicaciones";
            this.btRegistroComunicaciones.UseVisualStyleBackColor = false;
            this.btRegistroComunicaciones.Click += new System.EventHandler(this.btRegistroComunicaciones_Click);
            // 
            // ewLblEstado1
            // 
            this.ewLblEstado1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEstado1.AutoSize = true;
            this.ewLblEstado1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEstado1.Location = new System.Drawing.Point(5, 14);
            this.ewLblEstado1.Name = "ewLblEstado1";
            this.ewLblEstado1.Size = new System.Drawing.Size(342, 17);
            this.ewLblEstado1.TabIndex = 0;
            this.ewLblEstado1.Text = "Conexión de la empresa con los Servicios cloud de Contalia.";
            // 
            // ewLblEstado2
            // 
            this.ewLblEstado2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEstado2.AutoSize = true;
            this.ewLblEstado2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEstado2.Location = new System.Drawing.Point(25, 50);
            this.ewLblEstado2.Name = "ewLblEstado2";
            this.ewLblEstado2.Size = new System.Drawing.Size(51, 17);
            this.ewLblEstado2.TabIndex = 6;
            this.ewLblEstado2.Text = "Estado:";
            // 
            // ewLblEstadoBoton
            // 
            this.ewLblEstadoBoton.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.ewLblEstadoBoton.BorderRadius = 8;
            this.ewLblEstadoBoton.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEstadoBoton.ForeColor = System.Drawing.Color.White;
            this.ewLblEstadoBoton.Location = new System.Drawing.Point(81, 46);
            this.ewLblEstadoBoton.Name = "ewLblEstadoBoton";
            this.ewLblEstadoBoton.Padding = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.ewLblEstadoBoton.Size = new System.Drawing.Size(154, 26);
            this.ewLblEstadoBoton.TabIndex = 7;
            this.ewLblEstadoBoton.Text = "  Empresa configurada";
            this.ewLblEstadoBoton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewLblGestorDatosTitulo
            // 
            this.ewLblGestorDatosTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblGestorDatosTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblGestorDatosTitulo.AutoSize = true;
            this.ewLblGestorDatosTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblGestorDatosTitulo.Location = new System.Drawing.Point(5, 248);
            this.ewLblGestorDatosTitulo.Name = "ewLblGestorDatosTitulo";
            this.ewLblGestorDatosTitulo.Size = new System.Drawing.Size(475, 17);
            this.ewLblGestorDatosTitulo.TabIndex = 81;
            this.ewLblGestorDatosTitulo.Text = "Usuario propietario de los datos de la cuenta de servicios cloud de la empresa:";
            this.ewLblGestorDatosTitulo.Visible = false;
            // 
            // ewLblGestorDatosUsuario
            // 
            this.ewLblGestorDatosUsuario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblGestorDatosUsuario.AutoSize = true;
            this.ewLblGestorDatosUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblGestorDatosUsuario.Location = new System.Drawing.Point(30, 283);
            this.ewLblGestorDatosUsuario.Name = "ewLblGestorDatosUsuario";
            this.ewLblGestorDatosUsuario.Size = new System.Drawing.Size(0, 17);
            this.ewLblGestorDatosUsuario.TabIndex = 82;
            this.ewLblGestorDatosUsuario.Visible = false;
            // 
            // btCambiarGestorDatos
            // 
            this.btCambiarGestorDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCambiarGestorDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btCambiarGestorDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btCambiarGestorDatos._Tooltip = "";
            this.btCambiarGestorDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCambiarGestorDatos.Location = new System.Drawing.Point(510, 274);
            this.btCambiarGestorDatos.Name = "btCambiarGestorDatos";
            this.btCambiarGestorDatos.Size = new System.Drawing.Size(185, 40);
            this.btCambiarGestorDatos.TabIndex = 83;
            this.btCambiarGestorDatos.Text = "Cambiar propietario de datos";
            this.btCambiarGestorDatos.UseVisualStyleBackColor = false;
            this.btCambiarGestorDatos.Visible = false;
            // 
            // EmpresaPaginaServiciosCloudGeneral
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelPpal);
            this.Name = "EmpresaPaginaServiciosCloudGeneral";
            this.Size = new System.Drawing.Size(1104, 403);
            this.panelPpal.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.PanelNoConectadoSXS.ResumeLayout(false);
            this.PanelNoConectadoSXS.PerformLayout();
            this.ewpanelNoConectadoSageHome.ResumeLayout(false);
            this.ewpanelNoConectadoSageHome.PerformLayout();
            this.PanelConectadoSXS.ResumeLayout(false);
            this.PanelConectadoSXS.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
