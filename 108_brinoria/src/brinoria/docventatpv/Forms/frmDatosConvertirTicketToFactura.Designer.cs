namespace brinoria.docventatpv.Forms
{
    partial class frmDatosConvertirTicketToFactura
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vble Pantalla


        private brinoria.docventatpv.UserControls.DatosConvertirTicketToFactura datosConvertirTicketToFactura;


     #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosConvertirTicketToFactura));
            this.datosConvertirTicketToFactura = new brinoria.docventatpv.UserControls.DatosConvertirTicketToFactura();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(391, 393);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-95, 219);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(266, 393);
            // 
            // datosConvertirTicketToFactura
            // 
            this.datosConvertirTicketToFactura._ClienteFactura = "";
            this.datosConvertirTicketToFactura._Comentario = false;
            this.datosConvertirTicketToFactura._FechaFactura = new System.DateTime(2023, 9, 7, 0, 0, 0, 0);
            this.datosConvertirTicketToFactura._FechaTicket = new System.DateTime(2023, 9, 7, 0, 0, 0, 0);
            this.datosConvertirTicketToFactura._SerieFactura = "";
            this.datosConvertirTicketToFactura._SerieTicket = "";
            this.datosConvertirTicketToFactura.Location = new System.Drawing.Point(1, 0);
            this.datosConvertirTicketToFactura.Name = "datosConvertirTicketToFactura";
            this.datosConvertirTicketToFactura.Size = new System.Drawing.Size(521, 383);
            this.datosConvertirTicketToFactura.TabIndex = 9;
            // 
            // frmDatosConvertirTicketToFactura
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(523, 449);
            this.Controls.Add(this.datosConvertirTicketToFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDatosConvertirTicketToFactura";
            this.Text = "Crear factura anulando ticket";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.datosConvertirTicketToFactura, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
