/*
 * Holds the range filters for searching received-invoice entries (dates, invoice numbers,
 * cadastral references, CIF and description); the constructor builds them through
 * InitializeComponent, and _Enabled and _Validar are the public entry points.
 */
using System;
using brinoria.interficies;
using brinoria.txtbox.UserControls;


namespace brinoria.contablidad
{
    public partial class BusquedaAsientosFraRecibida : System.Windows.Forms.UserControl
    {
        #region variables

        public BusquedaAsientosFraRecibida() 
        {
            InitializeComponent();
        }


        #region variables
        // Inicializamos variables.
        public String _Error_Message = string.Empty;
        /// <summary>
        /// Field initializers run before the constructor body, so each instance reads both global
        /// values once; Convert.ToString turns null into an empty string.
        /// </summary>
        string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        string _lcMonedaEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
        public Boolean _formul = true;
        #endregion
        #endregion
        #region propiedades
        /// <summary>
        /// Wraps Enabled; in WinForms, disabling this control also disables every child filter on
        /// the panel.
        /// </summary>
        public Boolean _Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }
        #endregion
        #region metodos
        public void _Binding()
        {
        }
        // Método de validaciones.
        public Boolean _Validar()
        {
            Boolean _AllFine = true;
            return _AllFine;

        }

        private void ewpanelGeneral_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        #endregion
    }
}
