// Written from its callers (Bascula._configIncompleto and tabTerminal_TPV): the serial settings of
// a terminal's scale and where its frame holds the weight. It edits the Bascula it is given, or the
// one saved for the terminal; on OK the settings are saved to TERMINAL.bascula and _Bascula._Xml
// holds the saved XML.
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
        private NumericUpDown numPesoDesde;
        private NumericUpDown numPesoHasta;
        private TextBox txtPeticion;
        private TextBox txtInicioTrama;
        private CheckBox chkIdInicio;
        private NumericUpDown numDecimales;
        private CheckBox chkPuntoDecimal;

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
            // The frame's settings, as Bascula reads them from _Todas_Variables.
            numPesoDesde.Value = Convert.ToInt32(_Bascula._Todas_Variables["pesoposdesde"]);
            numPesoHasta.Value = Convert.ToInt32(_Bascula._Todas_Variables["pesoposhasta"]);
            txtPeticion.Text = _Bascula._Todas_Variables["bpet"];
            txtInicioTrama.Text = _Bascula._Todas_Variables["iniciotrama"];
            chkIdInicio.Checked = Convert.ToBoolean(_Bascula._Todas_Variables["idinicio"]);
            numDecimales.Value = Convert.ToInt32(_Bascula._Todas_Variables["cantdecimal"]);
            chkPuntoDecimal.Checked = Convert.ToBoolean(_Bascula._Todas_Variables["insptodecimal"]);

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
            _Bascula._Todas_Variables["pesoposdesde"] = numPesoDesde.Value.ToString();
            _Bascula._Todas_Variables["pesoposhasta"] = numPesoHasta.Value.ToString();
            _Bascula._Todas_Variables["bpet"] = txtPeticion.Text;
            _Bascula._Todas_Variables["iniciotrama"] = txtInicioTrama.Text;
            _Bascula._Todas_Variables["idinicio"] = Convert.ToString(chkIdInicio.Checked);
            _Bascula._Todas_Variables["cantdecimal"] = numDecimales.Value.ToString();
            _Bascula._Todas_Variables["insptodecimal"] = Convert.ToString(chkPuntoDecimal.Checked);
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
            this.numPesoDesde = new NumericUpDown();
            this.numPesoHasta = new NumericUpDown();
            this.txtPeticion = new TextBox();
            this.txtInicioTrama = new TextBox();
            this.chkIdInicio = new CheckBox();
            this.numDecimales = new NumericUpDown();
            this.chkPuntoDecimal = new CheckBox();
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

            // Zero-based start and end (exclusive) of the weight inside the frame.
            this.numPesoDesde.Maximum = 999;
            this.numPesoDesde.Location = new Point(120, 190);
            this.numPesoHasta.Maximum = 999;
            this.numPesoHasta.Location = new Point(120, 220);

            this.txtPeticion.Location = new Point(120, 250);

            this.txtInicioTrama.Location = new Point(120, 280);
            this.chkIdInicio.Text = "Identificar";
            this.chkIdInicio.Location = new Point(230, 280);

            this.numDecimales.Maximum = 9;
            this.numDecimales.Size = new Size(100, 20);
            this.numDecimales.Location = new Point(120, 310);
            this.chkPuntoDecimal.Text = "Insertar punto";
            this.chkPuntoDecimal.Location = new Point(230, 310);

            string[] laEtiquetas = { "Puerto COM", "Velocidad", "Paridad", "Bits de datos", "Bits de parada", "Peso desde", "Peso hasta", "Petición de peso", "Inicio de trama", "Decimales" };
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
            this.Controls.Add(this.numPesoDesde);
            this.Controls.Add(this.numPesoHasta);
            this.Controls.Add(this.txtPeticion);
            this.Controls.Add(this.txtInicioTrama);
            this.Controls.Add(this.chkIdInicio);
            this.Controls.Add(this.numDecimales);
            this.Controls.Add(this.chkPuntoDecimal);
            this.ClientSize = new Size(400, 500);
            this.Name = "frmBasculaConfig";
            this.Text = "Configuración de la báscula";
            this.ResumeLayout(false);
        }
    }
}
