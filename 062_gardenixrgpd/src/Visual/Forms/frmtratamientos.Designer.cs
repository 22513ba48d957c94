// Written from its caller, after frmorigen.Designer.cs (see frmtratamientos.cs).
using brinoria.objetos;
namespace gardenix.rgpd.Visual.Forms
{
    partial class frmtratamientos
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
            this.ewlabelOrigen = new brinoria.objetos.ewlabel();
            this.txtorigenOrigen = new gardenix.rgpd.Visual.UserControls.txtorigen();
            this.ewlabelPlazo = new brinoria.objetos.ewlabel();
            this.ewnumericupdownPlazo = new brinoria.objetos.ewnumericupdown();
            this.ewlabelDetalle = new brinoria.objetos.ewlabel();
            this.ewtextboxDetalle = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPlazo)).BeginInit();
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
            this.tpGeneral.Controls.Add(this.ewtextboxDetalle);
            this.tpGeneral.Controls.Add(this.ewlabelDetalle);
            this.tpGeneral.Controls.Add(this.ewnumericupdownPlazo);
            this.tpGeneral.Controls.Add(this.ewlabelPlazo);
            this.tpGeneral.Controls.Add(this.txtorigenOrigen);
            this.tpGeneral.Controls.Add(this.ewlabelOrigen);
            this.tpGeneral.Size = new System.Drawing.Size(570, 178);
            // 
            // ewlabelOrigen
            // 
            this.ewlabelOrigen.AutoSize = true;
            this.ewlabelOrigen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelOrigen.Location = new System.Drawing.Point(12, 13);
            this.ewlabelOrigen.Name = "ewlabelOrigen";
            this.ewlabelOrigen.Size = new System.Drawing.Size(50, 16);
            this.ewlabelOrigen.TabIndex = 0;
            this.ewlabelOrigen.Text = "Origen:";
            // 
            // txtorigenOrigen
            // 
            this.txtorigenOrigen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtorigenOrigen.Location = new System.Drawing.Point(99, 10);
            this.txtorigenOrigen.Name = "txtorigenOrigen";
            this.txtorigenOrigen.Size = new System.Drawing.Size(456, 24);
            this.txtorigenOrigen.TabIndex = 1;
            // 
            // ewlabelPlazo
            // 
            this.ewlabelPlazo.AutoSize = true;
            this.ewlabelPlazo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPlazo.Location = new System.Drawing.Point(12, 43);
            this.ewlabelPlazo.Name = "ewlabelPlazo";
            this.ewlabelPlazo.Size = new System.Drawing.Size(45, 16);
            this.ewlabelPlazo.TabIndex = 2;
            this.ewlabelPlazo.Text = "Plazo:";
            // 
            // ewnumericupdownPlazo
            // 
            this.ewnumericupdownPlazo._ReadOnly = false;
            this.ewnumericupdownPlazo._SelectOnEntry = false;
            this.ewnumericupdownPlazo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewnumericupdownPlazo.Location = new System.Drawing.Point(99, 40);
            this.ewnumericupdownPlazo.Maximum = 9999;
            this.ewnumericupdownPlazo.Name = "ewnumericupdownPlazo";
            this.ewnumericupdownPlazo.Size = new System.Drawing.Size(64, 22);
            this.ewnumericupdownPlazo.TabIndex = 3;
            this.ewnumericupdownPlazo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelDetalle
            // 
            this.ewlabelDetalle.AutoSize = true;
            this.ewlabelDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelDetalle.Location = new System.Drawing.Point(12, 71);
            this.ewlabelDetalle.Name = "ewlabelDetalle";
            this.ewlabelDetalle.Size = new System.Drawing.Size(53, 16);
            this.ewlabelDetalle.TabIndex = 4;
            this.ewlabelDetalle.Text = "Detalle:";
            // 
            // ewtextboxDetalle
            // 
            this.ewtextboxDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxDetalle.Location = new System.Drawing.Point(99, 68);
            this.ewtextboxDetalle.Multiline = true;
            this.ewtextboxDetalle.Name = "ewtextboxDetalle";
            this.ewtextboxDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxDetalle.Size = new System.Drawing.Size(456, 100);
            this.ewtextboxDetalle.TabIndex = 5;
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
            // frmtratamientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 264);
            this.Name = "frmtratamientos";
            this.Text = "Mantenimiento de tratamientos";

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
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownPlazo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelOrigen;
        private gardenix.rgpd.Visual.UserControls.txtorigen txtorigenOrigen;
        private brinoria.objetos.ewlabel ewlabelPlazo;
        private brinoria.objetos.ewnumericupdown ewnumericupdownPlazo;
        private brinoria.objetos.ewlabel ewlabelDetalle;
        private brinoria.objetos.ewtextbox ewtextboxDetalle;
    }
}
