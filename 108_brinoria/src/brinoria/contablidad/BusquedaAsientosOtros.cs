/*
 * Hosts the designer-built search filters: five combo boxes plus a from/to note range with browse
 * buttons. The constructor only lays out these controls, and two global values are read into
 * fields. _Enabled passes straight through to Enabled.
 */
using System;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.@global;
using CallaBex.Controls;

namespace brinoria.contablidad
{
    public partial class BusquedaAsientosOtros : UserControl
    {

        #region Constructor

        public BusquedaAsientosOtros()
        {
            InitializeComponent();
        }

        #endregion

        #region Campos

        /// <summary>
        /// Field initializers run before the constructor body, so both globals are read once, when
        /// the control is created.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        public string _Error_Message = string.Empty;
        public bool _formul = true;

        #endregion

        public bool _Enabled
        {
            get
            {
                return this.Enabled;
            }

            set
            {
                this.Enabled = value;
            }
        }

        public void _Binding()
        {
        }

        public bool _Validar()
        {
            return true;
        }

        private void ewpanelGeneral_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
