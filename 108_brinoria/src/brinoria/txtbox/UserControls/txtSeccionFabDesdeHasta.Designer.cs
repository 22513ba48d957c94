namespace brinoria.txtbox.UserControls
{
    partial class txtSeccionFabDesdeHasta
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _oFiltroDesde
            // 
            this._oFiltroDesde._CrearManteSiCodigoNoExiste = false;
            // 
            // _oFiltroHasta
            // 
            this._oFiltroHasta._CrearManteSiCodigoNoExiste = false;
            // 
            // btBrowserLista
            // 
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(240,240,240);
            this.btBrowserLista.FlatAppearance.BorderSize = 0;

            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Text = "Seccion";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88,192,163);
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0,130,0);
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;

            // 
            // _DescripcionFiltroReport
            // 
            this._DescripcionFiltroReport = "Seccion";
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Seccion";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Seccion";
            // 
            // txtSeccionDesdeHasta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtSeccionDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
