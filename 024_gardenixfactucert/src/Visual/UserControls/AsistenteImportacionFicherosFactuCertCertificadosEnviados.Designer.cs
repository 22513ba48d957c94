using brinoria.txtbox.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    partial class AsistenteImportacionFicherosFactuCertCertificadosEnviados
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteImportacionFicherosFactuCertCertificadosEnviados));
            this.ewPanelTituloFacturas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chkFacturas = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanelFacturas = new brinoria.objetos.ewpanel();
            this.txtSerieCertRectiTercerosEnv = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtSerieCertTercerosEnv = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtplDocCertif = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloFacturas.SuspendLayout();
            this.ewpanelFacturas.SuspendLayout();
            this.ewtplDocCertif.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloFacturas._Panel
            // 
            this.ewPanelTituloFacturas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturas._Panel.Name = "_Panel";
            this.ewPanelTituloFacturas._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloFacturas._Panel.TabIndex = 1;
            this.ewPanelTituloFacturas._Titulo = "Importación de asientos de documentos certificados ya presentados en modelo 140/2" +
    "40";
            this.ewPanelTituloFacturas.AllowDrop = true;
            this.ewPanelTituloFacturas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacturas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFacturas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacturas.Name = "ewPanelTituloFacturas";
            this.ewPanelTituloFacturas.Size = new System.Drawing.Size(705, 28);
            this.ewPanelTituloFacturas.TabIndex = 18;
            // 
            // chkFacturas
            // 
            this.chkFacturas._DescripcionError = "";
            this.chkFacturas._DescripcionOpcional = null;
            this.chkFacturas._EditMode = false;
            this.chkFacturas._EsOpcionalConfigUser = false;
            this.chkFacturas._GuardarEnSettings = false;
            this.chkFacturas._OpcionConfiguracion = "";
            this.chkFacturas._PermitirConfigUser = false;
            this.chkFacturas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkFacturas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkFacturas._UsuarioPermiteConfigUser = false;
            this.chkFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkFacturas.Location = new System.Drawing.Point(9, 10);
            this.chkFacturas.Margin = new System.Windows.Forms.Padding(9, 10, 3, 3);
            this.chkFacturas.Name = "chkFacturas";
            this.chkFacturas.Size = new System.Drawing.Size(490, 21);
            this.chkFacturas.TabIndex = 0;
            this.chkFacturas.Text = "Importar documentos certificados con series certificadas por terceros enviada";
            this.chkFacturas.UseVisualStyleBackColor = true;
            this.chkFacturas.CheckedChanged += new System.EventHandler(this.chkFacturas_CheckedChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlabel1.Location = new System.Drawing.Point(8, 34);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(697, 38);
            this.ewlabel1.TabIndex = 20;
            this.ewlabel1.Text = "Seleccione las series de documentos de tipo Certificada por terceros enviada que " +
    "se usarán para asignar número de factura interno en los asientos de facturas cer" +
    "tificadas que se importen:";
            // 
            // ewpanelFacturas
            // 
            this.ewpanelFacturas.Controls.Add(this.txtSerieCertRectiTercerosEnv);
            this.ewpanelFacturas.Controls.Add(this.ewlabel5);
            this.ewpanelFacturas.Controls.Add(this.ewlabel4);
            this.ewpanelFacturas.Controls.Add(this.txtSerieCertTercerosEnv);
            this.ewpanelFacturas.Controls.Add(this.ewPanelTituloFacturas);
            this.ewpanelFacturas.Controls.Add(this.ewlabel1);
            this.ewpanelFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFacturas.Location = new System.Drawing.Point(5, 48);
            this.ewpanelFacturas.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.ewpanelFacturas.Name = "ewpanelFacturas";
            this.ewpanelFacturas.Size = new System.Drawing.Size(812, 170);
            this.ewpanelFacturas.TabIndex = 23;
            // 
            // txtSerieCertRectiTercerosEnv
            // 
            this.txtSerieCertRectiTercerosEnv._Alto_Despleg_Combo = 106;
            this.txtSerieCertRectiTercerosEnv._Ancho_Despleg_Combo = 197;
            this.txtSerieCertRectiTercerosEnv._AnchoCombo = 0;
            this.txtSerieCertRectiTercerosEnv._Autoload_Mante_FirstValue = false;
            this.txtSerieCertRectiTercerosEnv._CaracterAncho = ' ';
            this.txtSerieCertRectiTercerosEnv._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieCertRectiTercerosNoEnv._ColumnasMultiLine")));
            this.txtSerieCertRectiTercerosEnv._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertRectiTercerosEnv._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertRectiTercerosEnv._DesactivarRespuestasAutomaticas = false;
            this.txtSerieCertRectiTercerosEnv._DescripcionError = "";
            this.txtSerieCertRectiTercerosEnv._DescripcionOpcional = null;
            this.txtSerieCertRectiTercerosEnv._EditMode = false;
            this.txtSerieCertRectiTercerosEnv._EsOpcionalConfigUser = false;
            this.txtSerieCertRectiTercerosEnv._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosEnv._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertRectiTercerosNoEnv._ListaTodosCodigos")));
            this.txtSerieCertRectiTercerosEnv._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertRectiTercerosEnv._Mostrar_Mensaje = true;
            this.txtSerieCertRectiTercerosEnv._PermitirConfigUser = true;
            this.txtSerieCertRectiTercerosEnv._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertRectiTercerosEnv._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertRectiTercerosEnv._UsuarioPermiteConfigUser = false;
            this.txtSerieCertRectiTercerosEnv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertRectiTercerosEnv.Location = new System.Drawing.Point(196, 119);
            this.txtSerieCertRectiTercerosEnv.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertRectiTercerosEnv.Name = "txtSerieCertRectiTercerosNoEnv";
            this.txtSerieCertRectiTercerosEnv.Size = new System.Drawing.Size(509, 25);
            this.txtSerieCertRectiTercerosEnv.TabIndex = 2;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(25, 123);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(165, 17);
            this.ewlabel5.TabIndex = 25;
            this.ewlabel5.Text = "Serie facturas rectificativas:";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(25, 84);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(148, 17);
            this.ewlabel4.TabIndex = 24;
            this.ewlabel4.Text = "Serie facturas normales:";
            // 
            // txtSerieCertTercerosEnv
            // 
            this.txtSerieCertTercerosEnv._Alto_Despleg_Combo = 106;
            this.txtSerieCertTercerosEnv._Ancho_Despleg_Combo = 197;
            this.txtSerieCertTercerosEnv._AnchoCombo = 0;
            this.txtSerieCertTercerosEnv._Autoload_Mante_FirstValue = false;
            this.txtSerieCertTercerosEnv._CaracterAncho = ' ';
            this.txtSerieCertTercerosEnv._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieCertTercerosNoEnv._ColumnasMultiLine")));
            this.txtSerieCertTercerosEnv._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieCertTercerosEnv._CrearManteSiCodigoNoExiste = true;
            this.txtSerieCertTercerosEnv._DesactivarRespuestasAutomaticas = false;
            this.txtSerieCertTercerosEnv._DescripcionError = "";
            this.txtSerieCertTercerosEnv._DescripcionOpcional = null;
            this.txtSerieCertTercerosEnv._EditMode = false;
            this.txtSerieCertTercerosEnv._EsOpcionalConfigUser = false;
            this.txtSerieCertTercerosEnv._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosEnv._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieCertTercerosNoEnv._ListaTodosCodigos")));
            this.txtSerieCertTercerosEnv._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieCertTercerosEnv._Mostrar_Mensaje = true;
            this.txtSerieCertTercerosEnv._PermitirConfigUser = true;
            this.txtSerieCertTercerosEnv._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieCertTercerosEnv._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieCertTercerosEnv._UsuarioPermiteConfigUser = false;
            this.txtSerieCertTercerosEnv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieCertTercerosEnv.Location = new System.Drawing.Point(196, 82);
            this.txtSerieCertTercerosEnv.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieCertTercerosEnv.Name = "txtSerieCertTercerosNoEnv";
            this.txtSerieCertTercerosEnv.Size = new System.Drawing.Size(520, 25);
            this.txtSerieCertTercerosEnv.TabIndex = 1;
            // 
            // ewtplDocCertif
            // 
            this.ewtplDocCertif.ColumnCount = 1;
            this.ewtplDocCertif.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtplDocCertif.Controls.Add(this.chkFacturas, 0, 0);
            this.ewtplDocCertif.Controls.Add(this.ewpanelFacturas, 0, 1);
            this.ewtplDocCertif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtplDocCertif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtplDocCertif.Location = new System.Drawing.Point(0, 0);
            this.ewtplDocCertif.Name = "ewtplDocCertif";
            this.ewtplDocCertif.RowCount = 2;
            this.ewtplDocCertif.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.ewtplDocCertif.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtplDocCertif.Size = new System.Drawing.Size(820, 695);
            this.ewtplDocCertif.TabIndex = 28;
            // 
            // AsistenteImportacionFicherosFactuCertCertificadosEnviados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtplDocCertif);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteImportacionFicherosFactuCertCertificadosEnviados";
            this.Size = new System.Drawing.Size(820, 695);
            this.ewPanelTituloFacturas.ResumeLayout(false);
            this.ewpanelFacturas.ResumeLayout(false);
            this.ewpanelFacturas.PerformLayout();
            this.ewtplDocCertif.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFacturas;
        private brinoria.objetos.ewcheckbox chkFacturas;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewpanelFacturas;
        private brinoria.objetos.ewlabel ewlabel4;
        private txtSerie txtSerieCertTercerosEnv;
        private txtSerie txtSerieCertRectiTercerosEnv;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewtablelayoutpanel ewtplDocCertif;
    }
}
