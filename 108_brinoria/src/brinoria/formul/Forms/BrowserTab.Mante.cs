/*
 * Shows a maintenance record list as a tab, with a toolbar and a right-click menu that drive
 * actions on the selected record. The tab lazily builds the matching maintenance form through
 * FormMante and shares its ewMante with it. It also copies query settings from a browser type or
 * from the mante itself, and merges its own menu items into the form's options menu. An action is
 * carried out by letting the tab close with DialogResult.OK: OnFormClosing runs the action on a
 * fresh mante instance and then cancels the close, so the tab stays open. When a maintenance form
 * closes, the list is refreshed and the grid reselects the affected record by its key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using ExtendedToolStripSeparator = brinoria.objetos.Menu50.ExtendedToolStripSeparator;
using Images = brinoria.images.Properties.Resources;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Paneles (tabs) con mantenimientos y su lista previa.
    /// </summary>
    public class BrowserTabMante : BrowserTab, IListasPreviasMante, IListasPreviasPage
    {
        #region declaraciones

        //Información del mantenimiento.
        private ewMante _Mante;

        /// <summary>
        /// Opciones adicionales del menú contextual.
        /// </summary>
        protected internal ToolStripMenuItem tsmiMostrarExtensiones;

        //Formulario del mantenimiento.
        private FormMante _FormMante;

        #endregion

        #region propiedades

        /// <summary>
        /// Nos proporciona la pantalla actual de la lista previa
        /// </summary>
        public string Pantalla
        {
            // Returns an empty string when no mante is attached; the setter discards whatever is
            // assigned, so the value always comes from Mante.
            get { return Mante != null ? Mante._Pantalla : ""; }
            set { }
        }

        /// <summary>
        /// Determina el el mantenimiento de esta lista previa.
        /// </summary>
        public ewMante Mante
        {
            get { return _Mante; }
            set { _Mante = value; }
        }

        /// <summary>
        /// Instancia del formulario mantenimiento asociado a esta lista previa
        /// </summary>
        public FormMante FormMante
        {
            get
            {
                // Lazily resolves the form: it is created on first read and re-created if it has
                // been disposed, so callers never get a disposed instance.
                if (_FormMante != null)
                {
                    // Re-creation uses the same concrete type through its parameterless
                    // constructor, then rebuilds the context menu so the new form's menu again
                    // carries the list's items.
                    if (_FormMante.IsDisposed)
                    {
                        //Si ha sido cerrado, lo volvemos a crear.
                        _FormMante = (FormMante)Activator.CreateInstance(_FormMante.GetType());
                        MantesLoadMenu();
                    }
                }
                else
                {
                    // A first read goes through CargarFormMante, which also links the form and
                    // this tab to each other.
                    CargarFormMante();
                }
                return _FormMante;
            }
            set { _FormMante = value; }
        }

        #endregion


        #region constructores
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public BrowserTabMante()
        {
        }
        #endregion

        #region metodos
        /// <summary>
        /// Designer-style setup: styles the inherited buttons, adds a hidden DataRepeater and hooks
        /// FormClosing to save extension positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataRepeater1 = new Microsoft.VisualBasic.PowerPacks.DataRepeater();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtextboxStatus
            // 
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorFondoBloqueado = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.ewtextboxStatus.Location = new System.Drawing.Point(0, 571);
            this.ewtextboxStatus.Size = new System.Drawing.Size(681, 19);
            // 
            // btFiltros
            // 
            this.btFiltros._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.btFiltros._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btFiltros._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            // 
            // dataRepeater1
            // 
            this.dataRepeater1.AllowUserToAddItems = false;
            this.dataRepeater1.AllowUserToDeleteItems = false;
            this.dataRepeater1.BackColor = System.Drawing.SystemColors.Window;
            this.dataRepeater1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataRepeater1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataRepeater1.ItemTemplate.Size = new System.Drawing.Size(671, 64);
            this.dataRepeater1.Location = new System.Drawing.Point(0, 85);
            this.dataRepeater1.Name = "dataRepeater1";
            this.dataRepeater1.Size = new System.Drawing.Size(679, 609);
            this.dataRepeater1.TabIndex = 10;
            this.dataRepeater1.Text = "dataRepeater1";
            this.dataRepeater1.Visible = false;
            // 
            // ewbNuevo
            // 
            this.ewbNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbNuevo._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbNuevo._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            // 
            // ewbuttonResetCabecera
            // 
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            this.ewbuttonResetCabecera.Location = new System.Drawing.Point(648, 26);
            // 
            // ewbuttonVer
            // 
            this.ewbuttonVer._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonVer._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonVer._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            // 
            // ewbuttonEditar
            // 
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonEditar._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            // 
            // BrowserTabMante
            // 
            this.ClientSize = new System.Drawing.Size(931, 749);
            this.Name = "BrowserTabMante";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BrowserTabMante_FormClosing);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.barraSuperiorEdicion1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the toolbar after the base load; buttons appear left to right in the order they
        /// are added here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The last argument passes SoloLectura for New, Edit and Delete, and false for the
            // buttons that only read or display data.
            barraSuperiorEdicion1.AddButton("btNuevo", "Nuevo", Images.doc_new, barraSuperiorEdicion1_EventoNuevo, this.SoloLectura);
            barraSuperiorEdicion1.AddSeparador();

            barraSuperiorEdicion1.AddButton("btVer", "Ver", Images.zoom, barraSuperiorEdicion1_EventoVer, false);
            barraSuperiorEdicion1.AddButton("btEditar", "Editar", Images.mant_edit, barraSuperiorEdicion1_EventoEditar, this.SoloLectura);
            barraSuperiorEdicion1.AddButton("btEliminar", "Eliminar", Images.doc_delete, barraSuperiorEdicion1_EventoBorrar, this.SoloLectura);

            barraSuperiorEdicion1.AddSeparador();

            barraSuperiorEdicion1.AddButton("btFiltrar", "Filtrar", Images.filter, barraSuperiorEdicion1_EventoFiltrar, false);

            barraSuperiorEdicion1.AddButton("btImprimir", "Imprimir", Images.doc_print, barraSuperiorEdicion1_EventoImprimir, false);
            barraSuperiorEdicion1.AddButton("btExportar", "Exportar", Images.export, barraSuperiorEdicion1_EventoExportar, false);

            // Reading this.FormMante here may create the form for the first time, which in turn
            // loads the graph settings for the form's screen.
            Mante._Obtener_Propiedades_Grafica(this.FormMante._Pantalla);
            // The Graph button is added only when the mante reports a non-empty graph definition
            // for that screen.
            if (!string.IsNullOrWhiteSpace(this.Mante._Grafica))
                barraSuperiorEdicion1.AddButton("btGrafica", "Gráfica", Images.mant_graph, barraSuperiorEdicion1_EventoGrafica, false);
            barraSuperiorEdicion1.AddSeparador();

            // Refresh and Options are always added, whatever the access level.
            barraSuperiorEdicion1.AddButton("btRefrescar", "Refrescar", Images.refresh, barraSuperiorEdicion1_EventoRefrescar, false);

            // Only bank-account maintenances get the extra button, and only while the bank-feed
            // add-on reports that it is installed and active.
            barraSuperiorEdicion1.AddButton("btOpciones", "Opciones", Images.settings, barraSuperiorEdicion1_EventoOpciones, false);

            //Integración con productos externos
            if (Mante is CuentaBancaria && SageBankFeeds.ObtenerEstadoAddon() == SageBankFeeds.EstadoAddon.InstaladoActivo)//SI ESTA DADO DE ALTA COMO ADDON OK
            {
                //Añadimos el botón de conectar con SBF.

                barraSuperiorEdicion1.AddSeparador();

                // This button is built by hand instead of through the name/text/image overload so
                // that it can carry a tooltip naming the external service.
                ewbutton btBankingCloud = new ewbutton();
                btBankingCloud.Name = "btBankingCloud";
                btBankingCloud.TabIndex = 1;
                btBankingCloud.Text = "C.Bancaria";
                btBankingCloud.Image = brinoria.images.Properties.Resources.BankFeeds_32x32;
                btBankingCloud.Click += barraSuperiorBankingCloud_EventoOpciones;
                btBankingCloud.Enabled = true;
                btBankingCloud._Tooltip = "Conectar a cuenta bancaria real en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.";
                barraSuperiorEdicion1.AddButton(btBankingCloud);
            }
        }

        /// <summary>
        /// Each toolbar handler only forwards to the public action method of the same name, so the
        /// toolbar, the menu and outside callers share one path.
        /// </summary>
        private void barraSuperiorEdicion1_EventoFiltrar(object sender, EventArgs e)
        {
            Filtrar();
        }

        private void barraSuperiorEdicion1_EventoVer(object sender, EventArgs e)
        {
            // Ver and Grafica go straight to EjecutarAccion; Editar and Borrar first check that
            // the grid has rows.
            EjecutarAccion(AccionesBrowserTab.Ver, true);
        }

        private void barraSuperiorEdicion1_EventoNuevo(object sender, EventArgs e)
        {
            Nuevo();
        }

        private void barraSuperiorEdicion1_EventoEditar(object sender, EventArgs e)
        {
            Editar();
        }

        private void barraSuperiorEdicion1_EventoBorrar(object sender, EventArgs e)
        {
            Borrar();
        }

        private void barraSuperiorEdicion1_EventoOpciones(object sender, EventArgs e)
        {
            // The toolbar warns when nothing is selected, while the public Opciones method does
            // nothing in that case.
            if (ewdataGridViewDades.SelectedCells.Count > 0)
                Opciones();
            else
            {
                _MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a pulsar el botón de \"Opciones\".", Text,
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        private void barraSuperiorBankingCloud_EventoOpciones(object sender, EventArgs e)
        {
            // Links the selected bank account to a real bank account through the add-on, after a
            // chain of guards that each show a warning and stop.
            string cod = "";

            // The selected row's key is read with "|" as separator between key parts; an empty
            // result means no row is selected.
            this.RecuperarCodigo(ref cod, "|");

            if (string.IsNullOrWhiteSpace(cod))
            {
                FUNCTIONS._MessageBox("No ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a pulsar el botón de Conectar.",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The code is written into the tab's shared mante instance, so later reads of
            // cuenta._ReadOnly, _Iban or _SbfConnected refer to that object.
            CuentaBancaria cuenta = (CuentaBancaria)this._Mante;
            cuenta._Codigo = cod;

            if (cuenta._ReadOnly)
            {
                FUNCTIONS._MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An account already linked through the add-on cannot be linked a second time.
            if (cuenta._SbfConnected)
            {
                FUNCTIONS._MessageBox("No se puede ejecutar la acción por que la cuenta ya está enlazada a una cuenta bancaria real a través de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'.",
                    "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Comprobamos que esté el IBAN y la cuenta bancaria (Una sin otra no valen para nada)
            if (string.IsNullOrWhiteSpace(cuenta._Iban) || string.IsNullOrWhiteSpace(cuenta._CuentaIban))
            {
                FUNCTIONS._MessageBox("Antes de realizar el enlace de esta cuenta con una cuenta bancaria real a través de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "' , " +
                    "debe declarar el número de cuenta bancaria.", "Conectar con Sage Bank Feeds", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Comprobamos que la cuenta tenga la misma divisa que la empresa abierta
            string sMonedaEmpresa = EW_GLOBAL._Empresa._Moneda;
            // The currency is compared only when both the company currency and the account
            // currency are non-empty; if either is blank the check passes.
            if (!string.IsNullOrWhiteSpace(sMonedaEmpresa) && !string.IsNullOrWhiteSpace(cuenta._DivisaCuenta)
                && cuenta._DivisaCuenta != sMonedaEmpresa)
            {
                // The message names the company currency by the first non-blank of its name,
                // currency name and abbreviation, each trimmed.
                Divisa divisaEmpresa = new Divisa(sMonedaEmpresa);

                string sNombreMoneda = divisaEmpresa._Nombre.Trim();
                sNombreMoneda = !string.IsNullOrWhiteSpace(sNombreMoneda) ? sNombreMoneda : divisaEmpresa._NombreMoneda.Trim();
                sNombreMoneda = !string.IsNullOrWhiteSpace(sNombreMoneda) ? sNombreMoneda : divisaEmpresa._Abrev.Trim();

                _MessageBox("No se puede enlazar la cuenta bancaria porque su divisa no es " + sNombreMoneda + ".", Text,
                               MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // Filled by the check below and shown in the message, for example 3 connected against
            // 3 licensed.
            int numCuentasLicenciadas = 0;
            int numCuentasConectadas = 0;
            // tlConexion counts this account as if already connected. A false result means
            // the licence limit would be exceeded.
            if (!SageBankFeeds.EstadoCuentasConectadasBcOk(out numCuentasLicenciadas, out numCuentasConectadas, tlConexion: true))
            {
                //Si da false es porque ya no se puede conectar ninguna cuenta más.
                _MessageBox("Atención, actualmente tiene conectadas " + Convert.ToString(numCuentasConectadas).Trim() + " cuentas a '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                        "El máximo número de cuentas conectadas que permite la licencia contratatada es " + Convert.ToString(numCuentasLicenciadas).Trim() + "." + Environment.NewLine + Environment.NewLine +
                        "Imposible realizar nueva conexión. Si desea conectar más cuentas, pulse el botón 'Ampliar cuentas', o desconecte alguna cuenta.",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            //Confirmar si queremos enlazar
            if (_MessageBox("Va a iniciar el asistente para enlazar esta cuenta con una cuenta bancaria real a través de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'." + Environment.NewLine + Environment.NewLine +
                            "¿Está seguro de continuar?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) ==
                DialogResult.No)
            {
                return;
            }

            // Clearing the error message first means a message shown after a failed connection
            // comes from this attempt only.
            cuenta._Error_Message = "";
            // On failure the user sees the mante's error text if it set one, and nothing
            // otherwise.
            if (!cuenta.ConectarSageBankFeeds())
            {
                if (!string.IsNullOrWhiteSpace(cuenta._Error_Message))
                    FUNCTIONS._MessageBox(cuenta._Error_Message, "Conectar con " + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reloads the account after a successful link so that fields such as _SbfConnected
            // reflect the new state.
            cuenta._Load();
            FUNCTIONS._MessageBox("Conexión realizada correctamente.", SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void barraSuperiorEdicion1_EventoRefrescar(object sender, EventArgs e)
        {
            Refresco();
        }

        private void barraSuperiorEdicion1_EventoImprimir(object sender, EventArgs e)
        {
            Imprimir();
        }

        private void barraSuperiorEdicion1_EventoExportar(object sender, EventArgs e)
        {
            Exportar();
        }

        private void barraSuperiorEdicion1_EventoGrafica(object sender, EventArgs e)
        {
            EjecutarAccion(AccionesBrowserTab.Grafica, true);
        }

        protected override void OnShown(EventArgs e)
        {
            // Grid and visibility handlers are wired here rather than in the constructor, and
            // never in the designer.
            base.OnShown(e);

            // Skipped in design mode so the designer does not hide the exit button or attach
            // runtime handlers.
            if (!DesignMode)
            {
                _OcultarBotonSalir();

                // A right-click opens the record menu; a double-click records Ver as the pending
                // action.
                this.ewdataGridViewDades.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ewdataGridViewDades_MouseClick);
                this.ewdataGridViewDades.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewdataGridViewDades_CellDoubleClick);

                // Refreshes the list each time the tab becomes visible again.
                this.VisibleChanged += BrowserMante_VisibleChanged;
            }
        }

        private void CargarFormMante()
        {
            // Runs only once per form instance; the FormMante getter handles disposed forms
            // separately.
            if (_FormMante != null)
                return;

            //inicialitza el mante
            _FormMante = (FormMante)Activator.CreateInstance(this._Mante._FormManteBaseType);
            // The tab's screen overrides the form's default screen only when it is not blank.
            if (!string.IsNullOrWhiteSpace(this._Pantalla))
                _FormMante._Pantalla = this._Pantalla;

            // The form and the list share the same mante object, so a record loaded by one is seen
            // by the other.
            this._FormMante._ewMante = this._Mante;
            this.FormMante = this._FormMante;

            // Back reference from the form to this tab.
            this._FormMante._BrowserTabMante = this;

            // Add-ons are bound after the mante is attached, since they work on the form's mante.
            this.FormMante._Addons_BindForms();

            // If this screen has no graph the toolbar's Graph button is removed by its key;
            // RemoveByKey does nothing when the button is absent.
            Mante._Obtener_Propiedades_Grafica(this._Pantalla);
            if (string.IsNullOrWhiteSpace(this.Mante._Grafica))
                this.barraSuperiorEdicion1.Controls.RemoveByKey("btGrafica");
        }

        private void BrowserMante_VisibleChanged(object sender, EventArgs e)
        {
            // Only the change to visible triggers a refresh; hiding the tab does nothing.
            if (this.Visible)
                this.Refresco();
        }

        private void ewdataGridViewDades_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu; left clicks keep the grid's default behaviour.
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives -1 for row or column outside the cells, such as on headers or
                // empty space, and MantesShowMenu ignores those clicks.
                int nRowIdx = this.ewdataGridViewDades.HitTest(e.X, e.Y).RowIndex;
                int nColIdx = this.ewdataGridViewDades.HitTest(e.X, e.Y).ColumnIndex;

                this.MantesShowMenu(nRowIdx, nColIdx, new Point(e.X, e.Y));
            }
        }

        private void ewdataGridViewDades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click only records Ver as the pending action.
            this.FormAccion = AccionesBrowserTab.Ver;
        }

        private void MantesLoadMenu()
        {
            //Evitamos que se añada al menú los mismos items varias veces.
            bool bAfegirMenu =
                FormMante._MenuContext_OpcProc.Items.Count <= 0 ||
                FormMante._MenuContext_OpcProc.Items[0].Name.IndexOf("mante") < 0;

            //Cogemos los ítems del mante y los añadimos a la lista previa
            ewcontextmenustrip cmsListaPrevia = new ewcontextmenustrip();

            // When the form's menu already starts with a "mante" item, nothing is built and only
            // the extension text and item handlers are updated.
            if (bAfegirMenu)
            {
                // New, Edit and Delete are left out for read-only tabs; View, the common items and
                // Refresh are always added.
                if (!this.SoloLectura)
                {
                    // Each item stores its action in Tag, which _EjecutarAccionMante reads back
                    // when the item is clicked.
                    ToolStripMenuItem tsiNuevo = new ToolStripMenuItem("Nuevo");
                    tsiNuevo.Name = "mante_nuevoregistro";
                    tsiNuevo.Tag = AccionesBrowserTab.Nuevo;
                    tsiNuevo.Click += _EjecutarAccionMante;
                    tsiNuevo.Visible = true;
                    cmsListaPrevia.Items.Add(tsiNuevo);

                    // The separator is drawn with white and light-grey colours to match the rest
                    // of the menu.
                    ToolStripItem separadorNuevo = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                    cmsListaPrevia.Items.Add(separadorNuevo);
                }

                ToolStripMenuItem tsiVer = new ToolStripMenuItem("Ver");
                tsiVer.Name = "mante_verregistro";
                tsiVer.Tag = AccionesBrowserTab.Ver;
                tsiVer.Click += _EjecutarAccionMante;
                tsiVer.Visible = true;
                cmsListaPrevia.Items.Add(tsiVer);

                if (!this.SoloLectura)
                {
                    ToolStripMenuItem tsiEditar = new ToolStripMenuItem("Editar");
                    tsiEditar.Name = "mante_editarregistro";
                    tsiEditar.Tag = AccionesBrowserTab.Editar;
                    tsiEditar.Click += _EjecutarAccionMante;
                    tsiEditar.Visible = true;
                    cmsListaPrevia.Items.Add(tsiEditar);

                    ToolStripMenuItem tsiEliminar = new ToolStripMenuItem("Eliminar");
                    tsiEliminar.Name = "mante_eliminarregistro";
                    tsiEliminar.Tag = AccionesBrowserTab.Borrar;
                    tsiEliminar.Click += _EjecutarAccionMante;
                    tsiEliminar.Visible = true;
                    cmsListaPrevia.Items.Add(tsiEliminar);
                }

                // Common entries are added by the base class, between the edit items and the graph
                // item.
                _MenuComun(ref cmsListaPrevia);

                // The graph item follows the same rule as the toolbar button: present only when
                // the screen has a graph definition.
                Mante._Obtener_Propiedades_Grafica(this.FormMante._Pantalla);
                if (!string.IsNullOrWhiteSpace(Mante._Grafica))
                {
                    ToolStripMenuItem tsiGrafica = new ToolStripMenuItem("Gráfica");
                    tsiGrafica.Name = "mante_grafica";
                    tsiGrafica.Tag = AccionesBrowserTab.Grafica;
                    tsiGrafica.Click += _EjecutarAccionMante;
                    tsiGrafica.Visible = true;
                    cmsListaPrevia.Items.Add(tsiGrafica);
                }

                _MenuRefresh(ref cmsListaPrevia);

                // The extensions toggle exists only when the list has extensions, and
                // tsmiMostrarExtensiones is assigned only in that case.
                if (_Extensiones.Count > 0)
                {
                    ToolStripItem separadorExtensiones = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                    cmsListaPrevia.Items.Add(separadorExtensiones);

                    //De forma predeterminada siempre muestra la información adicional. Se muestra en el texto la acción contraria.
                    tsmiMostrarExtensiones = new ToolStripMenuItem("Desactivar información adicional");
                    tsmiMostrarExtensiones.Name = "mostrar_extensiones";
                    tsmiMostrarExtensiones.Click += Mostrar_Extensiones;
                    tsmiMostrarExtensiones.Visible = true;
                    cmsListaPrevia.Items.Add(tsmiMostrarExtensiones);
                }
            }

            //Text de mostrar extensiones.
            if (_Extensiones.Count > 0)
            {
                // The label is refreshed on every menu load so it reflects a toggle made since the
                // menu was built; it always names the action a click would perform.
                if (this._Extensiones_Visible)
                    tsmiMostrarExtensiones.Text = "Desactivar información adicional";
                else
                    tsmiMostrarExtensiones.Text = "Activar información adicional";
            }

            //añadimos el evento
            if (this.FormMante._MenuContext_OpcProc != null && this.FormMante._MenuContext_OpcProc.Items.Count > 0)
            {
                // Every item of the form's own options menu refreshes the list after it runs, so
                // changes it makes show up in the grid.
                foreach (ToolStripItem item in this.FormMante._MenuContext_OpcProc.Items)
                {
                    // Removing the handler before adding it keeps a single subscription, even
                    // though this method runs on every right-click.
                    item.Click -= FormManteMenuOpciones_Click;
                    item.Click += FormManteMenuOpciones_Click;
                }

                // This separator divides the list's items from the form's own options when both
                // are shown.
                ToolStripItem separador2 = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                cmsListaPrevia.Items.Add(separador2);
            }

            // Moves the built items to the front of the form's menu, keeping their order.
            if (bAfegirMenu)
            {
                int nAdd = 0;
                // A ToolStripItem belongs to one strip at a time, so inserting Items[0] into the
                // form's menu also removes it from cmsListaPrevia; with items A, B, C the loop
                // inserts A at 0, B at 1 and C at 2.
                for (int index = cmsListaPrevia.Items.Count; index > 0; index--)
                {
                    FormMante._MenuContext_OpcProc.Items.Insert(nAdd, cmsListaPrevia.Items[0]);
                    nAdd++;
                }
            }
        }

        private void Mostrar_Extensiones(object sender, EventArgs e)
        {
            // Only flips the flag; the menu label is updated the next time MantesLoadMenu runs.
            this._Extensiones_Visible = !this._Extensiones_Visible;
        }

        private void FormManteMenuOpciones_Click(object sender, EventArgs e)
        {
            // Runs after any item of the form's options menu.
            Refresco();
        }

        private void _EjecutarAccionMante(object sender, EventArgs e)
        {
            // The Tag cast assumes the item was built in MantesLoadMenu, where every Tag is an
            // AccionesBrowserTab.
            EjecutarAccion((AccionesBrowserTab)(((ToolStripMenuItem)sender).Tag), true);
        }

        public void ShowOpciones()
        {
            // Uses the first selected cell as the target and does nothing when the grid has no
            // selection.
            if (ewdataGridViewDades.SelectedCells.Count > 0)
            {
                // Converts the cursor to grid coordinates; MantesShowMenu opens the menu at the
                // cursor's screen position.
                Point p = ewdataGridViewDades.PointToClient(Cursor.Position);
                MantesShowMenu(ewdataGridViewDades.SelectedCells[0].RowIndex, ewdataGridViewDades.SelectedCells[0].ColumnIndex, p);
            }
        }

        private void MantesShowMenu(int tnRowIndex, int tnColIndex, Point tpWhere)
        {
            var _oWhere = new ewcontextmenustrip();

            // Clicks outside a data cell, which give -1, open no menu.
            if (tnRowIndex >= 0 && tnColIndex >= 0)
            {
                //Selecciona el registro pulsado con el botón derecho y que se encontraba a la posición indicada.
                DataGridViewCell oCel = this.ewdataGridViewDades[tnColIndex, tnRowIndex];
                // A cell that is already selected is left as is, so a selection that includes it
                // is kept.
                if (!oCel.Selected)
                {
                    // Otherwise the selection moves to the clicked cell and it becomes current, so
                    // the code read next matches the row under the cursor.
                    oCel.DataGridView.ClearSelection();
                    oCel.DataGridView.CurrentCell = oCel;
                    oCel.Selected = true;
                }

                // When the form has no mante yet, the list's mante is cleared to an empty code in
                // the waiting-for-code state and attached to it.
                if (this.FormMante._ewMante == null && this.Mante != null)
                {
                    Mante._Codigo = "";
                    Mante._Estado = ewMante._EstadosMantenimiento.EsperandoCodigo;
                    this.FormMante._ewMante = this.Mante;
                }

                string codigo = "";
                // When a key can be read from the selected row, that record is loaded into the
                // shared mante and the form is re-bound and refreshed, so its options act on this
                // record.
                if (this.FormMante._ewMante != null && this.RecuperarCodigo(ref codigo, "|"))
                {
                    Mante._Codigo = codigo;
                    Mante._Load();

                    this.FormMante._ewMante = Mante;

                    this.FormMante._Addons_BindForms();
                    this.FormMante._Refresh();
                }

                // The menu is rebuilt or updated before each showing so the extension label and
                // item handlers are current.
                MantesLoadMenu();
                this.FormMante._MenuContext_OpcProc.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        /// <summary>
        /// Configura las propiedades de consulta SQL de la lista y la muestra.
        /// </summary>
        public override void _Show()
        {
            // Does nothing when no mante is set; a denied access level also stops before the tab
            // is added.
            if (this._Mante != null)
            {
                if (this._NivelAcceso == _TiposAccesosPantalla.Denegado)
                    return;

                // Query settings come from the mante's browser type when it can be created, and
                // from the mante's own _Browser_ properties otherwise.
                ewMante oMante = this.Mante;

                //Cargar la lista previa con el constructor del browser que pertoque.
                btBrowser oBrowser = oMante._BrowserButtonType != null ? Activator.CreateInstance(oMante._BrowserButtonType) as btBrowser : null;
                if (oBrowser != null)
                {
                    _Campo_Predet = oBrowser._Campo_Predet;
                    _Campos = oBrowser._Campos;
                    _Campos_No_Visibles = oBrowser._Campos_No_Visibles;
                    _Clave = oBrowser._Clave;
                    _Condicion = oBrowser._Condicion;
                     _DatatablePersonalizado = oBrowser._DatatablePersonalizado;
                    _ConsultaPersonalizada = oBrowser._ConsultaPersonalizada;
                    _Titulos_Campos = oBrowser._Titulos_Campos;
                    _GroupBy = oBrowser._GroupBy;
                    _Pantalla = oMante._Pantalla;
                    // A blank table on the browser falls back to the mante's main table.
                    _Tabla = string.IsNullOrWhiteSpace(oBrowser._Tabla) ? oMante._Tabla : oBrowser._Tabla;
                    // Article browsers always get this fixed condition, which replaces the one
                    // copied from the browser.
                    if (oBrowser is btBrowArticulo)
                        _Condicion = " Tipo = 1 ";
                }
                
                // Fallback when there is no browser type, or when it could not be created as a
                // btBrowser.
                if (oBrowser == null)
                {
                    _Campo_Predet = oMante._Browser_Campo_Predet;
                    _Campos = oMante._Browser_Campos;
                    _Campos_No_Visibles = oMante._Browser_Campos_No_Visibles;
                    _Clave = oMante._Browser_Clave;
                    _Condicion = oMante._Browser_Condicion;
                    _DatatablePersonalizado = oMante._Browser_Datatable_Personalizado;
                    _ConsultaPersonalizada = oMante._Browser_Consulta_Personalizada;
                    _Titulos_Campos = oMante._Browser_Titulos_Campos;
                    _GroupBy = oMante._Browser_GroupBy;
                    _Pantalla = oMante._Pantalla;
                    _Tabla = string.IsNullOrWhiteSpace(oMante._Browser_Tabla) ? oMante._Tabla : oMante._Browser_Tabla;
                }

                // The list queries the same database as the mante.
                _DataBase = oMante._DataBase;

                // Title and screen are taken from the mante's header title and screen.
                if (Mante != null && !string.IsNullOrWhiteSpace(Mante._TituloCabecera))
                {
                    this._Titulo = Mante._TituloCabecera;
                    _Pantalla = Mante._Pantalla;
                }
                else
                {
                    this._Titulo = oMante._TituloCabecera;
                    _Pantalla = oMante._Pantalla;
                }
                // Miramos si tenemos acceso a la pantalla.
                SoloLectura = !(_ComprobarAccesoPantalla(_Pantalla));

                // Read-only tabs show "(*)" after the title, for example "Clientes(*)".
                this.Text = this._Titulo + (SoloLectura ? "(*)" : "");

                // The tab is registered before the lookup below, which finds its page by the
                // caption just set.
                FormTabs._This.AddTab(this);

                // Outside the initial load of tabs, an empty list opens a New action straight
                // away.
                if (!FormTabs._This.IsLoading && ((ewgrid)FormTabs._This.tabForms.TabPages[this.Text].__FindControlRecursive("ewdataGridViewDades")).Rows.Count <= 0)
                    Nuevo();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any result other than OK is a real close: extension positions are saved and the base
            // class closes the tab.
            if (this.DialogResult != DialogResult.OK)
            {
                // Runs the pending action on a fresh mante and then cancels the close, so the tab
                // stays open.
                this._GuardarPosExtensiones();
                base.OnFormClosing(e);
            }
            else
            {
                // Lets pending window messages run before the action starts.
                Application.DoEvents();

                // A new instance of the same mante type is used, so the action does not change the
                // list's shared mante.
                var loMante = (ewMante)Activator.CreateInstance(Mante.GetType());

                // The screen is copied only when the new instance has none of its own.
                if (string.IsNullOrWhiteSpace(loMante._Pantalla) && !string.IsNullOrWhiteSpace(Mante._Pantalla))
                    loMante._Pantalla = Mante._Pantalla;

                // New always works on an empty code; every other action needs the key of the
                // selected row.
                string cod = "";
                loMante._Codigo = "";

                // The key is read with "|" between its parts, for example "A|15" for a two-field
                // key.
                if (FormAccion != AccionesBrowserTab.Nuevo && RecuperarCodigo(ref cod, "|"))
                    loMante._Codigo = cod;
                else if (FormAccion != AccionesBrowserTab.Nuevo)
                {
                    _MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a ejecutar la acción", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Without a selection the close is cancelled and DialogResult reset, so the
                    // tab stays open and no action runs.
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                    return;
                }

                // Delete goes through the guarded branch at the end; every other action opens or
                // displays the record.
                if (FormAccion != AccionesBrowserTab.Borrar)
                {
                    // The graph is shown by the list's form with the new mante attached; errors
                    // are logged and not raised, so the tab stays usable.
                    if (FormAccion == AccionesBrowserTab.Grafica)
                    {
                        loMante._Obtener_Propiedades_Grafica(loMante._Pantalla);
                        FormMante.Text = Text;
                        this.FormMante._ewMante = loMante;
                        try
                        {
                            this.FormMante._Refresh();
                            this.FormMante.Grafica();
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }
                    }
                    else
                    {
                        // Closing the opened maintenance calls back here to refresh the list and
                        // reselect the record.
                        loMante.OnFormClose += this.loMante_OnFormClose;

                        // New uses the wizard when the mante implements IManteAsistente and
                        // enables it for lists, otherwise it shows the mante and starts a new
                        // record.
                        if (FormAccion == AccionesBrowserTab.Nuevo)
                        {
                            if (loMante is IManteAsistente && ((IManteAsistente)loMante)._UtilizarAsistenteListasPrevias)
                            {
                                ((IManteAsistente)loMante)._ShowAsistente("");
                            }
                            else
                            {
                                loMante._Show();
                                loMante.NuevoForm();
                            }
                        }
                        else if (FormAccion == AccionesBrowserTab.Editar)
                        {
                            // Edit shows the record and enters edit mode only if the mante is not
                            // read-only; anything else, such as Ver, just shows it.
                            loMante._Show();

                            if (!loMante._ReadOnly)
                                loMante.EditarForm();
                        }
                        else
                            loMante._Show();
                    }
                }
                else if (this._CanDeleteMante(loMante))
                {
                    // Deletion runs through the list's form with the new mante attached, asking
                    // confirmation through Eliminar(true).
                    FormMante.Text = Text;
                    this.FormMante._ewMante = loMante;
                    try
                    {
                        this.FormMante._Refresh();
                        // After a successful delete the close callback runs with a null sender, so
                        // the code to select comes from the shared mante or stays empty.
                        if (this.FormMante.Eliminar(true))
                            this.loMante_OnFormClose(null, null);
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                    // The tab is refreshed after every delete attempt, whether or not it
                    // succeeded.
                    FormTabs._This.RefreshTab(this);
                }

                // The pending action goes back to Ver and the close is always cancelled, so the
                // tab remains open after any action.
                FormAccion = AccionesBrowserTab.Ver;

                e.Cancel = true;
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Método de protección de borrado de ciertos tipos de mantenimiento: comunes a todas las empresas, empresas, grupos de empresas.
        /// </summary>
        /// <param name="toMante"></param>
        /// <returns></returns>
        private bool _CanDeleteMante(ewMante toMante)
        {
            // Company and company-group records cannot be deleted from the list; the user gets a
            // warning and false.
            if (toMante is Empresa ||                    //Empresa.
                toMante is  GrupoEmpresa)                  //Grupos de empresa.
            {
                _MessageBox("Este mantenimiento no permite borrar registros desde su \"Lista previa\"." + Environment.NewLine + Environment.NewLine +
                            "Entre y ejecute la acción de borrar desde el mantenimiento asociado al registro.",
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Evento que se ejecuta cuando se cierra el mantenimiento.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loMante_OnFormClose(object sender, FormClosingEventArgs e)
        {
            // The tab may already be closed when the maintenance form closes, and then there is
            // nothing to refresh.
            if (this.IsDisposed)
                return;

            // The code to select is taken from the closing form's mante, then from the list's
            // mante, then from a wizard's created code, whichever is first non-blank.
            string codigo = "";
            if (sender != null && sender is FormMante && ((FormMante)sender)._ewMante != null && !string.IsNullOrWhiteSpace(((FormMante)sender)._ewMante._Codigo))
                codigo = ((FormMante)sender)._ewMante._Codigo;
            else if (this.Mante != null && !string.IsNullOrWhiteSpace(this.Mante._Codigo))
                codigo = this.Mante._Codigo;
            //Recuperamos el código del asistente si se ha creado algún elmento.
            else if (sender is IAsistenteCodigoCreado)
                codigo = ((IAsistenteCodigoCreado)sender)._CodigoCreado;

            // An empty code still refreshes the tab but selects no row.
            _SeleccionarLinea(codigo);
        }

        public void _SeleccionarLinea(string codigo)
        {
            // Refreshing first makes sure a record that was just created or edited is present in
            // the grid before it is looked up.
            FormTabs._This.RefreshTab(this);

            if (!string.IsNullOrWhiteSpace(codigo))
            {
                // When the key map is not built yet, the grid is reloaded and the map is filled by
                // _AsignarCodigo.
                if (_Codigo == null)
                {
                    RefreshGrid(false);
                    _AsignarCodigo();
                }

                // More than one entry in the key map means a composite key; single keys are
                // matched in the else branch against the _Clave column.
                if (_Codigo.Count() > 1)
                {
                    //Comprobamos los divisores de los campos para ver si debemos utilizar un campo u otro en el enlace
                    if (codigo.IndexOf("|") > 0)
                    {
                        // Parts of "A|15" are assigned to the key fields in the map's order, so
                        // the first part goes to the first key and the second to the second.
                        string[] list = _Codigo.Keys.ToArray();
                        var arrcampos = codigo.Split('|');
                        int index = 0;
                        foreach (var cod in arrcampos)
                        {
                            // A code with more parts than key fields would run past the key list;
                            // a code with fewer leaves the later fields as they were.
                            _Codigo[list[index]] = cod;
                            index++;
                        }
                    }
                    // Builds a DataTable filter such as "Serie='A' AND Numero='15'".
                    string Criterio = "";
                    foreach (KeyValuePair<string, object> item in _Codigo)
                    {
                        if (!string.IsNullOrWhiteSpace(Criterio))
                            Criterio += " AND ";

                        // Single quotes inside values are doubled, so O'B becomes 'O''B' in the
                        // filter.
                        Criterio += item.Key + "='" + item.Value.ToString().Replace("'", "''") + "'";
                    }

                    // Filters the grid's bound DataTable and uses only the first match.
                    var data = ((DataTable)ewdataGridViewDades.DataSource).Select(Criterio);
                    if (data != null && data.Count() > 0)
                    {
                        foreach (DataGridViewRow fila in ewdataGridViewDades.Rows)
                        {
                            // The grid row bound to that DataRow is located and selected.
                            if (((DataRowView)fila.DataBoundItem).Row.Equals(data[0]))
                            {
                                // The selected column is kept if there is one, otherwise the first
                                // visible scrolling column is used, so the view does not jump
                                // sideways.
                                int colindex = ewdataGridViewDades.FirstDisplayedScrollingColumnIndex;
                                if (ewdataGridViewDades.SelectedCells.Count > 0)
                                    colindex = ewdataGridViewDades.SelectedCells[0].ColumnIndex;

                                this.ewdataGridViewDades.ClearSelection();
                                this.ewdataGridViewDades.Rows[fila.Index].Cells[colindex].Selected = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Single key: cell values of the _Clave column are compared with the code,
                    // both trimmed, and the first match is taken.
                    DataGridViewRow fila = this.ewdataGridViewDades.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[this._Clave].Value.ToString().Trim().Equals(codigo.Trim())).FirstOrDefault();
                    if (fila != null && fila.Index >= 0)
                    {
                        int colindex = ewdataGridViewDades.FirstDisplayedScrollingColumnIndex;
                        if (ewdataGridViewDades.SelectedCells.Count > 0)
                            colindex = ewdataGridViewDades.SelectedCells[0].ColumnIndex;

                        this.ewdataGridViewDades.ClearSelection();
                        this.ewdataGridViewDades.Rows[fila.Index].Cells[colindex].Selected = true;
                    }
                }
            }
        }


        #endregion

        #region asociats a barrasuperiorgeneral

        /// <summary>
        /// Forwards to the base filter panel.
        /// </summary>
        public void Filtrar()
        {
            ShowFiltros();
        }

        /// <summary>
        /// With an empty grid the action is refused with a warning rather than run with no row.
        /// </summary>
        public void Borrar()
        {
            if (this.ewdataGridViewDades.Rows.Count > 0)
                EjecutarAccion(AccionesBrowserTab.Borrar, true);
            else
                _MessageBox("No existen registros para este mantenimiento, la acción no se ejecutará.", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Alta de un nuevo registro
        /// </summary>
        public void Nuevo()
        {
            // New needs no selected row, so there is no empty-grid check.
            EjecutarAccion(AccionesBrowserTab.Nuevo, true);
        }

        /// <summary>
        /// Edición del registro seleccionado
        /// </summary>
        public void Editar()
        {
            // Same empty-grid guard as Borrar.
            if (this.ewdataGridViewDades.Rows.Count > 0)
                EjecutarAccion(AccionesBrowserTab.Editar, true);
            else
                _MessageBox("No existen registros para este mantenimiento, la acción no se ejecutará.", Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Opens the record menu at the cursor for the first selected cell; without a selection
        /// nothing happens.
        /// </summary>
        public void Opciones()
        {
            ShowOpciones();
        }

        #endregion
        #region DataRepeater1

        /// <summary>
        /// Created and hidden in InitializeComponent.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.DataRepeater dataRepeater1;
        #endregion

        /// <summary>
        /// Wired in InitializeComponent; saves the extension positions when the tab's FormClosing
        /// event fires.
        /// </summary>
        private void BrowserTabMante_FormClosing(object sender, FormClosingEventArgs e)
        {
            this._GuardarPosExtensiones();
        }
    }
}
