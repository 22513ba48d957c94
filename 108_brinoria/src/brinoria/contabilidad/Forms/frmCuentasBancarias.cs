/*
 * Maintains a company bank account record on a `FormMante` screen whose business object `_ewMante`
 * is always cast to `CuentaBancaria`. The constructor first checks whether the bank feeds add-on
 * is installed, then builds the options menu and wires the button handlers. That order matters
 * because the installed flag, user name, admin email and menu are all set by
 * `RevisarSageBankFeedsDisponible`. Field handlers write postal-code town and province, and IBAN
 * data, straight into the record and re-read the bound controls. The ledger-account field rejects
 * accounts already used by another bank, and raises a global flag around its maintenance screen.
 * The bank feeds tab reflects the record's connection state, and the first time it is shown it may
 * start a one-off background runtime check.
 */
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using static brinoria.functions.SageBankFeeds;


namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasBancarias : FormMante
    {
        // bool flag para controlar la edición, ya sea por inserción o modificación, del registro. Para el control de validaciones
        private bool _lEditando = false;

        // variables de control del control frame SgabKFeeds.
        // Estado del add-on        
        private bool _lSageBankFeedsInstalado = false;
        /// <summary>
        /// Set by `ObtenerEstadoAddon` during construction; only the
        /// `InstaladoInactivoConCuentasConectadas` value changes what is shown, switching the info
        /// label to the warning text in red.
        /// </summary>
        private EstadoAddon estadoAddon = EstadoAddon.NoInstalado;
        private Color _oColorStatusBloqueado;
        /// <summary>
        /// Filled only when the add-on is installed; while it is blank the supervisor's "Nuevo
        /// código de acceso" menu item is created disabled.
        /// </summary>
        private string _cEmailAdmin = "";
        /// <summary>
        /// Read from `wc_usuario` and compared exactly with "SUPERVISOR" to decide whether the
        /// access-code item is added to the menu.
        /// </summary>
        private string _cUsuario = "";
        /// <summary>
        /// Created only when the add-on is installed and null otherwise, so every use must sit
        /// behind `_lSageBankFeedsInstalado`; the refresh code looks its items up by the names
        /// "Reautenticar", "Desvincular" and "Descargar".
        /// </summary>
        ewcontextmenustrip menuOpcionesSageBankFeeds;
        /// <summary>
        /// Makes the background runtime check start at most once per form instance, even if the
        /// bank feeds tab is selected many times.
        /// </summary>
        bool controlVisualCPlusPlusDone = false;

        /// <summary>
        /// Default text of the bank feeds info label; the text below replaces it when the add-on is
        /// inactive but accounts are still connected.
        /// </summary>
        private string textoInfoSageBankFeeds = "Enlaza esta cuenta a una cuenta bancaria real a través de Comunicación Bancaria, descarga el extracto bancario de la cuenta y realiza conciliaciones de forma automática.";
        private string textoInfoNoActivoCuentasConectadas = "El Addon de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' no está al corriente de suscripción, sin embargo tiene aún cuentas bancarias conectadas. Si no tiene previsto utilizar el Addon, debería desconectarlas.";
        /// <summary>
        /// Evaluated by the field initializer before the constructor body runs, so it holds the
        /// company that was active when the form was created.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Designer container and controls; they are all created by `InitializeComponent`, so
        /// nothing in the constructor may touch them before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tpOrdenante;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDireccion;
        private brinoria.objetos.ewpanel ewPanelDireccion;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCuenta;
        private brinoria.objetos.ewpanel ewPanelCuenta;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa txtCuentaBancaria;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOrdenante;
        private brinoria.objetos.ewpanel ewPanelOrdenante;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCredito;
        private brinoria.objetos.ewpanel ewPanelCredito;
        private brinoria.objetos.ewlabel ewlabel22;
        private brinoria.objetos.txtImporte txtLimiteCredito;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPagares;
        private brinoria.objetos.ewpanel ewPanelPagares;
        private brinoria.objetos.ewtextbox txtSeriePagare;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.txtImporte txtNumeroPagare;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContable;
        private brinoria.objetos.ewpanel ewPanelContable;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaDescontados;
        private brinoria.txtbox.UserControls.txtBanco txtCuentaContable;
        private brinoria.objetos.ewtextbox txtNombreOrdenante;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.objetos.ewlabel ewlabel14;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPresentador;
        private brinoria.objetos.ewpanel ewPanelPresentador;
        private brinoria.objetos.ewtextbox txtNombrePresentador;
        private brinoria.objetos.ewlabel ewlabel19;
        private brinoria.objetos.ewlabel ewlabel21;
        private brinoria.objetos.ewtextbox txtSDDFinanOrdenante;
        private brinoria.objetos.ewlabel ewlabel17;
        private brinoria.objetos.ewtextbox txtSDDOrdenante;
        private brinoria.objetos.ewlabel ewlabel18;
        private brinoria.objetos.ewtextbox txtSDDFinanPresentador;
        private brinoria.objetos.ewlabel ewlabel23;
        private brinoria.objetos.ewtextbox txtSDDPresentador;
        private brinoria.objetos.ewlabel ewlabel24;
        private brinoria.objetos.ewlabel ewlblDivisaImporte;
        /// <summary>
        /// Removed from `ewtcPaginas` at construction when the add-on is not installed, so code
        /// reaching its controls must check the installed flag.
        /// </summary>
        private System.Windows.Forms.TabPage tpSageBankFeeds;
        private brinoria.objetos.ewtextbox ewtextbox4;
        private brinoria.objetos.ewlabel ewlblInfoSageBankFeeds;
        private brinoria.objetos.ewbutton ewbtDesconectar;
        private brinoria.objetos.ewbutton ewbtConectar;
        private brinoria.objetos.ewpanel ewpanelDatosSageBankFeeds;
        private brinoria.objetos.ewdate ewdateSbfFechaIniDescarga;
        private brinoria.objetos.ewlabel ewlblSbfFechaIniDescarga;
        private brinoria.objetos.ewdate ewdateSbfFechaUltDescargaEjecutada;
        private brinoria.objetos.ewlabel ewlblSbfFechaUltDescargaEjecutada;
        private brinoria.objetos.ewdate ewdateSbfFechaStatus;
        private brinoria.objetos.ewlabel ewlblFechaStatusModificado;
        private brinoria.objetos.ewtextbox ewtxtSbfStatus;
        private brinoria.objetos.ewlabel ewLblSbfStatus;
        private brinoria.objetos.ewtextbox ewtxtSbfIdentificadorCuenta;
        private brinoria.objetos.ewlabel ewlblIdentificadorCuenta;
        private brinoria.objetos.ewcheckbox chkSbfAutentifRequerida;
        private brinoria.objetos.ewdate ewdateSbfFechaConexion;
        private brinoria.objetos.ewlabel ewlblFechaConexion;
        private brinoria.objetos.ewtextbox ewtxtSbfNombreCuenta;
        private brinoria.objetos.ewlabel ewlblNombreCuenta;
        private brinoria.objetos.ewtextbox ewtxtSbfTipoProveedorDatos;
        private brinoria.objetos.ewlabel ewlblTipoProveedorDatos;
        private brinoria.objetos.ewtextbox ewtxtSbfNombreBanco;
        private brinoria.objetos.ewlabel ewlblNombreBanco;
        private brinoria.objetos.ewtextbox ewtxtSbfTipoCuenta;
        private brinoria.objetos.ewlabel ewlblTipoCuenta;
        private brinoria.objetos.ewtextbox ewtxtSbfEmail;
        private brinoria.objetos.ewlabel ewlblSbfEmailContacto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSageBankFeedsGenerales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSageBankFeedsStatus;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSageBankFeedsDescargaMov;
        private brinoria.objetos.ewtextbox ewtxtSbfEntorno;
        private brinoria.objetos.ewlabel ewLblEntorno;
        private brinoria.objetos.ewprogressbar ewprogressbar1;
        private brinoria.objetos.ewlabel ewLblNumeroTransaccPendientes;
        private brinoria.objetos.ewbutton ewbtOpciones;
        private brinoria.objetos.ewbutton ewbtRefrescarEstado;
        private brinoria.objetos.ewpicturebox ewpicWorking;
        private brinoria.objetos.ewlabel ewLblTelefono;
        private brinoria.objetos.ewlabel ewlblPais;
        private brinoria.objetos.ewlabel ewlblFax;
        private brinoria.objetos.ewlabel ewlblEmail;
        private brinoria.txtbox.UserControls.txtPaises txtPais;
        private brinoria.objetos.ewtextbox ewtxtTelefono;
        private brinoria.objetos.ewtextbox ewtxtFax;
        private brinoria.txtbox.UserControls.txtEmail ewtxtEmail;
        private brinoria.objetos.ewbutton ewbtAyuda;
        private brinoria.txtbox.Clases.ewTxtCIF txtCifOrdenante;
        private brinoria.txtbox.Clases.ewTxtCIF txtCifPresentador;
        private brinoria.objetos.ewbutton ewbtAmpliarCuentasBc;
        private brinoria.objetos.ewlabel ewlblCuentasConectadas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSageBankFeedsLicencia;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa;

        #region -- Constructores --
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public frmCuentasBancarias()
        {
            // Must run first, because every following call reads or changes designer controls.
            InitializeComponent();
            this._Pantalla = "BANCOS";
            // The add-on checks, menu building and handler wiring are skipped when the form is
            // hosted by the designer.
            if (!DesignMode)
            {
                // Has to precede the visual adaptations, since it sets `_lSageBankFeedsInstalado`,
                // `_cUsuario`, `_cEmailAdmin` and creates the menu they rely on.
                RevisarSageBankFeedsDisponible();
                AdaptacionesVisualesFormulario();
                // Wiring happens once here; `cancelarEventos` is its counterpart, and calling
                // `eventos` twice without it would make each button run its handler twice.
                eventos();
                // Keeps the designer width as the minimum and fixes the minimum height at 750.
                MinimumSize = new System.Drawing.Size(Size.Width, 750);
            }
        }


        /// <summary>
        /// Sets the working and help icons in every case; the refresh icon, options menu and info
        /// text are only set up when the add-on is installed.
        /// </summary>
        private void AdaptacionesVisualesFormulario()
        {
            // inicializas
            ewpicWorking.Visible = false;
            ewpicWorking.Image = Resources.offline_process;
            ewbtAyuda.Image = Resources.info_16;
            if (_lSageBankFeedsInstalado)
            {
                // inicializas
                ewbtRefrescarEstado.Image = Resources._16_change;

                // si es un supervisor le mostramos la opción de crear un nuevo codigo de acceso (nueva ficha y asignar al sofwarekey)
                if (_cUsuario == "SUPERVISOR")
                {
                    // Each item is added and then configured through index Count - 1, which is the
                    // item just appended.
                    menuOpcionesSageBankFeeds.Items.Add("Nuevo código de acceso");
                    menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Name = "RefreshKey";
                    menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Click += new EventHandler(ewbtRefreshKey_Click);
                    menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].ToolTipText = "Solicitar nuevo código de acceso a '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'";
                    // For example, a supervisor with no administrator email configured sees the
                    // item greyed out.
                    menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Enabled = !string.IsNullOrWhiteSpace(_cEmailAdmin);
                }

                // The Name given to each item is the key `refreshEstadoControlesSageBankFeeds`
                // uses to enable or disable it per record.
                menuOpcionesSageBankFeeds.Items.Add("Reautenticar en banco online");
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Name = "Reautenticar";
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Click += new EventHandler(ewbtAutentificar_Click);
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].ToolTipText = "Reintroducir las credenciales del usuario en la web del banco y forzar una descarga directa de transacciones pendientes desde el banco";

                menuOpcionesSageBankFeeds.Items.Add("Desvincular de banco online");
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Name = "Desvincular";
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Click += new EventHandler(ewbtDesvincular_Click);
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].ToolTipText = "Desconectar cuenta de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' manteniendo histórico de movimientos descargados y conciliaciones realizadas";

                // An unnamed "-" entry with no handler, placed between the link-management items
                // and the download item.
                menuOpcionesSageBankFeeds.Items.Add("-");

                menuOpcionesSageBankFeeds.Items.Add("Descargar transacciones pendientes");
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Name = "Descargar";
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].Click += new EventHandler(descarga_Click);
                menuOpcionesSageBankFeeds.Items[menuOpcionesSageBankFeeds.Items.Count - 1].ToolTipText = "Descargar transacciones pendientes de la cuenta bancaria en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "'";

                // With the add-on inactive but accounts still connected the label shows the
                // subscription warning; every other state shows the general description.
                ewlblInfoSageBankFeeds.Text = estadoAddon == EstadoAddon.InstaladoInactivoConCuentasConectadas ? textoInfoNoActivoCuentasConectadas : textoInfoSageBankFeeds;
                // The colour follows the same test, red for the warning and black otherwise.
                ewlblInfoSageBankFeeds._PropiedadesDeEstilos._ColorFuente = estadoAddon != EstadoAddon.InstaladoInactivoConCuentasConectadas ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Resolves the group's administrator email: active group code, then the group's main
        /// company code, then the database variable `wc_sbfemailadmin` read with suffix "COMU" plus
        /// that code. For example, a main company "01" is read with suffix "COMU01". It returns ""
        /// as soon as the group code or main company code is blank.
        /// </summary>
        private string GetEmailAdmin()
        {
            // inicializas
            string lcEmailAdmin = "";

            // obtenemos el codigo de grupo de la empresa activa
            string lcGrupoEmpresa = GrupoEmpresa._CodigoGrupoActual();

            // si no esta informado el codigo de grupo salimos
            if (string.IsNullOrWhiteSpace(lcGrupoEmpresa)) return lcEmailAdmin;

            // cargamos los datos del grupo de empresa
            GrupoEmpresa loGrupoEmpresas = new GrupoEmpresa(lcGrupoEmpresa);

            // obtenemos la empresa principal
            string lcEmpresaPrincipalGrupo = loGrupoEmpresas._CodPripal.Trim();

            // si no esta informado el codigo de la empresa principal del grupo, salimos
            if (string.IsNullOrWhiteSpace(lcEmpresaPrincipalGrupo)) return lcEmailAdmin;

            // sufijo de la variable para la empresa principal del grupo
            string lcVariablePostFix = "COMU" + lcEmpresaPrincipalGrupo;

            // obtenemos el email del administrador guardado en la variable de la empresa principal
            object lcValorVariable = null;
            // The postfix selects the copy of the variable stored for the group's main company
            // rather than the active company.
            EW_GLOBAL._GetDbVariable("wc_sbfemailadmin", ref lcValorVariable, lcVariablePostFix);

            // A null value leaves the result as "", which later disables the access-code menu
            // item.
            if (lcValorVariable != null)
            {
                lcEmailAdmin = Convert.ToString(lcValorVariable);
                lcEmailAdmin = lcEmailAdmin.Trim();
            }

            return lcEmailAdmin;
        }
        #endregion

        #region -- Eventos Validaciones Generales --
        /// <summary>
        /// Evento que se lanza al cambiar el valor de Pais en el Mante.
        /// Avisa de revisar los dígitos IBAN si la cuenta ya tiene IBAN informado.
        /// </summary>
        private void txtPais__Codigo_Cambiado()
        {
            // The warning is raised only when the country field is enabled, the record has a code,
            // it is being edited or created, and an IBAN account is already filled in.
            if (txtPais.Enabled && !string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
            {
                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (!string.IsNullOrWhiteSpace(((CuentaBancaria)_ewMante)._CuentaIban))
                        _MessageBox("Ha cambiado el país, revise los dígitos IBAN en las cuentas bancarias introducidas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }
        #endregion
        #region -- Eventos Validaciones Individuales --
        /// <summary>
        /// Evento que se dispara antes de la llamada a la interfaz de usuario gráfico (Formulario) de Mantenimiento de la
        /// Cuenta Contable asociada a esta Cuenta Bancaria.
        /// Se usa para marcar a la cuenta como creada por la propia CB automáticamente, y cada cliente/proveedor
        /// que intente utilizarla como subcuenta lanzará un mensaje de advertencia.
        /// </summary>
        /// <param name="tlOk">Cancelación del evento. </param>
        private void TxtCuentaContable__Mante_Click_Before(ref bool tlOk)
        {
            //comprobamos si se ha creado la variable _VarGlob, si no se ha creado la creamos
            object lcValVariable = null;
            // `Add` is used only when the key is absent; an existing key has its value replaced
            // through `DB._SetVariable`, so repeated openings do not add the key twice.
            if (!DB._VarGlob.TryGetValue("wl_creandocbancaria", out lcValVariable))
            {
                DB._VarGlob.Add("wl_creandocbancaria", true);
            }
            else
            {
                DB._SetVariable("wl_creandocbancaria", true);
            }

            // damos por correcto el lance del evento
            tlOk = true;
        }
        /// <summary>
        /// Evento que se dispara tras la llamada a la interfaz de usuario gráfico (Formulario) de Mantenimiento de la
        /// Cuenta Contable asociada a esta Cuenta Bancaria. 
        /// Se usa para desmarcar a la cuenta como creada por la propia CB automáticamente, y cada cliente/proveedor
        /// que intente utilizarla como subcuenta lanzará un mensaje de advertencia.
        /// </summary>
        private void TxtCuentaContable__Mante_Click_After()
        {
            //comprobamos si se ha creado la variable _VarGlob, si no se ha creado la creamos
            object lcValVariable = null;
            // Mirrors the before-handler, resetting the flag to false whether or not the key
            // already existed.
            if (!DB._VarGlob.TryGetValue("wl_creandocbancaria", out lcValVariable))
            {
                DB._VarGlob.Add("wl_creandocbancaria", false);
            }
            else
            {
                DB._SetVariable("wl_creandocbancaria", false);
            }
        }
        /// <summary>
        /// Actualiza el campo Codigo con el Código de la Cuenta Contable recibida como parámetro, 
        /// siempre y cuando la Cuenta Contable no esté ya asginada a otro banco.
        /// </summary>
        /// <param name="sender">Emisor: Control de Cuenta Contable </param>
        /// <param name="tcValorCandidato">Código de la cuenta recibida</param>
        /// <param name="tlOk">Indica la validez de la cuenta recibida. </param>
        private void txtCuentaContable__Codigo_Cambiado_Before_Extended(System.Object sender, System.String tcValorCandidato, ref System.Boolean tlOk)
        {
            // A false result shows the message and sets `tlOk` to false to reject the candidate
            // code; when validation passes `tlOk` is left as the caller set it.
            if (!((CuentaBancaria)_ewMante)._ValidaCuentaContable(tcValorCandidato))
            {
                _MessageBox("La cuenta contable ya esta asignada a otro banco.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
        }
        /// <summary>
        /// Runs after the postal-code browser closes; nothing changes unless the user accepted a
        /// row.
        /// </summary>
        private void txtCodPos__Browser_Click_After(Boolean tlAceptar)
        {
            if (tlAceptar)
            {
                // The POBLACION and PROVINCIA entries read here exist because the Load handler
                // appends `poblacion` and `provincia` to the browser's return keys.
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                // Town and province are copied only into visible controls, and for those the
                // record field is updated too.
                if (txtPoblacion.Visible)
                {
                    txtPoblacion.Text = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    _ewMante._Campo("poblacion", txtPoblacion.Text);
                }
                if (txtProvincia.Visible)
                {
                    txtProvincia.Text = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                    _ewMante._Campo("provincia", txtProvincia.Text);
                }
            }
        }
        /// <summary>
        /// Looks up a typed postal code and copies its town and province into the record; an
        /// unknown code leaves both fields as they were.
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            // si estamos mostrando no hacemos nada
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) return;

            // cargamos los datos del codigo postal
            CPostal loCPostal = new CPostal(txtCodPos._Codigo, "00000");
            loCPostal._Load();

            if (loCPostal._Existe_Registro())
            {
                // asignamos los nuevos valores y refrescamos los controles
                _ewMante._Campo("POBLACION", loCPostal._Poblacion);
                _ewMante._Campo("PROVINCIA", loCPostal._Provincia);

                // The values were set on the record directly rather than through the controls, so
                // the bound controls re-read them to show the new text.
                ActualizarControlVisualConValorDeNegocio(txtPoblacion);
                ActualizarControlVisualConValorDeNegocio(txtProvincia);
            }
        }

        /// <summary>
        /// Same copy as the typed-code path, but the values come from the dictionary the
        /// postal-code control already filled.
        /// </summary>
        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            // si estamos mostrando no hacemos nada
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo) return;

            // borramos los espacios en blanco a la derecha
            _ewMante._Campo("POBLACION", txtCodPos._CodigosDiccionario["POBLACION"].ToString().TrimEnd());
            // `TrimEnd` drops trailing padding, e.g. "MADRID   " is stored as "MADRID".
            _ewMante._Campo("PROVINCIA", txtCodPos._CodigosDiccionario["PROVINCIA"].ToString().TrimEnd());

            ActualizarControlVisualConValorDeNegocio(txtPoblacion);
            ActualizarControlVisualConValorDeNegocio(txtProvincia);

        }

        /// <summary>
        /// Pulls the current data-source value into the control through its first binding only; a
        /// control with no bindings is left unchanged.
        /// </summary>
        private void ActualizarControlVisualConValorDeNegocio(Control toControl)
        {
            if (toControl.DataBindings.Count > 0)
                toControl.DataBindings[0].ReadValue();
        }

        /// <summary>
        /// Copies the account type, IBAN, IBAN account and SWIFT from the account control into the
        /// record, but only once the record has a code.
        /// </summary>
        private void txtCuentaBancaria__btIban_Click_After(Object sender)
        {
            txtCuentaBancariaEmpresa txtCuenta = (txtCuentaBancariaEmpresa)sender;

            if (!string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                CuentaBancaria loCBancaria = (CuentaBancaria)_ewMante;
                // A blank account type defaults to "IBAN".
                loCBancaria._TipoCuenta = string.IsNullOrWhiteSpace(txtCuenta._TipoCta) ? "IBAN" : txtCuenta._TipoCta;
                loCBancaria._Iban = txtCuenta._Iban;
                loCBancaria._CuentaIban = txtCuenta._CuentaIban;
                loCBancaria._Swift = txtCuenta._Swift;
            }
        }
        #endregion

        #region -- Eventos Particulares --
        /// <summary>
        /// Builds the connected-accounts label; for example, 2 connected out of a maximum of 5
        /// shows "2 de 5 cuentas conectadas".
        /// </summary>
        private void refrescarNumCuentasConectadas()
        {
            // obtenemos el máximo de cuentas que se pueden conectar y las conectadas actualmente
            int lnMaximoCuentas = MaximoNumCuentasConectadasBc();
            int lnCuentasConectadas = NumCuentasContactadasBC();
            ewlblCuentasConectadas.Text = Convert.ToString(lnCuentasConectadas).Trim() + " de " + Convert.ToString(lnMaximoCuentas).Trim() + " cuentas conectadas";
        }

        private void eventos()
        {
            ewbtConectar.Click += new EventHandler(ewbtConectar_Click);
            ewbtDesconectar.Click += new EventHandler(ewbtDesconectar_Click);
            ewbtOpciones.Click += new EventHandler(ewbtOpciones_Click);
            ewbtRefrescarEstado.Click += new EventHandler(ewbtRefrescarEstado_Click);
            ewbtAyuda.Click += new EventHandler(ewbtAyuda_Click);
            ewbtAmpliarCuentasBc.Click += new EventHandler(ewbtAmpliarCuentasBc_Click);
        }

        /// <summary>
        /// Removing a new delegate for the same method detaches the one added in `eventos`, because
        /// delegates for the same target and method compare equal.
        /// </summary>
        private void cancelarEventos()
        {
            ewbtConectar.Click -= new EventHandler(ewbtConectar_Click);
            ewbtDesconectar.Click -= new EventHandler(ewbtDesconectar_Click);
            ewbtOpciones.Click -= new EventHandler(ewbtOpciones_Click);
            ewbtRefrescarEstado.Click -= new EventHandler(ewbtRefrescarEstado_Click);
            ewbtAyuda.Click -= new EventHandler(ewbtAyuda_Click);
            ewbtAmpliarCuentasBc.Click -= new EventHandler(ewbtAmpliarCuentasBc_Click);
        }

        /// <summary>
        /// Pending count is the last available transaction id minus the last downloaded id, clamped
        /// at zero. For example, 120 and 100 give "20 transacciones pendientes de descarga.", while
        /// 120 and 130 give 0 and hide the label. An available id of 0 or less also hides it.
        /// </summary>
        private void MostrarNumTransaccPendi()
        {
            CuentaBancaria loCBancaria = (CuentaBancaria)_ewMante;
            if (loCBancaria._SbfLastTrIdAvailable > 0)
            {
                var lnNumPendientes = loCBancaria._SbfLastTrIdAvailable - loCBancaria._SbfLastTransactionId;
                lnNumPendientes = lnNumPendientes < 0 ? 0 : lnNumPendientes;
                ewLblNumeroTransaccPendientes.Text = lnNumPendientes > 0 ? lnNumPendientes.ToString().Trim() + " transacciones pendientes de descarga." : "";
                ewLblNumeroTransaccPendientes.Visible = lnNumPendientes > 0 ? true : false;
            }
            else
            {
                ewLblNumeroTransaccPendientes.Visible = false;
                ewLblNumeroTransaccPendientes.Text = "";
            }
        }

        /// <summary>
        /// Syncs the bank feeds tab with the record. It does nothing unless the add-on is installed
        /// and the record has both a code and a name. Connect is enabled only while disconnected,
        /// and Disconnect, Unlink and Download only while connected.
        /// </summary>
        private void refreshEstadoControlesSageBankFeeds()
        {
            CuentaBancaria loCBancaria = (CuentaBancaria)_ewMante;
            // si sage bank feeds está instalado, lo reseteamos
            if (_lSageBankFeedsInstalado && !string.IsNullOrWhiteSpace(loCBancaria._Codigo) && !string.IsNullOrWhiteSpace(loCBancaria._Nombre))
            {
                ewpanelDatosSageBankFeeds.Visible = loCBancaria._SbfConnected;
                ewbtConectar.Visible = true;
                ewbtDesconectar.Visible = true;

                // Re-authentication is allowed only for a connected account whose status is
                // `authRequired`, `active` or `verifyingAuth`; any other status disables it.
                menuOpcionesSageBankFeeds.Items["Reautenticar"].Enabled = loCBancaria._SbfConnected && (loCBancaria._SbfBankAccountStatus == "authRequired"
                                                                                                     || loCBancaria._SbfBankAccountStatus == "active"
                                                                                                     || loCBancaria._SbfBankAccountStatus == "verifyingAuth");
                menuOpcionesSageBankFeeds.Items["Desvincular"].Enabled = loCBancaria._SbfConnected;
                menuOpcionesSageBankFeeds.Items["Descargar"].Enabled = loCBancaria._SbfConnected;

                ewbtConectar.Enabled = !loCBancaria._SbfConnected;
                ewbtDesconectar.Enabled = loCBancaria._SbfConnected;
                ewbtRefrescarEstado.Enabled = true;
                ewbtOpciones.Enabled = true;

                // Same pending-count calculation as `MostrarNumTransaccPendi`, with the extra rule
                // that a disconnected account always hides the label.
                if (loCBancaria._SbfConnected)
                {
                    if (loCBancaria._SbfLastTrIdAvailable > 0)
                    {
                        var lnNumPendientes = loCBancaria._SbfLastTrIdAvailable - loCBancaria._SbfLastTransactionId;
                        lnNumPendientes = lnNumPendientes < 0 ? 0 : lnNumPendientes;
                        ewLblNumeroTransaccPendientes.Text = lnNumPendientes > 0 ? lnNumPendientes.ToString().Trim() + " transacciones pendientes de descarga." : "";
                        ewLblNumeroTransaccPendientes.Visible = lnNumPendientes > 0 ? true : false;
                    }
                    else
                    {
                        ewLblNumeroTransaccPendientes.Visible = false;
                        ewLblNumeroTransaccPendientes.Text = "";
                    }
                }
                else
                {
                    ewLblNumeroTransaccPendientes.Visible = false;
                    ewLblNumeroTransaccPendientes.Text = "";
                }

            }
        }

        /// <summary>
        /// The first time the bank feeds tab is selected, starts the runtime-library check on a
        /// background thread, provided the add-on database variable is true.
        /// </summary>
        private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // si estamos en la pestaña de sage bank feeds, verificamos los componentes visuales
            if (ewtcPaginas.SelectedTab == tpSageBankFeeds)
            {
                // si ya se ha realizado el control visual C salimos
                if (controlVisualCPlusPlusDone)
                    return;

                // obitenemos la variable que indica si ya se ha realizado el control
                object varWindowsInstaller = null;
                // This reads the add-on flag from the database with an empty postfix, separately
                // from the global read done at construction.
                EW_GLOBAL._GetDbVariable(SageBankFeeds.ADDON_VARNAME, ref varWindowsInstaller, "");

                // si no tiene el valor true, no hacemos nada
                if (varWindowsInstaller == null || !(varWindowsInstaller is bool) || !Convert.ToBoolean(varWindowsInstaller))
                    return;

                // A background thread keeps the check from blocking the form, and `IsBackground`
                // lets the process exit without waiting for it.
                Thread loControlInstalacionHiloAsincrono = new Thread(controlInstallVisualCPlusPlusRuntimeLibreries);
                loControlInstalacionHiloAsincrono.IsBackground = true;
                loControlInstalacionHiloAsincrono.Start();

                // Set after starting the thread, so later tab changes return at the guard above.
                controlVisualCPlusPlusDone = true;

                // Processes pending window messages right away so the tab change is painted while
                // the thread starts.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the worker thread and discards the returned message, so it touches no controls.
        /// </summary>
        private void controlInstallVisualCPlusPlusRuntimeLibreries()
        {
            string lcMensajeInterno;
            SageBankFeeds loSage = new SageBankFeeds();
            loSage._ControlInstallVisualCPlusPlusRuntimeLibreries(out lcMensajeInterno);
        }

        /// <summary>
        /// revisa si el addon de sagebankfeeds se ha instalado correctamente
        /// </summary>
        private void RevisarSageBankFeedsDisponible()
        {
            // The user name is read first because the menu built later depends on it.
            _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            // obtenemos el valor del variable que indica si esta instalado el addon
            _lSageBankFeedsInstalado = Convert.ToBoolean(EW_GLOBAL._GetVariable(SageBankFeeds.ADDON_VARNAME));

            // si no está instalado, eliminamos la pestaña para que no interfiera en los tabindex
            if (!_lSageBankFeedsInstalado)
                ewtcPaginas.TabPages.Remove(tpSageBankFeeds);
            else
            {
                // The menu and admin email exist only on this branch; `estadoAddon` below is
                // computed in both cases.
                menuOpcionesSageBankFeeds = new ewcontextmenustrip();
                _cEmailAdmin = GetEmailAdmin();
            }

            estadoAddon = ObtenerEstadoAddon();
        }

        /// <summary>
        /// Maps the working environment to a short code; any value outside the four cases gives "",
        /// which the Load handler treats like production and hides.
        /// </summary>
        private string entornoToString(EntornoTrabajo toEntorno)
        {
            string lcValorRet = "";
            switch (toEntorno)
            {
                case EntornoTrabajo.QA: lcValorRet = "QA"; break;
                case EntornoTrabajo.SANDBOX: lcValorRet = "SND"; break;
                case EntornoTrabajo.PREPRODUCTION: lcValorRet = "PRE"; break;
                case EntornoTrabajo.PRODUCTION: lcValorRet = "PRO"; break;
            }
            return lcValorRet;
        }
        #endregion


        /// <summary>
        /// Finishes setup that runs on load, such as the browser return keys, entry selection,
        /// currency symbol and empty date formats, and shows the environment field only outside
        /// production.
        /// </summary>
        private void frmCuentasBancarias_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // AGREGAR CLAVE DE RETORNO AL CODIGO POSTAL TXTCODPOS
                txtCodPos._Browser_Clave += ",poblacion,provincia";
                txtLimiteCredito._SelectOnEntry = true;
                txtNumeroPagare._SelectOnEntry = true;
                // Shows the symbol of the global default currency beside the credit-limit amount.
                ewlblDivisaImporte.Text = Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo);
                // Each bank feeds date control is put into its empty display format until the
                // record provides a value.
                ewdateSbfFechaConexion.SetCustomFormatEmpty();
                ewdateSbfFechaStatus.SetCustomFormatEmpty();
                ewdateSbfFechaIniDescarga.SetCustomFormatEmpty();
                ewdateSbfFechaUltDescargaEjecutada.SetCustomFormatEmpty();

                // si sage bank feeds está instalado, lo reseteamos
                if (_lSageBankFeedsInstalado)
                {
                    // The pending-transactions label starts hidden; the refresh methods decide
                    // later whether to show it.
                    ewLblNumeroTransaccPendientes.Visible = false;
                    
                    //Obtemos entorno de trabajo
                    string entorno = entornoToString(ObtenerEntornoTrabajo());
                    //Ponemos en el form el nombre del entorno de trabajo
                    ewtxtSbfEntorno.Text = entorno.Trim();

                    //Si se está trabajando en Entornos que no sean de Producción
                    if (entorno == "QA" || entorno == "SND" || entorno == "PRE")
                    {
                        //Se muestra el cuadro de texto y su etiqeutado
                        ewLblEntorno.Visible = true;
                        ewtxtSbfEntorno.Visible = true;

                        //Obtenemos el nombre de la ruta
                        string pathinicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
                    }
                    else
                    {
                        //El texto que identifica el entorno de trabajo, no se muestra
                        ewLblEntorno.Visible = false;
                        ewtxtSbfEntorno.Visible = false;

                        // Besides hiding them, both controls are moved to x = -300, outside the
                        // visible area of their container.
                        ewLblEntorno.Left = -300;
                        ewtxtSbfEntorno.Left = -300;
                    }
                }
            }
        }

        private void ewbtOpciones_Click(object sender, EventArgs e)
        {
            // Opens the options menu at the mouse's current screen position; the menu is only
            // created when the add-on is installed.
            menuOpcionesSageBankFeeds.Show(Cursor.Position.X, Cursor.Position.Y);
        }
    }
}
