namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineGeneralCentral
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigOfflineGeneralCentral));
            this.ewPanelTituloConfigCentral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblSerieDoc = new brinoria.objetos.ewlabel();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlblUltimoLog = new brinoria.objetos.ewlabel();
            this.ewcmbUltimoLog = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloConfigCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloConfigCentral
            // 
            this.ewPanelTituloConfigCentral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral._Panel.Name = "_Panel";
            this.ewPanelTituloConfigCentral._Panel.Size = new System.Drawing.Size(909, 177);
            this.ewPanelTituloConfigCentral._Panel.TabIndex = 1;
            this.ewPanelTituloConfigCentral._Titulo = "Configuración de la central";
            this.ewPanelTituloConfigCentral.AllowDrop = true;
            this.ewPanelTituloConfigCentral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConfigCentral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfigCentral.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloConfigCentral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfigCentral.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ewPanelTituloConfigCentral.Name = "ewPanelTituloConfigCentral";
            this.ewPanelTituloConfigCentral.Size = new System.Drawing.Size(1128, 39);
            this.ewPanelTituloConfigCentral.TabIndex = 6;
            // 
            // lblSerieDoc
            // 
            this.lblSerieDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Todos;
            this.lblSerieDoc.AutoSize = true;
            this.lblSerieDoc.Enabled = false;
            this.lblSerieDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerieDoc.Location = new System.Drawing.Point(24, 42);
            this.lblSerieDoc.Name = "lblSerieDoc";
            this.lblSerieDoc.Size = new System.Drawing.Size(208, 17);
            this.lblSerieDoc.TabIndex = 20;
            this.lblSerieDoc.Text = "Serie de documentos de la central";
            // 
            // txtSerie
            // 
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._AnchoCombo = 0;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._CrearManteSiCodigoNoExiste = true;
            this.txtSerie._DescripcionError = "";
            this.txtSerie._DescripcionOpcional = null;
            this.txtSerie._EditMode = false;
            this.txtSerie._EsOpcionalConfigUser = false;
            this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
            this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._PermitirConfigUser = true;
            this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerie._UsuarioPermiteConfigUser = false;
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new System.Drawing.Point(240, 39);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(330, 25);
            this.txtSerie.TabIndex = 21;
            // 
            // ewlblUltimoLog
            // 
            this.ewlblUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.Todos;
            this.ewlblUltimoLog.AutoSize = true;
            this.ewlblUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimoLog.Location = new System.Drawing.Point(24, 79);
            this.ewlblUltimoLog.Name = "ewlblUltimoLog";
            this.ewlblUltimoLog.Size = new System.Drawing.Size(163, 17);
            this.ewlblUltimoLog.TabIndex = 31;
            this.ewlblUltimoLog.Text = "Conservar log de último/s:";
            // 
            // ewcmbUltimoLog
            // 
            this.ewcmbUltimoLog._DescripcionError = "";
            this.ewcmbUltimoLog._DescripcionOpcional = null;
            this.ewcmbUltimoLog._EditMode = false;
            this.ewcmbUltimoLog._ErrorValidation = false;
            this.ewcmbUltimoLog._EsOpcionalConfigUser = false;
            this.ewcmbUltimoLog._Localizacion = brinoria.interficies.LocalizacionOpcion.Todos;
            this.ewcmbUltimoLog._PermitirConfigUser = true;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog._UsuarioPermiteConfigUser = false;
            this.ewcmbUltimoLog.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbUltimoLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbUltimoLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbUltimoLog.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbUltimoLog.FormattingEnabled = true;
            this.ewcmbUltimoLog.Location = new System.Drawing.Point(240, 76);
            this.ewcmbUltimoLog.Name = "ewcmbUltimoLog";
            this.ewcmbUltimoLog.Size = new System.Drawing.Size(109, 24);
            this.ewcmbUltimoLog.TabIndex = 32;
            // 
            // ConfigOfflineGeneralCentral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.lblSerieDoc);
            this.Controls.Add(this.ewlblUltimoLog);
            this.Controls.Add(this.ewcmbUltimoLog);
            this.Controls.Add(this.ewPanelTituloConfigCentral);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineGeneralCentral";
            this.Size = new System.Drawing.Size(1127, 292);
            this.Load += new System.EventHandler(this.ConfigOfflineGeneralCentral_Load);
            this.ewPanelTituloConfigCentral.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public brinoria.objetos.ewcheckbox ewcheckbox1;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfigCentral;
        private brinoria.objetos.ewlabel lblSerieDoc;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private brinoria.objetos.ewlabel ewlblUltimoLog;
        private brinoria.objetos.ewcombobox ewcmbUltimoLog;
    }
}
