/*
 * Edits a company's accounting settings on three tabs (Asientos, Previsiones, Intrastat), binding
 * each control to a property of the Empresa given to the constructor. The constructor wires
 * events, stores the company and form, fills the two enum combos, and hides tabs or panels
 * according to global solution flags. _Binding attaches the controls to the company or resets them
 * when the company has no code, and _BloquearControles sets read-only state. isBinding is raised
 * during _Binding, so the EOS and tariff handlers do nothing while values load. As an observer of
 * CambiosPgOpciones, the page relabels the return-expenses tax caption when an IGIC change is
 * reported.
 */
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase.Clases;

namespace brinoria.empresa.UserControls
{
	/// <summary>
	/// Tab page of the company maintenance screen that also receives CambiosPgOpciones
	/// notifications through IObserver, so one of its captions can follow tax-option changes it is
	/// told about.
	/// </summary>
	public class EmpresaPaginaContabilidadGeneral : PaginaManteBase, ITabMante, IObserver<CambiosPgOpciones>
	{
		/// <summary>
		/// Last read-only value passed to _BloquearControles.
		/// </summary>
		private bool _lReadOnly;
        /// <summary>
        /// True only while _Binding runs. ChEOS_Click and EventoTarifaCF__Codigo_Cambiado_Before
        /// return early while it is set, so loading a company's values raises no prompts, queries
        /// or tariff validation.
        /// </summary>
        private bool isBinding;
        /// <summary>
        /// Set in ConstructorVarios when the global solution is 1 or wn_AsesorContable is positive;
        /// while true, the Intrastat tab is removed.
        /// </summary>
        private bool _lSoloContabilidad;

        /// <summary>
        /// Read once per instance from the global variables; field initializers run before the
        /// constructor body.
        /// </summary>
        private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        #region Inti var

        /// <summary>
        /// Only a change whose _TipoCambio is "Igic" is handled, and _Valores is converted to text
        /// for the caption, e.g. a value of IGIC gives "Tipo de IGIC gastos de devolución:". The
        /// suplidos caption is not touched here and only changes on the next _Binding.
        /// </summary>
        public void OnNext(CambiosPgOpciones toCambiosPgOpciones)
        {
            if(toCambiosPgOpciones._TipoCambio == "Igic")
            {
                ewlblIVAGastosDevolucion.Text = "Tipo de " + Convert.ToString(toCambiosPgOpciones._Valores) + " gastos de devolución:";
            }
        }

        /// <summary>
        /// Completion and errors from the notification source need no action on this page.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Hard cast of the shared _ewMante to Empresa: a null _ewMante yields null, and any other
        /// ewMante subtype throws InvalidCastException on access.
        /// </summary>
        public Empresa _oEmpresa
        {
            get { return (Empresa)this._ewMante; }
           
        }
        /// <summary>
        /// Company code read straight from _ewMante, with no cast.
        /// </summary>
        public string _Empresa
        {
            get { return this._ewMante._Codigo; }
        }

        #endregion;


        #region Constructores

        /// <summary>
        /// Builds the controls only; no events are wired and no company is stored.
        /// </summary>
        public EmpresaPaginaContabilidadGeneral()
		{
			InitializeComponent();
		}

		public EmpresaPaginaContabilidadGeneral(ewMante toEmpresa, FormBase loForm = null) : this()
		{
			// In design mode only the controls are created: no events, no company and no global
			// lookups.
			if (!this.DesignMode)
			{
				eventosControles();// ejecutamos primero los eventos

				_ewMante = toEmpresa;
				_oForm = loForm;

				// Runs after the company and form are stored, so the combos have their item lists
				// before _Binding binds SelectedValue, which can only select an item once
				// DataSource is set.
				ConstructorVarios();
			}
		}
		private void ConstructorVarios()
		{
			PrepararTipoPlanContable();
			PrepararTipoFechaRegistro();

			// Convert.ToInt32 turns a null variable into 0, so a missing wn_AsesorContable does
			// not hide Intrastat on its own.
			int n_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
			_lSoloContabilidad = EW_GLOBAL._Solucion == 1 || n_AsesorContable > 0;
			if (_lSoloContabilidad)
			{
				ewPanelTituloIntrastat.Visible = false;
				ewpanelIntrastat.Visible = false;
				// Removing the page from Controls also drops it from TabPages, so the Contains
				// check below skips it and no second removal is tried when _lSoloFactu is also
				// set.
				ewtabcontrol1.Controls.Remove(tpIntrastat);
			}
			// The Regimen panel and its label and numeric box are hidden in every configuration,
			// while _Binding still binds _Regestat and _BloquearControles still sets its read-only
			// state.
			ewPanelRegimen.Visible = false;
			ewnumericRegstat.Visible = false;
			ewlabelRegimen.Visible = false;




			//Eventos valores defecto
			txtTarifaCF._Codigo_Cambiado_Before += EventoTarifaCF__Codigo_Cambiado_Before;
			

			txtIVASuplidos._Codigo_Cambiado_Before_Extended += EventoIVASuplidos__Codigo_Cambiado_Before_Extended;
			// CheckedChanged fires for programmatic changes as well, including data binding and
			// the reset to false for a company without code, so those also make txtIVASuplidos
			// read-only and clear it.
			chSuplidos.CheckedChanged += EventoChSuplidos_CheckedChanged;
			// Click, unlike CheckedChanged, is not raised when Checked is set from code or
			// binding, so only a user click can start the EOS update prompt.
			chEOS.Click += ChEOS_Click;


            // With _lSoloFactu set, the Asientos and Intrastat tabs are removed and only
            // Previsiones remains; Contains guards each removal because Intrastat may already be
            // gone.
            if (_lSoloFactu)
            {
                if (this.ewtabcontrol1.TabPages.Contains(tpAsientos))
                {
                    this.ewtabcontrol1.TabPages.Remove(tpAsientos);
                }

                if (this.ewtabcontrol1.TabPages.Contains(tpIntrastat))
                {
                    this.ewtabcontrol1.TabPages.Remove(tpIntrastat);
                }
                
            }
        }
        /// <summary>
        /// Builds one combo item per Empresa.TipoPlanContable value, showing its __GetDescription()
        /// text and returning the enum as SelectedValue. Dictionary.Add throws ArgumentException if
        /// two values share a description. The dictionary becomes a list of KeyValuePair, because
        /// ComboBox.DataSource needs an IList; Key and Value serve as the display and value
        /// members.
        /// </summary>
        private void PrepararTipoPlanContable()
        {
            Dictionary<string, Empresa.TipoPlanContable> dicPlanContable = new Dictionary<string, Empresa.TipoPlanContable>();

            foreach (Empresa.TipoPlanContable tpePlanContable in Enum.GetValues(typeof(Empresa.TipoPlanContable)))
            {
                dicPlanContable.Add(tpePlanContable.__GetDescription(), tpePlanContable);
            }

            ewcomboPlanContable.DisplayMember = "Key";
            ewcomboPlanContable.ValueMember = "Value";
            ewcomboPlanContable.DataSource = dicPlanContable.ToList();
        }
        /// <summary>
        /// Same construction as PrepararTipoPlanContable, for Empresa.TipoFechaRegistro and the
        /// fecha registro combo.
        /// </summary>
        private void PrepararTipoFechaRegistro()
        {
            Dictionary<string, Empresa.TipoFechaRegistro> dicFechaRegistro = new Dictionary<string, Empresa.TipoFechaRegistro>();

            foreach (Empresa.TipoFechaRegistro tpeFechaRegistro in Enum.GetValues(typeof(Empresa.TipoFechaRegistro)))
            {
                dicFechaRegistro.Add(tpeFechaRegistro.__GetDescription(), tpeFechaRegistro);
            }

            ewcomboFechaRegistro.DisplayMember = "Key";
            ewcomboFechaRegistro.ValueMember = "Value";
            ewcomboFechaRegistro.DataSource = dicFechaRegistro.ToList();
        }
        #endregion;

        #region Overrides

        /// <summary>
        /// The help URLs are built from the wc_DescargasPrivolia path at load time rather than in
        /// the designer, since that path is known only at run time.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Both URLs point at the same page. The variable's text is prefixed directly to
            // "help/...", so it must end with a path separator, and ToString() throws if the
            // variable is null.
            this.ewbtnPropuestaAutImpuestosInfo._UrlWeb = EW_GLOBAL._GetVariable("wc_DescargasPrivolia").ToString() + @"help/propuesta_automatica_impuestos_asientos.html";
            this.ewbtnPropuestaAutImpuestosInfo._UrlMasInformacion = EW_GLOBAL._GetVariable("wc_DescargasPrivolia").ToString() + @"help/propuesta_automatica_impuestos_asientos.html";
           
            // The explanatory text for the exchange-difference option is built in code; only a
            // title and two paragraphs are set, which the info button shows.
            this.ewbtnAutoMarcadoDifCambioInfo._TextoInformacion = new TextoInformacion
            {
                _Titulo = "Marcado automático de asientos manuales de diferencias de cambio",
                _TextoParrafos = new List<string> {
                "Si activa la opción al crear asientos manualmente se marcará automáticamente el asiento como de diferencias de cambio en el caso que en el asiento se añada una cuenta de diferencias de cambio junto con una cuenta de tipo cliente, proveedor o banco/caja que gestione divisa, siempre que la divisa del asiento sea Euros.",
                        "Se considerarán cuentas de diferencias de cambio aquellas cuentas cuyo tipo sea igual (que empiecen por los 3 primeros dígitos) a las definidas en cuentas contables estándar como Diferencias negativas de cambio o Diferencias positivas de cambio."
                }
            };
            
        }


        #endregion

        #region Config Controles

        /// <summary>
        /// Text-style controls take the flag through _ReadOnly, while checkboxes and combos take it
        /// through Enabled, so it is negated for those.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			this._lReadOnly = llReadOnlyPaginas;

			txtBancoDefecto._ReadOnly = llReadOnlyPaginas;

			txtRutaCartas._ReadOnly = llReadOnlyPaginas;
			txtRutaPagares._ReadOnly = llReadOnlyPaginas;
            txtRutaFicherosSEPARemesa._ReadOnly = llReadOnlyPaginas;

            txtTipoIvaGastosDevolucion._ReadOnly = llReadOnlyPaginas;

