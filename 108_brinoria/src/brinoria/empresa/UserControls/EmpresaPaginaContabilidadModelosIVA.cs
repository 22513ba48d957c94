/*
 * Hosts the company's tax-model settings page: five checkboxes bound to the company entity, an
 * IBAN account box, a grid of authorization codes, and several configuration controls that are
 * created by reflection from Empresa._AssemblyModelos only when first accessed and then docked
 * into their tab pages or panels. The full constructor subscribes the grid events, stores the
 * entity and form, and wires the IBAN chain, in which the account box's button raises _Cambio_IBAN
 * and the page's own handler copies the account fields into the entity. _Binding pushes the entity
 * into every child control and _BloquearControles sets read-only state on them; both read every
 * lazy property, so whichever runs first creates the child controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.formul.UserControls;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContabilidadModelosIVA : PaginaManteBase, brinoria.interficies.ITabMante
    {
        #region IUserControlConfiguracionModelos

        /// <summary>
        /// Backing fields for the lazily created configuration controls; each stays null until its
        /// property below is first read, and is then reused for the life of the page.
        /// </summary>
        private IUserControlConfiguracionModelosIVA _oControlConfiguracionModelos111;
        private IUserControlConfiguracionModelosIVA _oControlConfiguracionModelos115;
        private IUserControlConfiguracionModelos _oControlConfiguracionModelos303_309_SII;
        private IUserControlConfiguracionModelos _oControlConfiguracionModelos347;
        private IUserControlConfiguracionModelos _oControlConfiguracionModelos349;

        private IUserControlConfiguracionActividadesModelos _oControlConfiguracionActividadesModelos;

        /// <summary>
        /// Creates the activities control on first access and hosts it in ewpanelActividades,
        /// filling the Actividades tab; later reads return the same instance.
        /// </summary>
        private IUserControlConfiguracionActividadesModelos _ConfiguracionActividadesModelo
        {
            get
            {
                if (_oControlConfiguracionActividadesModelos == null)
                {
                    // Assembly.GetType returns null when the name is not found, and
                    // Activator.CreateInstance then throws ArgumentNullException, so the assembly
                    // must contain this type before the property is read.
                    var actividadesModelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionActividadesModelo");
                    _oControlConfiguracionActividadesModelos = (IUserControlConfiguracionActividadesModelos)Activator.CreateInstance(actividadesModelos);

                    // Only an instance that is also a UserControl is added to the panel; any other
                    // implementation is kept and used through the interface but never shown.
                    if (_oControlConfiguracionActividadesModelos is UserControl actividadModelo)
                    {
                        actividadModelo.Name = "ewControlConfiguracionActividadesModelosTc";
                        actividadModelo.TabIndex = 1;
                        this.ewpanelActividades.Controls.Add(actividadModelo);
                        actividadModelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionActividadesModelos;
            }
        }

        /// <summary>
        /// Same lazy pattern as above, hosting the instance in the 303/390/SII tab.
        /// </summary>
        private IUserControlConfiguracionModelos _ControlConfiguracionModelos303_309_SII
        {
            get
            {
                if (_oControlConfiguracionModelos303_309_SII == null)
                {
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos");
                    _oControlConfiguracionModelos303_309_SII = (IUserControlConfiguracionModelos)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionModelos303_309_SII is UserControl modelo)
                    {
                        this.ewTabConfigModelo303.Controls.Add(modelo);
                        modelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos303_309_SII;
            }
        }

        private IUserControlConfiguracionModelos _ControlConfiguracionModelos347
        {
            get
            {
                if (_oControlConfiguracionModelos347 == null)
                {
                    // The 303, 347 and 349 pages each get a separate instance of the same type; in
                    // _Binding they differ only by the _TiposModelo collection assigned to each.
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos");
                    _oControlConfiguracionModelos347 = (IUserControlConfiguracionModelos)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionModelos347 is UserControl modelo)
                    {
                        this.ewTabConfigModelo347.Controls.Add(modelo);
                        modelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos347;
            }
        }

        private IUserControlConfiguracionModelos _ControlConfiguracionModelos349
        {
            get
            {
                if (_oControlConfiguracionModelos349 == null)
                {
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos");
                    _oControlConfiguracionModelos349 = (IUserControlConfiguracionModelos)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionModelos349 is UserControl modelo)
                    {
                        this.ewTabConfigModelo349.Controls.Add(modelo);
                        modelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos349;
            }
        }

        /// <summary>
        /// The 111 and 115 controls implement the IVA variant of the interface, which _Binding
        /// fills through _TiposModeloIVA rather than _TiposModelo.
        /// </summary>
        private IUserControlConfiguracionModelosIVA _ControlConfiguracionModelos111
        {
            get
            {
                if (_oControlConfiguracionModelos111 == null)
                {
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos111");
                    _oControlConfiguracionModelos111 = (IUserControlConfiguracionModelosIVA)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionModelos111 is UserControl modelo)
                    {
                        this.ewTabConfigModelo111.Controls.Add(modelo);

                        modelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos111;
            }
        }

        private IUserControlConfiguracionModelosIVA _ControlConfiguracionModelos115
        {
            get
            {
                if (_oControlConfiguracionModelos115 == null)
                {
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionModelos115");
                    _oControlConfiguracionModelos115 = (IUserControlConfiguracionModelosIVA)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionModelos115 is UserControl modelo)
                    {
                        this.ewTabConfigModelo115.Controls.Add(modelo);

                        modelo.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                }
                return _oControlConfiguracionModelos115;
            }
        }

        private IUserControlConfiguracionCertificadoModelo _oControlConfiguracionCertificadoModelo;

        /// <summary>
        /// Unlike the other lazy controls, this one is not docked: it is placed inside
        /// ewpanelCertificadoPersonalPresentacion and sized from the account box.
        /// </summary>
        private IUserControlConfiguracionCertificadoModelo _ControlConfiguracionCertificadoModelo
        {
            get
            {
                if (_oControlConfiguracionCertificadoModelo == null)
                {
                    var modelos = Empresa._AssemblyModelos
                        .GetType("CallaBex.S50.Modelos.UserControls.ConfiguracionCertificadoModelo");
                    _oControlConfiguracionCertificadoModelo = (IUserControlConfiguracionCertificadoModelo)Activator.CreateInstance(modelos);

                    if (_oControlConfiguracionCertificadoModelo is UserControl modelo)
                    {
                        this.ewpanelCertificadoPersonalPresentacion.Controls.Add(modelo);

                        // Aligns its left edge with the account box and keeps its own vertical
                        // position.
                        modelo.Location = new Point(this.txtCuentaBancaria.Location.X, modelo.Location.Y);
                        // Width is the account box width plus 182, so with the designer size of
                        // 507 by 27 the control becomes 689 by 27.
                        modelo.Size = new Size(this.txtCuentaBancaria.Size.Width + 182, this.txtCuentaBancaria.Size.Height);
                    }
                }
                return _oControlConfiguracionCertificadoModelo;
            }
        }

        /// <summary>
        /// Casts the generic maintenance object held by the base page; reading this throws
        /// InvalidCastException if _ewMante is not an Empresa.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }

        public string _Empresa { get { return _ewMante._Codigo; } }

        #endregion IUserControlConfiguracionModelos

        #region Constructores

        /// <summary>
        /// Used by the designer; it only builds the designer layout and sets up no events or
        /// entity.
        /// </summary>
        public EmpresaPaginaContabilidadModelosIVA()
        {
            InitializeComponent();
        }

        public EmpresaPaginaContabilidadModelosIVA(brinoria.ewbase.ewMante toEmpresa, FormBase loForm = null) : this()
        {
            // The runtime setup is skipped in design mode so the designer never needs an entity or
            // the grid event handlers.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();
            }
        }

        #endregion Constructores

        #region Métodos

        /// <summary>
        /// Constructor
        /// </summary>
        void constructorVarios()
        {
            // Subscribing the page's own handler here means a click on the account box's IBAN
            // button is copied into the entity, and any outside subscriber to _Cambio_IBAN is
            // notified too.
            _Cambio_IBAN += empresaDatosGenerales__Cambio_IBAN;
            txtCuentaBancaria._btIban_Click_After += txtCuentaBancaria__btIban_Click_After;
        }

        /// <summary>
        /// True while _Binding runs, so account-box changes raised in that window are not copied
        /// back into the entity.
        /// </summary>
        bool _bIsBinding;

        /// <summary>
        /// Set by _BloquearControles; while true, IBAN button clicks are not forwarded as
        /// _Cambio_IBAN.
        /// </summary>
        bool _lReadOnly;

        /// <summary>
        /// Runs after the account box's IBAN button has been handled and relays it as _Cambio_IBAN
        /// with the account box as sender.
        /// </summary>
        void txtCuentaBancaria__btIban_Click_After(object sender)
        {
            if (_lReadOnly)
                return;

            if (_Cambio_IBAN != null)
                _Cambio_IBAN(sender);
        }

        public delegate void _Cambio_IBAN_Handler(object sender);
        public event _Cambio_IBAN_Handler _Cambio_IBAN;

        void empresaDatosGenerales__Cambio_IBAN(object sender)
        {
            if (_bIsBinding)
                return;

            // Only an account box as sender carries the fields to copy; any other sender is
            // ignored.
            if (sender is txtCuentaBancariaEmpresa)
            {
                txtCuentaBancariaEmpresa _ControlCuenta = (txtCuentaBancariaEmpresa)sender;

                // A null, empty or whitespace account type is stored as "IBAN"; for example a
                // blank _TipoCta gives "IBAN", while any other value is kept as it is.
                _oEmpresa._TipoCta = (string.IsNullOrWhiteSpace(_ControlCuenta._TipoCta) ? "IBAN" : _ControlCuenta._TipoCta);
                _oEmpresa._Iban = _ControlCuenta._Iban;
                _oEmpresa._CuentaIban = _ControlCuenta._CuentaIban;
                _oEmpresa._Swift = _ControlCuenta._Swift;
            }
        }

        /// <summary>
        /// Evento que se lanza con el botón btActualizarModelos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btActualizarModelos_Click(object sender, EventArgs e)
        {
            // The null-conditional call does nothing when no news controller is returned.
            FUNCTIONS._NewsController()?._ActualizaModelosFiscales();
        }

        /// <summary>
        /// Bloqueamos los controles de la página.
        /// </summary>
        /// <param name="llReadOnlyPaginas"></param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // A consolidated company is always locked, whatever the caller asked for.
            if (_oEmpresa._Tipo == "Consolidada")
            {
                llReadOnlyPaginas = true;
            }

            _lReadOnly = llReadOnlyPaginas;

            // Reading each lazy property here creates and hosts its control if _Binding has not
            // done so yet.
            _ControlConfiguracionModelos111._ReadOnly = llReadOnlyPaginas;
            _ControlConfiguracionModelos115._ReadOnly = llReadOnlyPaginas;

            _ControlConfiguracionModelos347._ReadOnly = llReadOnlyPaginas;
            _ControlConfiguracionModelos303_309_SII._ReadOnly = llReadOnlyPaginas;
            _ControlConfiguracionModelos349._ReadOnly = llReadOnlyPaginas;

            _ControlConfiguracionCertificadoModelo._ReadOnly = llReadOnlyPaginas;

            ewChInscritoDevMensual.Enabled = !llReadOnlyPaginas;
            ewcChExonerado.Enabled = !llReadOnlyPaginas;
            ewChIncluirClientesProveedores.Enabled = !llReadOnlyPaginas;
            ewChOperacionesTercerasPersonas.Enabled = !llReadOnlyPaginas;
            ewChUtilizarRazonComercial.Enabled = !llReadOnlyPaginas;

            // Runs after _lReadOnly is updated because the button state is derived from it.
            BloquearBotones();
            _ConfiguracionActividadesModelo._ReadOnly = llReadOnlyPaginas;
            txtCuentaBancaria._PermitirEdicion = !llReadOnlyPaginas;

            mtgCodigosAutorizacion._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Realizamos los BindingContext en los controles de la página para cargar los datos.
        /// </summary>
        public override void _Binding()
        {
            // Guards the IBAN handler for the whole binding pass; reset only at the end, so an
            // exception part way through leaves it set.
            _bIsBinding = true;

            BindearControlPropiedad(this.ewChInscritoDevMensual, "Checked", "_InscritoTC");
            BindearControlPropiedad(this.ewcChExonerado, "Checked", "_ExoneradoTC");
            BindearControlPropiedad(this.ewChIncluirClientesProveedores, "Checked", "_IncluirClientesYProveedoresConRetencion");
            BindearControlPropiedad(this.ewChOperacionesTercerasPersonas, "Checked", "_OperacionesTercerasPersonas");
            BindearControlPropiedad(this.ewChUtilizarRazonComercial, "Checked", "_UtilizarRazonComercial");

            // The suffix ", SII y Factura certificada" is used only when the FACTUCERT addon is
            // loaded, the company has a FACTUCERT entry and that entry's _Activar is true;
            // otherwise " y SII". The && order keeps the dictionary from being indexed when the
            // key is missing. This replaces the designer text on every binding.
            this.ewChUtilizarRazonComercial.Text = string.Format("Utilizar razón comercial de clientes y proveedor en modelos 180, 190, 347, 349{0}", CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT") && _ewMante._Addons.ContainsKey("FACTUCERT") && ((dynamic)_ewMante._Addons["FACTUCERT"])._Activar ? ", SII y Factura certificada" : " y SII");

            // Each child control gets the entity and its own model collection before its _Binding,
            // which reads them.
            _ControlConfiguracionModelos303_309_SII._Empresa = _oEmpresa;
            _ControlConfiguracionModelos303_309_SII._TiposModelo = _oEmpresa._TiposModelo303;
            _ControlConfiguracionModelos303_309_SII._Binding();

            _ControlConfiguracionModelos347._Empresa = _oEmpresa;
            _ControlConfiguracionModelos347._TiposModelo = _oEmpresa._TiposModelo347;
            _ControlConfiguracionModelos347._Binding();

            _ControlConfiguracionModelos349._Empresa = _oEmpresa;
            _ControlConfiguracionModelos349._TiposModelo = _oEmpresa._TiposModelo349;
            _ControlConfiguracionModelos349._Binding();

            _ControlConfiguracionModelos111._Empresa = _oEmpresa;
            _ControlConfiguracionModelos111._TiposModeloIVA = _oEmpresa._TiposModelo111;
            _ControlConfiguracionModelos111._Binding();

            _ControlConfiguracionModelos115._Empresa = _oEmpresa;
            _ControlConfiguracionModelos115._TiposModeloIVA = _oEmpresa._TiposModelo115;
            _ControlConfiguracionModelos115._Binding();

            _ConfiguracionActividadesModelo._Empresa = _oEmpresa;
            _ConfiguracionActividadesModelo._ActividadesModelos = _oEmpresa._ActividadesModelos390;
            _ConfiguracionActividadesModelo._Binding();

            _ControlConfiguracionCertificadoModelo._Empresa = _oEmpresa;
            _ControlConfiguracionCertificadoModelo._Binding();

            // Hands the company's authorization-code collection the page's grid, so the collection
            // drives that grid.
            var lo_CodigosAutorizacion = _oEmpresa._CodigosAutorizacionSII;

            lo_CodigosAutorizacion._Grid = null;
            if (lo_CodigosAutorizacion._Grid == null)
                lo_CodigosAutorizacion._Grid = this.mtgCodigosAutorizacion;

            // Indexing the column by name throws if the bound grid has no "_Codigo" column.
            this.mtgCodigosAutorizacion._Grid.Columns["_Codigo"].HeaderCell.ToolTipText = "Registro acuerdo facturación";

            // Copies the stored account only when an entity with a code exists, then refreshes the
            // box so it shows the new values.
            if (_oEmpresa != null && _oEmpresa._Codigo != null)
            {
                txtCuentaBancaria._Iban = _oEmpresa._Iban;
                txtCuentaBancaria._CuentaIban = _oEmpresa._CuentaIban;
                txtCuentaBancaria._Swift = _oEmpresa._Swift;

                txtCuentaBancaria._Refresh();
            }

            // Runs again here because binding may follow a read-only change made before the entity
            // was loaded.
            BloquearBotones();
            _bIsBinding = false;
        }

        /// <summary>
        /// Binding entre un control y una propiedad
        /// </summary>
        /// <param name="toControl"></param>
        /// <param name="tcNombrePropiedadControl"></param>
        /// <param name="tcNombrePropiedadNegocio"></param>
        protected void BindearControlPropiedad(Control toControl, string tcNombrePropiedadControl, string tcNombrePropiedadNegocio)
        {
            // The first call for a control adds a formatted binding to the entity property; later
            // calls reuse the existing binding and re-read the entity value instead of adding a
            // duplicate, which DataBindings would reject.
            if (toControl.DataBindings[tcNombrePropiedadControl] == null)
            {
                toControl.DataBindings.Add(tcNombrePropiedadControl, _oEmpresa, tcNombrePropiedadNegocio, true);
            }
            else
                toControl.DataBindings[0].ReadValue();
        }

        #region SII

        void BloquearBotones()
        {
            this.btActualizarModelos.Enabled = (_lReadOnly && !_oEmpresa._EsConsolidada);
        }

        /// <summary>
        /// Adding and removing use new delegates for the same method; C# delegate equality by
        /// target and method makes the removal match the earlier subscription.
        /// </summary>
        private void subscripcionEventosSII(bool tlSubscribir)
        {
            if (tlSubscribir)
            {
                mtgCodigosAutorizacion._Grid.CellClick += new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellClick);
                mtgCodigosAutorizacion._Grid.CellValueChanged += new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellValueChanged);
            }
            else
            {
                mtgCodigosAutorizacion._Grid.CellClick -= new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellClick);
                mtgCodigosAutorizacion._Grid.CellValueChanged -= new DataGridViewCellEventHandler(mtgCodigosAutorizacion_CellValueChanged);
            }
        }

        private void mtgCodigosAutorizacion_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (RowIndex -1) are ignored, since there is no bound item to
            // read.
            if (e == null || (e != null && e.RowIndex == -1)) { return; }
            // No edits are applied while the entity is only being shown rather than edited.
            if (_oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) { return; }

            // A click in the default column asks the parent collection to re-check which code is
            // the default, passing this row's code.
            if (((ewgrid)sender).CurrentCell.OwningColumn.Name == "_Predet")
            {
                Empresa.CodigosAutorizacionSII.CodigoAutorizacion _loCodigoAutorizacion = (Empresa.CodigosAutorizacionSII.CodigoAutorizacion)mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem;
                ((Empresa.CodigosAutorizacionSII)_loCodigoAutorizacion._Parent)._RevisarPredeterminado(_loCodigoAutorizacion._Codigo);
            }
        }

        private void mtgCodigosAutorizacion_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e == null || (e != null && e.RowIndex == -1)) { return; }
            if (_oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) { return; }

            // The cell is taken from the grid's current cell, so the check runs on the cell the
            // user is editing.
            DataGridViewCell _loCelda = ((ewgrid)sender).CurrentCell;
            if (_loCelda.OwningColumn.Name == "_Codigo")
            {
                // Null cell values and tags both become empty strings, so clearing a cell whose
                // tag is unset counts as no change.
                string _NuevoCodigoAutorizacion = string.Empty;
                string _CodigoAutorizacionAnterior = string.Empty;

                if (_loCelda.Value != null)
                {
                    _NuevoCodigoAutorizacion = _loCelda.Value.ToString();
                }

                // The tag holds the code the cell had before this edit and is used as the value to
                // restore.
                if (_loCelda.Tag != null)
                {
                    _CodigoAutorizacionAnterior = _loCelda.Tag.ToString();
                }
                

                // Example: the tag holds "A1" and the user types "B2"; if the parent collection
                // reports "B2" as existing, a warning is shown and the cell is set back to "A1".
                // An unchanged value skips the lookup.
                if (_NuevoCodigoAutorizacion != _CodigoAutorizacionAnterior)
                {
                    if (((Empresa.CodigosAutorizacionSII)((Empresa.CodigosAutorizacionSII.CodigoAutorizacion)mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem)._Parent)._ExisteCodigoAutorizacion(_NuevoCodigoAutorizacion))
                    {
                        FUNCTIONS._MessageBox("El código de autorización se ha entrado previamente.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _loCelda.Value = _CodigoAutorizacionAnterior;
                    }
                }
            }
        }

        #endregion SII

        /// <summary>
        /// Suscribimos los eventos de la rejilla de códigos de autorización.
        /// </summary>
        protected override void eventosControles()
        {
            // Called from the full constructor before the entity is stored, so handlers only read
            // _oEmpresa once events arrive.
            subscripcionEventosSII(true);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when present, then lets the base class
            // release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Métodos
    }
}
