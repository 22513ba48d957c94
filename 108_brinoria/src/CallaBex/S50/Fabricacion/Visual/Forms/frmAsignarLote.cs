// Written from its callers: frmAlbaranTransformacion's batch assignment opens it when component
// lines still wait for a batch; on OK the note assigns the batch (_Lote) and its expiry date
// (_Caducidad, none when not given) to those lines.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class frmAsignarLote : FormDialog
    {
        private ewlabel ewlblLote;
        private ewtextbox ewtxtLote;
        private ewcheckbox ewchkCaducidad;
        private DateTimePicker dtpCaducidad;

        public frmAsignarLote()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        public string _Lote
        {
            get { return ewtxtLote.Text.Trim(); }
        }

        public DateTime? _Caducidad
        {
            get { return ewchkCaducidad.Checked ? dtpCaducidad.Value.Date : null; }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // A batch is needed to assign it; the dialog stays open until one is given.
            if (string.IsNullOrWhiteSpace(ewtxtLote.Text))
            {
                _MessageBox("Debe indicar el lote.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                DialogResult = DialogResult.None;
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void ewchkCaducidad_CheckedChanged(object sender, EventArgs e)
        {
            dtpCaducidad.Enabled = ewchkCaducidad.Checked;
        }

        private void InitializeComponent()
        {
            this.ewlblLote = new ewlabel();
            this.ewtxtLote = new ewtextbox();
            this.ewchkCaducidad = new ewcheckbox();
            this.dtpCaducidad = new DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(186, 100);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(311, 100);
            this.btDocCancelar1.TabIndex = 4;
            // 
            // ewlblLote
            // 
            this.ewlblLote.AutoSize = true;
            this.ewlblLote.Location = new Point(20, 24);
            this.ewlblLote.Name = "ewlblLote";
            this.ewlblLote.Text = "Lote:";
            // 
            // ewtxtLote
            // 
            this.ewtxtLote.Location = new Point(130, 20);
            this.ewtxtLote.Name = "ewtxtLote";
            this.ewtxtLote.Size = new Size(200, 25);
            this.ewtxtLote.TabIndex = 0;
            // 
            // ewchkCaducidad
            // 
            this.ewchkCaducidad.AutoSize = true;
            this.ewchkCaducidad.Location = new Point(20, 60);
            this.ewchkCaducidad.Name = "ewchkCaducidad";
            this.ewchkCaducidad.TabIndex = 1;
            this.ewchkCaducidad.Text = "Caducidad:";
            this.ewchkCaducidad.UseVisualStyleBackColor = true;
            this.ewchkCaducidad.CheckedChanged += new EventHandler(this.ewchkCaducidad_CheckedChanged);
            // 
            // dtpCaducidad
            // 
            this.dtpCaducidad.Enabled = false;
            this.dtpCaducidad.Format = DateTimePickerFormat.Short;
            this.dtpCaducidad.Location = new Point(130, 58);
            this.dtpCaducidad.Name = "dtpCaducidad";
            this.dtpCaducidad.Size = new Size(120, 25);
            this.dtpCaducidad.TabIndex = 2;
            // 
            // frmAsignarLote
            // 
            this.ClientSize = new Size(441, 152);
            this.Controls.Add(this.ewlblLote);
            this.Controls.Add(this.ewtxtLote);
            this.Controls.Add(this.ewchkCaducidad);
            this.Controls.Add(this.dtpCaducidad);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmAsignarLote";
            this.Text = "Asignar lote";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
