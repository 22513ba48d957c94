#pragma warning disable 1591

namespace gardenix.offline.Visual.UserControls
{
    partial class AsistenteOfflineConfigGrupoCentral1
    {
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteOfflineConfigGrupoCentral1));
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.txtSerieCentral = new brinoria.txtbox.UserControls.txtSerie();
            this.chEnviarArticulos = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.mantegrid_empresasexcluidas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelConfiguracionCentral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelConfiguracionEnvio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewPanelEliminacionLogs = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblUltimoLog = new brinoria.objetos.ewlabel();
            this.ewcmbUltimoLog = new brinoria.objetos.ewcombobox();
            this.chEliminarMantes = new brinoria.objetos.ewcheckbox();
            this.chEliminarDocs = new brinoria.objetos.ewcheckbox();
            this.ewPanelConfiguracionCentral.SuspendLayout();
            this.ewPanelConfiguracionEnvio.SuspendLayout();
            this.ewPanelEliminacionLogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // txtSerieCentral
            // 
            this.txtSerieCentral._Alto_Despleg_Combo = 106;
            this.txtSerieCentral._Ancho_Despleg_Combo = 197;
            this.txtSerieCentral._AnchoCombo = 0;
            this.txtSerieCentral._Autoload_Mante_FirstValue = false;
            this.txtSerieCentral._CaracterAncho = ' ';
            this.txtSerieCentral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCentral._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCentral._DescripcionError = "";
            this.txtSerieCentral._DescripcionOpcional = null;
            this.txtSerieCentral._EditMode = false;
            this.txtSerieCentral._EsOpcionalConfigUser = false;
            this.txtSerieCentral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCentral._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCentral._ListaTodosCodigos")));
            this.txtSerieCentral._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCentral._Mostrar_Mensaje = true;
            this.txtSerieCentral._PermitirConfigUser = true;
            this.txtSerieCentral._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCentral._Tipo_Visual = brinoria.txtbox.UserControls.txtSerie._Tipos_Visuales.Combo;
            this.txtSerieCentral._UsuarioPermiteConfigUser = false;
            this.txtSerieCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCentral.Location = new System.Drawing.Point(245, 100);
            this.txtSerieCentral.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCentral.Name = "txtSerieCentral";
            this.txtSerieCentral.Size = new System.Drawing.Size(333, 25);
            this.txtSerieCentral.TabIndex = 13;
            // 
            // chEnviarArticulos
            // 
            this.chEnviarArticulos._DescripcionError = "";
            this.chEnviarArticulos._DescripcionOpcional = null;
            this.chEnviarArticulos._EditMode = false;
            this.chEnviarArticulos._EsOpcionalConfigUser = false;
            this.chEnviarArticulos._GuardarEnSettings = false;
            this.chEnviarArticulos._OpcionConfiguracion = "";
            this.chEnviarArticulos._PermitirConfigUser = true;
            this.chEnviarArticulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chEnviarArticulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chEnviarArticulos._UsuarioPermiteConfigUser = false;
            this.chEnviarArticulos.AutoSize = true;
            this.chEnviarArticulos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chEnviarArticulos.Location = new System.Drawing.Point(32, 251);
            this.chEnviarArticulos.Name = "chEnviarArticulos";
            this.chEnviarArticulos.Size = new System.Drawing.Size(300, 21);
            this.chEnviarArticulos.TabIndex = 16;
            this.chEnviarArticulos.Text = "Poder definir artículos a enviar a cada sucursal";
            this.chEnviarArticulos.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(29, 104);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(211, 17);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Serie de documentos de la central:";
            // 
            // mantegrid_empresasexcluidas
            // 
            this.mantegrid_empresasexcluidas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid_empresasexcluidas._Anadir_Text = "Añadir";
            this.mantegrid_empresasexcluidas._Anadir_Tooltip = "";
            this.mantegrid_empresasexcluidas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid_empresasexcluidas._Borrar_Text = "Borrar";
            this.mantegrid_empresasexcluidas._Borrar_Tooltip = "";
            this.mantegrid_empresasexcluidas._CurrentCel = null;
            this.mantegrid_empresasexcluidas._Insertar_Text = "Insertar";
            this.mantegrid_empresasexcluidas._Insertar_Tooltip = "";
            this.mantegrid_empresasexcluidas._InsertarConIntro = true;
            this.mantegrid_empresasexcluidas._ManteTRel = null;
            this.mantegrid_empresasexcluidas._MostrarBrowMante = true;
            this.mantegrid_empresasexcluidas._PrintTitle = null;
            this.mantegrid_empresasexcluidas._ReadOnly = false;
            this.mantegrid_empresasexcluidas._RecuadroVisible = false;
            this.mantegrid_empresasexcluidas._Tactil = false;
            this.mantegrid_empresasexcluidas._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
            this.mantegrid_empresasexcluidas.Location = new System.Drawing.Point(24, 361);
            this.mantegrid_empresasexcluidas.Name = "mantegrid_empresasexcluidas";
            this.mantegrid_empresasexcluidas.Size = new System.Drawing.Size(700, 137);
            this.mantegrid_empresasexcluidas.TabIndex = 20;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(29, 335);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(333, 23);
            this.ewlabel2.TabIndex = 19;
            this.ewlabel2.Text = "Empresas que no se enviarán a las sucursales:";
            // 
            // ewPanelConfiguracionCentral
            // 
            // 
            // ewPanelConfiguracionCentral._Panel
            // 
            this.ewPanelConfiguracionCentral._Panel.Location = new System.Drawing.Point(-9, 0);
            this.ewPanelConfiguracionCentral._Panel.Name = "_Panel";
            this.ewPanelConfiguracionCentral._Panel.Size = new System.Drawing.Size(209, 43);
            this.ewPanelConfiguracionCentral._Panel.TabIndex = 1;
            this.ewPanelConfiguracionCentral._Titulo = "Configuración de la central";
            this.ewPanelConfiguracionCentral.AllowDrop = true;
            this.ewPanelConfiguracionCentral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelConfiguracionCentral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelConfiguracionCentral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelConfiguracionCentral.Location = new System.Drawing.Point(24, 64);
            this.ewPanelConfiguracionCentral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelConfiguracionCentral.Name = "ewPanelConfiguracionCentral";
            this.ewPanelConfiguracionCentral.Size = new System.Drawing.Size(700, 27);
            this.ewPanelConfiguracionCentral.TabIndex = 15;
            // 
            // ewPanelConfiguracionEnvio
            // 
            // 
            // ewPanelConfiguracionEnvio._Panel
            // 
            this.ewPanelConfiguracionEnvio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelConfiguracionEnvio._Panel.Name = "_Panel";
            this.ewPanelConfiguracionEnvio._Panel.Size = new System.Drawing.Size(200, 39);
            this.ewPanelConfiguracionEnvio._Panel.TabIndex = 1;
            this.ewPanelConfiguracionEnvio._Titulo = "Configuración envío a sucursales";
            this.ewPanelConfiguracionEnvio.AllowDrop = true;
            this.ewPanelConfiguracionEnvio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelConfiguracionEnvio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelConfiguracionEnvio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelConfiguracionEnvio.Location = new System.Drawing.Point(24, 212);
            this.ewPanelConfiguracionEnvio.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelConfiguracionEnvio.Name = "ewPanelConfiguracionEnvio";
            this.ewPanelConfiguracionEnvio.Size = new System.Drawing.Size(700, 28);
            this.ewPanelConfiguracionEnvio.TabIndex = 16;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(18, 17);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(236, 32);
            this.ewLabelConf.TabIndex = 17;
            this.ewLabelConf.Text = "Configuración grupo";
            // 
            // ewPanelEliminacionLogs
            // 
            // 
            // ewPanelEliminacionLogs._Panel
            // 
            this.ewPanelEliminacionLogs._Panel.Location = new System.Drawing.Point(-9, 0);
            this.ewPanelEliminacionLogs._Panel.Name = "_Panel";
            this.ewPanelEliminacionLogs._Panel.Size = new System.Drawing.Size(209, 43);
            this.ewPanelEliminacionLogs._Panel.TabIndex = 1;
            this.ewPanelEliminacionLogs._Titulo = "Eliminación de logs de comunicaciones";
            this.ewPanelEliminacionLogs.AllowDrop = true;
            this.ewPanelEliminacionLogs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelEliminacionLogs.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEliminacionLogs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEliminacionLogs.Location = new System.Drawing.Point(24, 136);
            this.ewPanelEliminacionLogs.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEliminacionLogs.Name = "ewPanelEliminacionLogs";
            this.ewPanelEliminacionLogs.Size = new System.Drawing.Size(700, 27);
            this.ewPanelEliminacionLogs.TabIndex = 18;
            // 
            // ewlblUltimoLog
            // 
            this.ewlblUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewlblUltimoLog.AutoSize = true;
            this.ewlblUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimoLog.Location = new System.Drawing.Point(29, 178);
            this.ewlblUltimoLog.Name = "ewlblUltimoLog";
            this.ewlblUltimoLog.Size = new System.Drawing.Size(163, 17);
            this.ewlblUltimoLog.TabIndex = 14;
            this.ewlblUltimoLog.Text = "Conservar log de último/s:";
            // 
            // ewcmbUltimoLog
            // 
            this.ewcmbUltimoLog._DescripcionError = "";
            this.ewcmbUltimoLog._DescripcionOpcional = null;
            this.ewcmbUltimoLog._EditMode = false;
            this.ewcmbUltimoLog._EsOpcionalConfigUser = false;
            this.ewcmbUltimoLog._ErrorValidation = false;
            this.ewcmbUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.NoLlegaNada;
            this.ewcmbUltimoLog._PermitirConfigUser = true;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog._UsuarioPermiteConfigUser = false;
            this.ewcmbUltimoLog.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbUltimoLog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog.FormattingEnabled = true;
            this.ewcmbUltimoLog.Location = new System.Drawing.Point(245, 175);
            this.ewcmbUltimoLog.Name = "ewcmbUltimoLog";
            this.ewcmbUltimoLog.Size = new System.Drawing.Size(109, 24);
            this.ewcmbUltimoLog.TabIndex = 15;
            // 
            // chEliminarMantes
            // 
            this.chEliminarMantes._DescripcionError = "";
            this.chEliminarMantes._DescripcionOpcional = null;
            this.chEliminarMantes._EditMode = false;
            this.chEliminarMantes._EsOpcionalConfigUser = false;
            this.chEliminarMantes._GuardarEnSettings = false;
            this.chEliminarMantes._OpcionConfiguracion = "";
            this.chEliminarMantes._PermitirConfigUser = true;
            this.chEliminarMantes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chEliminarMantes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chEliminarMantes._UsuarioPermiteConfigUser = false;
            this.chEliminarMantes.AutoSize = true;
            this.chEliminarMantes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chEliminarMantes.Location = new System.Drawing.Point(32, 278);
            this.chEliminarMantes.Name = "chEliminarMantes";
            this.chEliminarMantes.Size = new System.Drawing.Size(397, 21);
            this.chEliminarMantes.TabIndex = 17;
            this.chEliminarMantes.Text = "Enviar eliminación de datos de mantenimientos a las sucursales";
            this.chEliminarMantes.UseVisualStyleBackColor = true;
            // 
            // chEliminarDocs
            // 
            this.chEliminarDocs._DescripcionError = "";
            this.chEliminarDocs._DescripcionOpcional = null;
            this.chEliminarDocs._EditMode = false;
            this.chEliminarDocs._EsOpcionalConfigUser = false;
            this.chEliminarDocs._GuardarEnSettings = false;
            this.chEliminarDocs._OpcionConfiguracion = "";
            this.chEliminarDocs._PermitirConfigUser = true;
            this.chEliminarDocs._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chEliminarDocs._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chEliminarDocs._UsuarioPermiteConfigUser = false;
            this.chEliminarDocs.AutoSize = true;
            this.chEliminarDocs.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chEliminarDocs.Location = new System.Drawing.Point(32, 305);
            this.chEliminarDocs.Name = "chEliminarDocs";
            this.chEliminarDocs.Size = new System.Drawing.Size(321, 21);
            this.chEliminarDocs.TabIndex = 18;
            this.chEliminarDocs.Text = "Enviar eliminación de documentos a las sucursales";
            this.chEliminarDocs.UseVisualStyleBackColor = true;
            // 
            // AsistenteOfflineConfigGrupoCentral1
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chEliminarDocs);
            this.Controls.Add(this.chEliminarMantes);
            this.Controls.Add(this.ewlblUltimoLog);
            this.Controls.Add(this.ewcmbUltimoLog);
            this.Controls.Add(this.ewPanelEliminacionLogs);
            this.Controls.Add(this.chEnviarArticulos);
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.ewPanelConfiguracionEnvio);
            this.Controls.Add(this.ewPanelConfiguracionCentral);
            this.Controls.Add(this.txtSerieCentral);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.mantegrid_empresasexcluidas);
            this.Controls.Add(this.ewlabel2);
            this.Name = "AsistenteOfflineConfigGrupoCentral1";
            this.Size = new System.Drawing.Size(735, 516);
            this.ewPanelConfiguracionCentral.ResumeLayout(false);
            this.ewPanelConfiguracionEnvio.ResumeLayout(false);
            this.ewPanelEliminacionLogs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.txtbox.UserControls.txtSerie txtSerieCentral;
        private brinoria.objetos.ewcheckbox chEnviarArticulos;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.UserControls.Mantegrid mantegrid_empresasexcluidas;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelConfiguracionCentral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelConfiguracionEnvio;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEliminacionLogs;
        private brinoria.objetos.ewlabel ewlblUltimoLog;
        private brinoria.objetos.ewcombobox ewcmbUltimoLog;
        private brinoria.objetos.ewcheckbox chEliminarMantes;
        private brinoria.objetos.ewcheckbox chEliminarDocs;
    }
}
#pragma warning restore 1591
