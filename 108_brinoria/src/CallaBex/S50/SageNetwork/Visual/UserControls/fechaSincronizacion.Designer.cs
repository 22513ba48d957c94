namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    partial class fechaSincronizacion
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            this.ewdateFecha = new brinoria.objetos.ewdate();
            this.SuspendLayout();
            // 
            // ewdateFecha
            // 
            this.ewdateFecha._ErrorValidation = false;
            this.ewdateFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFecha._Intervalo_Ejercicio = false;
            this.ewdateFecha.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateFecha.Checked = false;
            this.ewdateFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFecha.Location = new System.Drawing.Point(9, 5);
            this.ewdateFecha.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewdateFecha.Name = "ewdateFecha";
            this.ewdateFecha.Size = new System.Drawing.Size(119, 24);
            this.ewdateFecha.TabIndex = 73;
            // 
            // fechaSincronizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewdateFecha);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "fechaSincronizacion";
            this.Size = new System.Drawing.Size(140, 35);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewdate ewdateFecha;
    }
}
