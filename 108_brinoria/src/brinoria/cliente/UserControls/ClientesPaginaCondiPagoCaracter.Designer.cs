namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoCaracter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoCaracter));
            this.ewFlowPanelTabCaracteristicas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCaracGenerales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCaracGenerales = new brinoria.objetos.ewpanel();
            this.ewchBloqVentas = new brinoria.objetos.ewcheckbox();
            this.ewchOfertas = new brinoria.objetos.ewcheckbox();
            this.ewchNoAplicImpuesto = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelArrendLocales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloArrendamLocales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelArrendamLocales = new brinoria.objetos.ewpanel();
            this.ewlblRefereCatastral = new brinoria.objetos.ewlabel();
            this.txtReferCatastral = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.ewFlowPanelTabCaracteristicas.SuspendLayout();
            this.ewFlowPanelCaracGenerales.SuspendLayout();
            this.ewPanelTituloGenerales.SuspendLayout();
            this.ewpanelCaracGenerales.SuspendLayout();
            this.ewFlowPanelArrendLocales.SuspendLayout();
            this.ewPanelTituloArrendamLocales.SuspendLayout();
            this.ewpanelArrendamLocales.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelTabCaracteristicas
            // 
            this.ewFlowPanelTabCaracteristicas.AutoSize = true;
            this.ewFlowPanelTabCaracteristicas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTabCaracteristicas.Controls.Add(this.ewFlowPanelCaracGenerales);
            this.ewFlowPanelTabCaracteristicas.Controls.Add(this.ewFlowPanelArrendLocales);
            this.ewFlowPanelTabCaracteristicas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTabCaracteristicas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTabCaracteristicas.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelTabCaracteristicas.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelTabCaracteristicas.Name = "ewFlowPanelTabCaracteristicas";
            this.ewFlowPanelTabCaracteristicas.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelTabCaracteristicas.Size = new System.Drawing.Size(895, 589);
            this.ewFlowPanelTabCaracteristicas.TabIndex = 23;
            // 
            // ewFlowPanelCaracGenerales
            // 
            this.ewFlowPanelCaracGenerales.AutoSize = true;
            this.ewFlowPanelCaracGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCaracGenerales.Controls.Add(this.ewPanelTituloGenerales);
            this.ewFlowPanelCaracGenerales.Controls.Add(this.ewpanelCaracGenerales);
            this.ewFlowPanelCaracGenerales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCaracGenerales.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCaracGenerales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewFlowPanelCaracGenerales.Name = "ewFlowPanelCaracGenerales";
            this.ewFlowPanelCaracGenerales.Size = new System.Drawing.Size(897, 63);
            this.ewFlowPanelCaracGenerales.TabIndex = 0;
            // 
            // ewPanelTituloGenerales
            // 
            // 
            // ewPanelTituloGenerales._Panel
            // 
            this.ewPanelTituloGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGenerales._Panel.Name = "_Panel";
            this.ewPanelTituloGenerales._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloGenerales._Panel.TabIndex = 1;
            this.ewPanelTituloGenerales._Titulo = "Generales";
            this.ewPanelTituloGenerales.AllowDrop = true;
            this.ewPanelTituloGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGenerales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGenerales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelTituloGenerales.Name = "ewPanelTituloGenerales";
            this.ewPanelTituloGenerales.Size = new System.Drawing.Size(897, 25);
            this.ewPanelTituloGenerales.TabIndex = 19;
            this.ewPanelTituloGenerales.TabStop = false;
            // 
            // ewpanelCaracGenerales
            // 
            this.ewpanelCaracGenerales.AutoSize = true;
            this.ewpanelCaracGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCaracGenerales.Controls.Add(this.ewchBloqVentas);
            this.ewpanelCaracGenerales.Controls.Add(this.ewchOfertas);
            this.ewpanelCaracGenerales.Controls.Add(this.ewchNoAplicImpuesto);
            this.ewpanelCaracGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCaracGenerales.Location = new System.Drawing.Point(3, 30);
            this.ewpanelCaracGenerales.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelCaracGenerales.Name = "ewpanelCaracGenerales";
            this.ewpanelCaracGenerales.Size = new System.Drawing.Size(485, 30);
            this.ewpanelCaracGenerales.TabIndex = 2;
            // 
            // ewchBloqVentas
            // 
            this.ewchBloqVentas._DescripcionError = "";
            this.ewchBloqVentas._DescripcionOpcional = null;
            this.ewchBloqVentas._EditMode = false;
            this.ewchBloqVentas._EsOpcionalConfigUser = false;
            this.ewchBloqVentas._GuardarEnSettings = false;
            this.ewchBloqVentas._OpcionConfiguracion = "";
            this.ewchBloqVentas._PermitirConfigUser = true;
            this.ewchBloqVentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchBloqVentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchBloqVentas._UsuarioPermiteConfigUser = false;
            this.ewchBloqVentas.AutoSize = true;
            this.ewchBloqVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchBloqVentas.Location = new System.Drawing.Point(3, 6);
            this.ewchBloqVentas.Name = "ewchBloqVentas";
            this.ewchBloqVentas.Size = new System.Drawing.Size(120, 21);
            this.ewchBloqVentas.TabIndex = 0;
            this.ewchBloqVentas.Text = "Bloquear ventas";
            this.ewchBloqVentas.UseVisualStyleBackColor = true;
            // 
            // ewchOfertas
            // 
            this.ewchOfertas._DescripcionError = "";
            this.ewchOfertas._DescripcionOpcional = null;
            this.ewchOfertas._EditMode = false;
            this.ewchOfertas._EsOpcionalConfigUser = false;
            this.ewchOfertas._GuardarEnSettings = false;
            this.ewchOfertas._OpcionConfiguracion = "";
            this.ewchOfertas._PermitirConfigUser = true;
            this.ewchOfertas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchOfertas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchOfertas._UsuarioPermiteConfigUser = false;
            this.ewchOfertas.AutoSize = true;
            this.ewchOfertas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchOfertas.Location = new System.Drawing.Point(165, 6);
            this.ewchOfertas.Name = "ewchOfertas";
            this.ewchOfertas.Size = new System.Drawing.Size(112, 21);
            this.ewchOfertas.TabIndex = 1;
            this.ewchOfertas.Text = "Aplicar ofertas";
            this.ewchOfertas.UseVisualStyleBackColor = true;
            // 
            // ewchNoAplicImpuesto
            // 
            this.ewchNoAplicImpuesto._DescripcionError = "";
            this.ewchNoAplicImpuesto._DescripcionOpcional = null;
            this.ewchNoAplicImpuesto._EditMode = false;
            this.ewchNoAplicImpuesto._EsOpcionalConfigUser = false;
            this.ewchNoAplicImpuesto._GuardarEnSettings = false;
            this.ewchNoAplicImpuesto._OpcionConfiguracion = "";
            this.ewchNoAplicImpuesto._PermitirConfigUser = true;
            this.ewchNoAplicImpuesto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchNoAplicImpuesto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchNoAplicImpuesto._UsuarioPermiteConfigUser = false;
            this.ewchNoAplicImpuesto.AutoSize = true;
            this.ewchNoAplicImpuesto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchNoAplicImpuesto.Location = new System.Drawing.Point(319, 6);
            this.ewchNoAplicImpuesto.Name = "ewchNoAplicImpuesto";
            this.ewchNoAplicImpuesto.Size = new System.Drawing.Size(163, 21);
            this.ewchNoAplicImpuesto.TabIndex = 2;
            this.ewchNoAplicImpuesto.Text = "No aplicar punto verde";
            this.ewchNoAplicImpuesto.UseVisualStyleBackColor = true;
            // 
            // ewFlowPanelArrendLocales
            // 
            this.ewFlowPanelArrendLocales.AutoSize = true;
            this.ewFlowPanelArrendLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewPanelTituloArrendamLocales);
            this.ewFlowPanelArrendLocales.Controls.Add(this.ewpanelArrendamLocales);
            this.ewFlowPanelArrendLocales.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelArrendLocales.Location = new System.Drawing.Point(3, 69);
            this.ewFlowPanelArrendLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewFlowPanelArrendLocales.Name = "ewFlowPanelArrendLocales";
            this.ewFlowPanelArrendLocales.Size = new System.Drawing.Size(897, 63);
            this.ewFlowPanelArrendLocales.TabIndex = 1;
            // 
            // ewPanelTituloArrendamLocales
            // 
            // 
            // ewPanelTituloArrendamLocales._Panel
            // 
            this.ewPanelTituloArrendamLocales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales._Panel.Name = "_Panel";
            this.ewPanelTituloArrendamLocales._Panel.Size = new System.Drawing.Size(200, 128);
            this.ewPanelTituloArrendamLocales._Panel.TabIndex = 1;
            this.ewPanelTituloArrendamLocales._Titulo = "Arrendamiento locales de negocio";
            this.ewPanelTituloArrendamLocales.AllowDrop = true;
            this.ewPanelTituloArrendamLocales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloArrendamLocales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArrendamLocales.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewPanelTituloArrendamLocales.Name = "ewPanelTituloArrendamLocales";
            this.ewPanelTituloArrendamLocales.Size = new System.Drawing.Size(897, 25);
            this.ewPanelTituloArrendamLocales.TabIndex = 19;
            this.ewPanelTituloArrendamLocales.TabStop = false;
            // 
            // ewpanelArrendamLocales
            // 
            this.ewpanelArrendamLocales.AutoSize = true;
            this.ewpanelArrendamLocales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelArrendamLocales.Controls.Add(this.ewlblRefereCatastral);
            this.ewpanelArrendamLocales.Controls.Add(this.txtReferCatastral);
            this.ewpanelArrendamLocales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelArrendamLocales.Location = new System.Drawing.Point(3, 30);
            this.ewpanelArrendamLocales.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelArrendamLocales.Name = "ewpanelArrendamLocales";
            this.ewpanelArrendamLocales.Size = new System.Drawing.Size(659, 30);
            this.ewpanelArrendamLocales.TabIndex = 1;
            // 
            // ewlblRefereCatastral
            // 
            this.ewlblRefereCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRefereCatastral.AutoSize = true;
            this.ewlblRefereCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRefereCatastral.Location = new System.Drawing.Point(8, 6);
            this.ewlblRefereCatastral.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblRefereCatastral.Name = "ewlblRefereCatastral";
            this.ewlblRefereCatastral.Size = new System.Drawing.Size(125, 17);
            this.ewlblRefereCatastral.TabIndex = 3;
            this.ewlblRefereCatastral.Text = "Referencia catastral:";
            // 
            // txtReferCatastral
            // 
            this.txtReferCatastral._Alto_Despleg_Combo = 106;
            this.txtReferCatastral._Ancho_Despleg_Combo = 197;
            this.txtReferCatastral._AnchoCombo = 0;
            this.txtReferCatastral._Autoload_Mante_FirstValue = false;
            this.txtReferCatastral._CaracterAncho = 'X';
            this.txtReferCatastral._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtReferCatastral._ColumnasMultiLine")));
            this.txtReferCatastral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferCatastral._CrearManteSiCodigoNoExiste = true;
            this.txtReferCatastral._DescripcionError = "";
            this.txtReferCatastral._DescripcionOpcional = null;
            this.txtReferCatastral._EditMode = false;
            this.txtReferCatastral._EsOpcionalConfigUser = false;
            this.txtReferCatastral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferCatastral._ListaTodosCodigos")));
            this.txtReferCatastral._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferCatastral._Mostrar_Mensaje = true;
            this.txtReferCatastral._PermitirConfigUser = true;
            this.txtReferCatastral._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferCatastral._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferCatastral._UsuarioPermiteConfigUser = false;
            this.txtReferCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferCatastral.Location = new System.Drawing.Point(137, 3);
            this.txtReferCatastral.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferCatastral.Name = "txtReferCatastral";
            this.txtReferCatastral.Size = new System.Drawing.Size(520, 25);
            this.txtReferCatastral.TabIndex = 4;
            // 
            // ClientesPaginaCondiPagoCaracter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelTabCaracteristicas);
            this.Name = "ClientesPaginaCondiPagoCaracter";
            this.Size = new System.Drawing.Size(895, 589);
            this.ewFlowPanelTabCaracteristicas.ResumeLayout(false);
            this.ewFlowPanelTabCaracteristicas.PerformLayout();
            this.ewFlowPanelCaracGenerales.ResumeLayout(false);
            this.ewFlowPanelCaracGenerales.PerformLayout();
            this.ewPanelTituloGenerales.ResumeLayout(false);
            this.ewpanelCaracGenerales.ResumeLayout(false);
            this.ewpanelCaracGenerales.PerformLayout();
            this.ewFlowPanelArrendLocales.ResumeLayout(false);
            this.ewFlowPanelArrendLocales.PerformLayout();
            this.ewPanelTituloArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTabCaracteristicas;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCaracGenerales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGenerales;
        private brinoria.objetos.ewcheckbox ewchOfertas;
        private brinoria.objetos.ewpanel ewpanelCaracGenerales;
        private brinoria.objetos.ewcheckbox ewchBloqVentas;
        private brinoria.objetos.ewcheckbox ewchNoAplicImpuesto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelArrendLocales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloArrendamLocales;
        private brinoria.objetos.ewpanel ewpanelArrendamLocales;
        private brinoria.objetos.ewlabel ewlblRefereCatastral;
        private txtbox.UserControls.txtReferenciaCatastral txtReferCatastral;
    }
}
