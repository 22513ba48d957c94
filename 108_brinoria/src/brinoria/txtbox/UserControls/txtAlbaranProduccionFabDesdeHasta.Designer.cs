namespace brinoria.txtbox.UserControls
{
    partial class txtAlbaranProduccionFabDesdeHasta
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
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowserLista._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowserLista.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Text = "AlbaranProduccionFab";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkboxTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // txtAlbaranProduccionFabDesdeHasta
            // 
            this._DescripcionFiltroReport = "AlbaranProduccionFab";
            this._TituloFiltro = "AlbaranProduccionFab";
            this._VariableFiltro = "AlbaranProduccion";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtAlbaranProduccionFabDesdeHasta";
            this.ResumeLayout(false);
        }
    }
}
