// Written from its callers (Bascula._configIncompleto and tabTerminal_TPV): the serial settings of
// a terminal's scale. It edits the Bascula it is given, or the one saved for the terminal; on OK
// the settings are saved to TERMINAL.bascula and _Bascula._Xml holds the saved XML.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.tpv.Forms
{
    public class frmBasculaConfig : FormSatelite
    {
        private CheckBox chkActiva;
        private NumericUpDown numPuerto;
        private ComboBox cmbVelocidad;
        private ComboBox cmbParidad;
        private NumericUpDown numBits;
        private NumericUpDown numBitsParada;

        /// <summary>The scale being configured.</summary>
        public Bascula _Bascula { get; private set; }

        /// <summary>False when there is no terminal to configure, so the callers skip the dialog.</summary>
        public bool _showDialog { get; private set; }

        public frmBasculaConfig(string tcTerminal, Bascula toBascula = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "BASCULA";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
            _showDialog = !string.IsNullOrWhiteSpace(tcTerminal);
            if (toBascula == null)
            {
                toBascula = new Bascula(tcTerminal) { _PreguntarConfigurar = false };
                if (_showDialog)
                {
                    toBascula._Load();
                }
            }
            _Bascula = toBascula;

            chkActiva.Checked = _Bascula._Activa;
            numPuerto.Value = Math.Max(numPuerto.Minimum, Math.Min(numPuerto.Maximum, _Bascula._Puerto));
            cmbVelocidad.Text = _Bascula._Velocidad.ToString();
            cmbParidad.Text = _Bascula._Paridad;
            numBits.Value = Math.Max(numBits.Minimum, Math.Min(numBits.Maximum, _Bascula._Bits));
            numBitsParada.Value = Math.Max(numBitsParada.Minimum, Math.Min(numBitsParada.Maximum, _Bascula._BitsParada));

            btDocAceptar1.Click += btDocAceptar1_Click;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Bascula._Activa = chkActiva.Checked;
            _Bascula._Puerto = (int)numPuerto.Value;
            _Bascula._Velocidad = Convert.ToInt32(cmbVelocidad.Text);
            _Bascula._Paridad = cmbParidad.Text;
            _Bascula._Bits = (int)numBits.Value;
            _Bascula._BitsParada = (int)numBitsParada.Value;
            _Bascula._Save();
        }

        private void InitializeComponent()
        {
            this.chkActiva = new CheckBox();
            this.numPuerto = new NumericUpDown();
            this.cmbVelocidad = new ComboBox();
            this.cmbParidad = new ComboBox();
            this.numBits = new NumericUpDown();
            this.numBitsParada = new NumericUpDown();
            this.SuspendLayout();

            this.chkActiva.Text = "Báscula activa";
            this.chkActiva.Location = new Point(120, 10);
            this.chkActiva.Size = new Size(200, 24);

            this.numPuerto.Minimum = 1;
            this.numPuerto.Maximum = 99;
            this.numPuerto.Location = new Point(120, 40);

            this.cmbVelocidad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVelocidad.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.cmbVelocidad.Location = new Point(120, 70);

            this.cmbParidad.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParidad.Items.AddRange(new object[] { "Ninguna", "Par", "Impar" });
            this.cmbParidad.Location = new Point(120, 100);

            this.numBits.Minimum = 5;
            this.numBits.Maximum = 8;
            this.numBits.Location = new Point(120, 130);

            // 1, 2 and 3 (one and a half) as openConnection maps them.
            this.numBitsParada.Minimum = 1;
            this.numBitsParada.Maximum = 3;
            this.numBitsParada.Location = new Point(120, 160);

            string[] laEtiquetas = { "Puerto COM", "Velocidad", "Paridad", "Bits de datos", "Bits de parada" };
            for (int i = 0; i < laEtiquetas.Length; i++)
            {
                this.Controls.Add(new Label { Text = laEtiquetas[i], Location = new Point(10, 42 + i * 30), Size = new Size(105, 20) });
            }
            this.Controls.Add(this.chkActiva);
            this.Controls.Add(this.numPuerto);
            this.Controls.Add(this.cmbVelocidad);
            this.Controls.Add(this.cmbParidad);
            this.Controls.Add(this.numBits);
            this.Controls.Add(this.numBitsParada);
            this.ClientSize = new Size(400, 430);
            this.Name = "frmBasculaConfig";
            this.Text = "Configuración de la báscula";
            this.ResumeLayout(false);
        }
    }
}
