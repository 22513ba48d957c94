/*
 * Shows and edits a supplier's address, contact details, main bank data and language, all bound to
 * the supplier entity held in _ewMante. _Binding links each control to an entity property, or
 * re-reads the binding when it already exists, and _BloquearControles switches the controls
 * between editable and read-only. Postal-code handlers copy the looked-up town and province into
 * the entity, and then refresh the bound text boxes with ReadValue. While the entity waits for a
 * code, pressing Enter in several fields searches suppliers by that field and loads the match
 * through seleccionarRegistre. The page also observes address, bank, contact, search-mode and
 * page-action notifications, and it notifies its own subscribers when the country changes.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.docscompra.Forms;
using brinoria.botones;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.listados.Clases;
using brinoria.cliente;
using static brinoria.ewbase.ewMante;
using System.Drawing.Printing;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Página de compra donde estarán los datos del proveedor (datos generales, datos de contacto...)
    /// </summary>
    public partial class ProveedorPaginaGeneralDatosContacto : PaginaManteBase, ITabMante, IObservable<CambioPaisProveedor>, IObserver<CambioDatosDireccionesProveedor>, IObserver<CambioDatosBancosProveedor>
                                                    , IObserver<CambioDatosContactosProveedor>, IObserver<CambioModoBusquedaProveedor>, IObservable<CambioDatosSocialMediaProveedor>
                                                    , IObserver<RealizarAccionEnPagina>
    {
        /// <summary>
        /// Lista de observadores
        /// </summary>
        protected List<IObserver<CambioPaisProveedor>> _lisObservadoresCambioPaisProveedor = new List<IObserver<CambioPaisProveedor>>();
        /// <summary>
        /// Subscribers for social media changes. The second Subscribe/UnSubscribe pair manages this
        /// list by the same rules as the country list.
        /// </summary>
        protected List<IObserver<CambioDatosSocialMediaProveedor>> _lisObservadoresCambioDatosSocialMediaProveedor = new List<IObserver<CambioDatosSocialMediaProveedor>>();

        #region Implementación IObservable

        /// <summary>
        /// Hasta que los observadores usen el método UnSubscribe()
        /// mantendremos a los observadores recibiendo notificaciones.
        /// </summary>
        /// <param name="toObservador">Observador que queremos añadir</param>
        /// <returns>Un disposable con una Lambda que hara la llamada al método UnSubscribe y quitará al observador</returns>
        public IDisposable Subscribe(IObserver<CambioPaisProveedor> toObservador)
        {
            // An observer that is already in the list is not added again; its slot is just
            // reassigned to the same reference. So a notification loop over this list reaches each
            // observer once.
            if (!_lisObservadoresCambioPaisProveedor.Contains(toObservador))
                _lisObservadoresCambioPaisProveedor.Add(toObservador);
            else
                _lisObservadoresCambioPaisProveedor[_lisObservadoresCambioPaisProveedor.IndexOf(toObservador)] = toObservador;

            return _lisObservadoresCambioPaisProveedor as IDisposable;
        }

        /// <summary>
        /// Este método dejara de enviar notificaciones al observador que se envie
        /// por parámetros y lo "eliminara" de la lista.
        /// </summary>
        /// <param name="toObservador">Observador que queremos eliminar</param>
        public void UnSubscribe(IObserver<CambioPaisProveedor> toObservador)
        {
            // Unsubscribing an observer that was never added does nothing.
            if (_lisObservadoresCambioPaisProveedor.Contains(toObservador))
                _lisObservadoresCambioPaisProveedor.Remove(toObservador);
        }
        /// <summary>
        /// Copies the address fields from the notified address list into the page and the entity.
        /// The match is the address whose line equals the supplier's current shipping line
        /// (_Env_pro). When the list holds exactly one address, that address also matches if its
        /// line is -1.
        /// </summary>
        public void OnNext(CambioDatosDireccionesProveedor toCambioDatosDireccionesProveedor)
        {
            // This count is used only for the single-address case in the Find predicate below.
            // With two or more addresses, a line of -1 never matches.
            int liCuantasDirecciones = toCambioDatosDireccionesProveedor._Direcciones._Items.Count;
            // Buscamos la Dirección, si existe en la lista de direcciones
            var laDireccion = toCambioDatosDireccionesProveedor._Direcciones._Items.ToList().Find(p => p._Linia == this._oProveedor._Env_pro || (p._Linia == -1 && liCuantasDirecciones == 1));
            // If no address matches, the controls and the entity keep their current values.
            if (laDireccion != null)
            {
                //ewtxtDireccion:
                ewtxtDireccion.Text = Convert.ToString(laDireccion._Direccion);
                // WriteValue pushes the new text into the bound entity property at once. Without
                // it, the entity would keep the old address until the control validated, and the
                // entity is where later code reads the address from.
                if (ewtxtDireccion.DataBindings.Count > 0)
                    ewtxtDireccion.DataBindings[0].WriteValue();

                //txtCodPos:
                txtCodPos._Codigo = Convert.ToString(laDireccion._CodPos);
                // The postal code is set through _Codigo because it is a code control, not a plain
                // text box. Town and province are written after it, so the address's own values
                // are the last ones stored even if a postal-code handler has filled them.
                if (txtCodPos.DataBindings.Count > 0)
                    txtCodPos.DataBindings[0].WriteValue();

                // Town and province follow the same pattern: set the text, then write it through
                // the first binding if one exists.
                ewtxtPoblacion.Text = Convert.ToString(laDireccion._Poblacion);
                if (ewtxtPoblacion.DataBindings.Count > 0)
                    ewtxtPoblacion.DataBindings[0].WriteValue();

                ewtxtProvincia.Text = Convert.ToString(laDireccion._Provincia);
                if (ewtxtProvincia.DataBindings.Count > 0)
                    ewtxtProvincia.DataBindings[0].WriteValue();
            }
        }

        /// <summary>
        /// End-of-stream notifications from any observed source are ignored.
        /// </summary>
        public void OnCompleted()
        {

        }

        /// <summary>
        /// Error notifications from any observed source are ignored as well.
        /// </summary>
        public void OnError(Exception error)
        {
        }


        /// <summary>
        ///  Función que hace update de los datos bancarios de los controles del mante Proveedores
        /// </summary>
        public void OnNext(CambioDatosBancosProveedor toCambioDatosBancosProveedor)
        {
            #region Datos Bancarios
            // Find returns the first bank entry whose _Orden flag is true. Any later entries
            // marked the same way are not considered.
            var lleOrdenActual = toCambioDatosBancosProveedor._Bancos._Items.ToList().Find(p => p._Orden == true);
            // When no entry is marked, the account control keeps the account it already shows. The
            // office fields are still re-read below.
            if (lleOrdenActual != null)
            {
                // Loads the marked entry's IBAN, account and SWIFT into the account control,
                // always with the type "IBAN".
                txtCuentaBancaria._Cargar_Nueva_Cuenta(lleOrdenActual._Iban, lleOrdenActual._CuentaIban, lleOrdenActual._Swift, "IBAN");
            }
            #endregion
            // Re-reads the bank name, address, postal code and town from the entity. Any of these
            // bindings that does not exist yet is added.
            bindingDatosBancariosDatosOficina();
        }

        /// <summary>
        ///  Función que hace update del Teléfono de los controles del mante Proveedores
        /// </summary>
        public void OnNext(CambioDatosContactosProveedor toCambioDatosContactosProveedor)
        {
            // Only the phone field is refreshed from the entity. The contact name, email and web
            // fields on this page are left as they are.
            actualizarControlVisualConValorDeNegocio(ewtxtTelefono);
        }

        /// <summary>
        /// Hasta que los observadores usen el método UnSubscribe()
        /// mantendremos a los observadores recibiendo notificaciones.
        /// </summary>
        /// <param name="toObservador">observador que queremos añadir</param>
        /// <returns>Un disposable con una Lambda que hara la llamada al método UnSubscribe y quitará al observador</returns>
        public IDisposable Subscribe(IObserver<CambioDatosSocialMediaProveedor> toObservador)
        {
            // The same rule as the country list: a duplicate subscription is not added a second
            // time.
            if (!_lisObservadoresCambioDatosSocialMediaProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaProveedor.Add(toObservador);
            else
                _lisObservadoresCambioDatosSocialMediaProveedor[_lisObservadoresCambioDatosSocialMediaProveedor.IndexOf(toObservador)] = toObservador;

            return _lisObservadoresCambioDatosSocialMediaProveedor as IDisposable;
        }

        /// <summary>
        /// Este método dejara de enviar notificaciones al observador que se envie
        /// por parámetros y lo "eliminara" de la lista.
        /// </summary>
        /// <param name="toObservador">Observador que queremos eliminar</param>
        public void UnSubscribe(IObserver<CambioDatosSocialMediaProveedor> toObservador)
        {
            // Removing an observer that is not in the list does nothing.
            if (_lisObservadoresCambioDatosSocialMediaProveedor.Contains(toObservador))
                _lisObservadoresCambioDatosSocialMediaProveedor.Remove(toObservador);
        }
        #endregion
        #region Implementación IObserver

        /// <summary>
        /// Metodo OnNext heredado de la interfaz IObserver
        /// </summary>
        /// <param name="CambioModoBuscarProveedor">Objeto observable con el cambio a modo búsqueda</param>
        public void OnNext(CambioModoBusquedaProveedor CambioModoBuscarProveedor)
        {
            // In search mode these fields must accept typing, because their KeyPress handlers run
            // a supplier search when Enter is pressed. Read-only is cleared whatever the page lock
            // set before.
            this.ewtxtDireccion.ReadOnly = false;
            this.ewtxtPoblacion.ReadOnly = false;
            this.ewtxtProvincia.ReadOnly = false;
            this.txtCodPos._ReadOnly = false;
            this.ewtxtTelefono.ReadOnly = false;
            this.txtPais._ReadOnly = false;
            this.ewtxtContacto.ReadOnly = false;
            this.ewtxtEmail._ReadOnly = false;
            this.txtWeb._ReadOnly = false;
            
            // Only the four plain text boxes are forced enabled here. The code controls (postal
            // code, country, email, web) only have their read-only flag cleared.
            this.ewtxtDireccion.Enabled = true; 
            this.ewtxtPoblacion.Enabled = true;
            this.ewtxtProvincia.Enabled = true;
            this.ewtxtTelefono.Enabled = true;
        }

        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            // The action is chosen by its name. Names other than the two below are ignored.
            switch (toRealizarAccionEnPagina._TipoAccion)
            {
                case "MostrarIconoError":
                    // The value names the target control, and only "txtPais" is acted on. _Valores
                    // is cast to string, so a value that is not a string or null throws
                    // InvalidCastException.
                    if ((string)toRealizarAccionEnPagina._Valores == "txtPais")
                    {
                        // Without a host form there is no error provider, so no icon can be shown.
                        if (_oForm == null)
                            return;
                        // The alignment is set before the error text, so the icon appears at the
                        // left of the country control.
                        this._oForm._oErrorProvider.SetIconAlignment(this.txtPais, ErrorIconAlignment.MiddleLeft);
                        this._oForm._oErrorProvider.SetError(this.txtPais, "Debe informar el país en caso de proveedores Comunitarios o Extracomunitarios");
                    }
                    break;

                case "PonerFocoEnControl":
                    // Moves the focus to the country control so the user can fill in the value the
                    // error asks for.
                    if ((string)toRealizarAccionEnPagina._Valores == "txtPais")
                        this.txtPais.Focus();
                    break;
            }

        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor por defecto a usar por el compilador
        /// </summary>
        public ProveedorPaginaGeneralDatosContacto()
        {
            // Designer constructor: it sets no entity and hooks no event handlers. Outside design
            // mode, the map button is hidden when the global variable wl_googlemaps converts to
            // false.
            InitializeComponent();
            if (this.DesignMode == false && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_googlemaps")) == false)
                this.ewbtGoogleMaps.Visible = false;
        }

        /// <summary>
        /// Constructor con el proveedor a tratar
        /// </summary>
        /// <param name="toProveedor">Proveedor a tratar</param>
        public ProveedorPaginaGeneralDatosContacto(ewMante toProveedor, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // The handlers are hooked before _ewMante is assigned. That works because they
                // read _ewMante only when an event fires, not when they are attached.
                eventosControles();
                // Every handler and property on this page dereferences _ewMante, so this entity
                // must be set before the page is bound or shown.
                this._ewMante = toProveedor;  
                this._oForm = loForm;

                // constructorVarios builds the language filter from _cEmpresa, which it reads from
                // the base page.
                constructorVarios();

                // The map button's visibility is decided once, here. _BloquearControles and the
                // address handlers only enable or disable it.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_googlemaps")) == false)
                    this.ewbtGoogleMaps.Visible = false;
            }
        }

        #endregion
        #region Propiedades

        

        /// <summary>
        /// A direct cast of the shared entity, so it throws InvalidCastException if _ewMante is not
        /// a Proveedor.
        /// </summary>
        public Proveedor _oProveedor
        {
            get
            {
                return (Proveedor)this._ewMante;
            }
        }

        /// <summary>
        /// The code of the loaded entity. bindingDatosBancariosTodo uses it to decide whether to
        /// hide the account.
        /// </summary>
        public string _Proveedor
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        #endregion

        #region Declaracion de DataBaseViews para el seleccionar

        /// <summary>
        /// A query view on the PROVEED table in the GESTION database, shared by every supplier
        /// search on this page. seleccionarRegistre rewrites its _Fields on each call, so columns
        /// from an earlier search do not carry over.
        /// </summary>
        private brinoria.db._Vista V_Proveedor = new _Vista("GESTION", "PROVEED", null, true, true);

        #endregion

        /// <summary>
        /// Metodo para configurar el control. ES OBLIGATORIO en los controles de la página
        /// </summary>
        private void constructorVarios()
        {
            // Lets the addresses button pick an address. Its pick is handled by
            // btDireccionesProveedor__Click_After.
            this.btDireccionesProveedor._PermitirSeleccionarDireccion = true;
            // Replaces the designer's upper-case key list with a lower-case one for both
            // postal-code controls.
            this.txtCodPos._Browser_Clave = "codigo,linea,poblacion,provincia";
            this.txtCodPosBanco._Browser_Clave = "codigo,linea,poblacion,provincia";
            // Limits the language browser to the current company. The company value is quoted with
            // DB.SQLString.
            this.txtIdioma._Browser_Condicion = "empresa = " + DB.SQLString(_cEmpresa);
        }

        /// <summary>
        /// Hooks every event handler on the page. Calling it more than once would attach each
        /// handler again, so every handler would then run several times per event.
        /// </summary>
        protected override void eventosControles()
        {
            // Validated on the address, town and province fields re-checks whether the map button
            // can be enabled.
            this.ewtxtDireccion.Validated += new System.EventHandler(this.allEwTxtDireccion_Leave);
            this.ewtxtDireccion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtDireccion_KeyPress);
            // Leave on the searchable fields clears any search text typed while waiting for a
            // code.
            this.ewtxtDireccion.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            // Runs when the user picks a row in the shipping addresses list.
            this.btDireccionesProveedor._Click_After += new brinoria.botones.btDireccionesBase._Click_After_Handler(this.btDireccionesProveedor__Click_After);
            // The main postal-code control has three handlers: browser pick, code change and
            // dictionary set.
            this.txtCodPos._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(this.txtCodPos__Browser_Click_After);
            this.txtCodPos._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCodPos__Codigo_Cambiado);
            this.txtCodPos._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(this.txtCodPos__CodigoDiccionario_Establecido);
            this.ewtxtTelefono.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtTelefono_KeyPress);
            this.ewtxtTelefono.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            this.ewtxtPoblacion.Validated += new System.EventHandler(this.allEwTxtDireccion_Leave);
            this.ewtxtPoblacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtPoblacion_KeyPress);
            this.ewtxtPoblacion.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            this.ewtxtProvincia.Validated += new System.EventHandler(this.allEwTxtDireccion_Leave);
            this.ewtxtProvincia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtProvincia_KeyPress);
            this.ewtxtProvincia.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            // A country change writes the value to the entity and notifies the country
            // subscribers.
            this.txtPais._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtPais__Codigo_Cambiado);
            this.ewbtGoogleMaps.Click += new System.EventHandler(this.ewbtGoogleMaps_Click);
            // Runs after the IBAN button of the account control, and copies the chosen account
            // into the default-bank fields.
            this.txtCuentaBancaria._btIban_Click_After += new txtCuentaBancaria_Base.Delegar_btIban_After(this.txtCuentaBancaria__btIban_Click_After);
            this.txtCodPosBanco._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(this.txtCodPosBanco__Browser_Click_After);
            this.txtCodPosBanco._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCodPosBanco__Codigo_Cambiado);
            this.txtCodPosBanco._CodigoDiccionario_Establecido += new ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(this.txtCodPosBanco__CodigoDiccionario_Establecido);
            // Entering the bank town box places the caret at the start instead of selecting its
            // text.
            this.ewtxtBancoPoblacion.Enter += new System.EventHandler(this.ewtxtBancoPoblacion_Enter);

            // Email and web are composite controls, so KeyPress is attached to the inner box found
            // by name. If that inner name changes, the indexer returns null and the += throws
            // NullReferenceException.
            this.ewtxtEmail.Controls["ewtxtEmail"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtEmail_KeyPress);
            this.txtWeb.Controls["ewtxtWeb"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtWeb_KeyPress);
            
            // The postal-code and country code controls expose their inner text box under the name
            // "ewtextbox".
            this.txtCodPos.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodPos_KeyPress);
            this.txtPais.Controls["ewtextbox"].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPais_KeyPress);
            this.ewtxtContacto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtxtContacto_KeyPress);

            // The same inner boxes also get the Leave handler, so search text typed into them is
            // cleared when they lose focus in search mode.
            this.ewtxtEmail.Controls["ewtxtEmail"].Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            this.txtWeb.Controls["ewtxtWeb"].Leave += new System.EventHandler(this.txtControlBusqueda_Leave);

            this.txtCodPos.Controls["ewtextbox"].Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            this.txtPais.Controls["ewtextbox"].Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
            this.ewtxtContacto.Leave += new System.EventHandler(this.txtControlBusqueda_Leave);
        }

        #region Seleccionar Registros de los texbox buscables
        /// <summary>
        /// Searches suppliers whose tcField matches tcValue, or uses the table the caller passes in
        /// instead. No hit does nothing. One hit loads that supplier. Several hits open a pick
        /// dialog. tcCaption names the searched column in the dialog.
        /// </summary>
        private void seleccionarRegistre(string tcField, object tcValue, string tcCaption = "", System.Data.DataTable tdtSeleccionar = null)
        {
            string lcCodigo = "";
            // A non-blank caption means the searched field is added as a third column and given
            // that caption.
            bool llCaption = !string.IsNullOrWhiteSpace(tcCaption);
            int liAffectedRows = 0;

            DataTable ldtSeleccionar;
            // The phone and contact searches pass a table they have already built, so the view is
            // not queried for them.
            if (tdtSeleccionar != null)
                ldtSeleccionar = tdtSeleccionar;
            else
            {
                // _Fields is reset on every call before the searched field is appended, because
                // V_Proveedor is shared between searches.
                V_Proveedor._Fields = "Codigo, Nombre";
                if (llCaption)
                    V_Proveedor._Fields += ", " + tcField;
                // The value is passed exactly as the caller built it. The direction, town,
                // province, email and web searches wrap it in % signs first.
                V_Proveedor._Requery(new Dictionary<string, dynamic>() { { tcField, tcValue } });

                ldtSeleccionar = V_Proveedor._DataTable;
            }

            // Column 2 is the searched field in the view's result (Codigo, Nombre, field). A table
            // passed in by the caller must therefore have at least three columns, or this line
            // throws.
            if (llCaption)
                ldtSeleccionar.Columns[2].Caption = tcCaption;
            // With zero rows, neither branch below runs, so the current supplier stays loaded.
            liAffectedRows = ldtSeleccionar.Rows.Count;
            if (liAffectedRows > 1)
            {
                // The dialog lists the matching suppliers and returns the row the user picks,
                // keyed by Codigo.
                Seleccionar loFormulario = new Seleccionar();
                loFormulario._CampoSeleccion = "Codigo";
                loFormulario._DataTable = ldtSeleccionar;
                loFormulario._Titulo = "Seleccionar proveedor";
                loFormulario._ShowDialog();

                // Cancelling the dialog leaves the current supplier loaded.
                if (loFormulario.DialogResult == DialogResult.OK)
                {
                    lcCodigo = loFormulario._DataRowSelect["Codigo"].ToString();
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        // After a pick from the dialog, the form is refreshed as in the single-hit
                        // branch below.
                        _ewMante._Codigo = lcCodigo;
                        // _Load reads the supplier for the new code into the same entity object.
                        // The host is refreshed only when it is a FormMante, because _Refresh is
                        // defined there.
                        _ewMante._Load();
                        if (_oForm != null)
                            if (_oForm is FormMante)
                                ((FormMante)_oForm)._Refresh();
                    }
                }
            }
            else if (liAffectedRows == 1)
            {
                // A single match is loaded directly, without asking the user.
                lcCodigo = Convert.ToString(ldtSeleccionar.Rows[0]["Codigo"]);

                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    _ewMante._Codigo = lcCodigo;
                    _ewMante._Load();
                    if (_oForm != null)
                        if (_oForm is FormMante)
                            ((FormMante)_oForm)._Refresh();
                }
            }
        }
        #endregion

        /// <summary>
        /// Evento que salta cuando seleccionamos un banco por predeterminado
        /// </summary>
        private void txtCuentaBancaria__btIban_Click_After(object sender)
        {
            // The sender is the account control that raised the event, so its fields hold the
            // account just chosen.
            txtCuentaBancariaProveedor loBanco = (txtCuentaBancariaProveedor)sender;
            Proveedor loProveedor = (Proveedor)this._ewMante;
            loProveedor._BancoPredet_TipoCta = string.IsNullOrWhiteSpace(loBanco._TipoCta) ? "IBAN" : loBanco._TipoCta; //En caso de que venga vacío, se mostrará en los datos bancarios como IBAN en lugar de Cuenta
            loProveedor._BancoPredet_Iban = loBanco._Iban;
            // An account string of at least 20 characters is cut by fixed positions: characters
            // 0-3 are the bank, 4-7 the branch, 8-9 the check digits and 10-19 the account number.
            // For example, "12345678901234567890" gives bank "1234", branch "5678", check digits
            // "90" and account "1234567890". A shorter or empty one leaves those parts empty.
            if (loBanco._CuentaIban != null && loBanco._CuentaIban.Length >= 20)
            {
                loProveedor._BancoPredet_Codban = loBanco._CuentaIban.Substring(0, 4);
                loProveedor._BancoPredet_Succur = loBanco._CuentaIban.Substring(4, 4);
                loProveedor._BancoPredet_Digcon = loBanco._CuentaIban.Substring(8, 2);
                loProveedor._BancoPredet_CtaCuenta = loBanco._CuentaIban.Substring(10, 10);
            }
            else
            {
                loProveedor._BancoPredet_Codban = "";
                loProveedor._BancoPredet_Succur = "";
                loProveedor._BancoPredet_Digcon = "";
                loProveedor._BancoPredet_CtaCuenta = "";
            }
            // The full account string and SWIFT are stored whatever their length, including null.
            loProveedor._BancoPredet_CuentaIban = loBanco._CuentaIban;
            loProveedor._BancoPredet_Swift = loBanco._Swift;
        }

        /// <summary>
        /// Select(0, 0) puts the caret at position zero with an empty selection, so typing does not
        /// replace the existing town.
        /// </summary>
        private void ewtxtBancoPoblacion_Enter(object sender, EventArgs e)
        {
            (sender as ewtextbox).Select(0, 0);
        }
        /// <summary>
        /// Evento que salta cuando hacen clic en el botón de realizar el mapa
        /// </summary>
        private void ewbtGoogleMaps_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))//No me debería dejar cuando esta en insertar porque el botón de google _Maps lo he deshabilitado yo.
            {
                FUNCTIONS._MessageBox("Debe estar situado en la ficha de un proveedor concreto para poder ejecutar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The search sends two values: the town as municipality, and a place string built from
            // the address, then the town or else the postal code, then the province. Each part is
            // trimmed and followed by a space.
            Proveedor loGoogleMaps = ((Proveedor)_ewMante);
            string lcMunicipio = loGoogleMaps._Poblacion.ToString(); //Población

            string lcLocalidad = string.Empty;
            if (!string.IsNullOrWhiteSpace(loGoogleMaps._Direccion))
                lcLocalidad = lcLocalidad + loGoogleMaps._Direccion.Trim() + " ";                            //Direccion

            // Example: address "Calle Mayor 1", blank town, postal code "08001|3" and province
            // "Barcelona" give "Calle Mayor 1 08001 Barcelona ". Only the text before the first
            // "|" of the postal code is used.
            if (!string.IsNullOrWhiteSpace(loGoogleMaps._Poblacion))
                lcLocalidad = lcLocalidad + loGoogleMaps._Poblacion.Trim() + " ";                               //Población
            else if (!string.IsNullOrWhiteSpace(loGoogleMaps._CodPost))
                lcLocalidad += loGoogleMaps._CodPost.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim() + " ";    //Código postal

            if (!string.IsNullOrWhiteSpace(loGoogleMaps._Provincia))
                lcLocalidad = lcLocalidad + loGoogleMaps._Provincia.Trim() + " ";                               //Provincia

            GoogleMaps loMaps = new GoogleMaps();

            // _Show returns false when the map finds no result, and the user is then told to
            // adjust the town or province.
            if (!loMaps._Show(lcMunicipio, lcLocalidad, "", ""))
                FUNCTIONS._MessageBox($"No se han encontrado resultados. Pruebe a modificar la población o la provincia del código postal.{Environment.NewLine}(Orden de búsqueda: Coordenadas, Población, Código postal, Provincia)", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Función que salta cuando cambia el país del proveedor.
        /// </summary>
        private void txtPais__Codigo_Cambiado()
        {
            //Campo Pais:
            if (txtPais.DataBindings.Count <= 0)
                return;

            // Outside editing or adding, a country change is neither written nor announced. This
            // covers loading and searching.
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                return;

            // The country must reach the entity before the notification, because the notice below
            // reads _Pais back from the entity.
            if (txtPais.DataBindings.Count > 0)
                txtPais.DataBindings[0].WriteValue();

            // Each subscriber receives a new notice carrying this page, the new country and the
            // supplier type.
            _lisObservadoresCambioPaisProveedor.ForEach(loEle => loEle.OnNext(new CambioPaisProveedor(this, this._oProveedor._Pais, this._oProveedor._TipoProveedor)));

            // The warning needs an enabled country control, a non-blank supplier code and at least
            // one bank account row.
            if (txtPais.Enabled && !string.IsNullOrWhiteSpace(this._oProveedor._Codigo))
            {
                if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || this._ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    if (((Proveedor)this._ewMante)._TRelDatosBancarios._Items.Count > 0)
                    {
                        FUNCTIONS._MessageBox("Ha cambiado el país, revise los dígitos IBAN en las cuentas bancarias introducidas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Evento que salta cuando hacen clic en la rejilla de direcciones de envío, para mostrar la que hemos seleccionado
        /// </summary>
        /// <param name="toRowSel">Datos de la dirección seleccionada</param>
        private void btDireccionesProveedor__Click_After(DataRow toRowSel)
        {
            // A null row means nothing was picked.
            if (toRowSel == null)
                return;
            if (FUNCTIONS._MessageBox("¿ Quiere asignar esta como nueva dirección ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
            {
                // The picked line becomes the shipping line. It is the value
                // OnNext(CambioDatosDireccionesProveedor) compares against to find the address to
                // show.
                _oProveedor._Env_pro = Convert.ToInt32(toRowSel["LINEA"]);

                // Retocamos manualmente la dirección
                ewtxtDireccion.Text = Convert.ToString(toRowSel["DIRECCION"]);
                // Each field is written through its binding at once, as in the address
                // notification, so the entity holds the picked address.
                if (ewtxtDireccion.DataBindings.Count > 0)
                    ewtxtDireccion.DataBindings[0].WriteValue();

                txtCodPos._Codigo = Convert.ToString(toRowSel["CODPOS"]);
                if (txtCodPos.DataBindings.Count > 0)
                    txtCodPos.DataBindings[0].WriteValue();

                ewtxtPoblacion.Text = Convert.ToString(toRowSel["POBLACION"]);
                if (ewtxtPoblacion.DataBindings.Count > 0)
                    ewtxtPoblacion.DataBindings[0].WriteValue();

                ewtxtProvincia.Text = Convert.ToString(toRowSel["PROVINCIA"]);
                if (ewtxtProvincia.DataBindings.Count > 0)
                    ewtxtProvincia.DataBindings[0].WriteValue();
            }
        }


        /// <summary>
        /// Habilita el botón del mapa si hay algún dato de domicilio informado y lo deshabilita en caso contrario
        /// </summary>
        private void allEwTxtDireccion_Leave(object sender, EventArgs e)
        {
            // The map button is enabled when any one of town, province, address or postal code
            // holds non-blank text. This method is also called directly with null arguments from
            // the binding, locking and postal-code code.
            if (!string.IsNullOrWhiteSpace(this.ewtxtPoblacion.Text)
              || !string.IsNullOrWhiteSpace(this.ewtxtProvincia.Text)
              || !string.IsNullOrWhiteSpace(this.ewtxtDireccion.Text)
              || !string.IsNullOrWhiteSpace(this.txtCodPos._Codigo))
                this.ewbtGoogleMaps.Enabled = true;
            else
                this.ewbtGoogleMaps.Enabled = false;


        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Dirección
        /// </summary>
        private void ewtxtDireccion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter-to-search works only while the entity waits for a code. In any other state,
            // key presses pass through untouched.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    // The box is cleared before the search. Example: "  mayor " becomes the
                    // pattern "%mayor%" for the Direccion column.
                    var lcWhere = ewtxtDireccion.Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ewtxtDireccion.Text = "";
                        lcWhere = "%" + lcWhere.Trim() + "%";

                        this.seleccionarRegistre("Direccion", lcWhere, "Dirección");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Telefono
        /// </summary>
        private void ewtxtTelefono_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The phone search does not add % signs or trim. It builds its own table with
            // _FindByTelefono and hands it to seleccionarRegistre.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ewtxtTelefono.Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ewtxtTelefono.Text = "";

                        DataTable ldtSeleccionar = _oProveedor._FindByTelefono(lcWhere);

                        this.seleccionarRegistre("Telefono", lcWhere, "Teléfono", ldtSeleccionar);
                    }
                }
            }
        }

        /// <summary>
        /// The sender is the inner text box of the postal-code control. Its text is not cleared
        /// here; the Leave handler clears it.
        /// </summary>
        private void txtCodPos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ((ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        // The postal code is searched as typed, without % signs, on the Codpost
                        // column.
                        this.seleccionarRegistre("Codpost", lcWhere, "Código postal");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Contacto
        /// </summary>
        private void ewtxtContacto_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Like the phone search, the contact search gets its rows from _FindByContacto and
            // passes the untrimmed text.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ewtxtContacto.Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ewtxtContacto.Text = "";

                        DataTable ldtSeleccionar = _oProveedor._FindByContacto(lcWhere);

                        this.seleccionarRegistre("Contacto", lcWhere, "Contacto", ldtSeleccionar);
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Población
        /// </summary>
        private void ewtxtPoblacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The town search wraps the trimmed text in % signs and searches the Poblacion column.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ewtxtPoblacion.Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ewtxtPoblacion.Text = "";
                        lcWhere = "%" + lcWhere.Trim() + "%";

                        this.seleccionarRegistre("Poblacion", lcWhere, "Población");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Provincia
        /// </summary>
        private void ewtxtProvincia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The province search follows the same pattern as the town search, on the Provincia
            // column.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ewtxtProvincia.Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ewtxtProvincia.Text = "";
                        lcWhere = "%" + lcWhere.Trim() + "%";

                        this.seleccionarRegistre("Provincia", lcWhere, "Provincia");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Pais
        /// </summary>
        private void txtPais_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The country code is searched as typed, on the Pais column, and the inner box is not
            // cleared here.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ((ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        this.seleccionarRegistre("Pais", lcWhere, "País");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Email
        /// </summary>
        private void ewtxtEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The sender is the inner box of the email control. Its text is cleared, then wrapped
            // in % signs and searched on the Email column.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ((ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ((ewtextbox)sender).Text = "";
                        lcWhere = "%" + lcWhere.Trim() + "%";

                        this.seleccionarRegistre("Email", lcWhere, "Email");
                    }
                }
            }
        }

        /// <summary>
        /// Función que salta al hacer Enter al consultar por Web
        /// </summary>
        private void ewtxtWeb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The web address is searched on the Http column, with the same clearing and %
            // wrapping as email.
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    var lcWhere = ((ewtextbox)sender).Text;
                    if (!string.IsNullOrWhiteSpace(lcWhere))
                    {
                        ((ewtextbox)sender).Text = "";
                        lcWhere = "%" + lcWhere.Trim() + "%";

                        this.seleccionarRegistre("Http", lcWhere, "Página Web");
                    }
                }
            }
        }

        /// <summary>
        /// In search mode, leaving a searchable field clears its leftover text. The sender must be
        /// an ewtextbox, as every control hooked to this handler is one, or the cast throws.
        /// </summary>
        private void txtControlBusqueda_Leave(object sender, EventArgs e)
        {
            if (this._ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                ((ewtextbox)sender).Text = "";
            }
        }

        /// <summary>
        /// Función que se va a activar al seleccionar una poblacion del diccionario de CP
        /// </summary>
        private void txtCodPos__Browser_Click_After(bool tlAceptar)
        {
            // tlAceptar is true when the user accepted a row in the postal-code browser. Code,
            // town and province come from that row's dictionary.
            if (tlAceptar)
            {
                // Town and province are set on the entity only. The bound boxes show them once
                // their bindings read the entity again.
                this.txtCodPos._Codigo = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();
                this._oProveedor._Poblacion = txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                this._oProveedor._Provincia = txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
            }
        }
        /// <summary>
        /// Evento que salta cuando se establece el CP en los comoponentes, establecemos las respectivas provincias y poblaciones
        /// </summary>
        private void txtCodPos__CodigoDiccionario_Establecido()
        {
            // The entity's postal code changes only when the trimmed codes differ and the entity
            // is neither showing a record nor waiting for a code. This keeps a record being
            // displayed from being changed.
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("CODIGO"))
                if (this._oProveedor._CodPost.Trim() != this.txtCodPos._CodigosDiccionario["CODIGO"].ToString().Trim() && this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                    this._oProveedor._CodPost = this.txtCodPos._CodigosDiccionario["CODIGO"].ToString();

            if (this.txtCodPos._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                    this._oProveedor._Poblacion = this.txtCodPos._CodigosDiccionario["POBLACION"].ToString();
                // The town box is re-read from the entity in every state. While showing a record,
                // this just shows the stored value again.
                if (this.ewtxtPoblacion.DataBindings.Count > 0)
                    this.ewtxtPoblacion.DataBindings[0].ReadValue();
            }
            if (this.txtCodPos._CodigosDiccionario.ContainsKey("PROVINCIA"))
            {
                if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                    this._oProveedor._Provincia = this.txtCodPos._CodigosDiccionario["PROVINCIA"].ToString();
                if (this.ewtxtProvincia.DataBindings.Count > 0)
                    this.ewtxtProvincia.DataBindings[0].ReadValue();
            }
        }
        /// <summary>
        /// Función que salta cuando cambia el codigo en el componente txtCodPos
        /// </summary>
        private void txtCodPos__Codigo_Cambiado()
        {
            // Only while editing or adding does a code change fill in the town and province.
            Proveedor loProveedor = (Proveedor)this._ewMante;
            if (loProveedor._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && loProveedor._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                return;
            // Looks up the typed postal code in the postal code table.
            CPostal loCpostal = new CPostal(this.txtCodPos._Codigo, "00000");
            loCpostal._Load();
            // An unknown code leaves the town and province as they were.
            if (loCpostal._Existe_Registro())
            {
                loProveedor._Poblacion = loCpostal._Poblacion;
                loProveedor._Provincia = loCpostal._Provincia;

                if (this.ewtxtPoblacion.DataBindings.Count > 0)
                    this.ewtxtPoblacion.DataBindings[0].ReadValue();
                if (this.ewtxtProvincia.DataBindings.Count > 0)
                    this.ewtxtProvincia.DataBindings[0].ReadValue();
                // Town and province may now be filled, so the map button's state is evaluated
                // again.
                allEwTxtDireccion_Leave(null, null);
            }
        }

        /// <summary>
        /// The bank address has no province field, so only the bank town is taken from the
        /// dictionary, under the same state rule as the main postal code.
        /// </summary>
        private void txtCodPosBanco__CodigoDiccionario_Establecido()
        {
            if (this.txtCodPosBanco._CodigosDiccionario.ContainsKey("POBLACION"))
            {
                if (this._ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                    this._oProveedor._BancoPredet_Poblacion = this.txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
                if (this.ewtxtBancoPoblacion.DataBindings.Count > 0)
                    this.ewtxtBancoPoblacion.DataBindings[0].ReadValue();
            }

        }

        /// <summary>
        /// Accepting a row in the bank browser sets the bank postal code and town, then refreshes
        /// the bank town box.
        /// </summary>
        private void txtCodPosBanco__Browser_Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                this.txtCodPosBanco._Codigo = this.txtCodPosBanco._CodigosDiccionario["CODIGO"].ToString();
                this._oProveedor._BancoPredet_Poblacion = txtCodPosBanco._CodigosDiccionario["POBLACION"].ToString();
                if (this.ewtxtBancoPoblacion.DataBindings.Count > 0)
                    this.ewtxtBancoPoblacion.DataBindings[0].ReadValue();
            }
        }

        private void txtCodPosBanco__Codigo_Cambiado()
        {
            // Like the main postal code, the bank postal code fills the bank town only while
            // editing or adding, and trims it.
            if (this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && this._ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                return;
            // Looks up the bank postal code in the same table as the main postal code.
            CPostal loCpostal = new CPostal(this.txtCodPosBanco._Codigo, "00000");
            loCpostal._Load();

            if (loCpostal._Existe_Registro())
            {
                this._oProveedor._BancoPredet_Poblacion = loCpostal._Poblacion.Trim();
                if (this.ewtxtBancoPoblacion.DataBindings.Count > 0)
                    this.ewtxtBancoPoblacion.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Función que hace bindeo con los campos de bancos
        /// </summary>
        private void bindingDatosBancariosTodo()
        {
            // Binds the office fields first, then hands the supplier entity to the account
            // control.
            bindingDatosBancariosDatosOficina();
            txtCuentaBancaria._Proveedor = this._oProveedor;

            // The account is shown hidden when a supplier is loaded, the form exists and is
            // read-only, and the user lacks the option checked through Usuario._This._Opcesp.
            if (!string.IsNullOrWhiteSpace(_Proveedor) && _oForm != null && _oForm._ReadOnly && !(Usuario._This._Opcesp("0070")))
                txtCuentaBancaria._OfuscarCuenta = true;
        }

        private void bindingDatosBancariosDatosOficina()
        {
            #region Campo: NOMBRE
            // A binding that already exists is re-read through index 0, on the assumption that it
            // is the control's only binding. Otherwise the binding is created once, with
            // formatting enabled.
            if (this.ewtxtBancoNombre.DataBindings["Text"] != null)
                this.ewtxtBancoNombre.DataBindings[0].ReadValue();
            else
                this.ewtxtBancoNombre.DataBindings.Add("Text", this._ewMante, "_BancoPredet_Nombre", true);
            // The bank name, address and town have fixed lengths of 40, 30 and 30.
            this.ewtxtBancoNombre.MaxLength = 40;
            #endregion

            #region Campo: DIRECCION
            if (this.ewtxtBancoDireccion.DataBindings["Text"] != null)
                this.ewtxtBancoDireccion.DataBindings[0].ReadValue();
            else
                this.ewtxtBancoDireccion.DataBindings.Add("Text", this._ewMante, "_BancoPredet_Direccion", true);
            this.ewtxtBancoDireccion.MaxLength = 30;
            #endregion

            #region Campo: CODPOS
            // The context menu is kept off while the binding is read or added, and switched back
            // on afterwards.
            this.txtCodPosBanco._MostrarMenuContextual = false;
            if (this.txtCodPosBanco.DataBindings["_Codigo"] != null)
                this.txtCodPosBanco.DataBindings[0].ReadValue();
            else
                this.txtCodPosBanco.DataBindings.Add("_Codigo", this._ewMante, "_BancoPredet_Codpos", true);
            this.txtCodPosBanco._MostrarMenuContextual = true;

            #endregion

            #region Campo: POBLACION
            if (this.ewtxtBancoPoblacion.DataBindings["Text"] != null)
                this.ewtxtBancoPoblacion.DataBindings[0].ReadValue();
            else
                this.ewtxtBancoPoblacion.DataBindings.Add("Text", this._ewMante, "_BancoPredet_Poblacion", true);
            this.ewtxtBancoPoblacion.MaxLength = 30;
            #endregion
        }

        /// <summary>
        /// Función que enciende o apaga los componentes que contiene el mante
        /// </summary>
        /// <param name="llReadOnlyPaginas">Variable por la que mira si los componentes deben de estar "encendidos" u "apagados"</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Sets the read-only state of every editable field from one flag. Buttons and the
            // account control are enabled with the opposite value.
            this.ewtxtDireccion.ReadOnly = llReadOnlyPaginas;
            this.txtCodPos._ReadOnly = llReadOnlyPaginas;
            this.ewtxtTelefono.ReadOnly = llReadOnlyPaginas;
            this.btDireccionesProveedor.Enabled = !llReadOnlyPaginas;

            this.ewtxtPoblacion.ReadOnly = llReadOnlyPaginas;
            this.ewtxtProvincia.ReadOnly = llReadOnlyPaginas;
            this.txtPais._ReadOnly = llReadOnlyPaginas;
            this.ewtxtContacto.ReadOnly = llReadOnlyPaginas;
            this.ewtxtEmail._ReadOnly = llReadOnlyPaginas;
            this.txtWeb._ReadOnly = llReadOnlyPaginas;

            // The account control is disabled as a whole rather than set read-only.
            this.txtCuentaBancaria.Enabled = !llReadOnlyPaginas;
            this.ewtxtBancoNombre.ReadOnly = llReadOnlyPaginas;
            this.ewtxtBancoDireccion.ReadOnly = llReadOnlyPaginas;
            this.txtCodPosBanco._ReadOnly = llReadOnlyPaginas;
            this.ewtxtBancoPoblacion.ReadOnly = llReadOnlyPaginas;

            this.txtIdioma._ReadOnly = llReadOnlyPaginas;

            // si estamos insertando o consultando, el botón del mapa siempre debe de estar inactivo
            if (this._oProveedor._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || this._oProveedor._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
                this.ewbtGoogleMaps.Enabled = false;
            else
                allEwTxtDireccion_Leave(null, null);
        }

        /// <summary>
        /// Funcion que nos realizara todo el bindingModo necesario
        /// </summary>
        public override void _Binding()
        {
            #region Dirección
            // Binds each field on the first call and only re-reads it on later calls. This way
            // repeated _Binding calls never stack bindings.
            if (this.ewtxtDireccion.DataBindings["Text"] != null)
                this.ewtxtDireccion.DataBindings[0].ReadValue();
            else
                this.ewtxtDireccion.DataBindings.Add("Text", this._ewMante, "_Direccion", true);
            // The lengths of the address and town come from the entity's metadata. Phone, province
            // and contact use fixed lengths of 15, 20 and 30.
            this.ewtxtDireccion.MaxLength = _ewMante._GetMaxLength("_Direccion"); ;

            // The addresses button works on the same supplier entity as this page.
            this.btDireccionesProveedor._oEntidad = (Proveedor)this._ewMante;
            #endregion

            #region CodPos
            this.txtCodPos._MostrarMenuContextual = false;
            // As with the bank postal code, the context menu is disabled while the binding is set
            // up.
            if (this.txtCodPos.DataBindings["_Codigo"] != null)
                this.txtCodPos.DataBindings[0].ReadValue();
            else
                this.txtCodPos.DataBindings.Add("_Codigo", this._ewMante, "_CodPost", true);
            this.txtCodPos._MostrarMenuContextual = true;
            #endregion

            #region Telefono
            if (this.ewtxtTelefono.DataBindings["Text"] != null)
                this.ewtxtTelefono.DataBindings[0].ReadValue();
            else
                this.ewtxtTelefono.DataBindings.Add("Text", this._ewMante, "_Telefono", true);
            this.ewtxtTelefono.MaxLength = 15;
            #endregion

            #region Poblacion
            if (this.ewtxtPoblacion.DataBindings["Text"] != null)
                this.ewtxtPoblacion.DataBindings[0].ReadValue();
            else
                this.ewtxtPoblacion.DataBindings.Add("Text", this._ewMante, "_Poblacion", true);
            this.ewtxtPoblacion.MaxLength = _ewMante._GetMaxLength("_Poblacion");
            #endregion

            #region Provincia
            if (this.ewtxtProvincia.DataBindings["Text"] != null)
                this.ewtxtProvincia.DataBindings[0].ReadValue();
            else
                this.ewtxtProvincia.DataBindings.Add("Text", this._ewMante, "_Provincia", true);
            this.ewtxtProvincia.MaxLength = 20;
            #endregion

            #region Pais
            // The country code is bound to _Pais. Changing it fires txtPais__Codigo_Cambiado.
            if (this.txtPais.DataBindings["_Codigo"] != null)
                this.txtPais.DataBindings[0].ReadValue();
            else
                this.txtPais.DataBindings.Add("_Codigo", this._ewMante, "_Pais", true);
            #endregion

            #region Contacto
            // The contact field uses the base page's binding helper instead of the inline check
            // used for the other fields.
            bindearControlPropiedadMante(ewtxtContacto, this._ewMante, "Text", "_Contacto");
            ewtxtContacto.MaxLength = 30;
            #endregion

            #region E-mail

            // The email control shows its text through its _Web property, bound to _Email. Its
            // length is read with the name "Email", and the web field's with "Http".
            if (this.ewtxtEmail.DataBindings["_Web"] != null)
                this.ewtxtEmail.DataBindings[0].ReadValue();
            else
                this.ewtxtEmail.DataBindings.Add("_Web", this._ewMante, "_Email", true);
            this.ewtxtEmail._MaxLength = this._ewMante._GetMaxLength("Email");
            #endregion

            #region URL
            if (this.txtWeb.DataBindings["_Web"] != null)
                this.txtWeb.DataBindings[0].ReadValue();
            else
                this.txtWeb.DataBindings.Add("_Web", this._ewMante, "_PaginaWeb", true);
            this.txtWeb._MaxLength = this._ewMante._GetMaxLength("Http");
            #endregion

            #region Datos Bancarios
            // Binds the bank office fields and the account control, and may set the account to be
            // shown hidden.
            bindingDatosBancariosTodo();
            #endregion

            #region Idioma

            // The language code is bound to _Idioma. Its browser is limited to the company set in
            // constructorVarios.
            if (this.txtIdioma.DataBindings["_Codigo"] != null)
                this.txtIdioma.DataBindings[0].ReadValue();
            else
                this.txtIdioma.DataBindings.Add("_Codigo", this._ewMante, "_Idioma", true);
            #endregion
            // Once all values are loaded, sets the map button from the bound address data.
            allEwTxtDireccion_Leave(null, null);
        }
        #region IAction
        /// <summary>
        /// Answers named data requests from outside the page. Only "Codpos_Pais_Focused" is known:
        /// it returns a boxed bool that is true when the postal-code or country box has focus. Any
        /// other name returns null.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            object loRetorno = null;

            switch (tcNombreDato)
            {
                case "Codpos_Pais_Focused":

                    loRetorno = (txtCodPos._GetTextBox().Focused || txtPais._GetTextBox().Focused) ? true : false;                    
                    break;
            }
            return loRetorno;
        }
        #endregion
    }
}
