/*
 * Lets the user edit a cash device's connection settings, kept as "ip", "puerto" and "rutaexe"
 * entries in the device's _Propiedades dictionary. The ICash constructor wires change handlers
 * only when EW_GLOBAL._EsEjecutable is set. Load then adds each missing key and copies its value
 * into the controls, and each handler writes its control's value back under the same key.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.tpv.Forms
{
    public partial class frmCashLogy : frmCash
    {
        public frmCashLogy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached before Load fills the controls, so values that Load assigns can be
        /// written straight back to the dictionary.
        /// </summary>
        public frmCashLogy(ICash toCash)
            : base(toCash)
        {
            InitializeComponent();

            if (EW_GLOBAL._EsEjecutable)
            {
                txtIP.TextChanged += new EventHandler(txtIP_TextChanged);
                ewnumPuerto.ValueChanged += new EventHandler(ewnumPuerto_ValueChanged);

                txtSelRuta._Evento_Seleccion_Realizada += new brinoria.txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Realizada(txtSelRuta__Evento_Seleccion_Realizada);
            }
        }

        private void frmCashLogy_Load(object sender, EventArgs e)
        {
            if (!EW_GLOBAL._EsEjecutable || this.DesignMode)
                return;

            if (_oCash != null)
            {
                if (!_oCash._Propiedades.ContainsKey("ip"))
                    _oCash._Propiedades.Add("ip", null);
                txtIP.Text = Convert.ToString(_oCash._Propiedades["ip"]);
                if (!_oCash._Propiedades.ContainsKey("puerto"))
                    _oCash._Propiedades.Add("puerto", null);
                // A missing or null port converts to 0, and the spinner accepts values from 0 to
                // 10000.
                ewnumPuerto.Value = Convert.ToDecimal(_oCash._Propiedades["puerto"]);

                if (!_oCash._Propiedades.ContainsKey("rutaexe"))
                    _oCash._Propiedades.Add("rutaexe", null);
            }
            // The key was added above when missing, so this lookup cannot miss.
            if (_oCash != null)
                txtSelRuta._FileName = Convert.ToString(_oCash._Propiedades["rutaexe"]);
            txtSelRuta._ShowPath = true;
            txtSelRuta.Refresh();

        }

        private void txtIP_TextChanged(object sender, EventArgs e)
        {
            _oCash._Propiedades["ip"] = txtIP.Text;
        }

        private void ewnumPuerto_ValueChanged(object sender, EventArgs e)
        {
            _oCash._Propiedades["puerto"] = ewnumPuerto.Value;
        }

        private void txtSelRuta__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            _oCash._Propiedades["rutaexe"] = txtSelRuta._FileName;
        }
    }
}
