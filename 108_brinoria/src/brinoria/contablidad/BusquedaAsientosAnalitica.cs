/*
 * Hosts the analytic search panel laid out in InitializeComponent, with Desde/Hasta pairs bounding
 * plan, level, code and amount ranges. Company and currency values are read from globals at
 * construction, and _Enabled forwards to the base Enabled.
 */
using System;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.contablidad
{
    public partial class BusquedaAsientosAnalitica : UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these global lookups happen
        /// before InitializeComponent.
        /// </summary>
        string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        string _lcMonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
        public BusquedaAsientosAnalitica()
        {
            InitializeComponent();
        }

        #region Propiedades

        public bool _Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        #endregion Propiedades

        #region Métodos Públicos
        public void _Binding()
        {
        }

        public bool _Validar()
        {

            return true;

        }
        public string _Error_Message = string.Empty;

        #region -Campos recibidos API-

        public bool _formul = true;

        #endregion


        #endregion
    }
}
