using System;

namespace brinoria.txtbox.UserControls
{
    public class txtCaducidadDesdeHasta : txtFechaDesdeHasta
    {
        private System.ComponentModel.IContainer components;

        public txtCaducidadDesdeHasta()
        {
            InitializeComponent();
        }
        public txtCaducidadDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This is ticked after base.OnLoad, so the box stays checked when loading ends,
            // whatever the base set it to.
            ewchkboxTodos.Checked = true;
        }

		#region Codigo generado por el Diseñador de Windows Forms
		
        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ewRecuadro1
            //
            this.ewRecuadro1.Text = "Caducidad";

            //
            // _oTableLayout
            // 
            this.oPanelColapsible._TableLayout.ColumnCount = 1;
            this.oPanelColapsible._TableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.oPanelColapsible._TableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.oPanelColapsible._TableLayout.Font = new System.Drawing.Font("Arial", 9.5F);
            this.oPanelColapsible._TableLayout.Location = new System.Drawing.Point(0, 33);
            this.oPanelColapsible._TableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.oPanelColapsible._TableLayout.MinimumSize = new System.Drawing.Size(291, 33);
            this.oPanelColapsible._TableLayout.Name = "_oTableLayout";
            this.oPanelColapsible._TableLayout.RowCount = 1;
            this.oPanelColapsible._TableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.oPanelColapsible._TableLayout.Size = new System.Drawing.Size(300, 33);
            this.oPanelColapsible._TableLayout.TabIndex = 2;

            this.ewchkboxTodos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelTitulo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelDesde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelHasta.ForeColor = System.Drawing.SystemColors.ControlText;

            this._TituloFiltro = "Caducidad";
            this._VariableFiltro = "Caducidad";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtCaducidadDesdeHasta";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
