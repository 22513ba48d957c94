#region

using System.ComponentModel;
using System.Windows.Forms;
using ConfigBackup = brinoria.ewbase.UserControls.ConfigBackup;

#endregion

namespace brinoria.formul.Forms
{
    partial class frmCrearCopia
    {
        private IContainer components = null;

        private ConfigBackup cfbBackup;
        private brinoria.objetos.ewstatusstrip _oStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _oStatusLabel;
        private ToolStripProgressBar _oProgressBar;

        // --------------------------------------------------
        // NUEVO: el BackgroundWorker para la copia
        // --------------------------------------------------
        private System.ComponentModel.BackgroundWorker backgroundWorkerCopia;

        /// <summary>
        /// Limpia los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(frmCrearCopia));

            // Inicialización de estatus
            this._oStatusStrip = new brinoria.objetos.ewstatusstrip();
            this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();

            // Control principal
            this.cfbBackup = new brinoria.ewbase.UserControls.ConfigBackup();

            // --------------------------------------------------
            // NUEVO: El BackgroundWorker de copia
            // --------------------------------------------------
            this.backgroundWorkerCopia = new System.ComponentModel.BackgroundWorker();

            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
            this._oStatusStrip.SuspendLayout();
            this.SuspendLayout();

            // 
            // Botones principales
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(640, 300);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);

            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(567, 254);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);

            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(515, 300);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);

            // 
            // Strip de estado
            // 
            this._oStatusStrip.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this._oStatusStrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this._oProgressBar,
                this._oStatusLabel});
            this._oStatusStrip.Location = new System.Drawing.Point(0, 347);
            this._oStatusStrip.Name = "_oStatusStrip";
            this._oStatusStrip.Size = new System.Drawing.Size(768, 22);
            this._oStatusStrip.SizingGrip = false;
            this._oStatusStrip.TabIndex = 4;
            this._oStatusStrip.Text = "Estado de la copia";

            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(100, 16);
            this._oProgressBar.ToolTipText = "Progreso de la operación";
            this._oProgressBar.Visible = false;

            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Size = new System.Drawing.Size(32, 17);
            this._oStatusLabel.Text = "      ";
            this._oStatusLabel.ToolTipText = "Estado del mantenimiento";

            // 
            // Control principal de backup
            // 
            this.cfbBackup.Location = new System.Drawing.Point(9, 8);
            this.cfbBackup.MinimumSize = new System.Drawing.Size(755, 291);
            this.cfbBackup.Name = "cfbBackup";
            this.cfbBackup.Size = new System.Drawing.Size(755, 291);
            this.cfbBackup.TabIndex = 3;

            // 
            // backgroundWorkerCopia 
            // 
            this.backgroundWorkerCopia.WorkerReportsProgress = true;
            this.backgroundWorkerCopia.WorkerSupportsCancellation = true;

            // 
            // Propiedades generales del formulario
            // 
            _MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 369);
            this.Controls.Add(this._oStatusStrip);
            this.Controls.Add(this.cfbBackup);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCrearCopia";
            this.Text = "Crear copia";
            this.Shown += new System.EventHandler(this.frmCrearCopia_Shown);

            // Reordenación de controles base
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.cfbBackup, 0);
            this.Controls.SetChildIndex(this._oStatusStrip, 0);

            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).EndInit();
            this._oStatusStrip.ResumeLayout(false);
            this._oStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