            ewcomboPlanContable.Enabled = !llReadOnlyPaginas;
			chUtiCobradoresVendedoresPrevisiones.Enabled = !llReadOnlyPaginas;
            chAutoMarcadoDifCambio.Enabled = !llReadOnlyPaginas;
            chSuplidos.Enabled = !llReadOnlyPaginas;
			// The suplidos tax code is editable only when the company works with suplidos and the
			// page is editable; e.g. _TrabajaSuplidos false with llReadOnlyPaginas false still
			// gives read-only. This reads the company property, not chSuplidos.
			txtIVASuplidos._ReadOnly = !_oEmpresa._TrabajaSuplidos | llReadOnlyPaginas;
			// Restricts this field's lookup to tax types with IVA = 0.
			txtIVASuplidos._Browser_Condicion = " IVA = 0";
			chEOS.Enabled = !llReadOnlyPaginas;

            ewcomboFechaRegistro.Enabled = !llReadOnlyPaginas;

            ewnumericupNat1._ReadOnly = llReadOnlyPaginas;
            ewnumericupNat2._ReadOnly = llReadOnlyPaginas;
            ewnumericRegstat._ReadOnly = llReadOnlyPaginas;
            ewnumericModotrans._ReadOnly = llReadOnlyPaginas;
            txtSelRutaidep._ReadOnly = llReadOnlyPaginas;

            chCuadreAutomaticoIVA.Enabled = !llReadOnlyPaginas;

