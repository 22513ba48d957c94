using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public partial class frmCopiarPlanDesde : brinoria.formul.Forms.FormDialog
    {
        #region Propiedades

        //Contiene la cuenta donde se copiará el plan analítico.
        private Cuenta _oCuentaDestino;
        private Cuenta _CuentaDestino
        {
            get
            {
                return _oCuentaDestino;
            }
            set
            {
                // The field is assigned before the checks below, so both checks test the new
                // value. The handler is detached and then attached again on that same object,
                // which leaves exactly one subscription.
                _oCuentaDestino = value;

                if (_oCuentaDestino != null)
                {
                    _oCuentaDestino.PropertyChanged -= new PropertyChangedEventHandler(_oCuentaDestino_PropertyChanged);
                }

                if (value != null)
                {
                    _oCuentaDestino.PropertyChanged += new PropertyChangedEventHandler(_oCuentaDestino_PropertyChanged);
                }
            }
        }

        #endregion

        #region Constructor
        
        /// <summary>
        /// Constructor por defecto. En caso de que no tenga informado nada por parámetro
        /// </summary>
        public frmCopiarPlanDesde()
        {
            InitializeComponent();

            //Preparar la pantalla
            PrepararFormulario();
        }

        /// <summary>
        /// Constructor pasándole una cuenta.
        /// </summary>
        /// <param name="toCuentaDestino">Contendrá la cuenta del plan analítico seleccionado.</param>
        public frmCopiarPlanDesde(Cuenta toCuentaDestino)
        {
            InitializeComponent();

            // Goes through the property setter so that errors raised by the destination account
            // during the copy are shown as message boxes.
            _CuentaDestino = toCuentaDestino;

            //Preparar la pantalla
            PrepararFormulario();
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Prepara el formulario en función a la configuración
        /// </summary>
        private void PrepararFormulario()
        {
            //Configurar las marcas de registro
            _Pantalla = "COPIPLAN";
            //Desactivar la posibilidad de marcar el formulario para Acceso Directo y para Gestión de Accesos
            _MostrarCrearAccesoDirecto= _MostrarGestionAccesos= _MostrarAccesoFavoritos = false;

            // Fixed border so the dialog cannot be resized.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        #endregion

        #region Eventos del formulario

        /// <summary>
        /// Runs the copy from the chosen source account and plan onto the destination account.
        /// Dereferences _oCuentaDestino directly, so the dialog must be built with a destination
        /// account.
        /// </summary>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            //Llamamos al método para que copie a las cuentas seleccionadas el plan analítico
            if (_oCuentaDestino.CopiarPlanAnalitico(_otxtCuenta._Codigo, _otxtPlanAnalitico._Codigo) == false)
            {
                //Algún error en la actualización de alguna de las cuentas, prevenir el aceptar el formulario.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Shows each non-empty error message once. The message is then cleared, which raises
        /// PropertyChanged again; the blank-text check ends that second pass.
        /// </summary>
        private void _oCuentaDestino_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null && e.PropertyName == "_Error_Message" && !String.IsNullOrWhiteSpace(_CuentaDestino._Error_Message))
            {
                _MessageBox(_CuentaDestino._Error_Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                _CuentaDestino._Error_Message = String.Empty;
            }
        }

        #endregion
    }
}
