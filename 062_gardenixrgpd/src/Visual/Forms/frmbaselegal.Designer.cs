// Written from its caller, after frmorigen.Designer.cs (see frmbaselegal.cs).
using brinoria.objetos;
namespace gardenix.rgpd.Visual.Forms
{
    partial class frmbaselegal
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelObserva = new brinoria.objetos.ewlabel();
            this.ewtextboxObserva = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre.Size = new System.Drawing.Size(371, 24);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(578, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(570, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Size = new System.Drawing.Size(578, 207);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtextboxObserva);
            this.tpGeneral.Controls.Add(this.ewlabelObserva);
            this.tpGeneral.Size = new System.Drawing.Size(570, 178);
            // 
            // ewlabelObserva
            // 
            this.ewlabelObserva.AutoSize = true;
            this.ewlabelObserva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelObserva.Location = new System.Drawing.Point(12, 13);
            this.ewlabelObserva.Name = "ewlabelObserva";
            this.ewlabelObserva.Size = new System.Drawing.Size(97, 16);
            this.ewlabelObserva.TabIndex = 0;
            this.ewlabelObserva.Text = "Observaciones:";
            // 
            // ewtextboxObserva
            // 
            this.ewtextboxObserva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxObserva.Location = new System.Drawing.Point(15, 35);
            this.ewtextboxObserva.Multiline = true;
            this.ewtextboxObserva.Name = "ewtextboxObserva";
            this.ewtextboxObserva.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxObserva.Size = new System.Drawing.Size(540, 130);
            this.ewtextboxObserva.TabIndex = 1;
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(578, 231);
            this._oToolStripContainer.Size = new System.Drawing.Size(578, 231);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(554, 20);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(554, 20);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Location = new System.Drawing.Point(0, 59);
            this.ewLinea1.Size = new System.Drawing.Size(558, 10);
            // 
            // frmbaselegal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 264);
            this.Name = "frmbaselegal";
            this.Text = "Mantenimiento de base legal";

            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this._Relleno = '0';
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelObserva;
        private brinoria.objetos.ewtextbox ewtextboxObserva;
    }
}
