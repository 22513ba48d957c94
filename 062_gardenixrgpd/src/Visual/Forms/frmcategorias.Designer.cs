using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.rgpd.Visual.Forms
{
	public class frmcategorias : FormMante
	{
		private System.ComponentModel.IContainer components;

		public frmcategorias()
		{
			InitializeComponent();
		}

		#region CÓDIGO GENERADO POR EL DISEÑADOR DE  WINDOWS FORM

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // _btBrowser
            //
            ((brinoria.objetos.EstilosBase)((brinoria.objetos.ewbutton)this._btBrowser)._PropiedadesDeEstilos)._AplicarEstilos = false;
            ((System.Windows.Forms.ButtonBase)this._btBrowser).FlatAppearance.BorderSize = 0;
            //
            // ewtextboxNombre
            //
            ((System.Windows.Forms.Control)this.ewtextboxNombre).Size = new System.Drawing.Size(371, 24);
            //
            // ewtcCodigoNombre
            //
            ((System.Windows.Forms.Control)this.ewtcCodigoNombre).Size = new System.Drawing.Size(578, 120);
            //
            // tabPageCodigoNombre
            //
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(570, 91);
            //
            // ewtcPaginas
            //
            ((System.Windows.Forms.Control)this.ewtcPaginas).Size = new System.Drawing.Size(578, 207);
            //
            // tpGeneral
            //
            this.tpGeneral.Size = new System.Drawing.Size(570, 178);
            //
            // _oToolStripContainer
            //
            ((System.Windows.Forms.ToolStripContainer)this._oToolStripContainer).ContentPanel.Size = new System.Drawing.Size(578, 231);
            ((System.Windows.Forms.Control)this._oToolStripContainer).Size = new System.Drawing.Size(578, 231);
            //
            // ewPanelTituloLineaDetalles._Panel
            //
            ((System.Windows.Forms.Control)this.ewPanelTituloLineaDetalles._Panel).Size = new System.Drawing.Size(554, 20);
            //
            // ewPanelTituloLineaDetalles
            //
            ((System.Windows.Forms.Control)this.ewPanelTituloLineaDetalles).Size = new System.Drawing.Size(554, 20);
            //
            // ewLinea1
            //
            this.ewLinea1.Location = new System.Drawing.Point(0, 59);
            this.ewLinea1.Size = new System.Drawing.Size(558, 10);
            //
            // frmcategorias
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 264);
            this.Name = "frmcategorias";
            this.Text = "Mantenimiento de categoria";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this._Relleno = '0';
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
	}
}
