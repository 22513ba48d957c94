namespace CallaBex.S50.NuevoEjercicio
{
    partial class frmNuevoEjercicioAuto
    {
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCopia;
        private brinoria.objetos.ewprogressbar ewprogressProceso;
        private brinoria.objetos.ewlabel lblProgreso;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNuevoEjercicioAuto));
            this.backgroundWorkerCopia = new System.ComponentModel.BackgroundWorker();
            this.ewprogressProceso = new brinoria.objetos.ewprogressbar();
            this.lblProgreso = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(302, 21);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(229, -25);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(177, 21);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // backgroundWorkerCopia
            // 
            this.backgroundWorkerCopia.WorkerReportsProgress = true;
            this.backgroundWorkerCopia.WorkerSupportsCancellation = true;
            // 
            // ewprogressProceso
            // 
            this.ewprogressProceso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressProceso.Location = new System.Drawing.Point(12, 33);
            this.ewprogressProceso.Name = "ewprogressProceso";
            this.ewprogressProceso.Size = new System.Drawing.Size(400, 33);
            this.ewprogressProceso.TabIndex = 4;
            // 
            // lblProgreso
            // 
            this.lblProgreso.AutoSize = true;
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProgreso.Location = new System.Drawing.Point(12, 10);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(69, 17);
            this.lblProgreso.TabIndex = 5;
            this.lblProgreso.Text = "lblProceso";
            // 
            // frmNuevoEjercicioAuto
            // 
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 90);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.ewprogressProceso);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmNuevoEjercicioAuto";
            this.Text = "Nuevo ejercicio";
            this.Shown += new System.EventHandler(this.frmNuevoEjercicioAuto_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewprogressProceso, 0);
            this.Controls.SetChildIndex(this.lblProgreso, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
