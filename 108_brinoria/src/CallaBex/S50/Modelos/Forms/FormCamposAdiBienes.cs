// Written from its callers: CamposAdiBienes._ShowDialog opens it on the instance it edits
// (_CamposAdiBienes) to give the SII data of an investment good's branch (NIF and name of the
// branch, _SiiNifSuc and _SiiRazSuc); accepting saves them through CamposAdiBienes._Save.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using CallaBex.S50.Modelos.Clases;

namespace CallaBex.S50.Modelos.Forms
{
    public class FormCamposAdiBienes : FormDialog
    {
        private brinoria.objetos.ewlabel ewlblNifSuc;
        private brinoria.objetos.ewtextbox ewtxtNifSuc;
        private brinoria.objetos.ewlabel ewlblRazSuc;
        private brinoria.objetos.ewtextbox ewtxtRazSuc;

        /// <summary>
        /// The additional data of the investment good that the dialog edits.
        /// </summary>
        public CamposAdiBienes _CamposAdiBienes { get; set; }

        public FormCamposAdiBienes()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (_CamposAdiBienes != null)
            {
                ewtxtNifSuc.Text = _CamposAdiBienes._SiiNifSuc;
                ewtxtRazSuc.Text = _CamposAdiBienes._SiiRazSuc;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _CamposAdiBienes._SiiNifSuc = ewtxtNifSuc.Text.Trim();
            _CamposAdiBienes._SiiRazSuc = ewtxtRazSuc.Text.Trim();

            if (_CamposAdiBienes._Save())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The dialog stays open so the user can correct the data.
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            this.ewlblNifSuc = new brinoria.objetos.ewlabel();
            this.ewtxtNifSuc = new brinoria.objetos.ewtextbox();
            this.ewlblRazSuc = new brinoria.objetos.ewlabel();
            this.ewtxtRazSuc = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(316, 100);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(441, 100);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // ewlblNifSuc
            // 
            this.ewlblNifSuc.AutoSize = true;
            this.ewlblNifSuc.Location = new Point(20, 23);
            this.ewlblNifSuc.Name = "ewlblNifSuc";
            this.ewlblNifSuc.Text = "NIF de la sucursal:";
            // 
            // ewtxtNifSuc
            // 
            this.ewtxtNifSuc.Location = new Point(160, 20);
            this.ewtxtNifSuc.MaxLength = 20;
            this.ewtxtNifSuc.Name = "ewtxtNifSuc";
            this.ewtxtNifSuc.Size = new Size(150, 25);
            this.ewtxtNifSuc.TabIndex = 0;
            // 
            // ewlblRazSuc
            // 
            this.ewlblRazSuc.AutoSize = true;
            this.ewlblRazSuc.Location = new Point(20, 58);
            this.ewlblRazSuc.Name = "ewlblRazSuc";
            this.ewlblRazSuc.Text = "Nombre de la sucursal:";
            // 
            // ewtxtRazSuc
            // 
            this.ewtxtRazSuc.Location = new Point(160, 55);
            this.ewtxtRazSuc.MaxLength = 120;
            this.ewtxtRazSuc.Name = "ewtxtRazSuc";
            this.ewtxtRazSuc.Size = new Size(390, 25);
            this.ewtxtRazSuc.TabIndex = 1;
            // 
            // FormCamposAdiBienes
            // 
            this.ClientSize = new Size(571, 152);
            this.Controls.Add(this.ewlblNifSuc);
            this.Controls.Add(this.ewtxtNifSuc);
            this.Controls.Add(this.ewlblRazSuc);
            this.Controls.Add(this.ewtxtRazSuc);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FormCamposAdiBienes";
            this.Text = "Datos adicionales del bien de inversión";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
