// Written from its callers: AlbaranTransformacion's closing opens it to close (finish) the transformación note: the
// user gives the finishing date (_Fecha_Acabado) and whether the articles' cost is updated
// (_ActualizarCoste, preset by the caller); only an OK result finishes the note.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class frmAlbaranTransformacionAcabado : FormDialog
    {
        private ewlabel ewlblFecha;
        private DateTimePicker dtpFechaAcabado;
        private ewcheckbox ewchkActualizarCoste;

        public frmAlbaranTransformacionAcabado()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
        }

        /// <summary>
        /// Finishing date of the note; today by default.
        /// </summary>
        public DateTime _Fecha_Acabado
        {
            get { return dtpFechaAcabado.Value.Date; }
            set { dtpFechaAcabado.Value = value; }
        }

        /// <summary>
        /// Whether the articles' cost is updated with the note's cost.
        /// </summary>
        public bool _ActualizarCoste
        {
            get { return ewchkActualizarCoste.Checked; }
            set { ewchkActualizarCoste.Checked = value; }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ewlblFecha = new ewlabel();
            this.dtpFechaAcabado = new DateTimePicker();
            this.ewchkActualizarCoste = new ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(186, 100);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(311, 100);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new EventHandler(this.btDocCancelar1_Click);
            // 
            // ewlblFecha
            // 
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Location = new Point(20, 24);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Text = "Fecha de acabado:";
            // 
            // dtpFechaAcabado
            // 
            this.dtpFechaAcabado.Format = DateTimePickerFormat.Short;
            this.dtpFechaAcabado.Location = new Point(150, 20);
            this.dtpFechaAcabado.Name = "dtpFechaAcabado";
            this.dtpFechaAcabado.Size = new Size(120, 25);
            this.dtpFechaAcabado.TabIndex = 0;
            this.dtpFechaAcabado.Value = DateTime.Today;
            // 
            // ewchkActualizarCoste
            // 
            this.ewchkActualizarCoste.AutoSize = true;
            this.ewchkActualizarCoste.Location = new Point(23, 60);
            this.ewchkActualizarCoste.Name = "ewchkActualizarCoste";
            this.ewchkActualizarCoste.TabIndex = 1;
            this.ewchkActualizarCoste.Text = "Actualizar el coste de los artículos";
            this.ewchkActualizarCoste.UseVisualStyleBackColor = true;
            // 
            // frmAlbaranTransformacionAcabado
            // 
            this.ClientSize = new Size(441, 152);
            this.Controls.Add(this.ewlblFecha);
            this.Controls.Add(this.dtpFechaAcabado);
            this.Controls.Add(this.ewchkActualizarCoste);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmAlbaranTransformacionAcabado";
            this.Text = "Acabar albarán de transformación";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