			txtTarifaCF._ReadOnly = llReadOnlyPaginas;
        }
        /// <summary>
        /// Existing bindings are cleared first because adding a second binding for the same control
        /// property throws ArgumentException, which lets this method be called repeatedly.
        /// </summary>
        public override void _Binding()
        {
            isBinding = true;

            txtBancoDefecto.DataBindings.Clear();

            txtRutaCartas.DataBindings.Clear();
            txtRutaPagares.DataBindings.Clear();
            txtRutaFicherosSEPARemesa.DataBindings.Clear();
            txtTipoIvaGastosDevolucion.DataBindings.Clear();

            ewcomboPlanContable.DataBindings.Clear();
            ewcomboFechaRegistro.DataBindings.Clear();
            chUtiCobradoresVendedoresPrevisiones.DataBindings.Clear();
            chAutoMarcadoDifCambio.DataBindings.Clear();
            chSuplidos.DataBindings.Clear();
            txtIVASuplidos.DataBindings.Clear();
            chEOS.DataBindings.Clear();
			chCuadreAutomaticoIVA.DataBindings.Clear();
            ewnumericupNat1.DataBindings.Clear();
            ewnumericupNat2.DataBindings.Clear();
            ewnumericRegstat.DataBindings.Clear();
            ewnumericModotrans.DataBindings.Clear();
            txtSelRutaidep.DataBindings.Clear();
			txtTarifaCF.DataBindings.Clear();

			// A company with a blank code gets no bindings; every control is reset instead, and
			// both captions fall back to IVA.
			if(string.IsNullOrWhiteSpace(_oEmpresa._Codigo) == false)
            {
                // formattingEnabled true lets the binding convert between the control's property
                // type and the company property's type, e.g. the decimal Value of the numeric
                // boxes.
                txtBancoDefecto.DataBindings.Add("_Codigo", _oEmpresa, "_ContabilidadBancoDefecto", true);

                txtRutaCartas.DataBindings.Add("_Text", _oEmpresa, "_ContabilidadRutaCartas", true);
                txtRutaPagares.DataBindings.Add("_Text", _oEmpresa, "_ContabilidadRutaPagares", true);
                txtRutaFicherosSEPARemesa.DataBindings.Add("_Text", _oEmpresa, "_Ruta_SEPA", true);

                txtTipoIvaGastosDevolucion.DataBindings.Add("_Codigo", _oEmpresa, "_ContabilidadTipoIVAGastos", true);

                ewcomboPlanContable.DataBindings.Add("SelectedValue", _oEmpresa, "_PlanContable", true);
                ewcomboFechaRegistro.DataBindings.Add("SelectedValue", _oEmpresa, "_TipoFechaRegistro", true);
                chUtiCobradoresVendedoresPrevisiones.DataBindings.Add("Checked", _oEmpresa, "_FlagsCobradoresVendedoresPrevisiones", true);
                chAutoMarcadoDifCambio.DataBindings.Add("Checked", _oEmpresa, "_AutoMarcadoDiferenciasCambio", true);
                chSuplidos.DataBindings.Add("Checked", _oEmpresa, "_TrabajaSuplidos", true);
                
                txtIVASuplidos.DataBindings.Add("_Codigo", _oEmpresa, "_TipoIVASuplipos", true);

                chEOS.DataBindings.Add("Checked", _oEmpresa, "_TrabajaEOS", true);

				ewnumericupNat1.DataBindings.Add("Value", _oEmpresa, "_Nat1", true);
				ewnumericupNat2.DataBindings.Add("Value", _oEmpresa, "_Nat2", true);
				ewnumericRegstat.DataBindings.Add("Value", _oEmpresa, "_Regestat", true);
				ewnumericModotrans.DataBindings.Add("Value", _oEmpresa, "_Modotrans", true);
				txtSelRutaidep.DataBindings.Add("_Text", _oEmpresa, "_Rutaidep", true);

                txtTarifaCF.DataBindings.Add("_Codigo", _oEmpresa, "_TarifaCF", true);

                chCuadreAutomaticoIVA.DataBindings.Add("Checked", _oEmpresa, "_CuadreIvaRetencionAutomatico");

                // wl_igic selects the tax name in both captions, e.g. true gives "Tipo de IGIC
                // suplidos " and false gives "Tipo de IVA suplidos ".
                bool lbIsIGIC = _oEmpresa._GetOpcEmpMemory("wl_igic");
                
                ewlblIVAGastosDevolucion.Text = "Tipo de " + (lbIsIGIC ? "IGIC" : "IVA") + " gastos de devolución:";
                ewIVASuplidos.Text = string.Format("Tipo de {0} suplidos ", (lbIsIGIC ? "IGIC" : "IVA"));
            }
            else
            {
                txtBancoDefecto._Codigo = "";

                txtRutaCartas._Text = "";
                txtRutaPagares._Text = "";
                txtRutaFicherosSEPARemesa._Text = "";

                txtTipoIvaGastosDevolucion._Codigo= "";

                ewcomboPlanContable.SelectedValue = "";
                ewcomboFechaRegistro.SelectedValue = "";
                chUtiCobradoresVendedoresPrevisiones.Checked = false;
                chAutoMarcadoDifCambio.Checked = false;
                chSuplidos.Checked = false;
                txtIVASuplidos._Codigo = "";
                chEOS.Checked = false;

                ewnumericupNat1.Value = decimal.Zero;
                ewnumericupNat2.Value = decimal.Zero;
                ewnumericRegstat.Value = decimal.Zero;
                ewnumericModotrans.Value = decimal.Zero;
                txtSelRutaidep._Text = "";
                
                chCuadreAutomaticoIVA.Checked = false;
                txtTarifaCF._Codigo = "";
                
                ewlblIVAGastosDevolucion.Text = "Tipo de IVA gastos de devolución:";
                ewIVASuplidos.Text = "Tipo de IVA suplidos ";
            }
            isBinding = false;
        }

		public override object _ObtenerDato(String tcNombreDato)
		{
			switch (tcNombreDato) {
				case "NmbreDatoConsultar":
					break;
				default:
					break;
			}
			return null;
		}

		#endregion;

		#region Eventos Locales

		/// <summary>
		/// Turning suplidos on makes the code box editable if the checkbox itself is enabled. An
		/// empty code is then filled from the company's _TipoIVASuplipos; if that is blank too,
		/// "00" is written to both the box and the company, so a company with no suplidos type ends
		/// up with "00". Turning it off makes the box read-only and empties it.
		/// </summary>
		private void EventoChSuplidos_CheckedChanged(object sender, EventArgs e)
		{
			if (chSuplidos.Checked)
			{
				txtIVASuplidos._ReadOnly = !chSuplidos.Enabled;
				if (string.IsNullOrEmpty(txtIVASuplidos._Codigo.Trim()))
				{
					if (string.IsNullOrWhiteSpace(_oEmpresa._TipoIVASuplipos))
					{
						txtIVASuplidos._Codigo = "00";
						_oEmpresa._TipoIVASuplipos = "00";
					}
					else
					{
						txtIVASuplidos._Codigo = _oEmpresa._TipoIVASuplipos;
					}
				}
			}
			else
			{
				txtIVASuplidos._ReadOnly = true;
				txtIVASuplidos._Codigo = "";
			}
		}
		private void ChEOS_Click(object sender, EventArgs e)
		{
            if (isBinding) { return; }

            // Only switching the option on can lead to the update; unchecking does nothing here.
            if (!chEOS.Checked)
				return;

			// The NUMERO value DB.SQLValor returns from ASIENTOS for this company's code is
			// converted with Convert.ToInt32, which maps null to 0, and zero or less ends the
			// handler without any prompt.
			if (Convert.ToInt32(DB.SQLValor("ASIENTOS", "EMPRESA", _oEmpresa._Codigo, "NUMERO", "GESTION")) <= 0)
				return;

			// The update only runs against the active company held in wc_empresa (trimmed before
			// comparing), so for any other company the user is only told to switch and run the
			// process from the menu.
			if ((Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim()) != _oEmpresa._Codigo)
			{
                FUNCTIONS._MessageBox("Ha activado la opción 'Trabajar con Libro Registro de Ingresos y Gastos' en una empresa " +
                     "que no es la empresa activa en Sage 50.\r\n" + "\r\n" +
                     "Si desea actualizar los registros EOS en los asientos existentes, debe cambiar a esta empresa y luego usar la opción " +
                     "'Actualización de registros EOS en asientos' situada en el menú de Contabilidad -> Herramientas -> Procesos",
                    "Actualización de registros EOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
			}

			if (FUNCTIONS._MessageBox("¿Desea actualizar los registros EOS en los asientos existentes?", "Actualización de registros EOS", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

            // EW_GLOBAL._Empresa is the active company's object, separate from the _oEmpresa being
            // edited. Its _TrabajaEOS is forced true while the ACTEOSASI listing runs as a dialog
            // through PerformClick, then set back to the saved value.
            bool lb_TrabajaEOS = EW_GLOBAL._Empresa._TrabajaEOS;
            EW_GLOBAL._Empresa._TrabajaEOS = true;
			new btListados()
            {
                _NombreListado = "ACTEOSASI",
                _ShowDialog = true
            }.PerformClick();

            EW_GLOBAL._Empresa._TrabajaEOS = lb_TrabajaEOS;
        }

		/// <summary>
		/// Validates a candidate suplidos tax code through the company only while suplidos is
		/// checked; otherwise tlOk keeps whatever value the caller passed.
		/// </summary>
		private void EventoIVASuplidos__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			if (this.chSuplidos.Checked)
			{
				tlOk =  _oEmpresa._ValidaTipoIvaSuplidos(tcValorCandidato);
			}
		}

		#endregion
	

		#region Eventos valores defecto

		private void EventoTarifaCF__Codigo_Cambiado_Before(ref bool tlOk)
		{
			// En algunos momentos el isBinding no controlaba el resultado y se queda a false, con lo que ejecuta validaciones innecesarias y provocaba un error
			if(isBinding) { return; }

			ewtextbox loTxtCod = txtTarifaCF._GetTextBox();
			// A missing inner text box or blank text leaves tlOk untouched, so clearing the tariff
			// is never rejected here.
			if (loTxtCod != null && string.IsNullOrWhiteSpace(loTxtCod.Text) == false)
			{
				// Looks up the MONEDA of the typed tariff. A blank currency or one equal to the
				// company's _Moneda is accepted; e.g. a tariff in currency A for a company in
				// currency B shows the message and sets tlOk false.
				string lcMoneda = DB.SQLValor("TARIFAS", "CODIGO", loTxtCod.Text, "MONEDA", "GESTION").ToString();
				if(string.IsNullOrWhiteSpace(lcMoneda) == false && lcMoneda != _oEmpresa._Moneda)
				{
					FUNCTIONS._MessageBox("Solo puede indicar tarifas con la misma moneda que la de la empresa. (" + _oEmpresa._Moneda + ")", "Tarifa conceptos facturables", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					tlOk = false;
                }
			}
		}

        #endregion

        /// <summary>
        /// Shows the same help page as the tax-proposal info button in a modal frmInformativo,
        /// blocking until it is closed.
        /// </summary>
        private void EwbtnPropuestaAutImpuestos_Click(object sender, EventArgs e)
        {
            frmInformativo _frmInformativo = new frmInformativo(true)
            {
                _Web = EW_GLOBAL._GetVariable("wc_DescargasPrivolia").ToString() + @"help/propuesta_automatica_impuestos_asientos.html"
            };

            _frmInformativo.ShowDialog();
        }
        #region declaraciones

        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private IContainer components;
        private ewpanel ewpanelContabilidadGeneral;
        private ewtablelayoutpanel ewTableLayoutContabilidad;
        private ewPanelTitulo ewPanelTituloContaValoresDefecto;
        private ewpanel ewpanelValoresDefecto;
        private ewPanelTitulo ewPanelTituloContaOpciones;
        private ewpanel ewpanelOpciones;
        private ewcheckbox chUtiCobradoresVendedoresPrevisiones;
        private ewcheckbox chSuplidos;
        private ewPanelTitulo ewPanelTituloIntrastat;
        private ewpanel ewpanelIntrastat;
        private ewnumericupdown ewnumericupNat2;
        private ewnumericupdown ewnumericupNat1;
        private ewlabel ewlabelNaturaleza;
        private ewlabel ewlabelRegimen;
        private ewnumericupdown ewnumericRegstat;
        private ewlabel ewlabelIDEP;
        private ewlabel ewlabelModo;
        private ewnumericupdown ewnumericModotrans;
        private txtSelDirectorio txtSelRutaidep;
        private ewlabel ewlabel148;
        private ewlabel ewlabel149;
        private txtSelDirectorio txtRutaCartas;
        private txtSelDirectorio txtRutaPagares;
        private ewlabel ewlblIVAGastosDevolucion;
        private txtTipoIva txtTipoIvaGastosDevolucion;
        private ewlabel ewlabel150;
        private txtBanco txtBancoDefecto;
        private ewlabel ewIVASuplidos;
        private txtTipoIva txtIVASuplidos;
        private ewcheckbox chEOS;
        private txtSelDirectorio txtRutaFicherosSEPARemesa;
        private ewlabel ewlabel1;
        private ewlabel ewlabel2;
        private txtTarifa txtTarifaCF;
        private ewToolTip ewToolTip;
        private ewcheckbox chCuadreAutomaticoIVA;
        private ewlabel ewlblPlanContable;
        private ewcombobox ewcomboPlanContable;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanel4;
        private ewpanel ewpanel5;
        private ewpanel ewpanel6;
        private ewpanel ewpanel7;
        private ewpanel ewPanelInformesPagares;
        private ewpanel ewpanel1;
        private ewpanel ewPanelInformesCartas;
        private ewpanel ewpanel2;
        private ewlabel ewlabelFechaRegistro;
        private ewcombobox ewcomboFechaRegistro;
        /// <summary>
        /// Holds the three tab pages; ConstructorVarios removes Asientos and Intrastat according to
        /// the global flags.
        /// </summary>
        private ewtabcontrol ewtabcontrol1;
        private TabPage tpAsientos;
        private TabPage tpPrevisiones;
        private ewtablelayoutpanel ewtablelayoutPrevisiones;
        private ewPanelTitulo TituloPrevisionesValoresDefecto;
        private ewPanelTitulo TituloPrevisionesOpciones;
        /// <summary>
        /// Intrastat tab: removed whenever _lSoloContabilidad or _lSoloFactu is set.
        /// </summary>
        private TabPage tpIntrastat;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private ewpanel ewPanelRegimen;
        private ewpanel ewPanelModoTransporte;
        private ewpanel ewPanelTransaccion;
        private ewcheckbox chAutoMarcadoDifCambio;
        private botones.UserControls.btInfo ewbtnAutoMarcadoDifCambioInfo;
        private botones.UserControls.btInfo ewbtnPropuestaAutImpuestosInfo;

		/// <summary>
		/// Disposes the component container before letting the base class release the control and
		/// its children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates every control, suspends layout on each container, sets texts, positions and
		/// sizes, and resumes layout at the end. The lookup boxes load _ListaTodosCodigos from this
		/// class's resources. The plan, date, tariff and option checkboxes sit on tpAsientos; bank,
		/// report paths and return-expenses tax on tpPrevisiones; the Intrastat fields on
		/// tpIntrastat.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaContabilidadGeneral));
            ewpanelContabilidadGeneral = new ewpanel();
            ewtabcontrol1 = new ewtabcontrol();
            tpAsientos = new TabPage();
            ewTableLayoutContabilidad = new ewtablelayoutpanel();
            ewPanelTituloContaValoresDefecto = new ewPanelTitulo();
            ewpanelValoresDefecto = new ewpanel();
            ewtablelayoutpanel1 = new ewtablelayoutpanel();
            ewpanel2 = new ewpanel();
            ewlabelFechaRegistro = new ewlabel();
            ewcomboFechaRegistro = new ewcombobox();
            ewpanel4 = new ewpanel();
            ewlblPlanContable = new ewlabel();
            ewcomboPlanContable = new ewcombobox();
            ewpanel5 = new ewpanel();
            ewlabel2 = new ewlabel();
            txtTarifaCF = new txtTarifa();
            ewPanelTituloContaOpciones = new ewPanelTitulo();
            ewpanelOpciones = new ewpanel();
            ewbtnAutoMarcadoDifCambioInfo = new botones.UserControls.btInfo();
            ewbtnPropuestaAutImpuestosInfo = new botones.UserControls.btInfo();
            chAutoMarcadoDifCambio = new ewcheckbox();
            chCuadreAutomaticoIVA = new ewcheckbox();
            chEOS = new ewcheckbox();
            ewIVASuplidos = new ewlabel();
            txtIVASuplidos = new txtTipoIva();
            chSuplidos = new ewcheckbox();
            tpPrevisiones = new TabPage();
            ewtablelayoutPrevisiones = new ewtablelayoutpanel();
            TituloPrevisionesValoresDefecto = new ewPanelTitulo();
            ewpanel7 = new ewpanel();
            ewlblIVAGastosDevolucion = new ewlabel();
            txtTipoIvaGastosDevolucion = new txtTipoIva();
            ewpanel6 = new ewpanel();
            ewlabel1 = new ewlabel();
            txtRutaFicherosSEPARemesa = new txtSelDirectorio();
            ewPanelInformesPagares = new ewpanel();
            ewlabel150 = new ewlabel();
            txtRutaPagares = new txtSelDirectorio();
            ewPanelInformesCartas = new ewpanel();
            txtRutaCartas = new txtSelDirectorio();
            ewlabel149 = new ewlabel();
            chUtiCobradoresVendedoresPrevisiones = new ewcheckbox();
            ewpanel1 = new ewpanel();
            ewlabel148 = new ewlabel();
            txtBancoDefecto = new txtBanco();
            TituloPrevisionesOpciones = new ewPanelTitulo();
            tpIntrastat = new TabPage();
            ewtablelayoutpanel3 = new ewtablelayoutpanel();
            ewPanelRegimen = new ewpanel();
            ewlabelRegimen = new ewlabel();
            ewnumericRegstat = new ewnumericupdown();
            ewPanelModoTransporte = new ewpanel();
            ewlabelModo = new ewlabel();
            ewnumericModotrans = new ewnumericupdown();
            ewPanelTituloIntrastat = new ewPanelTitulo();
            ewpanelIntrastat = new ewpanel();
            ewlabelIDEP = new ewlabel();
            txtSelRutaidep = new txtSelDirectorio();
            ewPanelTransaccion = new ewpanel();
            ewnumericupNat2 = new ewnumericupdown();
            ewlabelNaturaleza = new ewlabel();
            ewnumericupNat1 = new ewnumericupdown();
            ewToolTip = new ewToolTip();
            ewpanelContabilidadGeneral.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tpAsientos.SuspendLayout();
            this.ewTableLayoutContabilidad.SuspendLayout();
            this.ewPanelTituloContaValoresDefecto.SuspendLayout();
            this.ewpanelValoresDefecto.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelTituloContaOpciones.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.tpPrevisiones.SuspendLayout();
            this.ewtablelayoutPrevisiones.SuspendLayout();
            this.TituloPrevisionesValoresDefecto.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewPanelInformesPagares.SuspendLayout();
            this.ewPanelInformesCartas.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.TituloPrevisionesOpciones.SuspendLayout();
            this.tpIntrastat.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewPanelRegimen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericRegstat)).BeginInit();
            this.ewPanelModoTransporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericModotrans)).BeginInit();
            this.ewPanelTituloIntrastat.SuspendLayout();
            this.ewpanelIntrastat.SuspendLayout();
            this.ewPanelTransaccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupNat2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupNat1)).BeginInit();
            this.SuspendLayout();
            //
            //ewpanelContabilidadGeneral
            //
            ewpanelContabilidadGeneral.Controls.Add(ewtabcontrol1);
            ewpanelContabilidadGeneral.Dock = DockStyle.Fill;
            ewpanelContabilidadGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelContabilidadGeneral.Location = new System.Drawing.Point(3, 3);
            ewpanelContabilidadGeneral.Margin = new Padding(3, 0, 3, 3);
            ewpanelContabilidadGeneral.Name = "ewpanelContabilidadGeneral";
            ewpanelContabilidadGeneral.Size = new System.Drawing.Size(889, 445);
            ewpanelContabilidadGeneral.TabIndex = 0;
            //
            //ewtabcontrol1
            //
            ewtabcontrol1._NavegacionTeclasEspeciales = false;
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewtabcontrol1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewtabcontrol1.Controls.Add(tpAsientos);
            ewtabcontrol1.Controls.Add(tpPrevisiones);
            ewtabcontrol1.Controls.Add(tpIntrastat);
            ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewtabcontrol1.Location = new System.Drawing.Point(7, 7);
            ewtabcontrol1.Name = "ewtabcontrol1";
            ewtabcontrol1.SelectedIndex = 0;
            ewtabcontrol1.Size = new System.Drawing.Size(869, 435);
            ewtabcontrol1.TabIndex = 38;
            //
            //tpAsientos
            //
            this.tpAsientos.BackColor = System.Drawing.SystemColors.Control;
            this.tpAsientos.Controls.Add(ewTableLayoutContabilidad);
            this.tpAsientos.Location = new System.Drawing.Point(4, 25);
            this.tpAsientos.Name = "tpAsientos";
            this.tpAsientos.Padding = new Padding(3);
            this.tpAsientos.Size = new System.Drawing.Size(861, 406);
            this.tpAsientos.TabIndex = 0;
            this.tpAsientos.Text = "Asientos";
            //
            //ewTableLayoutContabilidad
            //
            ewTableLayoutContabilidad.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewTableLayoutContabilidad.ColumnCount = 1;
            this.ewTableLayoutContabilidad.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            ewTableLayoutContabilidad.Controls.Add(ewPanelTituloContaValoresDefecto, 0, 0);
            ewTableLayoutContabilidad.Controls.Add(ewpanelValoresDefecto, 0, 1);
            ewTableLayoutContabilidad.Controls.Add(ewPanelTituloContaOpciones, 0, 2);
            ewTableLayoutContabilidad.Controls.Add(ewpanelOpciones, 0, 3);
            ewTableLayoutContabilidad.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewTableLayoutContabilidad.Location = new System.Drawing.Point(20, 25);
            ewTableLayoutContabilidad.Margin = new Padding(3, 0, 3, 1);
            ewTableLayoutContabilidad.Name = "ewTableLayoutContabilidad";
            ewTableLayoutContabilidad.RowCount = 6;
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.RowStyles.Add(new RowStyle());
            ewTableLayoutContabilidad.Size = new System.Drawing.Size(827, 340);
            ewTableLayoutContabilidad.TabIndex = 37;
            //
            //ewPanelTituloContaValoresDefecto
            //
            ewPanelTituloContaValoresDefecto._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloContaValoresDefecto._Panel.Name = "_Panel";
            ewPanelTituloContaValoresDefecto._Panel.Size = new System.Drawing.Size(844, 8);
            ewPanelTituloContaValoresDefecto._Panel.TabIndex = 1;
            ewPanelTituloContaValoresDefecto._Titulo = "Valores por defecto";
            ewPanelTituloContaValoresDefecto.AllowDrop = true;
            ewPanelTituloContaValoresDefecto.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloContaValoresDefecto.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloContaValoresDefecto.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloContaValoresDefecto.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloContaValoresDefecto.Margin = new Padding(0);
            ewPanelTituloContaValoresDefecto.Name = "ewPanelTituloContaValoresDefecto";
            ewPanelTituloContaValoresDefecto.Size = new System.Drawing.Size(827, 22);
            ewPanelTituloContaValoresDefecto.TabIndex = 0;
            //
            //ewpanelValoresDefecto
            //
            ewpanelValoresDefecto.Controls.Add(ewtablelayoutpanel1);
            ewpanelValoresDefecto.Controls.Add(ewpanel5);
            ewpanelValoresDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelValoresDefecto.Location = new System.Drawing.Point(0, 22);
            ewpanelValoresDefecto.Margin = new Padding(0);
            ewpanelValoresDefecto.Name = "ewpanelValoresDefecto";
            ewpanelValoresDefecto.Size = new System.Drawing.Size(803, 103);
            ewpanelValoresDefecto.TabIndex = 10;
            //
            //ewtablelayoutpanel1
            //
            ewtablelayoutpanel1.AutoSize = true;
            ewtablelayoutpanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            ewtablelayoutpanel1.Controls.Add(ewpanel2, 0, 7);
            ewtablelayoutpanel1.Controls.Add(ewpanel4, 0, 6);
            ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            ewtablelayoutpanel1.Margin = new Padding(3, 0, 3, 1);
            ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            ewtablelayoutpanel1.RowCount = 8;
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel1.Size = new System.Drawing.Size(800, 60);
            ewtablelayoutpanel1.TabIndex = 68;
            //
            //ewpanel2
            //
            ewpanel2.Controls.Add(ewlabelFechaRegistro);
            ewpanel2.Controls.Add(ewcomboFechaRegistro);
            ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanel2.Location = new System.Drawing.Point(0, 30);
            ewpanel2.Margin = new Padding(0);
            ewpanel2.Name = "ewpanel2";
            ewpanel2.Size = new System.Drawing.Size(800, 30);
            ewpanel2.TabIndex = 7;
            //
            //ewlabelFechaRegistro
            //
            ewlabelFechaRegistro._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelFechaRegistro.AutoSize = true;
            ewlabelFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlabelFechaRegistro.Location = new System.Drawing.Point(15, 7);
            ewlabelFechaRegistro.Name = "ewlabelFechaRegistro";
            ewlabelFechaRegistro.Size = new System.Drawing.Size(183, 17);
            ewlabelFechaRegistro.TabIndex = 67;
            ewlabelFechaRegistro.Text = "Guardar fecha registro según:";
            //
            //ewcomboFechaRegistro
            //
            ewcomboFechaRegistro._DescripcionError = "";
            ewcomboFechaRegistro._DescripcionOpcional = null;
            ewcomboFechaRegistro._EditMode = false;
            ewcomboFechaRegistro._ErrorValidation = false;
            ewcomboFechaRegistro._EsOpcionalConfigUser = false;
            ewcomboFechaRegistro._Localizacion = LocalizacionOpcion.Bottom;
            ewcomboFechaRegistro._PermitirConfigUser = true;
            ewcomboFechaRegistro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcomboFechaRegistro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcomboFechaRegistro._UsuarioPermiteConfigUser = false;
            ewcomboFechaRegistro.BackColor = System.Drawing.SystemColors.Window;
            ewcomboFechaRegistro.DropDownStyle = ComboBoxStyle.DropDownList;
            ewcomboFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewcomboFechaRegistro.ForeColor = System.Drawing.SystemColors.ControlText;
            ewcomboFechaRegistro.FormattingEnabled = true;
            ewcomboFechaRegistro.Location = new System.Drawing.Point(232, 3);
            ewcomboFechaRegistro.Name = "ewcomboFechaRegistro";
            ewcomboFechaRegistro.Size = new System.Drawing.Size(130, 24);
            ewcomboFechaRegistro.TabIndex = 0;
            //
            //ewpanel4
            //
            ewpanel4.Controls.Add(ewlblPlanContable);
            ewpanel4.Controls.Add(ewcomboPlanContable);
            ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanel4.Location = new System.Drawing.Point(0, 0);
            ewpanel4.Margin = new Padding(0);
            ewpanel4.Name = "ewpanel4";
            ewpanel4.Size = new System.Drawing.Size(800, 30);
            ewpanel4.TabIndex = 6;
            //
            //ewlblPlanContable
            //
            ewlblPlanContable._Localizacion = LocalizacionOpcion.Bottom;
            ewlblPlanContable.AutoSize = true;
            ewlblPlanContable.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewlblPlanContable.Location = new System.Drawing.Point(15, 7);
            ewlblPlanContable.Name = "ewlblPlanContable";
            ewlblPlanContable.Size = new System.Drawing.Size(89, 17);
            ewlblPlanContable.TabIndex = 67;
            ewlblPlanContable.Text = "Plan contable:";
            //
            //ewcomboPlanContable
            //
            ewcomboPlanContable._DescripcionError = "";
            ewcomboPlanContable._DescripcionOpcional = null;
            ewcomboPlanContable._EditMode = false;
            ewcomboPlanContable._ErrorValidation = false;
            ewcomboPlanContable._EsOpcionalConfigUser = false;
            ewcomboPlanContable._Localizacion = LocalizacionOpcion.Bottom;
            ewcomboPlanContable._PermitirConfigUser = true;
            ewcomboPlanContable._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            ewcomboPlanContable._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            ewcomboPlanContable._UsuarioPermiteConfigUser = false;
            ewcomboPlanContable.BackColor = System.Drawing.SystemColors.Window;
            ewcomboPlanContable.DropDownStyle = ComboBoxStyle.DropDownList;
            ewcomboPlanContable.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewcomboPlanContable.ForeColor = System.Drawing.SystemColors.ControlText;
            ewcomboPlanContable.FormattingEnabled = true;
            ewcomboPlanContable.Location = new System.Drawing.Point(232, 3);
            ewcomboPlanContable.Name = "ewcomboPlanContable";
            ewcomboPlanContable.Size = new System.Drawing.Size(130, 24);
            ewcomboPlanContable.TabIndex = 0;
            //
            //ewpanel5
            //
            ewpanel5.Controls.Add(ewlabel2);
            ewpanel5.Controls.Add(txtTarifaCF);
            ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanel5.Location = new System.Drawing.Point(0, 61);
            ewpanel5.Margin = new Padding(0);
            ewpanel5.Name = "ewpanel5";
            ewpanel5.Size = new System.Drawing.Size(800, 30);
            ewpanel5.TabIndex = 5;
            //
            //ewlabel2
            //
            ewlabel2._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabel2.Location = new System.Drawing.Point(15, 7);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(206, 17);
            ewlabel2.TabIndex = 10;
            ewlabel2.Text = "Tarifa para conceptos facturables:";
            ewToolTip.SetToolTip(ewlabel2, "Tarifa para asignar los precios en los conceptos facturables");
            //
            //txtTarifaCF
            //
            txtTarifaCF._Alto_Despleg_Combo = 106;
            txtTarifaCF._Ancho_Despleg_Combo = 197;
            txtTarifaCF._AnchoCombo = 0;
            txtTarifaCF._Autoload_Mante_FirstValue = false;
            txtTarifaCF._CaracterAncho = ' ';
            txtTarifaCF._Consultar_Usuario_Seleccion_Multiple = true;
            txtTarifaCF._CrearManteSiCodigoNoExiste = true;
            txtTarifaCF._DescripcionError = "";
            txtTarifaCF._DescripcionOpcional = null;
            txtTarifaCF._Documento = null;
            txtTarifaCF._EditMode = false;
            txtTarifaCF._EsOpcionalConfigUser = false;
            txtTarifaCF._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtTarifaCF._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtTarifaCF._ListaTodosCodigos")));
            txtTarifaCF._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTarifaCF._Mostrar_Mensaje = true;
            txtTarifaCF._PermitirConfigUser = true;
            txtTarifaCF._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTarifaCF._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTarifaCF._UsuarioPermiteConfigUser = false;
            txtTarifaCF.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtTarifaCF.Location = new System.Drawing.Point(232, 3);
            txtTarifaCF.Margin = new Padding(2);
            txtTarifaCF.Name = "txtTarifaCF";
            txtTarifaCF.Size = new System.Drawing.Size(500, 25);
            txtTarifaCF.TabIndex = 0;

            ewToolTip.SetToolTip(this.txtTarifaCF, "Tarifa para asignar los precios en los conceptos facturables");
            //
            //ewPanelTituloContaOpciones
            //
            ewPanelTituloContaOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelTituloContaOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloContaOpciones._Panel.Name = "_Panel";
            ewPanelTituloContaOpciones._Panel.Size = new System.Drawing.Size(844, 8);
            ewPanelTituloContaOpciones._Panel.TabIndex = 1;
            ewPanelTituloContaOpciones._Titulo = "Opciones";
            ewPanelTituloContaOpciones.AllowDrop = true;
            ewPanelTituloContaOpciones.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloContaOpciones.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloContaOpciones.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloContaOpciones.Location = new System.Drawing.Point(0, 125);
            ewPanelTituloContaOpciones.Margin = new Padding(0);
            ewPanelTituloContaOpciones.Name = "ewPanelTituloContaOpciones";
            ewPanelTituloContaOpciones.Size = new System.Drawing.Size(827, 22);
            ewPanelTituloContaOpciones.TabIndex = 1;
            //
            //ewpanelOpciones
            //
            ewpanelOpciones.Controls.Add(ewbtnAutoMarcadoDifCambioInfo);
            ewpanelOpciones.Controls.Add(ewbtnPropuestaAutImpuestosInfo);
            ewpanelOpciones.Controls.Add(chAutoMarcadoDifCambio);
            ewpanelOpciones.Controls.Add(chCuadreAutomaticoIVA);
            ewpanelOpciones.Controls.Add(chEOS);
            ewpanelOpciones.Controls.Add(ewIVASuplidos);
            ewpanelOpciones.Controls.Add(txtIVASuplidos);
            ewpanelOpciones.Controls.Add(chSuplidos);
            ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelOpciones.Location = new System.Drawing.Point(3, 147);
            ewpanelOpciones.Margin = new Padding(3, 0, 3, 1);
            ewpanelOpciones.Name = "ewpanelOpciones";
            ewpanelOpciones.Size = new System.Drawing.Size(807, 121);
            ewpanelOpciones.TabIndex = 11;
            //
            //ewbtnAutoMarcadoDifCambioInfo
            //
            ewbtnAutoMarcadoDifCambioInfo._NavegadorExterno = false;
            ewbtnAutoMarcadoDifCambioInfo._UrlMasInformacion = null;
            ewbtnAutoMarcadoDifCambioInfo._UrlWeb = null;
            ewbtnAutoMarcadoDifCambioInfo.Location = new System.Drawing.Point(600, 30);
            ewbtnAutoMarcadoDifCambioInfo.Margin = new Padding(0);
            ewbtnAutoMarcadoDifCambioInfo.Name = "ewbtnAutoMarcadoDifCambioInfo";
            ewbtnAutoMarcadoDifCambioInfo.Size = new System.Drawing.Size(27, 27);
            ewbtnAutoMarcadoDifCambioInfo.TabIndex = 70;
            //
            //ewbtnPropuestaAutImpuestosInfo
            //
            ewbtnPropuestaAutImpuestosInfo._NavegadorExterno = false;
            ewbtnPropuestaAutImpuestosInfo._UrlMasInformacion = null;
            ewbtnPropuestaAutImpuestosInfo._UrlWeb = null;
            ewbtnPropuestaAutImpuestosInfo.Location = new System.Drawing.Point(317, 4);
            ewbtnPropuestaAutImpuestosInfo.Margin = new Padding(0);
            ewbtnPropuestaAutImpuestosInfo.Name = "ewbtnPropuestaAutImpuestosInfo";
            ewbtnPropuestaAutImpuestosInfo.Size = new System.Drawing.Size(27, 27);
            ewbtnPropuestaAutImpuestosInfo.TabIndex = 69;
            //
            //chAutoMarcadoDifCambio
            //
            chAutoMarcadoDifCambio._DescripcionError = "";
            chAutoMarcadoDifCambio._DescripcionOpcional = null;
            chAutoMarcadoDifCambio._EditMode = false;
            chAutoMarcadoDifCambio._EsOpcionalConfigUser = false;
            chAutoMarcadoDifCambio._GuardarEnSettings = false;
            chAutoMarcadoDifCambio._OpcionConfiguracion = "";
            chAutoMarcadoDifCambio._PermitirConfigUser = true;
            chAutoMarcadoDifCambio._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chAutoMarcadoDifCambio._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chAutoMarcadoDifCambio._UsuarioPermiteConfigUser = false;
            chAutoMarcadoDifCambio.AutoSize = true;
            chAutoMarcadoDifCambio.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            chAutoMarcadoDifCambio.Location = new System.Drawing.Point(11, 32);
            chAutoMarcadoDifCambio.Name = "chAutoMarcadoDifCambio";
            chAutoMarcadoDifCambio.Size = new System.Drawing.Size(588, 21);
            chAutoMarcadoDifCambio.TabIndex = 65;
            chAutoMarcadoDifCambio.Text = "Marcar asientos de diferencias de cambio automáticamente en introducción manual de asientos";
            chAutoMarcadoDifCambio.UseVisualStyleBackColor = true;
            //
            //chCuadreAutomaticoIVA
            //
            chCuadreAutomaticoIVA._DescripcionError = "";
            chCuadreAutomaticoIVA._DescripcionOpcional = null;
            chCuadreAutomaticoIVA._EditMode = false;
            chCuadreAutomaticoIVA._EsOpcionalConfigUser = false;
            chCuadreAutomaticoIVA._GuardarEnSettings = false;
            chCuadreAutomaticoIVA._OpcionConfiguracion = "";
            chCuadreAutomaticoIVA._PermitirConfigUser = true;
            chCuadreAutomaticoIVA._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chCuadreAutomaticoIVA._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chCuadreAutomaticoIVA._UsuarioPermiteConfigUser = false;
            chCuadreAutomaticoIVA.AutoSize = true;
            chCuadreAutomaticoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            chCuadreAutomaticoIVA.Location = new System.Drawing.Point(11, 6);
            chCuadreAutomaticoIVA.Name = "chCuadreAutomaticoIVA";
            chCuadreAutomaticoIVA.Size = new System.Drawing.Size(307, 21);
            chCuadreAutomaticoIVA.TabIndex = 3;
            chCuadreAutomaticoIVA.Text = "Propuesta automática de impuestos en asientos";
            chCuadreAutomaticoIVA.UseVisualStyleBackColor = true;
            //
            //chEOS
            //
            chEOS._DescripcionError = "";
            chEOS._DescripcionOpcional = null;
            chEOS._EditMode = false;
            chEOS._EsOpcionalConfigUser = false;
            chEOS._GuardarEnSettings = false;
            chEOS._OpcionConfiguracion = "";
            chEOS._PermitirConfigUser = true;
            chEOS._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chEOS._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chEOS._UsuarioPermiteConfigUser = false;
            chEOS.AutoSize = true;
            chEOS.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            chEOS.Location = new System.Drawing.Point(11, 84);
            chEOS.Name = "chEOS";
            chEOS.Size = new System.Drawing.Size(314, 21);
            chEOS.TabIndex = 2;
            chEOS.Text = "Trabajar con Libro Registro de Ingresos y Gastos";
            chEOS.UseVisualStyleBackColor = true;
            //
            //ewIVASuplidos
            //
            ewIVASuplidos._Localizacion = LocalizacionOpcion.Bottom;
            ewIVASuplidos.AutoSize = true;
            ewIVASuplidos.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewIVASuplidos.Location = new System.Drawing.Point(351, 59);
            ewIVASuplidos.Name = "ewIVASuplidos";
            ewIVASuplidos.Size = new System.Drawing.Size(131, 17);
            ewIVASuplidos.TabIndex = 4;
            ewIVASuplidos.Text = "Tipo de IVA suplidos:";
            //
            //txtIVASuplidos
            //
            txtIVASuplidos._Alto_Despleg_Combo = 106;
            txtIVASuplidos._Ancho_Despleg_Combo = 197;
            txtIVASuplidos._AnchoCombo = 0;
            txtIVASuplidos._Autoload_Mante_FirstValue = false;
            txtIVASuplidos._CaracterAncho = ' ';
            txtIVASuplidos._Consultar_Usuario_Seleccion_Multiple = true;
            txtIVASuplidos._CrearManteSiCodigoNoExiste = true;
            txtIVASuplidos._DescripcionError = "";
            txtIVASuplidos._DescripcionOpcional = null;
            txtIVASuplidos._EditMode = false;
            txtIVASuplidos._EsOpcionalConfigUser = false;
            txtIVASuplidos._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtIVASuplidos._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtIVASuplidos._ListaTodosCodigos")));
            txtIVASuplidos._MensajeNoSePuedeCrear = "El código no es válido.";
            txtIVASuplidos._Mostrar_Mensaje = true;
            txtIVASuplidos._MostrarBotonesAdicionales = true;
            txtIVASuplidos._PermitirConfigUser = true;
            txtIVASuplidos._PermitirFiltradoAutomaticoTextoParcial = true;
            txtIVASuplidos._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtIVASuplidos._TooltipParaTextBox = null;
            txtIVASuplidos._UsuarioPermiteConfigUser = false;
            txtIVASuplidos.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtIVASuplidos.Location = new System.Drawing.Point(494, 56);
            txtIVASuplidos.Margin = new Padding(2);
            txtIVASuplidos.Name = "txtIVASuplidos";
            txtIVASuplidos.Size = new System.Drawing.Size(304, 25);
            txtIVASuplidos.TabIndex = 5;
            //
            //chSuplidos
            //
            chSuplidos._DescripcionError = "";
            chSuplidos._DescripcionOpcional = null;
            chSuplidos._EditMode = false;
            chSuplidos._EsOpcionalConfigUser = false;
            chSuplidos._GuardarEnSettings = false;
            chSuplidos._OpcionConfiguracion = "";
            chSuplidos._PermitirConfigUser = true;
            chSuplidos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chSuplidos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chSuplidos._UsuarioPermiteConfigUser = false;
            chSuplidos.AutoSize = true;
            chSuplidos.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            chSuplidos.Location = new System.Drawing.Point(11, 58);
            chSuplidos.Name = "chSuplidos";
            chSuplidos.Size = new System.Drawing.Size(274, 21);
            chSuplidos.TabIndex = 1;
            chSuplidos.Text = "Trabajar con suplidos en facturas emitidas";
            chSuplidos.UseVisualStyleBackColor = true;
            //
            //tpPrevisiones
            //
            this.tpPrevisiones.BackColor = System.Drawing.SystemColors.Control;
            this.tpPrevisiones.Controls.Add(this.ewtablelayoutPrevisiones);
            this.tpPrevisiones.Location = new System.Drawing.Point(4, 25);
            this.tpPrevisiones.Name = "tpPrevisiones";
            this.tpPrevisiones.Padding = new Padding(3);
            this.tpPrevisiones.Size = new System.Drawing.Size(861, 406);
            this.tpPrevisiones.TabIndex = 1;
            this.tpPrevisiones.Text = "Previsiones";
            //
            //ewtablelayoutPrevisiones
            //
            ewtablelayoutPrevisiones.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewtablelayoutPrevisiones.ColumnCount = 1;
            this.ewtablelayoutPrevisiones.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            ewtablelayoutPrevisiones.Controls.Add(TituloPrevisionesValoresDefecto, 0, 0);
            ewtablelayoutPrevisiones.Controls.Add(this.ewpanel7, 0, 5);
            ewtablelayoutPrevisiones.Controls.Add(this.ewpanel6, 0, 4);
            ewtablelayoutPrevisiones.Controls.Add(this.ewPanelInformesPagares, 0, 3);
            ewtablelayoutPrevisiones.Controls.Add(this.ewPanelInformesCartas, 0, 2);
            ewtablelayoutPrevisiones.Controls.Add(this.chUtiCobradoresVendedoresPrevisiones, 0, 8);
            ewtablelayoutPrevisiones.Controls.Add(this.ewpanel1, 0, 1);
            ewtablelayoutPrevisiones.Controls.Add(this.TituloPrevisionesOpciones, 0, 7);
            ewtablelayoutPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewtablelayoutPrevisiones.Location = new System.Drawing.Point(20, 25);
            ewtablelayoutPrevisiones.Name = "ewtablelayoutPrevisiones";
            ewtablelayoutPrevisiones.RowCount = 10;
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle(SizeType.Absolute, 10.0f));
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle());
            ewtablelayoutPrevisiones.RowStyles.Add(new RowStyle(SizeType.Absolute, 10.0f));
            ewtablelayoutPrevisiones.Size = new System.Drawing.Size(811, 248);
            ewtablelayoutPrevisiones.TabIndex = 39;
            //
            //TituloPrevisionesValoresDefecto
            //
            TituloPrevisionesValoresDefecto._Panel.Location = new System.Drawing.Point(0, 0);
            TituloPrevisionesValoresDefecto._Panel.Name = "_Panel";
            TituloPrevisionesValoresDefecto._Panel.Size = new System.Drawing.Size(844, 8);
            TituloPrevisionesValoresDefecto._Panel.TabIndex = 1;
            TituloPrevisionesValoresDefecto._Titulo = "Valores por defecto";
            TituloPrevisionesValoresDefecto.AllowDrop = true;
            TituloPrevisionesValoresDefecto.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TituloPrevisionesValoresDefecto.BackColor = System.Drawing.SystemColors.Control;
            TituloPrevisionesValoresDefecto.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TituloPrevisionesValoresDefecto.Location = new System.Drawing.Point(0, 0);
            TituloPrevisionesValoresDefecto.Margin = new Padding(0);
            TituloPrevisionesValoresDefecto.Name = "TituloPrevisionesValoresDefecto";
            TituloPrevisionesValoresDefecto.Size = new System.Drawing.Size(811, 22);
            TituloPrevisionesValoresDefecto.TabIndex = 1;
            //
            //ewpanel7
            //
            this.ewpanel7.Controls.Add(this.ewlblIVAGastosDevolucion);
            this.ewpanel7.Controls.Add(this.txtTipoIvaGastosDevolucion);
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel7.Location = new System.Drawing.Point(0, 142);
            this.ewpanel7.Margin = new Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(797, 30);
            this.ewpanel7.TabIndex = 4;
            //
            //ewlblIVAGastosDevolucion
            //
            this.ewlblIVAGastosDevolucion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblIVAGastosDevolucion.AutoSize = true;
            this.ewlblIVAGastosDevolucion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlblIVAGastosDevolucion.Location = new System.Drawing.Point(15, 7);
            this.ewlblIVAGastosDevolucion.Name = "ewlblIVAGastosDevolucion";
            this.ewlblIVAGastosDevolucion.Size = new System.Drawing.Size(207, 17);
            this.ewlblIVAGastosDevolucion.TabIndex = 8;
            this.ewlblIVAGastosDevolucion.Text = "Tipo de IVA gastos de devolución:";

            //
            //txtTipoIvaGastosDevolucion
            //
            txtTipoIvaGastosDevolucion._Alto_Despleg_Combo = 106;
            txtTipoIvaGastosDevolucion._Ancho_Despleg_Combo = 197;
            txtTipoIvaGastosDevolucion._AnchoCombo = 0;
            txtTipoIvaGastosDevolucion._Autoload_Mante_FirstValue = false;
            txtTipoIvaGastosDevolucion._CaracterAncho = ' ';
            txtTipoIvaGastosDevolucion._Consultar_Usuario_Seleccion_Multiple = true;
            txtTipoIvaGastosDevolucion._CrearManteSiCodigoNoExiste = true;
            txtTipoIvaGastosDevolucion._DescripcionError = "";
            txtTipoIvaGastosDevolucion._DescripcionOpcional = null;
            txtTipoIvaGastosDevolucion._EditMode = false;
            txtTipoIvaGastosDevolucion._EsOpcionalConfigUser = false;
            txtTipoIvaGastosDevolucion._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtTipoIvaGastosDevolucion._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtTipoIvaGastosDevolucion._ListaTodosCodigos")));
            txtTipoIvaGastosDevolucion._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTipoIvaGastosDevolucion._Mostrar_Mensaje = true;
            txtTipoIvaGastosDevolucion._MostrarBotonesAdicionales = true;
            txtTipoIvaGastosDevolucion._PermitirConfigUser = true;
            txtTipoIvaGastosDevolucion._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTipoIvaGastosDevolucion._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTipoIvaGastosDevolucion._TooltipParaTextBox = null;
            txtTipoIvaGastosDevolucion._UsuarioPermiteConfigUser = false;
            txtTipoIvaGastosDevolucion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtTipoIvaGastosDevolucion.Location = new System.Drawing.Point(232, 3);
            txtTipoIvaGastosDevolucion.Margin = new Padding(2);
            txtTipoIvaGastosDevolucion.Name = "txtTipoIvaGastosDevolucion";
            txtTipoIvaGastosDevolucion.Size = new System.Drawing.Size(542, 25);
            txtTipoIvaGastosDevolucion.TabIndex = 0;
            //
            //ewpanel6
            //
            ewpanel6.Controls.Add(ewlabel1);
            ewpanel6.Controls.Add(txtRutaFicherosSEPARemesa);
            ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanel6.Location = new System.Drawing.Point(0, 112);
            ewpanel6.Margin = new Padding(0);
            ewpanel6.Name = "ewpanel6";
            ewpanel6.Size = new System.Drawing.Size(797, 30);
            ewpanel6.TabIndex = 3;
            //
            //ewlabel1
            //
            ewlabel1._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabel1.Location = new System.Drawing.Point(15, 7);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(172, 17);
            ewlabel1.TabIndex = 6;
            ewlabel1.Text = "Ruta ficheros SEPA remesas:";
            //
            //txtRutaFicherosSEPARemesa
            //
            txtRutaFicherosSEPARemesa._MaxLength = 250;
            txtRutaFicherosSEPARemesa._Titulo = "Ruta ficheros SEPA remesas";
            txtRutaFicherosSEPARemesa.AutoSize = true;
            txtRutaFicherosSEPARemesa.Location = new System.Drawing.Point(229, 0);
            txtRutaFicherosSEPARemesa.Margin = new Padding(0);
            txtRutaFicherosSEPARemesa.Name = "txtRutaFicherosSEPARemesa";
            txtRutaFicherosSEPARemesa.Padding = new Padding(2);
            txtRutaFicherosSEPARemesa.Size = new System.Drawing.Size(544, 30);
            txtRutaFicherosSEPARemesa.TabIndex = 0;
            //
            //ewPanelInformesPagares
            //
            ewPanelInformesPagares.Controls.Add(ewlabel150);
            ewPanelInformesPagares.Controls.Add(txtRutaPagares);
            ewPanelInformesPagares.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelInformesPagares.Location = new System.Drawing.Point(0, 82);
            ewPanelInformesPagares.Margin = new Padding(0);
            ewPanelInformesPagares.Name = "ewPanelInformesPagares";
            ewPanelInformesPagares.Size = new System.Drawing.Size(797, 30);
            ewPanelInformesPagares.TabIndex = 2;
            //
            //ewlabel150
            //
            ewlabel150._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel150.AutoSize = true;
            ewlabel150.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabel150.Location = new System.Drawing.Point(15, 7);
            ewlabel150.Name = "ewlabel150";
            ewlabel150.Size = new System.Drawing.Size(157, 17);
            ewlabel150.TabIndex = 4;
            ewlabel150.Text = "Ruta informe de pagarés:";
            //
            //txtRutaPagares
            //
            txtRutaPagares._MaxLength = 250;
            txtRutaPagares._Titulo = "Ruta informe de pagarés";
            txtRutaPagares.AutoSize = true;
            txtRutaPagares.Location = new System.Drawing.Point(229, 0);
            txtRutaPagares.Margin = new Padding(0);
            txtRutaPagares.Name = "txtRutaPagares";
            txtRutaPagares.Padding = new Padding(2);
            txtRutaPagares.Size = new System.Drawing.Size(544, 30);
            txtRutaPagares.TabIndex = 0;
            //
            //ewPanelInformesCartas
            //
            ewPanelInformesCartas.Controls.Add(txtRutaCartas);
            ewPanelInformesCartas.Controls.Add(ewlabel149);
            ewPanelInformesCartas.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelInformesCartas.Location = new System.Drawing.Point(0, 52);
            ewPanelInformesCartas.Margin = new Padding(0);
            ewPanelInformesCartas.Name = "ewPanelInformesCartas";
            ewPanelInformesCartas.Size = new System.Drawing.Size(797, 30);
            ewPanelInformesCartas.TabIndex = 1;
            //
            //txtRutaCartas
            //
            txtRutaCartas._MaxLength = 250;
            txtRutaCartas._Titulo = "Ruta informe de cartas";
            txtRutaCartas.AutoSize = true;
            txtRutaCartas.Location = new System.Drawing.Point(229, 0);
            txtRutaCartas.Margin = new Padding(0);
            txtRutaCartas.Name = "txtRutaCartas";
            txtRutaCartas.Padding = new Padding(2);
            txtRutaCartas.Size = new System.Drawing.Size(544, 30);
            txtRutaCartas.TabIndex = 0;
            //
            //ewlabel149
            //
            ewlabel149._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel149.AutoSize = true;
            ewlabel149.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabel149.Location = new System.Drawing.Point(15, 7);
            ewlabel149.Name = "ewlabel149";
            ewlabel149.Size = new System.Drawing.Size(144, 17);
            ewlabel149.TabIndex = 2;
            ewlabel149.Text = "Ruta informe de cartas:";
            //
            //chUtiCobradoresVendedoresPrevisiones
            //
            chUtiCobradoresVendedoresPrevisiones._DescripcionError = "";
            chUtiCobradoresVendedoresPrevisiones._DescripcionOpcional = null;
            chUtiCobradoresVendedoresPrevisiones._EditMode = false;
            chUtiCobradoresVendedoresPrevisiones._EsOpcionalConfigUser = false;
            chUtiCobradoresVendedoresPrevisiones._GuardarEnSettings = false;
            chUtiCobradoresVendedoresPrevisiones._OpcionConfiguracion = "";
            chUtiCobradoresVendedoresPrevisiones._PermitirConfigUser = true;
            chUtiCobradoresVendedoresPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chUtiCobradoresVendedoresPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chUtiCobradoresVendedoresPrevisiones._UsuarioPermiteConfigUser = false;
            chUtiCobradoresVendedoresPrevisiones.AutoSize = true;
            chUtiCobradoresVendedoresPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            chUtiCobradoresVendedoresPrevisiones.Location = new System.Drawing.Point(3, 207);
            chUtiCobradoresVendedoresPrevisiones.Name = "chUtiCobradoresVendedoresPrevisiones";
            chUtiCobradoresVendedoresPrevisiones.Size = new System.Drawing.Size(310, 21);
            chUtiCobradoresVendedoresPrevisiones.TabIndex = 0;
            chUtiCobradoresVendedoresPrevisiones.Text = "Utilizar cobradores y vendedores en previsiones";
            chUtiCobradoresVendedoresPrevisiones.UseVisualStyleBackColor = true;
            //
            //ewpanel1
            //
            ewpanel1.Controls.Add(ewlabel148);
            ewpanel1.Controls.Add(txtBancoDefecto);
            ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanel1.Location = new System.Drawing.Point(0, 22);
            ewpanel1.Margin = new Padding(0);
            ewpanel1.Name = "ewpanel1";
            ewpanel1.Size = new System.Drawing.Size(797, 30);
            ewpanel1.TabIndex = 0;
            //
            //ewlabel148
            //
            ewlabel148._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel148.AutoSize = true;
            ewlabel148.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabel148.Location = new System.Drawing.Point(15, 7);
            ewlabel148.Name = "ewlabel148";
            ewlabel148.Size = new System.Drawing.Size(46, 17);
            ewlabel148.TabIndex = 0;
            ewlabel148.Text = "Banco:";
            //
            //txtBancoDefecto
            //
            txtBancoDefecto._Alto_Despleg_Combo = 106;
            txtBancoDefecto._Ancho_Despleg_Combo = 197;
            txtBancoDefecto._AnchoCombo = 0;
            txtBancoDefecto._Autoload_Mante_FirstValue = false;
            txtBancoDefecto._CaracterAncho = ' ';
            txtBancoDefecto._Consultar_Usuario_Seleccion_Multiple = true;
            txtBancoDefecto._CrearManteSiCodigoNoExiste = true;
            txtBancoDefecto._DescripcionError = "";
            txtBancoDefecto._DescripcionOpcional = null;
            txtBancoDefecto._EditMode = false;
            txtBancoDefecto._EsOpcionalConfigUser = false;
            txtBancoDefecto._Expandir = true;
            txtBancoDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtBancoDefecto._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtBancoDefecto._ListaTodosCodigos")));
            txtBancoDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
            txtBancoDefecto._Mostrar_Mensaje = true;
            txtBancoDefecto._PermitirConfigUser = true;
            txtBancoDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
            txtBancoDefecto._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtBancoDefecto._UsuarioPermiteConfigUser = false;
            txtBancoDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtBancoDefecto.Location = new System.Drawing.Point(232, 3);
            txtBancoDefecto.Margin = new Padding(2);
            txtBancoDefecto.Name = "txtBancoDefecto";
            txtBancoDefecto.Size = new System.Drawing.Size(542, 25);
            txtBancoDefecto.TabIndex = 0;
            //
            //TituloPrevisionesOpciones
            //
            TituloPrevisionesOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            TituloPrevisionesOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            TituloPrevisionesOpciones._Panel.Name = "_Panel";
            TituloPrevisionesOpciones._Panel.Size = new System.Drawing.Size(844, 8);
            TituloPrevisionesOpciones._Panel.TabIndex = 1;
            TituloPrevisionesOpciones._Titulo = "Opciones";
            TituloPrevisionesOpciones.AllowDrop = true;
            TituloPrevisionesOpciones.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TituloPrevisionesOpciones.BackColor = System.Drawing.SystemColors.Control;
            TituloPrevisionesOpciones.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TituloPrevisionesOpciones.Location = new System.Drawing.Point(0, 182);
            TituloPrevisionesOpciones.Margin = new Padding(0);
            TituloPrevisionesOpciones.Name = "TituloPrevisionesOpciones";
            TituloPrevisionesOpciones.Size = new System.Drawing.Size(811, 22);
            TituloPrevisionesOpciones.TabIndex = 5;
            //
            //tpIntrastat
            //
            this.tpIntrastat.BackColor = System.Drawing.SystemColors.Control;
            this.tpIntrastat.Controls.Add(this.ewtablelayoutpanel3);
            this.tpIntrastat.Location = new System.Drawing.Point(4, 25);
            this.tpIntrastat.Name = "tpIntrastat";
            this.tpIntrastat.Size = new System.Drawing.Size(861, 406);
            this.tpIntrastat.TabIndex = 2;
            this.tpIntrastat.Text = "Intrastat";
            //
            //ewtablelayoutpanel3
            //
            ewtablelayoutpanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            ewtablelayoutpanel3.Controls.Add(ewPanelRegimen, 0, 2);
            ewtablelayoutpanel3.Controls.Add(ewPanelModoTransporte, 0, 3);
            ewtablelayoutpanel3.Controls.Add(ewPanelTituloIntrastat, 0, 0);
            ewtablelayoutpanel3.Controls.Add(ewpanelIntrastat, 0, 4);
            ewtablelayoutpanel3.Controls.Add(ewPanelTransaccion, 0, 1);
            ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewtablelayoutpanel3.Location = new System.Drawing.Point(20, 25);
            ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            ewtablelayoutpanel3.RowCount = 6;
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle());
            ewtablelayoutpanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20.0f));
            ewtablelayoutpanel3.Size = new System.Drawing.Size(822, 221);
            ewtablelayoutpanel3.TabIndex = 39;
            //
            //ewPanelRegimen
            //
            ewPanelRegimen.Controls.Add(ewlabelRegimen);
            ewPanelRegimen.Controls.Add(ewnumericRegstat);
            ewPanelRegimen.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelRegimen.Location = new System.Drawing.Point(3, 70);
            ewPanelRegimen.Name = "ewPanelRegimen";
            ewPanelRegimen.Size = new System.Drawing.Size(259, 39);
            ewPanelRegimen.TabIndex = 40;
            //
            //ewlabelRegimen
            //
            ewlabelRegimen._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelRegimen.AutoSize = true;
            ewlabelRegimen.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabelRegimen.Location = new System.Drawing.Point(11, 8);
            ewlabelRegimen.Name = "ewlabelRegimen";
            ewlabelRegimen.Size = new System.Drawing.Size(128, 17);
            ewlabelRegimen.TabIndex = 2;
            ewlabelRegimen.Text = "Regimen estadístico:";
            //
            //ewnumericRegstat
            //
            ewnumericRegstat._DescripcionError = "";
            ewnumericRegstat._DescripcionOpcional = null;
            ewnumericRegstat._EditMode = false;
            ewnumericRegstat._ErrorValidation = false;
            ewnumericRegstat._EsOpcionalConfigUser = false;
            ewnumericRegstat._PermitirConfigUser = true;
            ewnumericRegstat._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewnumericRegstat._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewnumericRegstat._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewnumericRegstat._ReadOnly = false;
            ewnumericRegstat._SelectOnEntry = false;
            ewnumericRegstat._Tooltip = "";
            ewnumericRegstat._UsuarioPermiteConfigUser = false;
            ewnumericRegstat.Font = new System.Drawing.Font("Arial", 9.5f);
            ewnumericRegstat.Location = new System.Drawing.Point(164, 7);
            ewnumericRegstat.Name = "ewnumericRegstat";
            ewnumericRegstat.Size = new System.Drawing.Size(34, 22);
            ewnumericRegstat.TabIndex = 3;
            ewnumericRegstat.TextAlign = HorizontalAlignment.Right;
            ewnumericRegstat.Value = new decimal(new int[] {
        0,
        0,
        0,
        0
});
            //
            //ewPanelModoTransporte
            //
            ewPanelModoTransporte.Controls.Add(ewlabelModo);
            ewPanelModoTransporte.Controls.Add(ewnumericModotrans);
            ewPanelModoTransporte.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelModoTransporte.Location = new System.Drawing.Point(3, 115);
            ewPanelModoTransporte.Name = "ewPanelModoTransporte";
            ewPanelModoTransporte.Size = new System.Drawing.Size(259, 39);
            ewPanelModoTransporte.TabIndex = 41;
            //
            //ewlabelModo
            //
            ewlabelModo._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelModo.AutoSize = true;
            ewlabelModo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabelModo.Location = new System.Drawing.Point(11, 8);
            ewlabelModo.Name = "ewlabelModo";
            ewlabelModo.Size = new System.Drawing.Size(131, 17);
            ewlabelModo.TabIndex = 4;
            ewlabelModo.Text = "Modo de transporte:";
            //
            //ewnumericModotrans
            //
            ewnumericModotrans._DescripcionError = "";
            ewnumericModotrans._DescripcionOpcional = null;
            ewnumericModotrans._EditMode = false;
            ewnumericModotrans._ErrorValidation = false;
            ewnumericModotrans._EsOpcionalConfigUser = false;
            ewnumericModotrans._PermitirConfigUser = true;
            ewnumericModotrans._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewnumericModotrans._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewnumericModotrans._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewnumericModotrans._ReadOnly = false;
            ewnumericModotrans._SelectOnEntry = false;
            ewnumericModotrans._Tooltip = "";
            ewnumericModotrans._UsuarioPermiteConfigUser = false;
            ewnumericModotrans.Font = new System.Drawing.Font("Arial", 9.5f);
            ewnumericModotrans.Location = new System.Drawing.Point(164, 7);
            ewnumericModotrans.Name = "ewnumericModotrans";
            ewnumericModotrans.Size = new System.Drawing.Size(34, 22);
            ewnumericModotrans.TabIndex = 5;
            ewnumericModotrans.TextAlign = HorizontalAlignment.Right;
            ewnumericModotrans.Value = new decimal(new int[] {
        0,
        0,
        0,
        0
});
            //
            //ewPanelTituloIntrastat
            //
            ewPanelTituloIntrastat._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloIntrastat._Panel.Name = "_Panel";
            ewPanelTituloIntrastat._Panel.Size = new System.Drawing.Size(844, 8);
            ewPanelTituloIntrastat._Panel.TabIndex = 1;
            ewPanelTituloIntrastat._Titulo = "Configuración Intrastat (Ventas UE / Compras UE)";
            ewPanelTituloIntrastat.AllowDrop = true;
            ewPanelTituloIntrastat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloIntrastat.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloIntrastat.Font = new System.Drawing.Font("Segoe UI", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloIntrastat.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloIntrastat.Margin = new Padding(0);
            ewPanelTituloIntrastat.Name = "ewPanelTituloIntrastat";
            ewPanelTituloIntrastat.Size = new System.Drawing.Size(822, 22);
            ewPanelTituloIntrastat.TabIndex = 9;
            //
            //ewpanelIntrastat
            //
            ewpanelIntrastat.Controls.Add(ewlabelIDEP);
            ewpanelIntrastat.Controls.Add(txtSelRutaidep);
            ewpanelIntrastat.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelIntrastat.Location = new System.Drawing.Point(3, 157);
            ewpanelIntrastat.Margin = new Padding(3, 0, 3, 1);
            ewpanelIntrastat.Name = "ewpanelIntrastat";
            ewpanelIntrastat.Size = new System.Drawing.Size(802, 39);
            ewpanelIntrastat.TabIndex = 12;
            //
            //ewlabelIDEP
            //
            ewlabelIDEP._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelIDEP.AutoSize = true;
            ewlabelIDEP.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabelIDEP.Location = new System.Drawing.Point(11, 9);
            ewlabelIDEP.Name = "ewlabelIDEP";
            ewlabelIDEP.Size = new System.Drawing.Size(99, 17);
            ewlabelIDEP.TabIndex = 57;
            ewlabelIDEP.Text = "Directorio IDEP:";
            //
            //txtSelRutaidep
            //
            txtSelRutaidep._Titulo = "Ruta informe de cartas";
            txtSelRutaidep.AutoSize = true;
            txtSelRutaidep.Location = new System.Drawing.Point(164, 4);
            txtSelRutaidep.Margin = new Padding(0);
            txtSelRutaidep.Name = "txtSelRutaidep";
            txtSelRutaidep.Padding = new Padding(2);
            txtSelRutaidep.Size = new System.Drawing.Size(606, 30);
            txtSelRutaidep.TabIndex = 6;
            //
            //ewPanelTransaccion
            //
            ewPanelTransaccion.Controls.Add(ewnumericupNat2);
            ewPanelTransaccion.Controls.Add(ewlabelNaturaleza);
            ewPanelTransaccion.Controls.Add(ewnumericupNat1);
            ewPanelTransaccion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewPanelTransaccion.Location = new System.Drawing.Point(3, 25);
            ewPanelTransaccion.Name = "ewPanelTransaccion";
            ewPanelTransaccion.Size = new System.Drawing.Size(259, 39);
            ewPanelTransaccion.TabIndex = 40;
            //
            //ewnumericupNat2
            //
            ewnumericupNat2._DescripcionError = "";
            ewnumericupNat2._DescripcionOpcional = null;
            ewnumericupNat2._EditMode = false;
            ewnumericupNat2._ErrorValidation = false;
            ewnumericupNat2._EsOpcionalConfigUser = false;
            ewnumericupNat2._PermitirConfigUser = true;
            ewnumericupNat2._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewnumericupNat2._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewnumericupNat2._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewnumericupNat2._ReadOnly = false;
            ewnumericupNat2._SelectOnEntry = false;
            ewnumericupNat2._Tooltip = "";
            ewnumericupNat2._UsuarioPermiteConfigUser = false;
            ewnumericupNat2.Font = new System.Drawing.Font("Arial", 9.5f);
            ewnumericupNat2.Location = new System.Drawing.Point(214, 7);
            ewnumericupNat2.Name = "ewnumericupNat2";
            ewnumericupNat2.Size = new System.Drawing.Size(34, 22);
            ewnumericupNat2.TabIndex = 1;
            ewnumericupNat2.TextAlign = HorizontalAlignment.Right;
            ewnumericupNat2.Value = new decimal(new int[] {
        0,
        0,
        0,
        0
});
            //
            //ewlabelNaturaleza
            //
            ewlabelNaturaleza._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelNaturaleza.AutoSize = true;
            ewlabelNaturaleza.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabelNaturaleza.Location = new System.Drawing.Point(11, 8);
            ewlabelNaturaleza.Name = "ewlabelNaturaleza";
            ewlabelNaturaleza.Size = new System.Drawing.Size(144, 17);
            ewlabelNaturaleza.TabIndex = 60;
            ewlabelNaturaleza.Text = "Naturaleza transacción:";
            //
            //ewnumericupNat1
            //
            ewnumericupNat1._DescripcionError = "";
            ewnumericupNat1._DescripcionOpcional = null;
            ewnumericupNat1._EditMode = false;
            ewnumericupNat1._ErrorValidation = false;
            ewnumericupNat1._EsOpcionalConfigUser = false;
            ewnumericupNat1._PermitirConfigUser = true;
            ewnumericupNat1._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewnumericupNat1._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewnumericupNat1._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewnumericupNat1._ReadOnly = false;
            ewnumericupNat1._SelectOnEntry = false;
            ewnumericupNat1._Tooltip = "";
            ewnumericupNat1._UsuarioPermiteConfigUser = false;
            ewnumericupNat1.Font = new System.Drawing.Font("Arial", 9.5f);
            ewnumericupNat1.Location = new System.Drawing.Point(164, 7);
            ewnumericupNat1.Name = "ewnumericupNat1";
            ewnumericupNat1.Size = new System.Drawing.Size(34, 22);
            ewnumericupNat1.TabIndex = 0;
            ewnumericupNat1.TextAlign = HorizontalAlignment.Right;
            ewnumericupNat1.Value = new decimal(new int[] {
        0,
        0,
        0,
        0
});
            //
            //EmpresaPaginaContabilidadGeneral
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(ewpanelContabilidadGeneral);
            this.Margin = new Padding(3, 0, 3, 3);
            this.MinimumSize = new System.Drawing.Size(758, 445);
            this.Name = "EmpresaPaginaContabilidadGeneral";
            this.Padding = new Padding(3);
            this.Size = new System.Drawing.Size(895, 451);
            ewpanelContabilidadGeneral.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tpAsientos.ResumeLayout(false);
            this.ewTableLayoutContabilidad.ResumeLayout(false);
            this.ewPanelTituloContaValoresDefecto.ResumeLayout(false);
            this.ewpanelValoresDefecto.ResumeLayout(false);
            this.ewpanelValoresDefecto.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewPanelTituloContaOpciones.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.tpPrevisiones.ResumeLayout(false);
            this.ewtablelayoutPrevisiones.ResumeLayout(false);
            this.ewtablelayoutPrevisiones.PerformLayout();
            this.TituloPrevisionesValoresDefecto.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel7.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewPanelInformesPagares.ResumeLayout(false);
            this.ewPanelInformesPagares.PerformLayout();
            this.ewPanelInformesCartas.ResumeLayout(false);
            this.ewPanelInformesCartas.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.TituloPrevisionesOpciones.ResumeLayout(false);
            this.tpIntrastat.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewPanelRegimen.ResumeLayout(false);
            this.ewPanelRegimen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericRegstat)).EndInit();
            this.ewPanelModoTransporte.ResumeLayout(false);
            this.ewPanelModoTransporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericModotrans)).EndInit();
            this.ewPanelTituloIntrastat.ResumeLayout(false);
            this.ewpanelIntrastat.ResumeLayout(false);
            this.ewpanelIntrastat.PerformLayout();
            this.ewPanelTransaccion.ResumeLayout(false);
            this.ewPanelTransaccion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupNat2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupNat1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
