/*
 * Hosts a user control passed in by the caller inside a fixed-size, non-resizable window with an
 * exit button that returns Cancel. The control is added to the panel and docked to fill it once
 * the window handle is created, not in the constructor.
 */
using System;
using System.Windows.Forms;


namespace brinoria.ewbase.Forms
{
    public class frmNewsPopUp : brinoria.formul.Forms.FormSalir
    {
        private brinoria.ewbase.UserControls.UserControlNewsPopUP _oNewsPopUP;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanel;

        public frmNewsPopUp(brinoria.ewbase.UserControls.UserControlNewsPopUP toUserControl)
        {
            InitializeComponent();
            _oNewsPopUP = toUserControl;
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            // Done here rather than in the constructor, so the control is attached to the panel
            // just before the window first appears.
            ewpanel.Controls.Add(_oNewsPopUP);
            _oNewsPopUP.Dock = DockStyle.Fill;
            base.OnHandleCreated(e);
        }
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // DialogResult None leaves a modal form open instead of closing it.
            DialogResult = DialogResult.None;
        }
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewsPopUp));
            this.ewpanel = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(339, 258);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // ewpanel
            // 
            this.ewpanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel.Location = new System.Drawing.Point(2, 4);
            this.ewpanel.Name = "ewpanel";
            this.ewpanel.Size = new System.Drawing.Size(444, 248);
            this.ewpanel.TabIndex = 2;
            // 
            // frmNewsPopUp
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarAyudaF1 = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 307);
            this.Controls.Add(this.ewpanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewsPopUp";
            this.Text = "Noticias que te pueden interesar";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewpanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
