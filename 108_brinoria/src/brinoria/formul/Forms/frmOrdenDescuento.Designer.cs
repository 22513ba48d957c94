namespace brinoria.formul.Forms
{
    partial class frmOrdenDescuento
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrdenDescuento));
            this.mantegrid = new brinoria.objetos.UserControls.Mantegrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(363, 440);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(363, 440);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(240, 440);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // mantegrid
            // 
            this.mantegrid._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid._Anadir_Text = "Aceptar";
            this.mantegrid._Anadir_Tooltip = "";
            this.mantegrid._Anadir_Visible = false;
            this.mantegrid._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid._Borrar_Text = "Borrar";
            this.mantegrid._Borrar_Tooltip = "";
            this.mantegrid._Borrar_Visible = false;
            this.mantegrid._CurrentCel = null;
            this.mantegrid._Insertar_Text = "Insertar";
            this.mantegrid._Insertar_Tooltip = "";
            this.mantegrid._InsertarConIntro = false;
            this.mantegrid._ManteTRel = null;
            this.mantegrid._MostrarBrowMante = false;
            this.mantegrid._ReadOnly = false;
            this.mantegrid._RecuadroVisible = true;
            this.mantegrid._Tactil = false;
            this.mantegrid._Texto_Borrar_Registro = "";
            this.mantegrid.Location = new System.Drawing.Point(12, 12);
            this.mantegrid.Name = "mantegrid";
            this.mantegrid.Size = new System.Drawing.Size(471, 422);
            this.mantegrid.TabIndex = 6;
            // 
            // frmOrdenDescuento
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.ClientSize = new System.Drawing.Size(490, 487);
            this.ControlBox = false;
            this.Controls.Add(this.mantegrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmOrdenDescuento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Definición orden de precios/descuentos";
            this.Load += new System.EventHandler(this.ArticulosSinCodificar_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.mantegrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.UserControls.Mantegrid mantegrid;
    }
}
