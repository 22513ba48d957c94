/*
 * User control holding the filter fields built in InitializeComponent; when created it reads the
 * company and currency codes from global variables, and callers switch it through _Enabled.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.contablidad
{
    public partial class BusquedaAsientosFraEmitida : UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so both codes are read once per
        /// instance.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        public string _Error_Message = string.Empty;
        public bool _formul = true;
        public BusquedaAsientosFraEmitida()
        {
            InitializeComponent();
        }
        public bool _Enabled
        {
            get { return this.Enabled; }
            set
            {
                // In WinForms, disabling the control also disables every child field.
                this.Enabled = value;
            }
        }
        public void _Binding()
        {
        }
        public bool _Validar()
        {
            // Returns true whatever the fields contain.
            return true;
        }
        private void ewpanelGeneral_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
