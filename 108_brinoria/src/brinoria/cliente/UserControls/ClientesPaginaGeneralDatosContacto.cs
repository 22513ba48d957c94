/*
 * A client maintenance page for address, contact, bank and miscellaneous data, bound to the
 * Cliente object held in _ewMante. The two-argument constructor wires control events, stores the
 * maintenance object and owning form, and switches between the standard layout and the alternate
 * layout chosen by _lTorbetro. _Binding ties each control to a Cliente property, and
 * _BloquearControles sets read-only state for the current maintenance state. While the maintenance
 * waits for a code (EsperandoCodigo), pressing Enter in several fields searches clients by that
 * field and loads the match. The page also observes address, bank, contact and search-mode
 * messages from other pages, and publishes country and deregistration-date changes to its own
 * subscriber lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.cliente.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using System.Linq;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaGeneralDatosContacto : PaginaManteBase, ITabMante, IObservable<CambioPaisCliente>, IObserver<CambioDatosDireccionesCliente>, IObserver<CambioDatosBancosCliente>, IObserver<CambioDatosContactosCliente>, IObserver<CambioModoBusquedaCliente>, IObservable<CambioDatosSocialMediaCliente>, IObservable<CambioEstadoBajaCliente>
    {
        /// <returns>Retorna la instancia del objeto ewMante usado</returns>
        public Cliente _oCliente { get { return (Cliente)_ewMante; } }
        /// <returns>Retorna el codigo del Cliente</returns>
        public string _Cliente { get { return _ewMante._Codigo; } }
        /// <summary>
        /// Subscribers added through Subscribe(IObserver&lt;CambioPaisCliente&gt;);
        /// txtPais__Codigo_Cambiado sends each of them a CambioPaisCliente after every country
        /// change.
        /// </summary>
        protected List<IObserver<CambioPaisCliente>> _lisObservadoresCambioPaisCliente = new List<IObserver<CambioPaisCliente>>();
        /// <summary>
        /// Subscribers added through Subscribe(IObserver&lt;CambioDatosSocialMediaCliente&gt;) and
        /// removed through the matching UnSubscribe.
        /// </summary>
        protected List<IObserver<CambioDatosSocialMediaCliente>> _lisObservadoresCambioDatosSocialMediaCliente = new List<IObserver<CambioDatosSocialMediaCliente>>();
        /// <summary>
        /// Subscribers added through Subscribe(IObserver&lt;CambioEstadoBajaCliente&gt;);
        /// txtFechaBaja_Validated notifies each of them whenever the deregistration date is
        /// validated.
        /// </summary>
        protected List<IObserver<CambioEstadoBajaCliente>> _lisObservadoresCambioEstadoBajaCliente = new List<IObserver<CambioEstadoBajaCliente>>();

        /// <summary>
        /// View over the CLIENTES table of GESTION that seleccionarRegistre reuses for every
        /// search; its _Fields is reassigned before each requery, so nothing from an earlier search
        /// carries over.
        /// </summary>
        db._Vista V_Cliente = new db._Vista("GESTION", "CLIENTES", null, true, true);

        /// <summary>
        /// Parameterless constructor: it builds the controls and applies the Google Maps switch,
        /// but it wires no events and sets no _ewMante, so the search, binding and lookup handlers
        /// stay inactive.
        /// </summary>
        public ClientesPaginaGeneralDatosContacto()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // The global variable wl_googlemaps decides whether the Maps button is shown; any
                // value that converts to false hides it.
                if (!Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_googlemaps")))
                {
                    ewbtGoogleMaps.Visible = false;
                }
            }
        }

        /// <summary>
        /// Main constructor. eventosControles runs before _ewMante is assigned, which works because
        /// the handlers read _ewMante only when they fire. constructorVarios runs after _ewMante
        /// and _oForm are stored.
        /// </summary>
        public ClientesPaginaGeneralDatosContacto(ewbase.ewMante toCliente, formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Subscribes every control handler once; calling this again would attach each
                // handler a second time.
                eventosControles();

                _ewMante = toCliente;
                _oForm = loForm;
                constructorVarios();
                if (!Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_googlemaps")))
                {
                    ewbtGoogleMaps.Visible = false;
                }
            }
        }


        /// <summary>
        /// Applies per-company and per-layout settings. It filters the language browser to the
        /// current company and shows one of two control sets depending on _lTorbetro.
        /// </summary>
        private void constructorVarios()
        {
            // Single quotes in the company code are doubled so the condition stays one quoted
            // literal; a code A'B gives empresa = 'A''B'.
            txtIdioma._Browser_Condicion = "empresa = '" + Convert.ToString(_cEmpresa).Replace("'", "''") + "'";
            txtCodPos._Browser_Clave = "codigo,linea,poblacion,provincia";
            txtCodPosBanco._Browser_Clave = "codigo,linea,poblacion,provincia";

            // Each of these controls belongs to exactly one layout. ewtxtDireccion2ERP sits at the
            // same spot as ewtxtPoblacion (92,2 inside ewpanelPobProv), so only one of them is
            // visible at a time.
            ewtxtDireccion2ERP.Visible = _lTorbetro;
            ewtxtProvincia.Visible = !_lTorbetro;
            ewtxtPoblacion.Visible = !_lTorbetro;
            ewlblProvincia.Visible = !_lTorbetro;
            ewlblPoblacion.Visible = !_lTorbetro;
            ewpanelPobProvERP.Visible = _lTorbetro;
            ewpanelPobProv.Visible = !_lTorbetro;
            ewlblEmailFactERP.Visible = _lTorbetro;
            ewtxtEmailFactERP.Visible = _lTorbetro;
            ewpanelWeb.Visible = !_lTorbetro;
            ewpanelDelegTerritERP.Visible = _lTorbetro;
            ewpanelTelefonosERP.Visible = _lTorbetro;

            // In the alternate layout the single phone field is hidden and the address row is
            // stretched by 220 pixels. The address box grows from 306 to 526, the addresses button
            // moves from X 400 to 620, the C.P. label from 434 to 654 and the postal-code box from
            // 469 to 689.
            if (_lTorbetro)
            {
                ewLblTelefono.Visible = ewtxtTelefono.Visible = false;
                ewtxtDireccion.Size = new System.Drawing.Size(ewtxtDireccion.Size.Width + 220, ewtxtDireccion.Size.Height);
                btDireccionesCliente.Location = new System.Drawing.Point(btDireccionesCliente.Location.X + 220, btDireccionesCliente.Location.Y);
                ewlblCodPos.Location = new System.Drawing.Point(ewlblCodPos.Location.X + 220, ewlblCodPos.Location.Y);
                txtCodPos.Location = new System.Drawing.Point(txtCodPos.Location.X + 220, txtCodPos.Location.Y);
            }
        }

        /// <summary>
        /// Wires the control events. For the email, web, postal-code and country controls the
        /// handlers go on the inner textbox, looked up by child name ("ewtxtEmail", "ewtxtWeb",
        /// "ewtextbox"). If a child is renamed, the lookup yields null and the subscription throws.
        /// The KeyPress handlers cast sender to objetos.ewtextbox, so those children must be of
        /// that type.
        /// </summary>
        protected override void eventosControles()
        {
            ewtxtEmail.Controls["ewtxtEmail"].KeyPress += new KeyPressEventHandler(ewtxtEmail_KeyPress);
            txtWeb.Controls["ewtxtWeb"].KeyPress += new KeyPressEventHandler(ewtxtWeb_KeyPress);
            txtCodPos.Controls["ewtextbox"].KeyPress += new KeyPressEventHandler(txtCodPos_KeyPress);
            txtPais.Controls["ewtextbox"].KeyPress += new KeyPressEventHandler(txtPais_KeyPress);
            ewtxtContacto.KeyPress += new KeyPressEventHandler(ewtxtContacto_KeyPress);

            // Every search field also gets txtControlBusqueda_Leave, so a term typed while waiting
            // for a code but never submitted with Enter is cleared on leaving.
            ewtxtEmail.Controls["ewtxtEmail"].Leave += new EventHandler(txtControlBusqueda_Leave);
            txtWeb.Controls["ewtxtWeb"].Leave += new EventHandler(txtControlBusqueda_Leave);
            txtCodPos.Controls["ewtextbox"].Leave += new EventHandler(txtControlBusqueda_Leave);
            txtPais.Controls["ewtextbox"].Leave += new EventHandler(txtControlBusqueda_Leave);
            ewtxtContacto.Leave += new EventHandler(txtControlBusqueda_Leave);

            btDireccionesCliente._Click_After += new botones.btDireccionesBase._Click_After_Handler(btDireccionesCliente__Click_After);

            // Validated on address, town and province recalculates whether the Maps button is
            // enabled, since each of them feeds the map search.
            ewtxtDireccion.Validated += new EventHandler(allEwTxtDireccion_Leave);
            ewtxtDireccion.KeyPress += new KeyPressEventHandler(ewtxtDireccion_KeyPress);
            ewtxtDireccion.Leave += new EventHandler(txtControlBusqueda_Leave);

            // Three postal-code hooks: the browser closing, a code change and the lookup
            // dictionary being filled. Each one can overwrite the client's town and province.
            txtCodPos._Browser_Click_After += new txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(txtCodPos__Browser_Click_After);
            txtCodPos._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPos__Codigo_Cambiado);
            txtCodPos._CodigoDiccionario_Establecido += new txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPos__CodigoDiccionario_Establecido);

            ewtxtTelefono.KeyPress += new KeyPressEventHandler(ewtxtTelefono_KeyPress);
            ewtxtTelefono.Leave += new EventHandler(txtControlBusqueda_Leave);

            ewtxtPoblacion.Validated += new EventHandler(allEwTxtDireccion_Leave);
            ewtxtPoblacion.KeyPress += new KeyPressEventHandler(ewtxtPoblacion_KeyPress);
            ewtxtPoblacion.Leave += new EventHandler(txtControlBusqueda_Leave);

            ewtxtProvincia.Validated += new EventHandler(allEwTxtDireccion_Leave);
            ewtxtProvincia.KeyPress += new KeyPressEventHandler(ewtxtProvincia_KeyPress);
            ewtxtProvincia.Leave += new EventHandler(txtControlBusqueda_Leave);

            ewbtGoogleMaps.Click += new EventHandler(ewbtGoogleMaps_Click);

            txtPais._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPais__Codigo_Cambiado);

            // The IBAN button of the account control copies the chosen account into the client's
            // default-bank fields.
            txtCuentaBancaria._btIban_Click_After += new txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(txtCuentaBancaria__btIban_Click_After);
            txtCodPosBanco._Browser_Click_After += new txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(txtCodPosBanco__Browser_Click_After);
            txtCodPosBanco._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCodPosBanco__Codigo_Cambiado);
            txtCodPosBanco._CodigoDiccionario_Establecido += new txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(txtCodPosBanco__CodigoDiccionario_Establecido);

            ewtxtBancoPoblacion.Enter += new EventHandler(ewtxtBancoPoblacion_Enter);
            // Lets txtVendedor__Codigo_Cambiado_Before veto a salesperson change before it is
            // applied.
            txtVendedor._Codigo_Cambiado_Before += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(txtVendedor__Codigo_Cambiado_Before);
        }

        /// <summary>
        /// Binds the default-bank name, address, postal code and town. _Binding calls it, and
        /// OnNext for bank changes calls it again so the fields follow a new default account.
        /// </summary>
        private void binding_General_DatosContacto_DatosBancarios()
        {
            bindearControlPropiedadMante(ewtxtBancoNombre, _ewMante, "Text", "_BancoPredet_Nombre");
            // Each text length cap is set right after its binding: 40 for bank name, 30 for bank
            // address and 30 for bank town.
            ewtxtBancoNombre.MaxLength = 40;
            bindearControlPropiedadMante(ewtxtBancoDireccion, _ewMante, "Text", "_BancoPredet_Direccion");
            ewtxtBancoDireccion.MaxLength = 30;
            // The postal-code control's context menu is switched off only for the duration of the
            // binding call and is switched back on right after.
            txtCodPosBanco._MostrarMenuContextual = false;
            bindearControlPropiedadMante(txtCodPosBanco, _ewMante, "_Codigo", "_BancoPredet_Codpos");
            txtCodPosBanco._MostrarMenuContextual = true;
            bindearControlPropiedadMante(ewtxtBancoPoblacion, _ewMante, "Text", "_BancoPredet_Poblacion");
            ewtxtBancoPoblacion.MaxLength = 30;
        }

        /// <summary>
        /// Veto on salesperson changes. When an existing record is being edited, the control
        /// already holds a non-blank code and _Opcesp("0047") returns true, the user sees a message
        /// and tlOk is set to false.
        /// </summary>
        private void txtVendedor__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && !string.IsNullOrWhiteSpace(txtVendedor._Codigo)
                && usuario.Usuario._This._Opcesp("0047"))
            {
                functions.FUNCTIONS._MessageBox("No tiene derechos para modificar el vendedor de un cliente." + Environment.NewLine +
                                                            "Por favor consulte con su supervisor.",
                                                            MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
                return;
            }
        }

        /// <summary>
        /// Entering the bank town field puts the caret at position 0 with nothing selected.
        /// </summary>
        private void ewtxtBancoPoblacion_Enter(object sender, EventArgs e)
        {
            (sender as objetos.ewtextbox).Select(0, 0);
        }

        /// <summary>
        /// After the bank postal-code browser closes with acceptance, the code goes into the
        /// control and the town goes into the Cliente object. The town control is then refreshed
        /// from the business value, so the control and the object agree.
        /// </summary>
        private void txtCodPosBanco__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                txtCodPosBanco._Codigo = txtCodPosBanco._CodigosDiccionario["CODIGO"].ToString();
                _oCliente._BancoPredet_Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
                actualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
            }
        }

        /// <summary>
        /// Only in edit or new-record state. The code is looked up as a CPostal, and only a found
        /// record (MostrandoRegistro) overwrites the bank town; an unknown code leaves it
        /// unchanged.
        /// </summary>
        private void txtCodPosBanco__Codigo_Cambiado()
        {
            if ((_oCliente._Estado != ewbase.ewMante._EstadosMantenimiento.EditandoRegistro) && (_oCliente._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)) return;

            CPostal loCPBanco;

            loCPBanco = new CPostal(txtCodPosBanco._Codigo, "00000");

            if (loCPBanco._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                _oCliente._BancoPredet_Poblacion = loCPBanco._Poblacion;

                actualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
            }
        }

        /// <summary>
        /// When the lookup dictionary carries POBLACION and the record is neither being displayed
        /// nor waiting for a code, the bank town is taken from it and shown.
        /// </summary>
        private void txtCodPosBanco__CodigoDiccionario_Establecido()
        {
            if (txtCodPosBanco._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if ((this._ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) && (this._ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo))
                {
                    _oCliente._BancoPredet_Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
                    actualizarControlVisualConValorDeNegocio(ewtxtBancoPoblacion);
                }
            }
        }

        /// <summary>
        /// Copies the account chosen through the IBAN button into the client's default-bank fields,
        /// then reloads the client's bank accounts and marks them for refresh.
        /// </summary>
        private void txtCuentaBancaria__btIban_Click_After(object sender)
        {
            txtbox.UserControls.txtCuentaBancaria cCuenta = (txtbox.UserControls.txtCuentaBancaria)sender;
            // A blank or whitespace-only account type from the control is stored as "IBAN".
            _oCliente._BancoPredet_TipoCta = string.IsNullOrWhiteSpace(cCuenta._TipoCta) ? "IBAN" : cCuenta._TipoCta;
            _oCliente._BancoPredet_Iban = cCuenta._Iban;

            // An account string of at least 20 characters is cut by fixed positions. For
            // "12345678901234567890" the parts are bank "1234", branch "5678", check digits "90"
            // and account "1234567890". A shorter or empty one leaves those parts empty.
            if (cCuenta._CuentaIban != null && cCuenta._CuentaIban.Length >= 20)
            {
                _oCliente._BancoPredet_Codban = cCuenta._CuentaIban.Substring(0, 4);
                _oCliente._BancoPredet_Succur = cCuenta._CuentaIban.Substring(4, 4);
                _oCliente._BancoPredet_Digcon = cCuenta._CuentaIban.Substring(8, 2);
                _oCliente._BancoPredet_CtaCuenta = cCuenta._CuentaIban.Substring(10, 10);
            }
            else
            {
                _oCliente._BancoPredet_Codban = "";
                _oCliente._BancoPredet_Succur = "";
                _oCliente._BancoPredet_Digcon = "";
                _oCliente._BancoPredet_CtaCuenta = "";
            }
            _oCliente._BancoPredet_CuentaIban = cCuenta._CuentaIban;
            _oCliente._BancoPredet_Swift = cCuenta._Swift;

            // The reload and the refresh flag come after every default-bank field has been
            // written.
            _oCliente._TRelMandatos._CargarCuentasBancariasCliente();
            _oCliente._TRelMandatos._RefrescarCuentasBancarias = true;
        }

        /// <summary>
        /// Handles a country change. It writes the new code into Cliente first, so the
        /// customer-type check, the warning and the notification below all read the new country.
        /// </summary>
        private void txtPais__Codigo_Cambiado()
        {
            if (txtPais.DataBindings.Count > 0)
                ((Binding)(txtPais.DataBindings[0])).WriteValue();

            // Any client whose type is not Nacional gets the surcharge flag cleared and the
            // article-tax exemption flag set.
            if (_oCliente._TipoCliente != Cliente.TipoCliente.Nacional)
            {
                _oCliente._Recargo = false;
                _oCliente._NoApli_Impuesto_Artic = true;
            }

            // The IBAN warning is shown only for a visible, enabled country field on a client with
            // a code, in edit or new state, when at least one bank account is already listed.
            if (txtPais.Enabled && txtPais.Visible && (!string.IsNullOrWhiteSpace(_Cliente)))
            {
                if ((_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EditandoRegistro) ||
                    (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo))
                {
                    if (_oCliente._TRelDatosBancarios._Items.Count > 0)
                    {
                        functions.FUNCTIONS._MessageBox("Ha cambiado el país, revise los dígitos IBAN en las cuentas bancarias introducidas.",
                                                                       System.Windows.Forms.MessageBoxButtons.OK,
                                                                       System.Windows.Forms.MessageBoxIcon.Exclamation,
                                                                       System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                                       DialogResult.None);
                    }
                }
            }

            // Every country subscriber is notified on each change, whatever the state, with this
            // page, the new country and the resulting customer type.
            _lisObservadoresCambioPaisCliente.ForEach(loEle =>
            {
                loEle.OnNext(new CambioPaisCliente(this, _oCliente._Pais, _oCliente._TipoCliente));
            });
        }

        /// <summary>
        /// Opens Google Maps for the client's main address. It needs a loaded client code. The
        /// search text is built from address, then town (or, failing that, the first "|"-separated
        /// part of the postal code), then province, each trimmed and followed by a space. Address
        /// "Calle Mayor 1", empty town, postal code "08001|2" and province "Barcelona" give "Calle
        /// Mayor 1 08001 Barcelona ".
        /// </summary>
        private void ewbtGoogleMaps_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Cliente))
            {
                functions.FUNCTIONS._MessageBox("Debe estar situado en la ficha de un cliente concreto para poder ejecutar esta opción.",
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Hand,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                            DialogResult.None);
                return;
            }

            string lcCiutat = _oCliente._Poblacion.ToString();
            string lcBuscar = string.Empty;
            if (!string.IsNullOrWhiteSpace(_oCliente._Direccion))
            {
                lcBuscar += _oCliente._Direccion.Trim() + " ";
            }

            if (!string.IsNullOrWhiteSpace(_oCliente._Poblacion))
            {
                lcBuscar += _oCliente._Poblacion.Trim() + " ";
            }
            else if (!string.IsNullOrWhiteSpace(_oCliente._CodPost))
            {
                lcBuscar += _oCliente._CodPost.Split(new[] { "|" }, StringSplitOptions.None)[0].ToString().Trim() + " ";
            }

            if (!string.IsNullOrWhiteSpace(_oCliente._Provincia))
            {
                lcBuscar += _oCliente._Provincia.Trim() + " ";
            }


            listados.Clases.GoogleMaps o = new listados.Clases.GoogleMaps();
            // _Show returning false means no location was found; the user is then told which
            // fields to change.
            if (!o._Show(lcCiutat, lcBuscar, "", ""))
            {
                functions.FUNCTIONS._MessageBox("No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal." + Environment.NewLine +
                                                            "(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)",
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Hand,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                            DialogResult.OK);
            }
        }

        /// <summary>
        /// Phone search, active only while waiting for a code. Enter with a non-blank phone clears
        /// the box, finds matching clients through _FindByTelefono and passes that table on, so
        /// seleccionarRegistre skips its own view query. The phone is used as typed, without %
        /// marks.
        /// </summary>
        private void ewtxtTelefono_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Telefono = ewtxtTelefono.Text;
                    if (!string.IsNullOrWhiteSpace(Telefono))
                    {
                        ewtxtTelefono.Text = "";

                        System.Data.DataTable loFindTelefono = _oCliente._FindByTelefono(Telefono);
                        seleccionarRegistre("Telefono", Telefono, "Teléfono", loFindTelefono);
                    }
                }
            }
        }

        /// <summary>
        /// Town search: the trimmed text gets a % on each side, so "  Reus " becomes "%Reus%", and
        /// the query runs on column Poblacion.
        /// </summary>
        private void ewtxtPoblacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Butllet = ewtxtPoblacion.Text;
                    if (!string.IsNullOrWhiteSpace(Butllet))
                    {
                        ewtxtPoblacion.Text = "";
                        Butllet = "%" + Butllet.Trim() + "%";

                        seleccionarRegistre("Poblacion", Butllet, "Población");
                    }
                }
            }
        }

        /// <summary>
        /// Province search, built the same way as the town search: the trimmed text is wrapped in %
        /// and queried on column Provincia.
        /// </summary>
        private void ewtxtProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Butllet = ewtxtProvincia.Text;
                    if (!string.IsNullOrWhiteSpace(Butllet))
                    {
                        ewtxtProvincia.Text = "";
                        Butllet = "%" + Butllet.Trim() + "%";

                        seleccionarRegistre("Provincia", Butllet, "Provincia");
                    }
                }
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se finaliza la introducción de Codigo Postal/Población/Provincia
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            // Only an edited or new client takes town and province from the code, and only while
            // the postal-code control is visible.
            if (_oCliente._Estado != ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && _oCliente._Estado != ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) return;
            if (!txtCodPos.Visible) return;

            CPostal loClienteCP;

            // A found CPostal (MostrandoRegistro) overwrites the client's town and province. The
            // two controls are refreshed, and the Maps button state is recalculated; an unknown
            // code changes nothing.
            loClienteCP = new CPostal(txtCodPos._Codigo, "00000");

            if (loClienteCP._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                _oCliente._Poblacion = loClienteCP._Poblacion;
                _oCliente._Provincia = loClienteCP._Provincia;
                actualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                actualizarControlVisualConValorDeNegocio(ewtxtProvincia);
                allEwTxtDireccion_Leave(null, null);
            }
        }

        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            // The postal code is written only when CODIGO is present, differs from the client's
            // value after trimming on both sides, and the record is neither displayed nor waiting.
            // " 08001" and "08001" count as equal, so nothing is written.
            if ((txtCodPos._CodigosDiccionario.ContainsKey("CODIGO")) && _oCliente._CodPost.Trim() != txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim() &&
                ((_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) && (_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)))
            {
                _oCliente._CodPost = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
            }

            if (txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if ((_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) && (_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo))
                {
                    _oCliente._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                    actualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                }
            }
            // The province value follows the same state rule as the town, but the province control
            // is refreshed whenever PROVINCIA is present, even in display state.
            if (txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                if ((_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro) && (_ewMante._Estado != ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo))
                {
                    _oCliente._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                }
                actualizarControlVisualConValorDeNegocio(ewtxtProvincia);
            }
        }

        /// <summary>
        /// Método que se ejecuta tras finalizar la visualización del browser
        /// </summary>
        /// <param name="tlAceptar">Bool que indica si el resgistro se ha aceptado (true) o se ha cancelado (false)</param>
        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            // On acceptance all three keys are read from the dictionary. The business values are
            // set first, then the controls are refreshed from them.
            if (tlAceptar)
            {
                txtCodPos._Codigo = txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                _oCliente._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                _oCliente._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                actualizarControlVisualConValorDeNegocio(ewtxtPoblacion);
                actualizarControlVisualConValorDeNegocio(ewtxtProvincia);
            }
        }

        /// <summary>
        /// Address search: the trimmed text gets a % on each side and is queried on column
        /// Direccion.
        /// </summary>
        private void ewtxtDireccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Direccio = ewtxtDireccion.Text;
                    if (!string.IsNullOrWhiteSpace(Direccio))
                    {
                        ewtxtDireccion.Text = "";
                        Direccio = "%" + Direccio.Trim() + "%";

                        seleccionarRegistre("Direccion", Direccio, "Dirección");
                    }
                }
            }
        }

        /// <summary>
        /// The Maps button is enabled when at least one of town, province, address or postal code
        /// is non-blank, and disabled when all four are blank. The arguments are never read, so
        /// callers pass null.
        /// </summary>
        private void allEwTxtDireccion_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ewtxtPoblacion.Text) ||
            !string.IsNullOrWhiteSpace(ewtxtProvincia.Text) ||
            !string.IsNullOrWhiteSpace(ewtxtDireccion.Text) ||
            !string.IsNullOrWhiteSpace(txtCodPos._Codigo))
            {
                ewbtGoogleMaps.Enabled = true;
            }
            else
            {
                ewbtGoogleMaps.Enabled = false;
            }
        }

        /// <summary>
        /// Applies an address chosen in the client-addresses dialog. A null row means no choice was
        /// made and does nothing. After a Yes, the address line number goes to _Env_cli, and each
        /// control is filled and its first binding pushed to Cliente at once with WriteValue.
        /// </summary>
        private void btDireccionesCliente__Click_After(DataRow toRowSel)
        {
            if (toRowSel == null) return;

            if (functions.FUNCTIONS._MessageBox("¿ Quiere asignar esta como nueva dirección ?",
                                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                                        System.Windows.Forms.MessageBoxIcon.Question,
                                                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                        DialogResult.No) == DialogResult.Yes)
            {
                _oCliente._Env_cli = Convert.ToInt32(toRowSel["LINEA"]);

                ewtxtDireccion.Text = Convert.ToString(toRowSel["DIRECCION"]);
                if (ewtxtDireccion.DataBindings.Count > 0)
                    ((Binding)(ewtxtDireccion.DataBindings[0])).WriteValue();

                // The postal code is written before town and province. If setting _Codigo raises
                // _Codigo_Cambiado, the town and province written next still come from the chosen
                // row.
                txtCodPos._Codigo = Convert.ToString(toRowSel["CODPOS"]);
                if (txtCodPos.DataBindings.Count > 0)
                    ((Binding)(txtCodPos.DataBindings[0])).WriteValue();

                ewtxtPoblacion.Text = Convert.ToString(toRowSel["POBLACION"]);
                if (ewtxtPoblacion.DataBindings.Count > 0)
                    ((Binding)(ewtxtPoblacion.DataBindings[0])).WriteValue();

                ewtxtProvincia.Text = Convert.ToString(toRowSel["PROVINCIA"]);
                if (ewtxtProvincia.DataBindings.Count > 0)
                    ((Binding)(ewtxtProvincia.DataBindings[0])).WriteValue();
            }
        }

        /// <summary>
        /// Email search on the inner textbox of the email control: the trimmed text gets % on each
        /// side and is queried on column Email.
        /// </summary>
        private void ewtxtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Email = ((objetos.ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(Email))
                    {
                        ((objetos.ewtextbox)sender).Text = "";
                        Email = "%" + Email.Trim() + "%";

                        seleccionarRegistre("Email", Email, "Email");
                    }
                }
            }
        }

        /// <summary>
        /// Web search on the inner textbox of the web control, wrapped in % and queried on column
        /// Http.
        /// </summary>
        private void ewtxtWeb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Http = ((objetos.ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(Http))
                    {
                        ((objetos.ewtextbox)sender).Text = "";
                        Http = "%" + Http.Trim() + "%";

                        seleccionarRegistre("Http", Http, "Página Web");
                    }
                }
            }
        }

        /// <summary>
        /// Postal-code search sends the text as typed, without % marks, and does not clear it here;
        /// the Leave handler clears it later.
        /// </summary>
        private void txtCodPos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string CodPos = ((objetos.ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(CodPos))
                    {
                        seleccionarRegistre("Codpost", CodPos, "Código postal");
                    }
                }
            }
        }

        /// <summary>
        /// Contact search: like the phone search, it uses the table returned by _FindByContacto
        /// instead of the view.
        /// </summary>
        private void ewtxtContacto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Contacto = ewtxtContacto.Text;
                    if (!string.IsNullOrWhiteSpace(Contacto))
                    {
                        ewtxtContacto.Text = "";

                        System.Data.DataTable loFindContacto = _oCliente._FindByContacto(Contacto);
                        seleccionarRegistre("Contacto", Contacto, "Contacto", loFindContacto);
                    }
                }
            }
        }

        /// <summary>
        /// Country search sends the code as typed on column Pais, without % marks and without
        /// clearing the box.
        /// </summary>
        private void txtPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)13)
                {
                    string Pais = ((objetos.ewtextbox)sender).Text;

                    if (!string.IsNullOrWhiteSpace(Pais))
                    {
                        seleccionarRegistre("Pais", Pais, "País");
                    }
                }
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se abandona un campo de búsqueda: si se está esperando código se vacía su contenido
        /// </summary>
        /// <param name="sender">Objeto llamante (ewtextbox)</param>
        /// <param name="e">Argumento del evento.</param>
        private void txtControlBusqueda_Leave(object sender, EventArgs e)
        {
            // The cast requires every control hooked to this handler to be an objetos.ewtextbox,
            // including the inner children found by name in eventosControles.
            if (_ewMante._Estado == ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                ((objetos.ewtextbox)sender).Text = "";
            }
        }

        /// <summary>
        /// Finds clients by one field and loads the chosen one into _ewMante. A supplied table is
        /// used as is; otherwise the view is queried with tcField = tcValue. More than one row
        /// opens a selection dialog, exactly one row loads directly and refreshes the owning form,
        /// and zero rows do nothing.
        /// </summary>
        private void seleccionarRegistre(string tcField, object tcValue, string tcCaption = "", DataTable tdtSeleccionar = null)
        {
            string lcSeleccion = "";
            bool llCampoCaption = !string.IsNullOrWhiteSpace(tcCaption);
            int lnRegistres = 0;
            DataTable ldret;

            if (tdtSeleccionar != null)
            {
                ldret = tdtSeleccionar;
            }
            else
            {

                // With a caption, the searched column is appended after Codigo and Nombre. For
                // Email the fields are "Codigo, Nombre, Email".
                V_Cliente._Fields = "Codigo, Nombre";
                if (llCampoCaption)
                {
                    V_Cliente._Fields += ", " + tcField;
                }

                V_Cliente._Requery(new Dictionary<string, object>() { { tcField, tcValue } });

                ldret = V_Cliente._DataTable;
            }

            if (llCampoCaption)
            {
                // Column index 2 must exist, so any table passed in together with a caption needs
                // at least three columns.
                ldret.Columns[2].Caption = tcCaption;
            }

            lnRegistres = ldret.Rows.Count;
            //                //=#####. Refinem la búsqueda seleccionant el cliente adequat.##=//
            if (lnRegistres > 1)
            {
                formul.Forms.Seleccionar loForm = new formul.Forms.Seleccionar();
                loForm._CampoSeleccion = "Codigo";
                loForm._DataTable = ldret;
                loForm._Titulo = "Seleccionar cliente";
                loForm._ShowDialog();
                // Only an OK with a non-blank Codigo loads the client; this branch does not call
                // the form's _Refresh, unlike the single-match branch.
                if (loForm.DialogResult == DialogResult.OK)
                {
                    lcSeleccion = loForm._DataRowSelect["Codigo"].ToString();

                    if (!string.IsNullOrWhiteSpace(lcSeleccion))
                    {
                        _ewMante._Codigo = lcSeleccion;
                        _ewMante._Load();
                    }
                }
            }
            else if (lnRegistres == 1)
            {
                lcSeleccion = Convert.ToString(ldret.Rows[0]["Codigo"]);
                if (!string.IsNullOrWhiteSpace(lcSeleccion))
                {
                    _ewMante._Codigo = lcSeleccion;
                    _ewMante._Load();

                    if (_oForm != null)
                    {
                        ((formul.Forms.FormMante)(object)_oForm)?._Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers get true whenever the deregistration picker holds a value other than its
        /// MinDate, and false when it is at MinDate.
        /// </summary>
        private void txtFechaBaja_Validated(object sender, EventArgs e)
        {
            _lisObservadoresCambioEstadoBajaCliente.ForEach(loEle =>
            {
                loEle.OnNext(new CambioEstadoBajaCliente(this, (txtFechaBaja.Value != txtFechaBaja.MinDate)));
            });
        }

        /// <summary>
        /// Sets editability for the current maintenance state. The salesperson empty-value check
        /// and the Maps button depend on the state. The read-only flag is then applied to every
        /// field, while the account control, the dates and the addresses button use Enabled
        /// instead.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtVendedor._Control_Valor_Vacio = false;//inicialitzo la propietat a false

            switch (_ewMante._Estado)
            {
                case ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                    allEwTxtDireccion_Leave(null, null);
                    // Only while editing does the salesperson control get the empty-value check,
                    // and only when _Opcesp("0047") returns true; every other state leaves it
                    // false, as reset above.
                    txtVendedor._Control_Valor_Vacio = usuario.Usuario._This._Opcesp("0047");
                    break;
                case ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                    txtFechaAlta.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);//Quan agafen el nou focus demano que ensenyi la data dd/mm/yyyy
                    ewbtGoogleMaps.Enabled = false;
                    break;
                case ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    ewbtGoogleMaps.Enabled = false;
                    break;
                case ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    allEwTxtDireccion_Leave(null, null);//habilita o deshabilita el botón de googlemaps
                    break;
            }

            ewtxtDireccion.ReadOnly = llReadOnlyPaginas;
            btDireccionesCliente.Enabled = !llReadOnlyPaginas;
            txtCodPos._ReadOnly = llReadOnlyPaginas;
            ewtxtTelefono.ReadOnly = llReadOnlyPaginas;
            ewtxtPoblacion.ReadOnly = llReadOnlyPaginas;
            ewtxtProvincia.ReadOnly = llReadOnlyPaginas;

            // The alternate-layout controls are locked only when _lTorbetro is set, since they are
            // hidden otherwise.
            if (_lTorbetro)
            {
                ewtxtDireccion2ERP.ReadOnly = llReadOnlyPaginas;
                txtPoblacionERP._ReadOnly = llReadOnlyPaginas;
                txtProvinciaERP._ReadOnly = llReadOnlyPaginas;
                ewtxtTelefono1ERP.ReadOnly = llReadOnlyPaginas;
                ewtxtTelefono2ERP.ReadOnly = llReadOnlyPaginas;
                ewtxtTelefono3ERP.ReadOnly = llReadOnlyPaginas;
                ewtxtEmailFactERP._ReadOnly = llReadOnlyPaginas;
                txtDelegacion._ReadOnly = llReadOnlyPaginas;
                txtTerritorio._ReadOnly = llReadOnlyPaginas;
            }
            // The fax box is locked in both layouts, even though its panel is shown only in the
            // alternate one.
            ewtxtFax.ReadOnly = llReadOnlyPaginas;
            txtPais._ReadOnly = llReadOnlyPaginas;
            ewtxtContacto.ReadOnly = llReadOnlyPaginas;
            ewtxtEmail._ReadOnly = llReadOnlyPaginas;
            txtWeb._ReadOnly = llReadOnlyPaginas;
            txtCuentaBancaria.Enabled = !llReadOnlyPaginas;
            ewtxtBancoNombre.ReadOnly = llReadOnlyPaginas;
            ewtxtBancoDireccion.ReadOnly = llReadOnlyPaginas;
            txtCodPosBanco._ReadOnly = llReadOnlyPaginas;
            ewtxtBancoPoblacion.ReadOnly = llReadOnlyPaginas;
            txtVendedor._ReadOnly = llReadOnlyPaginas;
            txtIdioma._ReadOnly = llReadOnlyPaginas;
            txtFechaAlta.Enabled = !llReadOnlyPaginas;
            txtFechaBaja.Enabled = !llReadOnlyPaginas;
            txtAgencia._ReadOnly = llReadOnlyPaginas;
        }

        /// <summary>
        /// Binds every control to its Cliente property through bindearControlPropiedadMante, and
        /// sets length caps either from the column sizes (_GetMaxLength) or as fixed values.
        /// Bindings for the alternate layout are made only when _lTorbetro is set. At the end the
        /// Maps button state is recalculated from the newly bound values.
        /// </summary>
        public override void _Binding()
        {
            bindearControlPropiedadMante(ewtxtDireccion, _ewMante, "Text", "_Direccion");
            ewtxtDireccion.MaxLength = _ewMante._GetMaxLength("Direccion");

            btDireccionesCliente._oEntidad = _oCliente;

            if (_lTorbetro)
            {
                bindearControlPropiedadMante(ewtxtDireccion2ERP, _ewMante, "Text", "_DireccionERP");
                ewtxtDireccion2ERP.MaxLength = _ewMante._GetMaxLength("Direcc2erp");
            }

            txtCodPos._MostrarMenuContextual = false;
            bindearControlPropiedadMante(txtCodPos, _ewMante, "_Codigo", "_CodPost");
            txtCodPos._MostrarMenuContextual = true;
            bindearControlPropiedadMante(ewtxtTelefono, _ewMante, "Text", "_Telefono");
            ewtxtTelefono.MaxLength = 15;

            bindearControlPropiedadMante(ewtxtPoblacion, _ewMante, "Text", "_Poblacion");
            ewtxtPoblacion.MaxLength = _ewMante._GetMaxLength("Poblacion");
            bindearControlPropiedadMante(ewtxtProvincia, _ewMante, "Text", "_Provincia");
            ewtxtProvincia.MaxLength = 20;

            if (_lTorbetro)
            {
                bindearControlPropiedadMante(txtPoblacionERP, _ewMante, "Text", "_PoblacionERP");
                bindearControlPropiedadMante(txtProvinciaERP, _ewMante, "_Codigo", "_ProvinciaERP");
                bindearControlPropiedadMante(ewtxtTelefono1ERP, _ewMante, "Text", "_Telefono1ERP");
                ewtxtTelefono1ERP.MaxLength = 15;

                bindearControlPropiedadMante(ewtxtTelefono2ERP, _ewMante, "Text", "_Telefono2ERP");
                ewtxtTelefono2ERP.MaxLength = 15;

                bindearControlPropiedadMante(ewtxtTelefono3ERP, _ewMante, "Text", "_Telefono3ERP");
                ewtxtTelefono3ERP.MaxLength = 15;

                bindearControlPropiedadMante(ewtxtFax, _ewMante, "Text", "_FaxERP");
                ewtxtFax.MaxLength = 15;
            }

            bindearControlPropiedadMante(txtPais, _ewMante, "_Codigo", "_Pais");
            bindearControlPropiedadMante(ewtxtEmail, _ewMante, "_Web", "_Email");
            ewtxtEmail._MaxLength = _ewMante._GetMaxLength("Email");
            bindearControlPropiedadMante(ewtxtContacto, _ewMante, "Text", "_Contacto");
            ewtxtContacto.MaxLength = 30;
            if (_lTorbetro)
            {
                bindearControlPropiedadMante(ewtxtEmailFactERP, _ewMante, "_Web", "_EmailFacturacion");
                ewtxtEmailFactERP._MaxLength = _ewMante._GetMaxLength("Email_f");
            }
            bindearControlPropiedadMante(txtWeb, _ewMante, "_Web", "_PaginaWeb");
            txtWeb._MaxLength = _ewMante._GetMaxLength("Http");
            if (_lTorbetro)
            {
                bindearControlPropiedadMante(txtDelegacion, _ewMante, "_Codigo", "_Delegacion");
            }
            if (_lTorbetro)
            {
                bindearControlPropiedadMante(txtTerritorio, _ewMante, "_Codigo", "_Territorio");
            }

            binding_General_DatosContacto_DatosBancarios();
            // Because && binds tighter than ||, the account control gets the client when it has
            // none yet, or when its Tag holds a different client code. With Tag "C001" and client
            // "C002" it is reassigned; with Tag null and a client already set it is not.
            if ((txtCuentaBancaria._Cliente == null) || (txtCuentaBancaria.Tag != null) && (_oCliente._Codigo != Convert.ToString(txtCuentaBancaria.Tag)))
            {
                txtCuentaBancaria._Cliente = _oCliente;
                txtCuentaBancaria.Tag = _oCliente._Codigo;
            }
            // Masks the account for a loaded client on a read-only form when _Opcesp("0069")
            // returns false; nothing in this method sets the mask back to false.
            if (!string.IsNullOrWhiteSpace(_Cliente) && _oForm != null && _oForm._ReadOnly && !usuario.Usuario._This._Opcesp("0069"))
            {
                txtCuentaBancaria._OfuscarCuenta = true;
            }

            bindearControlPropiedadMante(txtVendedor, _ewMante, "_Codigo", "_Vendedor");
            bindearControlPropiedadMante(txtIdioma, _ewMante, "_Codigo", "_Idioma");
            bindearControlPropiedadMante(txtFechaAlta, _ewMante, "Text", "_FechaAlta");
            // An empty client code means a new record, so the registration date is shown empty
            // instead of formatted.
            if (string.IsNullOrEmpty(_ewMante._Codigo)) txtFechaAlta.SetCustomFormatEmpty();//Cambio el formato del control para que aparezca vacío si estamos entrando en nuevo
            else txtFechaAlta.SetCustomFormat(objetos.ewdatetimebase.TypeFormat.DATE);//Quan agafen el nou focus demano que ensenyi la data dd/mm/yyyy

            bindearControlPropiedadMante(txtFechaBaja, _ewMante, "Value", "_FechaBaja");

            bindearControlPropiedadMante(txtAgencia, _ewMante, "_Codigo", "_Agencia");

            allEwTxtDireccion_Leave(null, null);
        }

        /// <summary>
        /// Answers data queries from the owning form. Only "Codpos_Pais_Focused" is known: it
        /// returns true when the inner textbox of either the postal-code or the country control has
        /// focus. Any other name returns null.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            object loRetorno = null;

            if (tcNombreDato == "Codpos_Pais_Focused")
            {
                loRetorno = txtCodPos._GetTextBox().Focused || txtPais._GetTextBox().Focused;
            }

            return loRetorno;
        }

        /// <summary>
        /// Adds the observer once; an observer already in the list is put back at its own index, so
        /// nothing changes. The as cast yields null, because List&lt;T&gt; does not implement
        /// IDisposable, so removal goes through UnSubscribe.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioPaisCliente> toObservador)
        {
            // Check whether observer is already registered. If not, add it
            if (!_lisObservadoresCambioPaisCliente.Contains(toObservador))
                _lisObservadoresCambioPaisCliente.Add(toObservador);
            else
            {
                _lisObservadoresCambioPaisCliente[_lisObservadoresCambioPaisCliente.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioPaisCliente as IDisposable;
        }


        /// <summary>
        /// Removes the observer if present; an unknown observer is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<CambioPaisCliente> toObservador)
        {
            if (_lisObservadoresCambioPaisCliente.Contains(toObservador))
                _lisObservadoresCambioPaisCliente.Remove(toObservador);
        }

        /// <summary>
        /// Refreshes the main address after the addresses page changes. Find returns the first
        /// address whose line equals the client's _Env_cli, or whose line is -1 when it is the only
        /// address. With one address on line -1 and _Env_cli 3, that address is used; with lines -1
        /// and 2 and _Env_cli 5, none matches and nothing changes.
        /// </summary>
        public void OnNext(CambioDatosDireccionesCliente toCambioDatosDireccionesCliente)
        {
            var lnCuantasDirecciones = toCambioDatosDireccionesCliente._Direcciones._Items.Count;
            Cliente.Direcciones.Direccion loDireccion = toCambioDatosDireccionesCliente._Direcciones._Items.ToList().Find(p => (p._Linia == _oCliente._Env_cli) || (p._Linia == -1 && lnCuantasDirecciones == 1));
            if (loDireccion != null)
            {
                ewtxtDireccion.Text = Convert.ToString(loDireccion._Direccion);
                if (ewtxtDireccion.DataBindings.Count > 0)
                    ((Binding)(ewtxtDireccion.DataBindings[0])).WriteValue();

                txtCodPos._Codigo = Convert.ToString(loDireccion._CodPos);
                if (txtCodPos.DataBindings.Count > 0)
                    ((Binding)(txtCodPos.DataBindings[0])).WriteValue();

                ewtxtPoblacion.Text = Convert.ToString(loDireccion._Poblacion);
                if (ewtxtPoblacion.DataBindings.Count > 0)
                    ((Binding)(ewtxtPoblacion.DataBindings[0])).WriteValue();

                ewtxtProvincia.Text = Convert.ToString(loDireccion._Provincia);
                if (ewtxtProvincia.DataBindings.Count > 0)
                    ((Binding)(ewtxtProvincia.DataBindings[0])).WriteValue();
            }
        }

        /// <summary>
        /// Completion messages from the observed sources are ignored.
        /// </summary>
        public void OnCompleted()
        {
        }

        /// <summary>
        /// Error messages from the observed sources are ignored.
        /// </summary>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Loads the first bank entry whose _Orden is true into the account control, always with
        /// type "IBAN". The bank fields are then rebound whether or not such an entry exists.
        /// </summary>
        public void OnNext(CambioDatosBancosCliente toCambioDatosBancosCliente)
        {
            Cliente.DatosBancarios.DatoBancario loFirstItem = toCambioDatosBancosCliente._Bancos._Items.ToList().Find(p => p._Orden);
            if (loFirstItem != null)
            {
                txtCuentaBancaria._Cargar_Nueva_Cuenta(loFirstItem._Iban,
                                                       loFirstItem._CuentaIban,
                                                       loFirstItem._Swift,
                                                       "IBAN");
            }
            binding_General_DatosContacto_DatosBancarios();
        }

        /// <summary>
        /// A change on the contacts page only refreshes the phone field from Cliente.
        /// </summary>
        public void OnNext(CambioDatosContactosCliente toCambioDatosContactosCliente)
        {
            actualizarControlVisualConValorDeNegocio(ewtxtTelefono);//sincronizo el valor del control visual con el valor del mante
        }

        /// <summary>
        /// Same add-once logic as the country Subscribe; the returned value is null for the same
        /// reason.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioDatosSocialMediaCliente> toObservador)
        {
            // Check whether observer is already registered. If not, add it
            if (!_lisObservadoresCambioDatosSocialMediaCliente.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaCliente.Add(toObservador);
            else
            {
                _lisObservadoresCambioDatosSocialMediaCliente[_lisObservadoresCambioDatosSocialMediaCliente.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioDatosSocialMediaCliente as IDisposable;
        }

        /// <summary>
        /// Removes a social-media observer if present.
        /// </summary>
        public void UnSubscribe(IObserver<CambioDatosSocialMediaCliente> toObservador)
        {
            if (_lisObservadoresCambioDatosSocialMediaCliente.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaCliente.Remove(toObservador);
        }



        /// <summary>
        /// Same add-once logic for deregistration subscribers; they are notified from
        /// txtFechaBaja_Validated.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambioEstadoBajaCliente> toObservador)
        {
            // Check whether observer is already registered. If not, add it
            if (!_lisObservadoresCambioEstadoBajaCliente.Contains(toObservador))
                _lisObservadoresCambioEstadoBajaCliente.Add(toObservador);
            else
            {
                _lisObservadoresCambioEstadoBajaCliente[_lisObservadoresCambioEstadoBajaCliente.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambioEstadoBajaCliente as IDisposable;
        }

        /// <summary>
        /// Removes a deregistration observer if present.
        /// </summary>
        public void UnSubscribe(IObserver<CambioEstadoBajaCliente> toObservador)
        {
            if (_lisObservadoresCambioEstadoBajaCliente.Contains(toObservador))
                _lisObservadoresCambioEstadoBajaCliente.Remove(toObservador);
        }

        /// <summary>
        /// The message content is not read. Any search-mode change makes these address and contact
        /// fields editable and enables four of them, whatever the maintenance state; the other
        /// fields keep their current lock until _BloquearControles runs again.
        /// </summary>
        public void OnNext(CambioModoBusquedaCliente CambioModoBuscarCliente)
        {
            //1 SE HABILITAN LOS CONTROLES QUE SE HABIAN DESHABILITADO POR SACAR FORMULARIO DE BUSQUEDA
            ewtxtDireccion.ReadOnly = false;
            ewtxtPoblacion.ReadOnly = false;
            ewtxtProvincia.ReadOnly = false;
            txtCodPos._ReadOnly = false;
            ewtxtTelefono.ReadOnly = false;
            txtPais._ReadOnly = false;
            ewtxtContacto.ReadOnly = false;
            ewtxtEmail._ReadOnly = false;
            txtWeb._ReadOnly = false;

            ewtxtDireccion.Enabled = true;
            ewtxtPoblacion.Enabled = true;
            ewtxtProvincia.Enabled = true;
            ewtxtTelefono.Enabled = true;
        }
    }
}
