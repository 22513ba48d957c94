namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOffline
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Atributos generales

        private brinoria.objetos.ewtabcontrol ewtabOffline;
        private System.Windows.Forms.TabPage tabPageModo;
        private System.Windows.Forms.TabPage tabPageConfiguracion;
        private System.Windows.Forms.TabPage tabPageEstado;
        private brinoria.objetos.ewtablelayoutpanel ewtableConfiguracion;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpEnvio;
        private System.Windows.Forms.TabPage tpRecepcion;
        private offlineGECnfEnvio offlineGECnfESucursales;
        private ConfigOfflineModoOperacion configOfflineModoOperacion;
        private ConfigOfflineGeneralCentral configOfflineGeneralCentral;
        private offlineConfiguracionRecepcion _configOfflineConfiguracionRecepcion;
        private ConfigOfflineGeneralSucursal configOfflineGeneralSucursal;
        private System.Windows.Forms.TabPage tpPrioridades;
        private ConfigOfflineConfiguracionPrioridades configOfflineConfiguracionPrioridades;
        private ConfigOfflineEstadoComunica configOfflineEstadoComunica;
        private System.Windows.Forms.TabPage tpControlDatos;
        private ConfigOfflineConfiguracionControlDatos configOfflineConfiguracionControlDatos;
        private System.Windows.Forms.TabPage tpConfigEmail;
        private ConfigOfflineComunicaciones configOfflineComunicaciones;

        #endregion

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben 
        /// eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ewtabOffline = new brinoria.objetos.ewtabcontrol();
            tabPageModo = new System.Windows.Forms.TabPage();
            configOfflineModoOperacion = new ConfigOfflineModoOperacion();
            tabPageConfiguracion = new System.Windows.Forms.TabPage();
            ewtableConfiguracion = new brinoria.objetos.ewtablelayoutpanel();
            ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            tpGeneral = new System.Windows.Forms.TabPage();
            configOfflineGeneralCentral = new ConfigOfflineGeneralCentral();
            configOfflineGeneralSucursal = new ConfigOfflineGeneralSucursal();
            tpEnvio = new System.Windows.Forms.TabPage();
            offlineGECnfESucursales = new offlineGECnfEnvio();
            tpRecepcion = new System.Windows.Forms.TabPage();
            _configOfflineConfiguracionRecepcion = new offlineConfiguracionRecepcion();
            tpPrioridades = new System.Windows.Forms.TabPage();
            configOfflineConfiguracionPrioridades = new ConfigOfflineConfiguracionPrioridades();
            tpControlDatos = new System.Windows.Forms.TabPage();
            configOfflineConfiguracionControlDatos = new ConfigOfflineConfiguracionControlDatos();
            tpConfigEmail = new System.Windows.Forms.TabPage();
            configOfflineComunicaciones = new ConfigOfflineComunicaciones();
            tabPageEstado = new System.Windows.Forms.TabPage();
            configOfflineEstadoComunica = new ConfigOfflineEstadoComunica();
            ewtabOffline.SuspendLayout();
            tabPageModo.SuspendLayout();
            tabPageConfiguracion.SuspendLayout();
            ewtableConfiguracion.SuspendLayout();
            ewtabcontrol1.SuspendLayout();
            tpGeneral.SuspendLayout();
            tpEnvio.SuspendLayout();
            tpRecepcion.SuspendLayout();
            tpPrioridades.SuspendLayout();
            tpControlDatos.SuspendLayout();
            tpConfigEmail.SuspendLayout();
            tabPageEstado.SuspendLayout();
            SuspendLayout();
            // 
            // ewtabOffline
            // 
            ewtabOffline._NavegacionTeclasEspeciales = false;
            ewtabOffline._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabOffline._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabOffline.Controls.Add(tabPageModo);
            ewtabOffline.Controls.Add(tabPageConfiguracion);
            ewtabOffline.Controls.Add(tpConfigEmail);
            ewtabOffline.Controls.Add(tabPageEstado);
            ewtabOffline.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtabOffline.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabOffline.Location = new System.Drawing.Point(0, 0);
            ewtabOffline.Name = "ewtabOffline";
            ewtabOffline.SelectedIndex = 0;
            ewtabOffline.Size = new System.Drawing.Size(1135, 436);
            ewtabOffline.TabIndex = 11;
            ewtabOffline.Selecting += ewtabOffline_Selecting;
            // 
            // tabPageModo
            // 
            tabPageModo.BackColor = System.Drawing.SystemColors.Control;
            tabPageModo.Controls.Add(configOfflineModoOperacion);
            tabPageModo.Location = new System.Drawing.Point(4, 25);
            tabPageModo.Name = "tabPageModo";
            tabPageModo.Padding = new System.Windows.Forms.Padding(3);
            tabPageModo.Size = new System.Drawing.Size(1127, 407);
            tabPageModo.TabIndex = 0;
            tabPageModo.Text = "Modo operación";
            // 
            // configOfflineModoOperacion
            // 
            configOfflineModoOperacion._CodigoCargadoVisual = "";
            configOfflineModoOperacion._ewMante = null;
            configOfflineModoOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            configOfflineModoOperacion.Location = new System.Drawing.Point(6, 6);
            configOfflineModoOperacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineModoOperacion.Name = "configOfflineModoOperacion";
            configOfflineModoOperacion.Size = new System.Drawing.Size(1115, 346);
            configOfflineModoOperacion.TabIndex = 0;
            // 
            // tabPageConfiguracion
            // 
            tabPageConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            tabPageConfiguracion.Controls.Add(ewtableConfiguracion);
            tabPageConfiguracion.Location = new System.Drawing.Point(4, 25);
            tabPageConfiguracion.Name = "tabPageConfiguracion";
            tabPageConfiguracion.Padding = new System.Windows.Forms.Padding(3);
            tabPageConfiguracion.Size = new System.Drawing.Size(1127, 407);
            tabPageConfiguracion.TabIndex = 1;
            tabPageConfiguracion.Text = "Configuración";
            // 
            // ewtableConfiguracion
            // 
            ewtableConfiguracion.AutoSize = true;
            ewtableConfiguracion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewtableConfiguracion.ColumnCount = 1;
            ewtableConfiguracion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            ewtableConfiguracion.Controls.Add(ewtabcontrol1, 0, 4);
            ewtableConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtableConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtableConfiguracion.Location = new System.Drawing.Point(3, 3);
            ewtableConfiguracion.Name = "ewtableConfiguracion";
            ewtableConfiguracion.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            ewtableConfiguracion.RowCount = 5;
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            ewtableConfiguracion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            ewtableConfiguracion.Size = new System.Drawing.Size(1121, 401);
            ewtableConfiguracion.TabIndex = 21;
            // 
            // ewtabcontrol1
            // 
            ewtabcontrol1._NavegacionTeclasEspeciales = false;
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabcontrol1.Controls.Add(tpGeneral);
            ewtabcontrol1.Controls.Add(tpEnvio);
            ewtabcontrol1.Controls.Add(tpRecepcion);
            ewtabcontrol1.Controls.Add(tpPrioridades);
            ewtabcontrol1.Controls.Add(tpControlDatos);
            ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabcontrol1.Location = new System.Drawing.Point(3, 4);
            ewtabcontrol1.Name = "ewtabcontrol1";
            ewtabcontrol1.SelectedIndex = 0;
            ewtabcontrol1.Size = new System.Drawing.Size(1115, 394);
            ewtabcontrol1.TabIndex = 0;
            // 
            // tpGeneral
            // 
            tpGeneral.BackColor = System.Drawing.SystemColors.Control;
            tpGeneral.Controls.Add(configOfflineGeneralCentral);
            tpGeneral.Controls.Add(configOfflineGeneralSucursal);
            tpGeneral.Location = new System.Drawing.Point(4, 25);
            tpGeneral.Name = "tpGeneral";
            tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            tpGeneral.Size = new System.Drawing.Size(1107, 365);
            tpGeneral.TabIndex = 0;
            tpGeneral.Text = "General";
            // 
            // configOfflineGeneralCentral
            // 
            configOfflineGeneralCentral._CodigoCargadoVisual = "";
            configOfflineGeneralCentral._ewMante = null;
            configOfflineGeneralCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            configOfflineGeneralCentral.Location = new System.Drawing.Point(3, 4);
            configOfflineGeneralCentral.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineGeneralCentral.Name = "configOfflineGeneralCentral";
            configOfflineGeneralCentral.Size = new System.Drawing.Size(1127, 292);
            configOfflineGeneralCentral.TabIndex = 0;
            // 
            // configOfflineGeneralSucursal
            // 
            configOfflineGeneralSucursal._CodigoCargadoVisual = "";
            configOfflineGeneralSucursal._ewMante = null;
            configOfflineGeneralSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            configOfflineGeneralSucursal.Location = new System.Drawing.Point(6, 5);
            configOfflineGeneralSucursal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineGeneralSucursal.Name = "configOfflineGeneralSucursal";
            configOfflineGeneralSucursal.Size = new System.Drawing.Size(1127, 292);
            configOfflineGeneralSucursal.TabIndex = 1;
            // 
            // tpEnvio
            // 
            tpEnvio.BackColor = System.Drawing.SystemColors.Control;
            tpEnvio.Controls.Add(offlineGECnfESucursales);
            tpEnvio.Location = new System.Drawing.Point(4, 25);
            tpEnvio.Name = "tpEnvio";
            tpEnvio.Padding = new System.Windows.Forms.Padding(3);
            tpEnvio.Size = new System.Drawing.Size(1107, 365);
            tpEnvio.TabIndex = 1;
            tpEnvio.Text = "Envío a sucursales";
            // 
            // offlineGECnfESucursales
            // 
            offlineGECnfESucursales._CodigoCargadoVisual = "";
            offlineGECnfESucursales._ewMante = null;
            offlineGECnfESucursales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            offlineGECnfESucursales.Location = new System.Drawing.Point(4, 5);
            offlineGECnfESucursales.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            offlineGECnfESucursales.Name = "offlineGECnfESucursales";
            offlineGECnfESucursales.Size = new System.Drawing.Size(864, 356);
            offlineGECnfESucursales.TabIndex = 1;
            // 
            // tpRecepcion
            // 
            tpRecepcion.BackColor = System.Drawing.SystemColors.Control;
            tpRecepcion.Controls.Add(_configOfflineConfiguracionRecepcion);
            tpRecepcion.Location = new System.Drawing.Point(4, 25);
            tpRecepcion.Name = "tpRecepcion";
            tpRecepcion.Size = new System.Drawing.Size(1107, 365);
            tpRecepcion.TabIndex = 2;
            tpRecepcion.Text = "Recepción en central";
            // 
            // _configOfflineConfiguracionRecepcion
            // 
            _configOfflineConfiguracionRecepcion._CodigoCargadoVisual = "";
            _configOfflineConfiguracionRecepcion._ewMante = null;
            _configOfflineConfiguracionRecepcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            _configOfflineConfiguracionRecepcion.Location = new System.Drawing.Point(4, 5);
            _configOfflineConfiguracionRecepcion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            _configOfflineConfiguracionRecepcion.Name = "offlineConfiguracionRecepcion";
            _configOfflineConfiguracionRecepcion.Size = new System.Drawing.Size(993, 491);
            _configOfflineConfiguracionRecepcion.TabIndex = 0;
            // 
            // tpPrioridades
            // 
            tpPrioridades.BackColor = System.Drawing.SystemColors.Control;
            tpPrioridades.Controls.Add(configOfflineConfiguracionPrioridades);
            tpPrioridades.Location = new System.Drawing.Point(4, 25);
            tpPrioridades.Name = "tpPrioridades";
            tpPrioridades.Padding = new System.Windows.Forms.Padding(3);
            tpPrioridades.Size = new System.Drawing.Size(1107, 365);
            tpPrioridades.TabIndex = 3;
            tpPrioridades.Text = "Prioridades";
            // 
            // configOfflineConfiguracionPrioridades
            // 
            configOfflineConfiguracionPrioridades._CodigoCargadoVisual = "";
            configOfflineConfiguracionPrioridades._ewMante = null;
            configOfflineConfiguracionPrioridades._MostrarTexto = false;
            configOfflineConfiguracionPrioridades._PosicionGrid = new System.Drawing.Point(40, 54);
            configOfflineConfiguracionPrioridades._TamañoGrid = new System.Drawing.Size(703, 243);
            configOfflineConfiguracionPrioridades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            configOfflineConfiguracionPrioridades.Location = new System.Drawing.Point(6, 4);
            configOfflineConfiguracionPrioridades.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineConfiguracionPrioridades.Name = "configOfflineConfiguracionPrioridades";
            configOfflineConfiguracionPrioridades.Size = new System.Drawing.Size(1136, 361);
            configOfflineConfiguracionPrioridades.TabIndex = 0;
            // 
            // tpControlDatos
            // 
            tpControlDatos.BackColor = System.Drawing.SystemColors.Control;
            tpControlDatos.Controls.Add(configOfflineConfiguracionControlDatos);
            tpControlDatos.Location = new System.Drawing.Point(4, 25);
            tpControlDatos.Name = "tpControlDatos";
            tpControlDatos.Size = new System.Drawing.Size(1107, 365);
            tpControlDatos.TabIndex = 4;
            tpControlDatos.Text = "Control de datos";
            // 
            // configOfflineConfiguracionControlDatos
            // 
            configOfflineConfiguracionControlDatos._CodigoCargadoVisual = "";
            configOfflineConfiguracionControlDatos._ewMante = null;
            configOfflineConfiguracionControlDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            configOfflineConfiguracionControlDatos.Location = new System.Drawing.Point(6, 4);
            configOfflineConfiguracionControlDatos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineConfiguracionControlDatos.Name = "configOfflineConfiguracionControlDatos";
            configOfflineConfiguracionControlDatos.Size = new System.Drawing.Size(1136, 777);
            configOfflineConfiguracionControlDatos.TabIndex = 0;
            // 
            // tpConfigEmail
            // 
            tpConfigEmail.BackColor = System.Drawing.SystemColors.Control;
            tpConfigEmail.Controls.Add(configOfflineComunicaciones);
            tpConfigEmail.Location = new System.Drawing.Point(4, 25);
            tpConfigEmail.Name = "tpConfigEmail";
            tpConfigEmail.Size = new System.Drawing.Size(1127, 407);
            tpConfigEmail.TabIndex = 3;
            tpConfigEmail.Text = "Configuración notificaciones";
            // 
            // configOfflineComunicaciones
            // 
            configOfflineComunicaciones._CodigoCargadoVisual = "";
            configOfflineComunicaciones._ewMante = null;
            configOfflineComunicaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            configOfflineComunicaciones.Location = new System.Drawing.Point(0, 0);
            configOfflineComunicaciones.Name = "configOfflineComunicaciones";
            configOfflineComunicaciones.Size = new System.Drawing.Size(1127, 407);
            configOfflineComunicaciones.TabIndex = 0;
            // 
            // tabPageEstado
            // 
            tabPageEstado.BackColor = System.Drawing.SystemColors.Control;
            tabPageEstado.Controls.Add(configOfflineEstadoComunica);
            tabPageEstado.Location = new System.Drawing.Point(4, 25);
            tabPageEstado.Name = "tabPageEstado";
            tabPageEstado.Size = new System.Drawing.Size(1127, 407);
            tabPageEstado.TabIndex = 2;
            tabPageEstado.Text = "Estado comunicaciones";
            // 
            // configOfflineEstadoComunica
            // 
            configOfflineEstadoComunica._CodigoCargadoVisual = "";
            configOfflineEstadoComunica._ewMante = null;
            configOfflineEstadoComunica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            configOfflineEstadoComunica.Location = new System.Drawing.Point(6, 6);
            configOfflineEstadoComunica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            configOfflineEstadoComunica.Name = "configOfflineEstadoComunica";
            configOfflineEstadoComunica.Size = new System.Drawing.Size(1115, 346);
            configOfflineEstadoComunica.TabIndex = 0;
            // 
            // ConfigOffline
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewtabOffline);
            Name = "ConfigOffline";
            Size = new System.Drawing.Size(1135, 436);
            ewtabOffline.ResumeLayout(false);
            tabPageModo.ResumeLayout(false);
            tabPageConfiguracion.ResumeLayout(false);
            tabPageConfiguracion.PerformLayout();
            ewtableConfiguracion.ResumeLayout(false);
            ewtabcontrol1.ResumeLayout(false);
            tpGeneral.ResumeLayout(false);
            tpEnvio.ResumeLayout(false);
            tpRecepcion.ResumeLayout(false);
            tpPrioridades.ResumeLayout(false);
            tpControlDatos.ResumeLayout(false);
            tpConfigEmail.ResumeLayout(false);
            tabPageEstado.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}
