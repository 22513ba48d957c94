/*
 * A settings page for a company's purchase documents: it binds default tax types, a ledger
 * account, discount columns, option checkboxes and self-billing fields to the `Empresa` record
 * held in `_ewMante`. It listens for `CambiosPgOpciones` notices so its tax labels can switch
 * between IVA and IGIC. It also pushes `CambiosPgDocumentosCompras` notices to its own subscribers
 * when the order-generator box is clicked. Click handlers enforce rules between fields: the
 * transfer option is refused with lots, the self-billing fields are locked unless creation is
 * ticked, and the client's NIF is checked. `_Binding` and `_BloquearControles` need a company set
 * through the two-argument constructor first.
 */
using brinoria.functions;
using brinoria.empresa.Forms;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria;
using brinoria.@global;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaDocumentosCompras : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante, IObserver<CambiosPgOpciones>, IObservable<CambiosPgDocumentosCompras>
    {
        /// <summary>
        /// Records the last read-only flag passed to `_BloquearControles`.
        /// </summary>
        bool _lReadOnly;


        #region declaracionesObservadiorCambiosPgDocumentosCompras


        public IDisposable Subscribe(IObserver<CambiosPgDocumentosCompras> toObservador)
        {
            // Duplicates are not added. The else branch writes the same reference back into its
            // slot, so each observer appears in the list once.
            if (!_lisObservadoresCambiosPgDocumentosCompras.Contains(toObservador))
            {
                _lisObservadoresCambiosPgDocumentosCompras.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambiosPgDocumentosCompras[_lisObservadoresCambiosPgDocumentosCompras.IndexOf(toObservador)] = toObservador;
            }
            return (object)_lisObservadoresCambiosPgDocumentosCompras as IDisposable;
        }

        /// <summary>
        /// Removing an observer that was never subscribed is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<CambiosPgDocumentosCompras> toObservador)
        {
            if (_lisObservadoresCambiosPgDocumentosCompras.Contains(toObservador))
            {
                _lisObservadoresCambiosPgDocumentosCompras.Remove(toObservador);
            }
        }

        /// <summary>
        /// Subscribers notified by `chGeneradorPropuestasCompras_Clicked`; both methods above edit
        /// it.
        /// </summary>
        protected List<IObserver<CambiosPgDocumentosCompras>> _lisObservadoresCambiosPgDocumentosCompras = new List<IObserver<CambiosPgDocumentosCompras>>();

        public void OnNext(CambiosPgOpciones toCambiosPgOpciones)
        {
            // Only the "Igic" change kind is handled; every other kind is ignored.
            if (toCambiosPgOpciones._TipoCambio == "Igic")
            {
                // Expects `_Valores` to hold a string such as "IGIC". Any other type makes this
                // cast throw `InvalidCastException`.
                string lcIva = (string)toCambiosPgOpciones._Valores;
                actualizarLabelsIva(lcIva);
            }
        }

        public void OnCompleted(){}

        public void OnError(Exception error)
        {
        }
        #endregion declaracionesObservadiorCambiosPgDocumentosCompras

        /// <summary>
        /// Explicit cast, so it throws if `_ewMante` holds something other than an `Empresa`, and
        /// it yields null while `_ewMante` is unset.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)this._ewMante; } }

        public string _Empresa { get { return _ewMante._Codigo; } }

        #region Atributos y Propiedades




        #endregion Atributos y Propiedades

        #region Constructores y eventos

        /// <summary>
        /// Builds the controls only. `_ewMante` stays unset and no handlers are wired, so
        /// `_Binding` and the click rules need the other constructor.
        /// </summary>
        public EmpresaPaginaDocumentosCompras()
        {
            InitializeComponent();
        }

        public EmpresaPaginaDocumentosCompras(ewbase.ewMante toEmpresa, formul.FormBase loForm = null)
        {
            InitializeComponent();
            // Order matters: handlers are wired, then the company and form are stored, and only
            // then does `constructorVarios` run.
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }
        void constructorVarios()
        {
            // Hides the whole Opciones group when `_Solucion` is 1 or when the "wn_AsesorContable"
            // variable converts to a positive number. A null value converts to 0 and leaves it
            // visible.
            if (brinoria.@global.EW_GLOBAL._Solucion == 1 || Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0)
            {
                this.ewPanelTituloOpciones.Visible = false;
            }

            // Code validation on the concepts-account box follows the base page's `_lSage50` flag.
            txtCuentaArticuloSinCodificarCompras._Validar_Codigo = this._lSage50;
        }

        #endregion Constructores y eventos

        #region Metodos y funciones


        /// <summary>
        /// Runs once from the constructor; calling it again would attach every handler twice.
        /// </summary>
        protected override void eventosControles()
        {
            this.chGeneradorPropuestasCompras.Click += chGeneradorPropuestasCompras_Clicked;
            this.chTraspasarTodoCompras.Click += chTraspasarTodoCompras_Clicked;
            this.chAutofacturaCrear.Click += chAutofacturaCrear_Clicked;
            this.txtAutoFacturaCliente._Codigo_Cambiado_Before_Extended += txtAutoFacturaCliente__Codigo_Cambiado_Before_Extended;
        }

        /// <summary>
        /// Replaces the "{0}" placeholder texts set in the designer. For example, "IGIC" gives
        /// "Tipo de IGIC portes:" and "Tipo de IGIC de conceptos varios:".
        /// </summary>
        void actualizarLabelsIva(string tcTextoIva)
        {
            this.ewLabelTipoArticuloSinCod.Text = string.Format("Tipo de {0} de conceptos varios:", tcTextoIva);
            this.ewLabelTipoPortesCompras.Text = string.Format("Tipo de {0} portes:", tcTextoIva);
        }
        void chTraspasarTodoCompras_Clicked(object sender, EventArgs e)
        {
            // Unticking is always allowed. Ticking is undone at once, with an explanatory message,
            // when the company reports `_HayLotes`.
            if (this.chTraspasarTodoCompras.Checked && this._oEmpresa._HayLotes)
            {
                this.chTraspasarTodoCompras.Checked = false;
                FUNCTIONS._MessageBox(String.Format("No se puede marcar la opción \"{0}\", ya que tiene instalado el addon de Trazabilidad ", this.chTraspasarTodoCompras.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }
        }

        void chAutofacturaCrear_Clicked(object sender, EventArgs e)
        {
            // The serie and client boxes are editable only while self-billing creation is ticked,
            // matching the rule in `_BloquearControles`.
            if (this.chAutofacturaCrear.Checked)
            {
                this.txtAutoFacturaSerie._ReadOnly = false;
                this.txtAutoFacturaCliente._ReadOnly = false;
            }
            else
            {
                this.txtAutoFacturaSerie._ReadOnly = true;
                this.txtAutoFacturaCliente._ReadOnly = true;

                // Unticking blanks both boxes and also empties the two company properties they are
                // bound to, so no stale serie or client is kept.
                this.txtAutoFacturaSerie._Codigo = "";
                this.txtAutoFacturaCliente._Codigo = "";

                this._oEmpresa._AutoFacturaComprasCliente = "";
                this._oEmpresa._AutoFacturaComprasSerie = "";
            }
        }

        /// <summary>
        /// `tlOk` decides whether the candidate client code is accepted.
        /// </summary>
        void txtAutoFacturaCliente__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            string lcCodigoIntroducido = tcValorCandidato;
            // The check is skipped while the record is only being shown. It is also skipped when
            // both the candidate and the browser's current code are blank, so clearing an empty
            // box passes silently.
            if (this._oEmpresa._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro || ( string.IsNullOrWhiteSpace(lcCodigoIntroducido) && string.IsNullOrWhiteSpace( this.txtAutoFacturaCliente._btBrowser._Codigo))) {tlOk = true; return;}
            else
            {
                cliente.Cliente loCliente = new cliente.Cliente(lcCodigoIntroducido);
                // The client's NIF is compared, trimmed and upper-cased, with both the company
                // `_Cif` and `_CifTC`. For example, NIF " b123 " matches a `_Cif` of "B123". An
                // empty NIF counts as a mismatch.
                if (string.IsNullOrWhiteSpace(loCliente._NIF) || ( loCliente._NIF.ToUpper().Trim() != this._oEmpresa._Cif.ToUpper().Trim() && loCliente._NIF.ToUpper().Trim() != this._oEmpresa._CifTC.ToUpper().Trim()))
                {
                    // On a mismatch the user decides: "No" rejects the code, while "Yes" accepts
                    // it anyway.
                    if (FUNCTIONS._MessageBox("Se ha detectado que el cliente seleccionado para la autofactura no tiene el mismo NIF que la empresa." + Environment.NewLine + 
                                                "Este cliente se utiliza para incluir los datos de la Empresa en la autofactura, por lo que debe ser un cliente creado específicamente con los datos fiscales de la empresa para que la emisión de la factura sea valida." + Environment.NewLine + Environment.NewLine +
                                                "¿Desea continuar?",
                                                "Cliente para autofactura",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1,
                                                null) == DialogResult.No)
                    {
                        tlOk = false;
                    }
                    else
                    {
                        tlOk = true;
                    }
                }
                else
                    tlOk = true;
            }
        }

        void chGeneradorPropuestasCompras_Clicked(object sender, EventArgs e)
        {

            //observadores
            this._lisObservadoresCambiosPgDocumentosCompras.ForEach(delegate(IObserver<CambiosPgDocumentosCompras> loEle)
            {
                // Every subscriber is told the new checked state under the key
                // "GeneradorPropCompra". This happens on both tick and untick, and before any
                // warning.
                loEle.OnNext(new CambiosPgDocumentosCompras(this, "GeneradorPropCompra", this.chGeneradorPropuestasCompras.Checked));
            });
            // The warning appears only when ticking and when "WL_ACTUREF" converts to true. The
            // tick itself is kept either way.
            if (this.chGeneradorPropuestasCompras.Checked && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_ACTUREF")))
            {
                FUNCTIONS._MessageBox("Se ha detectado que tiene activada " + Environment.NewLine +
                                    "la opción de configuración " + Environment.NewLine + 
                                    "'No actualizar automáticamente tarifas del proveedor', " + Environment.NewLine +
                                    "esta opción no actualiza los datos de compra " + Environment.NewLine +
                                    "del mantenimiento de artículos y al utilizar" + Environment.NewLine +
                                    "el generador de pedidos de compra utiliza estos datos. " + Environment.NewLine +
                                    "Revise si desea mantener esta opción activada.", 
                                     this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }

        }
        #endregion Metodos y funciones

        #region Control EW

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this._lReadOnly = llReadOnlyPaginas;

            this.txtTipoIvaPortesCompras._ReadOnly = llReadOnlyPaginas;
            this.txtTipoIvaArtSinCodificarCompras._ReadOnly = llReadOnlyPaginas;
            this.txtCuentaArticuloSinCodificarCompras._ReadOnly = llReadOnlyPaginas;
            this.ewColumnasDtoCompras._ReadOnly = llReadOnlyPaginas;

            this.chTraspasarTodoCompras.Enabled = !llReadOnlyPaginas;
            this.chAlbaranesCerradosCompras.Enabled = !llReadOnlyPaginas;
            this.chGeneradorPropuestasCompras.Enabled = !llReadOnlyPaginas;
            this.chAutofacturaCrear.Enabled = !llReadOnlyPaginas;
            // The self-billing boxes stay read-only whenever creation is unticked, even when the
            // page is editable.
            this.txtAutoFacturaCliente._ReadOnly = llReadOnlyPaginas || !this.chAutofacturaCrear.Checked;
            this.txtAutoFacturaSerie._ReadOnly = llReadOnlyPaginas || !this.chAutofacturaCrear.Checked;

            // The order-generator box is hidden for the `Essential` and `EssentialSoloConta`
            // variants and shown for all others.
            this.chGeneradorPropuestasCompras.Visible = !(EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.Essential || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.EssentialSoloConta);

        }

        public override void _Binding()
        {
            // All bindings are cleared first so repeated calls rebind cleanly. WinForms throws
            // when a second binding targets the same control property.
            this.txtTipoIvaPortesCompras.DataBindings.Clear();
            this.txtTipoIvaArtSinCodificarCompras.DataBindings.Clear();
            this.txtCuentaArticuloSinCodificarCompras.DataBindings.Clear();
            this.ewColumnasDtoCompras.DataBindings.Clear();

            chTraspasarTodoCompras.DataBindings.Clear();
            chAlbaranesCerradosCompras.DataBindings.Clear();
            chGeneradorPropuestasCompras.DataBindings.Clear();

            this.chAutofacturaCrear.DataBindings.Clear();
            this.txtAutoFacturaCliente.DataBindings.Clear();
            this.txtAutoFacturaSerie.DataBindings.Clear();

            // A company with a blank code gets no bindings. Its controls are reset to empty, zero
            // and unticked, and the labels say "IVA".
            if (!string.IsNullOrWhiteSpace(this._oEmpresa._Codigo))
            {
                this.txtTipoIvaPortesCompras.DataBindings.Add("_Codigo", this._oEmpresa, "_TipoIvaPortesCompras", true);
                this.txtTipoIvaArtSinCodificarCompras.DataBindings.Add("_Codigo", this._oEmpresa, "_TipoIvaArticulosSinCodificarCompras", true);
                this.txtCuentaArticuloSinCodificarCompras.DataBindings.Add("_Codigo", this._oEmpresa, "_CuentaArticuloSinCodificarCompras", true);
                this.ewColumnasDtoCompras.DataBindings.Add("Value", this._oEmpresa, "_ColumnasDescuentoCompras", true);
                chTraspasarTodoCompras.DataBindings.Add("Checked", this._oEmpresa, "_TraspasarTodoCompras", true);
                chAlbaranesCerradosCompras.DataBindings.Add("Checked", this._oEmpresa, "_AlbaranesCerradosCompras", true);
                chGeneradorPropuestasCompras.DataBindings.Add("Checked", this._oEmpresa, "_GeneradorPropuestas", true);

                this.chAutofacturaCrear.DataBindings.Add("Checked", this._oEmpresa, "_AutoFacturaComprasCrear", true);
                this.txtAutoFacturaCliente.DataBindings.Add("_Codigo", this._oEmpresa, "_AutoFacturaComprasCliente", true);
                this.txtAutoFacturaSerie.DataBindings.Add("_Codigo", this._oEmpresa, "_AutoFacturaComprasSerie", true);

                // Label wording comes from company option 30005: true gives "IGIC", false gives
                // "IVA".
                string lcIva = this._oEmpresa._GetOpcEmpMemory(30005) ? "IGIC" : "IVA";
                actualizarLabelsIva(lcIva);
            }
            else
            {
                this.txtTipoIvaPortesCompras._Codigo = "";
                this.txtTipoIvaArtSinCodificarCompras._Codigo = "";
                this.txtCuentaArticuloSinCodificarCompras._Codigo = "";
                this.ewColumnasDtoCompras.Value = 0;
                chTraspasarTodoCompras.Checked = false;
                chAlbaranesCerradosCompras.Checked = false;
                chGeneradorPropuestasCompras.Checked = false;
                chAutofacturaCrear.Checked = false;
                this.txtAutoFacturaCliente._Codigo = "";
                this.txtAutoFacturaSerie._Codigo = "";
                actualizarLabelsIva("IVA");
            }

        }

        /// <summary>
        /// Every name, whether it matches the listed case or not, returns null from this page.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":

                    break;
                default:
                    break;
            }
            return null;
        }

        #endregion Control EW
    }
}
