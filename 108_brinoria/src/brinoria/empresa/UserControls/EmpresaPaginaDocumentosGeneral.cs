/*
 * Company maintenance page for the general document settings: default language, VAT type, duty
 * extra cost, default operator, export path, several document options and the prefix and counter
 * used to create articles. The constructor wires the event handlers, stores the company object in
 * _ewMante and hides sections according to _lTorbetro and the global solution settings. _Binding
 * ties each control to a property of that company object, and _BloquearControles switches every
 * editable control between read-only and editable. The page is also an observable: clicks on the
 * weight, boxes and works checkboxes are pushed as CambiosPgDocumentosGeneral to every subscriber.
 * As an observer, it reacts to focus requests (RealizarAccionEnPagina) and to IGIC label changes
 * (CambiosPgOpciones).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaDocumentosGeneral : PaginaManteBase, ITabMante, System.IObservable<CambiosPgDocumentosGeneral>, System.IObserver<RealizarAccionEnPagina>, System.IObserver<CambiosPgOpciones>
    {
        /// <summary>
        /// Subscribers notified by the weight, boxes and works checkbox handlers; Subscribe keeps
        /// at most one entry per observer instance.
        /// </summary>
        protected List<System.IObserver<CambiosPgDocumentosGeneral>> _lisObservadoresCambiosPgDocumentosGeneral = new List<System.IObserver<CambiosPgDocumentosGeneral>>();
        /// <summary>
        /// Holds the last value passed to _BloquearControles.
        /// </summary>
        private bool _lReadOnly;
        /// <summary>
        /// Once true, nothing in this class sets it back, so the short-prefix warning in
        /// txtPrefiArti_Validating appears at most once per page instance.
        /// </summary>
        private bool _lAvisoLongitudPrefijoMostrado = false;
        /// <summary>
        /// Applied by constructorVarios to the VAT label and text box when _lTorbetro is set,
        /// marking the field as not editable.
        /// </summary>
        private Color _oColorDesactivado = Color.FromArgb(255, 88, 0);
        #region *** IObservable ***
        /// <summary>
        ///     El que implementa la invocación es le que se va a suscribir.
        ///     Se invocará dentro del control 
        ///     <code>
        ///     Dispose oSubscription = _lCabecera1.Subscribe(lFormObserver); /*Donde lCabecera1 es un objeto que implementaría esta interfaz y lFormObserver el objeto Form que implementaría la interfaz IObserver*/
        ///     lDocumentoLOPD.Subscribe(lCabecera1)
        ///     </code> 
        /// </summary>
        /// <param name="toObservador"> La clase entrante debe ser la que implementa la IObserver</param>
        public IDisposable Subscribe(IObserver<CambiosPgDocumentosGeneral> toObservador)
        {
            // A repeat subscription leaves the list with one entry for that observer, at its
            // existing index, so it is not notified twice per click.
            if (!this._lisObservadoresCambiosPgDocumentosGeneral.Contains(toObservador))
                this._lisObservadoresCambiosPgDocumentosGeneral.Add(toObservador);
            else
                this._lisObservadoresCambiosPgDocumentosGeneral[this._lisObservadoresCambiosPgDocumentosGeneral.IndexOf(toObservador)] = toObservador;

            return this._lisObservadoresCambiosPgDocumentosGeneral as IDisposable;
        }

        /// <summary>
        ///     Este se invoca cuando deseas desubscribir.
        ///         Se invocará dentro del control 
        ///     <code>
        ///     lDocumentoLOPD.UnSubscribe(lCabecera1);
        ///     </code> 
        /// </summary>
        /// <param name="toObservador"> La clase entrante debe ser la que implementa la IObserver</param>
        public void UnSubscribe(IObserver<CambiosPgDocumentosGeneral> toObservador)
        {
            // An observer that is not subscribed is ignored.
            if (this._lisObservadoresCambiosPgDocumentosGeneral.Contains(toObservador))
                this._lisObservadoresCambiosPgDocumentosGeneral.Remove(toObservador);
        }
        #endregion

        #region *** IOberver ***
        /// <summary>
        ///     Si la subscription ha sido exitosa.
        /// </summary>
        /// <param name="toRealizarAccionEnPagina">Los valores del los cambios que se han producido</param>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            // Any action type other than "PonerFocoEnControl" is ignored, as is any other target
            // control name.
            if (toRealizarAccionEnPagina._TipoAccion=="PonerFocoEnControl")
            {
                // _Valores is cast directly to string, so for this action it must hold a string or
                // null; any other type throws InvalidCastException.
                if ((string)toRealizarAccionEnPagina._Valores == "txtOperarioDefecto")
                {
                    this.txtOperarioDefecto.Focus();
                }
            }
        }

        /// <summary>
        ///     se produce al final de las llamadas por defecto a los observers.
        /// </summary>
        public void OnCompleted()
        {
            //Do nothing
        }

        /// <summary>
        ///     este método sirve para gestionar los errores cuando el observable lanza los notificador
        /// </summary>
        /// <param name="error"></param>
        public void OnError(System.Exception error)
        {
        }

        /// <summary>
        ///     Si la subscription ha sido exitosa.
        /// </summary>
        /// <param name="toCambiosPgOpciones">Los valores del los cambios que se han producido</param>
        public void OnNext(CambiosPgOpciones toCambiosPgOpciones)
        {
            // Only the "Igic" change is handled; for example, a value of "IGIC" yields "Tipo de
            // IGIC:". Convert.ToString of null gives an empty string, which yields "Tipo de :".
            if (toCambiosPgOpciones._TipoCambio == "Igic")
            {
                this.lblIVApredefinido.Text = string.Format("Tipo de {0}:", Convert.ToString(toCambiosPgOpciones._Valores));
            }
        }
        #endregion

        /// <summary>
        /// Casts _ewMante on every access, so it throws InvalidCastException if _ewMante holds a
        /// maintenance object that is not an Empresa.
        /// </summary>
        public Empresa _oEmpresa { get { return (Empresa)_ewMante; } }
        public string _Empresa { get { return _ewMante._Codigo; } }
        /// <summary>
        /// Builds the controls only: no handlers are attached and this constructor does not set
        /// _ewMante.
        /// </summary>
        public EmpresaPaginaDocumentosGeneral()
        {
            InitializeComponent();
        }

        public EmpresaPaginaDocumentosGeneral(ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // Handlers are attached before _ewMante is assigned; they read _oEmpresa only when
                // an event fires, by which point the next line has run.
                eventosControles();
                this._ewMante = toEmpresa;
                this._oForm = loForm;
                // Section visibility is decided once here, from _lTorbetro and global variables,
                // and is not recomputed by _Binding.
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // Convert.ToInt32 and Convert.ToBoolean turn a null variable into 0 and false
            // respectively, so a missing setting counts as "not an accounting adviser" and "no
            // billable concepts".
            var lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            bool llConceptosFacturables = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));
            // True when the global solution is AsesorContable or wn_AsesorContable is positive;
            // either condition triggers the hiding block below.
            bool lnSolucionEsAsesorContable = EW_GLOBAL._Solucion == Solucion.AsesorContable || lnAsesorContable > 0;
            // Deshabilitar los controles que no aplican a GRPX
            if (_lTorbetro)
            {
                ewPanelTituloArticulos.Visible = false;
                ewpanelArticulos.Visible = false;
                ewPanelDocGeneralGastosAdi.Visible = false;
                ewPanelDocGeneralOpcionesParaDef.Visible = false;
                ewPanelDocGeneralOpcionesPesoCajas.Visible = false;
                ewPanelDocGeneralOpcionesObras.Visible = false;
                ewPanelDocGeneralOpcionesCamposAdiManteDocs.Visible = false;
                ewPanelTituloDocOpciones.Visible = false;
                // Unlike the hidden panels, the VAT field stays visible but read-only;
                // _BloquearControles keeps it read-only for _lTorbetro even when the page is
                // unlocked.
                this.lblIVApredefinido.ForeColor = this._oColorDesactivado;
                this.txtTipoIVApredefinido._ReadOnly = true;
                this.txtTipoIVApredefinido.ForeColor = this._oColorDesactivado;
            }

            // Deshabilitar los controles que no aplican a la solución de asesor contable
            if (lnSolucionEsAsesorContable)
            {
                this.ewPanelDocGeneralGastosAdi.Visible = false;
                this.ewPanelDocGeneralOperario.Visible = false;
                // The second test below runs after this one, so its result wins when both hold.
                // For example, with solution AsesorContable, wn_AsesorContable = 1 and
                // wl_ConceptosFacturables = true, language and VAT are hidden here, then shown
                // again.
                if (EW_GLOBAL._Solucion == Solucion.AsesorContable)
                {
                    this.ewPanelDocGeneralIdiomaDefecto.Visible = false;
                    this.ewPanelDocGeneralIva.Visible = false;
                    this.ewPanelDocGeneralRuta.Visible = true;
                }
                // A positive adviser variable with billable concepts shows language, VAT and path;
                // without billable concepts, only the export path stays visible.
                if (lnAsesorContable > 0)
                {
                    if (llConceptosFacturables)
                    {
                        ewPanelDocGeneralIva.Visible = true;
                        ewPanelDocGeneralRuta.Visible = true;
                        ewPanelDocGeneralIdiomaDefecto.Visible = true;
                    }
                    else
                    {
                        ewPanelDocGeneralIdiomaDefecto.Visible = false;
                        ewPanelDocGeneralIva.Visible = false;
                        ewPanelDocGeneralRuta.Visible = true;
                    }
                }
                // In every adviser case, the options and articles sections are hidden, so their
                // checkboxes, prefix and counter cannot be reached even though _Binding still
                // binds them.
                this.ewFlowLayoutPanelOpciones.Visible = false;
                this.ewPanelTituloDocOpciones.Visible = false;
                this.ewPanelTituloArticulos.Visible = false;
                this.ewpanelArticulos.Visible = false;
            }

            // The packaging family label and field are hidden regardless of any flag, yet they are
            // still bound and locked like the other controls.
            this.ewlabel7.Visible = false;
            this.txtEnvases.Visible = false;
            // The path text is read-only in every configuration, independently of the _ReadOnly
            // value set by _BloquearControles.
            this.txtRutaExp._TextoReadOnly = true;
        }
        /// <summary>
        /// Called once from the constructor; calling it again would attach every handler a second
        /// time and duplicate messages and notifications.
        /// </summary>
        protected override void eventosControles()
        {
            this.txtPrefiArti.Validating += new CancelEventHandler(this.txtPrefiArti_Validating);
            this.txtIdioma._Browser_Click_Before += new txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(this.txtIdioma__Browser_Click_Before);
            this.txtIdioma._Mante_Click_Before += new txtbox.UserControls.ewtxtcodlabel.Delegar_Mante_Before(this.txtIdioma__Mante_Click_Before);
            this.ckPararDefinicion.Click += new System.EventHandler(chPara_Click);
            this.ckPresentarPeso.Click += new EventHandler(this.ckPresentarPeso_Clicked);
            this.ckTrabajaCajas.Click += new EventHandler(this.ckTrabajaCajas_Clicked);
            this.ckTrabajarObras.Click += new EventHandler(this.ckTrabajarObras_Clicked);
            this.txtEnvases._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtEnvases__Codigo_Cambiado);
            this.ckModificarUnidadesCajas.Click += new EventHandler(this.ckModificarUnidadesCajas_Clicked);
        }

        /// <summary>
        /// Two rules guard this option: "work with boxes" must already be checked, and the GAPED
        /// module must not be active.
        /// </summary>
        private void ckModificarUnidadesCajas_Clicked(object sender, EventArgs e)
        {
            if (((ewcheckbox)sender).Checked)
            {
                if (!this.ckTrabajaCajas.Checked)
                {
                    FUNCTIONS._MessageBox("Para poder modificar unidades en cajas tiene que seleccionar previamente el campo: Trabajar con Cajas",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    ((ewcheckbox)sender).Checked = false;
                }
                // This test runs even if the first rule already unchecked the box, so a user
                // breaking both rules sees two messages in a row.
                if (EW_GLOBAL._ModuloActivo("GAPED"))
                {
                    FUNCTIONS._MessageBox($"No se podrán modificar las unidades en caja con la activación del Add-on de Gestion avanzada de pedidos",
                                          this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    ((ewcheckbox)sender).Checked = false;
                }
            }
        }

        /// <summary>
        /// Limits the article prefix to fewer characters than the article code width and derives
        /// the counter maximum from the digits left over. For example, with width 10 and prefix
        /// "AB", 8 digits remain and the maximum becomes 99,999,999. A 10-character prefix is
        /// rejected.
        /// </summary>
        private void txtPrefiArti_Validating(object sender, CancelEventArgs e)
        {
            if (this.DesignMode) return;

            // An empty or whitespace prefix skips every check and leaves the counter maximum as it
            // was.
            if (!string.IsNullOrWhiteSpace(this.txtPrefiArti.Text))
            {
                string sPrefijo = this.txtPrefiArti.Text.Trim();

                int nAnchoCodigoArt = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));

                if (sPrefijo.Length >= nAnchoCodigoArt)
                {
                    FUNCTIONS._MessageBox($"El prefijo para creación de artículos debe tener longitud inferior a la anchura del código de artículo de la instalación." +
                                          $" Introduzca un prefijo de longitud inferior a {nAnchoCodigoArt}",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    // Clears the model property; ReadValue then pulls the empty value back into
                    // the text box, and Cancel keeps the focus in the field.
                    _oEmpresa._PrefijoArticulo = "";

                    ///Si hay bindings nos aseguramos que se aplica  el cambio.
                    if (this.txtPrefiArti.DataBindings.Count > 0)
                        this.txtPrefiArti.DataBindings[0].ReadValue();

                    e.Cancel = true;
                }
                else
                {
                    // Digits left for the automatic counter; for example, width 10 and prefix
                    // "ABCDEFG" (7 characters) leave 3.
                    int nLongUsaEnAutomatico = nAnchoCodigoArt - sPrefijo.Length;
                    // With 4 or fewer digits left, the user is warned once how many articles fit;
                    // with 3 digits, the message reports 10^3 - 1 = 999.
                    if (nLongUsaEnAutomatico <= 4 && !this._lAvisoLongitudPrefijoMostrado)
                    {
                        this._lAvisoLongitudPrefijoMostrado = true;
                        FUNCTIONS._MessageBox($"El prefijo para creación de artículos que está declarando le permitirá crear {Math.Pow(10, nLongUsaEnAutomatico) - 1} artículos con este prefijo. Valore si esta cantidad es suficiente y si no lo fuera reduzca la longitud del prefijo",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        this.txtPrefiArti.Focus();
                    }
                    // The counter cannot exceed the largest number that fits in the remaining
                    // digits; for example, 3 digits give a maximum of 999.
                    this.spContaArti.Maximum = Convert.ToDecimal(Math.Pow(10, nLongUsaEnAutomatico) - 1);
                }
            }

        }

        /// <summary>
        /// Restricts the language browser to the current company, doubling single quotes. A code of
        /// O'X produces empresa = 'O''X', and a null code produces empresa = ''.
        /// </summary>
        private void txtIdioma__Browser_Click_Before(ref bool tlOk)
        {
            if (DesignMode) return;
            this.txtIdioma._Browser_Condicion = $"empresa = '{this._oEmpresa._Codigo?.Replace("'", "''")}'";
        }

        private void txtIdioma__Mante_Click_Before(ref bool tlOk)
        {
            if (DesignMode) return;
            // Passes the maintenance button a composite key of company and language code joined by
            // '|', for example "001|ESP".
            this.txtIdioma._btMante._Codigo = $"{this._oEmpresa._Codigo}|{this.txtIdioma._Codigo}";
        }

        /// <summary>
        /// Refuses to check "stop at the definition column" while the company's _FlagsPrecios is
        /// set; unchecking is always allowed.
        /// </summary>
        private void chPara_Click(object sender, EventArgs e)
        {
            CheckBox lbPara = (CheckBox)sender;

            if (_oEmpresa._FlagsPrecios && lbPara.Checked)
            {
                FUNCTIONS._MessageBox(string.Format("No se puede seleccionar, ya que esta seleccionada la opción \"{0}\" ", "No confirmar precios y unidades"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                lbPara.Checked = false;
            }
        }

        /// <summary>
        /// The Click event reads Checked after the toggle, so subscribers receive the new state
        /// together with this page and the key "TrabajarPeso".
        /// </summary>
        private void ckPresentarPeso_Clicked(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            this._lisObservadoresCambiosPgDocumentosGeneral.ForEach(loEle => loEle.OnNext(new CambiosPgDocumentosGeneral(this, "TrabajarPeso", this.ckPresentarPeso.Checked)));
        }

        private void ckTrabajaCajas_Clicked(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Subscribers are notified before the dependent option is cleared. Unchecking boxes
            // also clears "modify units in boxes", both on screen and in the company object, so
            // that option never stays on without boxes.
            this._lisObservadoresCambiosPgDocumentosGeneral.ForEach(loEle => loEle.OnNext(new CambiosPgDocumentosGeneral(this, "TrabajarCajas", this.ckTrabajaCajas.Checked)));
            if (!((ewcheckbox)sender).Checked)
            {
                this.ckModificarUnidadesCajas.Checked = false;
                _oEmpresa._ModificarUnidadesCajas = false;
            }
        }

        private void ckTrabajarObras_Clicked(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            // Sends the new works state under the key "TrabajarObras".
            this._lisObservadoresCambiosPgDocumentosGeneral.ForEach(loEle => loEle.OnNext(new CambiosPgDocumentosGeneral(this, "TrabajarObras", this.ckTrabajarObras.Checked)));
        }

        private void txtEnvases__Codigo_Cambiado()
        {
            if (this.DesignMode) return;

            // An empty code is accepted without checks, so clearing the field below cannot trigger
            // the message again.
            if (!string.IsNullOrWhiteSpace(this.txtEnvases._Codigo))
            {
                // A packaging family is allowed only while both stock coefficients (incoming and
                // outgoing) equal 1; for example, _StCoef_Ent = 2 rejects the code.
                if (_oEmpresa._StCoef_Ent != 1 || _oEmpresa._StCoef_Sor != 1)
                {

                    FUNCTIONS._MessageBox("Se ha entrado familia de envases en la configuración de la empresa. Esta opción es incompatible con la selección del cálculo del stock. Para poder seleccionar el tipo de cálculo del stock no se puede trabajar con familia de envases.",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    this.txtEnvases._Codigo = string.Empty;
                }
            }
        }
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // A single flag drives every control. Text fields use _ReadOnly or ReadOnly,
            // checkboxes use Enabled, and the VAT field also stays locked under _lTorbetro.
            _lReadOnly = llReadOnlyPaginas;

            txtIdioma._ReadOnly = llReadOnlyPaginas;
            this.txtTipoIVApredefinido._ReadOnly = llReadOnlyPaginas || _lTorbetro;
            this.txtArancel._ReadOnly = llReadOnlyPaginas;
            this.txtOperarioDefecto._ReadOnly = llReadOnlyPaginas;
            this.txtRutaExp._ReadOnly = llReadOnlyPaginas;
            this.ckPararDefinicion.Enabled = !llReadOnlyPaginas;
            this.ckPresentarPeso.Enabled = !llReadOnlyPaginas;
            this.ckTrabajaCajas.Enabled = !llReadOnlyPaginas;
            this.ckModificarUnidadesCajas.Enabled = !llReadOnlyPaginas;
            this.txtEnvases._ReadOnly = llReadOnlyPaginas;
            this.ckTrabajarObras.Enabled = !llReadOnlyPaginas;
            this.ckCamposAdicionales.Enabled = !llReadOnlyPaginas;
            this.ckCamposAdicionalesDocumentos.Enabled = !llReadOnlyPaginas;
            this.ckInformarUnidadesDefecto.Enabled = !llReadOnlyPaginas;
            this.txtPrefiArti.ReadOnly = llReadOnlyPaginas;
            this.spContaArti.ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // All bindings are cleared first, so calling _Binding again, for example after a
            // company change, does not add a second binding to the same property; WinForms rejects
            // that with an exception.
            this.txtIdioma.DataBindings.Clear();
            this.txtTipoIVApredefinido.DataBindings.Clear();
            this.txtArancel.DataBindings.Clear();
            this.txtRutaExp.DataBindings.Clear();
            this.txtOperarioDefecto.DataBindings.Clear();
            this.ckPararDefinicion.DataBindings.Clear();
            this.ckModificarUnidadesCajas.DataBindings.Clear();
            this.ckPresentarPeso.DataBindings.Clear();
            this.ckTrabajaCajas.DataBindings.Clear();
            this.txtEnvases.DataBindings.Clear();
            this.ckTrabajarObras.DataBindings.Clear();
            this.ckCamposAdicionales.DataBindings.Clear();
            this.ckCamposAdicionalesDocumentos.DataBindings.Clear();
            this.ckInformarUnidadesDefecto.DataBindings.Clear();
            this.txtPrefiArti.DataBindings.Clear();
            this.spContaArti.DataBindings.Clear();

            // With no company code, the else branch shows fixed defaults on unbound controls
            // instead of binding.
            if (!string.IsNullOrWhiteSpace(this._oEmpresa._Codigo))
            {
                // Same quote doubling as the browser handler, so the filter is correct before the
                // browser is first opened.
                this.txtIdioma._Browser_Condicion = $"empresa = '{this._oEmpresa._Codigo.Replace("'", "''")}'";
                this.txtIdioma.DataBindings.Add("_Codigo", this._oEmpresa, "_IdiomaDocumento", true);
                this.txtTipoIVApredefinido.DataBindings.Add("_Codigo", this._oEmpresa, "_TipoIVA", true);
                this.txtArancel.DataBindings.Add("_Codigo", this._oEmpresa, "_CodigoArancel", true);
                this.txtRutaExp.DataBindings.Add("_Text", this._oEmpresa, "_RutaExp", true);
                this.txtOperarioDefecto.DataBindings.Add("_Codigo", this._oEmpresa, "_CodigoOperarioDefecto", true);
                this.ckPararDefinicion.DataBindings.Add("Checked", this._oEmpresa, "_PararDefinicion", true);
                this.ckPresentarPeso.DataBindings.Add("Checked", this._oEmpresa, "_TrabajaPeso", true);
                this.ckTrabajaCajas.DataBindings.Add("Checked", this._oEmpresa, "_TrabajaAgrupaciones", true);
                this.ckModificarUnidadesCajas.DataBindings.Add("Checked", this._oEmpresa, "_ModificarUnidadesCajas", true);
                this.txtEnvases.DataBindings.Add("_Codigo", this._oEmpresa, "_FamiliaEnvases", true);
                this.ckTrabajarObras.DataBindings.Add("Checked", this._oEmpresa, "_TrabajaObra", true);
                // Fills the {0} placeholder with the lower-case centre title, or with "obra" when
                // it is blank; for example, a title of "Centro" gives "Trabajar con centro".
                this.ckTrabajarObras.Text = string.Format(this.ckTrabajarObras.Text, string.IsNullOrWhiteSpace(_oEmpresa._TituloCentro) ? "obra" : _oEmpresa._TituloCentro.ToLower());
                this.ckCamposAdicionales.DataBindings.Add("Checked", this._oEmpresa, "_CamposAdicionales", true);
                this.ckCamposAdicionalesDocumentos.DataBindings.Add("Checked", this._oEmpresa, "_CamposAdicionalesDocumentos", true);
                this.ckInformarUnidadesDefecto.DataBindings.Add("Checked", this._oEmpresa, "_InformarUnidadesDefecto", true);
                this.txtPrefiArti.DataBindings.Add("Text", this._oEmpresa, "_PrefijoArticulo", true);
                this.spContaArti.DataBindings.Add("Value", this._oEmpresa, "_ContadorArticulo", true);
                string sPrefijo = this._oEmpresa._PrefijoArticulo.Trim();
                int nAnchoCodigoArt = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
                // Raising 10 to the remaining digits can exceed the decimal range for very wide
                // codes, and Convert.ToDecimal would then throw OverflowException, so the maximum
                // is capped at Decimal.MaxValue. For example, width 10 and a 3-character prefix
                // give 9,999,999.
                if ((Math.Pow(10, nAnchoCodigoArt - sPrefijo.Length) - 1) > Convert.ToDouble(Decimal.MaxValue))
                {
                    this.spContaArti.Maximum = Decimal.MaxValue;
                }
                else
                {
                    this.spContaArti.Maximum = Convert.ToDecimal(Math.Pow(10, nAnchoCodigoArt - sPrefijo.Length) - 1);
                }

                // The label follows the company's wl_igic option; later changes arrive through
                // OnNext(CambiosPgOpciones).
                bool llIgic = _oEmpresa._GetOpcEmpMemory("wl_igic");
                this.lblIVApredefinido.Text = $"Tipo de {(llIgic ? "IGIC" : "IVA")}:";
            }
            else
            {
                this.txtIdioma._Codigo = "";
                this.txtTipoIVApredefinido._Codigo = "";
                this.txtArancel._Codigo = "";
                this.txtRutaExp._Text = "";
                this.txtOperarioDefecto._Codigo = "";
                this.ckPararDefinicion.Checked = false;
                this.ckPresentarPeso.Checked = false;
                this.ckTrabajaCajas.Checked = false;
                this.ckModificarUnidadesCajas.Checked = false;
                this.txtEnvases._Codigo = "";
                this.ckTrabajarObras.Checked = false;
                // Uses the default term "obra" when there is no company.
                this.ckTrabajarObras.Text = string.Format(this.ckTrabajarObras.Text, "obra");
                this.ckCamposAdicionales.Checked = false;
                this.ckCamposAdicionalesDocumentos.Checked = false;
                this.ckInformarUnidadesDefecto.Checked = false;
                this.txtPrefiArti.Text = "";
                this.spContaArti.Value = 0;
                // With no company, the label always reads IVA.
                this.lblIVApredefinido.Text = "Tipo de IVA:";
             }
        }

        /// <summary>
        /// Returns null for every name; this page exposes no data through this method.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }
    }
}
