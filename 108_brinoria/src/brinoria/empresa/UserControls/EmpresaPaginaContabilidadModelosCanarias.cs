/*
 * A company maintenance page for the Canarias tax-model settings. It binds four checkboxes to
 * company properties and shows an IBAN account editor. It also hosts two configuration controls
 * that it creates by reflection from Empresa._AssemblyModelos the first time they are used.
 * _BloquearControles sets the read-only state and _Binding loads the company values into the
 * controls. While _Binding runs, _bIsBinding is set so that the IBAN change handler does not write
 * values back. The page subscribes to its own _Cambio_IBAN event, so each IBAN edit is copied into
 * the company's Canarias account fields.
 */
using System;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContabilidadModelosCanarias : PaginaManteBase, ITabMante
    {

        #region Controles
        /// <summary>
        /// Cached instance behind _ControlConfiguracionModelos417. The getter creates it on first
        /// access: it finds the type by name in Empresa._AssemblyModelos and instantiates it. If
        /// the instance is a UserControl, the getter docks it to fill ewTabConfigModelos. Later
        /// accesses return the same instance, so the control is added only once.
        /// </summary>
        IUserControlConfiguracionModelos _oControlConfiguracionModelos417;
        IUserControlConfiguracionModelos _ControlConfiguracionModelos417
        {
            get
            {
                if (_oControlConfiguracionModelos417 == null)
                {
                    Type odynaType = Empresa._AssemblyModelos.GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos");
                    _oControlConfiguracionModelos417 = (IUserControlConfiguracionModelos)Activator.CreateInstance(odynaType);

                    if (_oControlConfiguracionModelos417 is UserControl)
                    {
                        UserControl oControl = (_oControlConfiguracionModelos417 as UserControl);
                        ewTabConfigModelos.Controls.Add(oControl);
                        oControl.Dock = DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos417;
            }
        }

        /// <summary>
        /// Same lazy pattern as the models control, but the instance is docked into
        /// ewpanelActividades on the Actividades tab.
        /// </summary>
        IUserControlConfiguracionActividadesModelos _oControlConfiguracionActividadesModelos;
        IUserControlConfiguracionActividadesModelos _ConfiguracionActividadesModelo
        {
            get
            {
                if (_oControlConfiguracionActividadesModelos == null)
                {
                    Type odynaType = Empresa._AssemblyModelos.GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionActividadesModelo");
                    _oControlConfiguracionActividadesModelos = (IUserControlConfiguracionActividadesModelos) Activator.CreateInstance(odynaType);

                    if (_oControlConfiguracionActividadesModelos is UserControl)
                    {
                        UserControl oControl = (_oControlConfiguracionActividadesModelos as UserControl);
                        ewpanelActividades.Controls.Add(oControl);
                        oControl.Dock = DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionActividadesModelos;
            }
        }
        #endregion Controles


        #region Propiedades generales

        /// <summary>
        /// True only while _Binding runs, so empresaDatosGenerales__Cambio_IBAN ignores changes
        /// raised while values are being loaded.
        /// </summary>
        private bool _bIsBinding;

        /// <summary>
        /// Set by _BloquearControles. When true, an IBAN button click does not raise _Cambio_IBAN.
        /// </summary>
        private bool _lReadOnly;

        public Empresa _oEmpresa
        {
            // Casts the shared maintenance entity, so it must be an Empresa instance.
            get { return (Empresa)_ewMante; }
        }

        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }
        #endregion Propiedades generales


        #region Constructores
        public EmpresaPaginaContabilidadModelosCanarias()
        {
            InitializeComponent();
        }



        public EmpresaPaginaContabilidadModelosCanarias(ewbase.ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();

            // Runtime wiring happens only outside the designer. The entity is stored before
            // constructorVarios subscribes the IBAN handler that writes into it.
            if (!this.DesignMode)
            {
                eventosControles();

                _ewMante = toEmpresa;                
                
                _oForm = loForm;              
                
                constructorVarios();
            }


        }
        #endregion Constructores



        private void constructorVarios()
        {
            // The page handles its own public event, so outside subscribers and the page both see
            // each IBAN change.
            _Cambio_IBAN += new _Cambio_IBAN_Handler(empresaDatosGenerales__Cambio_IBAN);
            txtCuentaBancaria._btIban_Click_After += new txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(txtCuentaBancaria__btIban_Click_After);
        }


        #region Eventos
        private void txtCuentaBancaria__btIban_Click_After(object sender)
        {
            if (_lReadOnly)
            {
                return;
            }
            if (_Cambio_IBAN != null)
            {
                _Cambio_IBAN(sender);
            }
        }

        /// <summary>
        /// Delegado para el evento de finalización del cambio de IBAN.
        /// </summary>
        /// <param name="sender"></param>
        public delegate void _Cambio_IBAN_Handler(object sender);

        /// <summary>
        /// Evento al finalizar la edición del IBAN.
        /// </summary>
        public event _Cambio_IBAN_Handler _Cambio_IBAN;
        #endregion Eventos


        #region Eventos empresaDatosGenerales
        private void empresaDatosGenerales__Cambio_IBAN(object sender)
        {
            if (_bIsBinding)
            {
                return;
            }

            // Only an account editor of this type is copied into the company. Any other sender is
            // ignored.
            if (sender is txtbox.UserControls.txtCuentaBancariaEmpresa)
            {
                txtbox.UserControls.txtCuentaBancariaEmpresa sTxtCuentaBancaria = (txtbox.UserControls.txtCuentaBancariaEmpresa)sender;

                // A null or blank account type is stored as "IBAN".
                _oEmpresa._TipoCtaCanarias = string.IsNullOrWhiteSpace(sTxtCuentaBancaria._TipoCta) ? "IBAN" : sTxtCuentaBancaria._TipoCta;
                _oEmpresa._IbanCanarias = sTxtCuentaBancaria._Iban;
                // Splits _CuentaIban at fixed offsets: 4 bank, 4 branch, 2 control and 10 account
                // characters. It needs at least 20 characters, or Substring throws. For example,
                // "12345678901234567890" gives "1234", "5678", "90" and "1234567890".
                _oEmpresa._CtaBancoCanarias = sTxtCuentaBancaria._CuentaIban.Substring(0, 4);
                _oEmpresa._CtaSucurCanarias = sTxtCuentaBancaria._CuentaIban.Substring(4, 4);
                _oEmpresa._DigConCanarias = sTxtCuentaBancaria._CuentaIban.Substring(8, 2);
                _oEmpresa._CtaCuentaCanarias = sTxtCuentaBancaria._CuentaIban.Substring(10, 10);
                _oEmpresa._CuentaIbanCanarias = sTxtCuentaBancaria._CuentaIban;
                _oEmpresa._SwiftCanarias = sTxtCuentaBancaria._Swift;
            }
        }




        #endregion Eventos empresaDatosGenerales

        #region Métodos

        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {
            // A consolidated company is always read-only, whatever the caller passes.
            if (_oEmpresa._Tipo == "Consolidada")
            {
                llReadOnlyPaginas = true;
            }
            _lReadOnly = llReadOnlyPaginas;

            // Reading these properties creates and docks the reflected controls if they do not
            // exist yet.
            _ControlConfiguracionModelos417._ReadOnly = llReadOnlyPaginas;
            ewcheckboxInscritoDevMensual.Enabled = !llReadOnlyPaginas;
            ewcheckboxExonerado.Enabled = !llReadOnlyPaginas;
            ewcheckboxAcogidoRegimenEspecial.Enabled = !llReadOnlyPaginas;
            ewcheckboxOperacionesTercerasPersonas.Enabled = !llReadOnlyPaginas;
            _ConfiguracionActividadesModelo._ReadOnly = llReadOnlyPaginas;

            txtCuentaBancaria._PermitirEdicion = !llReadOnlyPaginas;

        }

        #region Binding
        public override void _Binding()
        {
            _bIsBinding = true;

            BindearControlPropiedad(ewcheckboxInscritoDevMensual, "Checked", "_InscritoCanarias");
            BindearControlPropiedad(ewcheckboxExonerado, "Checked", "_ExoneradoCanarias");
            BindearControlPropiedad(ewcheckboxAcogidoRegimenEspecial, "Checked", "_AcogidoRegimenEspecialCanarias");
            BindearControlPropiedad(ewcheckboxOperacionesTercerasPersonas, "Checked", "_OperacionesTercerasPersonasCanarias");

            // The company and its collection must be assigned before the child control's _Binding
            // runs, since that call binds against them.
            _ControlConfiguracionModelos417._Empresa = _oEmpresa;
            _ControlConfiguracionModelos417._TiposModelo = _oEmpresa._TiposModelo417;
            _ControlConfiguracionModelos417._Binding();

            _ConfiguracionActividadesModelo._Empresa = _oEmpresa;
            _ConfiguracionActividadesModelo._ActividadesModelos = _oEmpresa._ActividadesModelos;
            _ConfiguracionActividadesModelo._Binding();

            if (_oEmpresa != null && _oEmpresa._Codigo != null)
            {
                txtCuentaBancaria._Iban = _oEmpresa._IbanCanarias;
                txtCuentaBancaria._CuentaIban = _oEmpresa._CuentaIbanCanarias;
                txtCuentaBancaria._Swift = _oEmpresa._SwiftCanarias;
                // Makes the editor display the values just assigned.
                txtCuentaBancaria._Refresh();
            }

            _bIsBinding = false;
        }

        protected void BindearControlPropiedad(Control toControl, string tcNombrePropiedadControl, string tcNombrePropiedadNegocio)
        {
            // A second call reuses the existing binding and rereads the value from the company.
            // This avoids adding a duplicate binding for the same property. Each control here gets
            // a single binding, so index 0 is that binding.
            if (toControl.DataBindings[tcNombrePropiedadControl] != null)
            {
                toControl.DataBindings[0].ReadValue();
                return;
            }

            // Binds the control property to the named Empresa property with formatting enabled.
            toControl.DataBindings.Add(tcNombrePropiedadControl, _oEmpresa, tcNombrePropiedadNegocio, true);
            return;
        }
        #endregion Binding
        #endregion Métodos
    }
}
