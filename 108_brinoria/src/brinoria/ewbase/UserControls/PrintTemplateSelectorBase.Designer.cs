namespace brinoria.ewbase.UserControls
{
    partial class PrintTemplateSelectorBase
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.ewbase.UserControls.PrintTemplateSelectorBase));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewToolTip1 = new brinoria.objetos.ewToolTip();
            this.txtReportSelector1 = new global::brinoria.ewbase.UserControls.txtReportSelector();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(7, 3);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(51, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Idioma:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(7, 53);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(55, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Plantilla:";
            // 
            // ewToolTip1
            // 
            this.ewToolTip1.AutoPopDelay = 50000;
            this.ewToolTip1.InitialDelay = 500;
            this.ewToolTip1.ReshowDelay = 100;
            // 
            // txtReportSelector1
            // 
            this.txtReportSelector1._Codigo = "";
            this.txtReportSelector1._MostrarMante = true;
            this.txtReportSelector1._ReportTemplates = null;
            this.txtReportSelector1._TipoReport = 0;
            this.txtReportSelector1._ValorVacio = false;
            this.txtReportSelector1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportSelector1.AutoSize = true;
            this.txtReportSelector1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReportSelector1.Location = new System.Drawing.Point(7, 75);
            this.txtReportSelector1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtReportSelector1.Name = "txtReportSelector1";
            this.txtReportSelector1.Size = new System.Drawing.Size(117, 30);
            this.txtReportSelector1.TabIndex = 1;
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 197;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._EditMode = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtIdioma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(7, 24);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(102, 25);
            this.txtIdioma.TabIndex = 0;
            this.txtIdioma._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtIdioma__Codigo_Cambiado);
            // 
            // PrintTemplateSelectorBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.txtReportSelector1);
            this.Controls.Add(this.txtIdioma);
            this.Name = "PrintTemplateSelectorBase";
            this.Size = new System.Drawing.Size(135, 114);
            this.Load += new System.EventHandler(this.PrintTemplateSelector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private txtReportSelector txtReportSelector1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewToolTip ewToolTip1;
    }
}
