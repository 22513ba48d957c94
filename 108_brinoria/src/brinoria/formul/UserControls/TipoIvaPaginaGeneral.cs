/*
 * Edits one tax type (IVA, IGIC or IPSI) as a tab page of a maintenance form: it binds its
 * controls to the TipoIVA object held in _ewMante, relabels captions for the active tax kind, and
 * keeps the eight account lookups filtered by three-digit account prefixes read from global
 * variables. The runtime constructor wires events, stores the maintenance object and host form,
 * then runs constructorVarios, which needs both. The host calls _Binding to load values and
 * _BloquearControles to lock or unlock fields per maintenance state. Check-box and combo handlers
 * enforce which options may be combined, and most paths end in RefrescarLabel, which matches the
 * current settings against the TIPOSIMP table and writes the matching code into TIPO_IMP. One
 * field, _codigoAnteriorCtaIvSop, is shared by the four supported-account lookups to undo a
 * rejected change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using brinoria.articulo;
using brinoria.articulo.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using static brinoria.functions.FUNCTIONS;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.formul.UserControls
{
    [ExcludeFromCodeCoverage]
    public partial class TipoIvaPaginaGeneral : PaginaManteBase, ITabMante
    {
        /// <summary>
        ///     Referencia al objeto de mantenimiento subyacente.
        /// </summary>
        public TipoIVA _oTipoIva
        {
            // The cast throws InvalidCastException if _ewMante holds another maintenance type;
            // every handler that reads tax-specific properties goes through it or an equal inline
            // cast.
            get { return (TipoIVA) _ewMante; }
        }

        /// <summary>
        ///     Referencia al código del tipo de iva
        /// </summary>
        public string _TipoIva
        {
            get { return _ewMante._Codigo; }
        }


        /// <summary>
        /// Holds the code a supported-side account had before its current change; each of the four
        /// Before handlers overwrites it, so it always belongs to the control that most recently
        /// began a change, and txtCta_soportado__Codigo_Cambiado writes it back on rejection.
        /// </summary>
        private string _codigoAnteriorCtaIvSop;
        /// <summary>
        /// Tax kind name used in message texts; read once at construction, and constructorVarios
        /// replaces an empty value with "IVA".
        /// </summary>
        private string _lc_iva = Convert.ToString(_GetVariable("wc_iva"));

        /// <summary>
        /// The first three characters of the configured account become the prefix that filters its
        /// lookup, e.g. "477" gives LEFT(CODIGO,3) = '477'; Substring(0, 3) throws if the converted
        /// value has fewer than three characters.
        /// </summary>
        private readonly string _cIvaRep3 = Convert.ToString(_GetVariable("wc_IvaRep", "477")).Substring(0, 3);
        private readonly string _cIvaSop3 = Convert.ToString(_GetVariable("wc_IvaSop", "472")).Substring(0, 3);
        private readonly string _cIvaRecSop3 = Convert.ToString(_GetVariable("wc_recsop", "472")).Substring(0, 3);
        private readonly string _cIvaRecRep3 = Convert.ToString(_GetVariable("wc_recrep", "477")).Substring(0, 3);

        /// <summary>
        /// Take(3) yields at most three characters and an empty string when the variable is empty,
        /// e.g. "4725" gives "472"; an empty result makes the filters fall back to the matching
        /// non-pending prefix.
        /// </summary>
        private readonly string _cIvaPendSop3 =
            string.Concat(Convert.ToString(_GetVariable("wc_pendedsop", "")).Take(3));

        /// <summary>
        /// Same rule for the repercutido pending-accrual prefix; empty falls back to _cIvaRep3.
        /// </summary>
        private readonly string _cIvaPendRep3 =
            string.Concat(Convert.ToString(_GetVariable("wc_pendevrep", "")).Take(3));

        /// <summary>
        /// Same rule for the supported surcharge pending prefix; empty falls back to _cIvaRecSop3.
        /// </summary>
        private readonly string _cIvaRecPendSop3 =
            string.Concat(Convert.ToString(_GetVariable("wc_recsopcdev", "")).Take(3));

        /// <summary>
        /// Same rule for the repercutido surcharge pending prefix; empty falls back to
        /// _cIvaRecRep3.
        /// </summary>
        private readonly string _cIvaRecPendRep3 =
            string.Concat(Convert.ToString(_GetVariable("wc_recrepcdev", "")).Take(3));

        /// <summary>
        /// Cache of the TIPOSIMP table; RefrescarLabel fills it on first use and queries again only
        /// while it has no rows.
        /// </summary>
        private DataTable _dtTiposImp = new DataTable();

        /// <summary>
        /// Evaluated once at construction; when false, constructorVarios hides the cash-criterion
        /// section and shrinks the host form.
        /// </summary>
        private bool _bCriterioCaja = FUNCTIONS._UtilizaCriterioCaja();


        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public TipoIvaPaginaGeneral()
        {
            // Builds the controls only: no events, no maintenance object and no host form, so none
            // of the handlers can work from an instance made this way.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor a partir de  <see cref="ewMante"/> y el formulario de nuestra aplicación
        /// </summary>
        /// <param name="loForm">el formulario de nuestra aplicación en fase de diseño</param>
        public TipoIvaPaginaGeneral(ewMante toTipoIva, FormBase loForm = null)
        {
            InitializeComponent();

            // Inside the designer nothing else runs, so no global variables are read and no form
            // is touched.
            if (IsDesignerHosted)
                return;

            // Handlers are attached before _ewMante is set; they read it only when fired, and the
            // setup below that can fire them runs after the assignment.
            eventosControles();

            // Both assignments must precede constructorVarios: it resizes _oForm, and
            // estableceTipo casts it to frmTiposIVA and writes _cIVA, so a null or other form type
            // fails there.
            _ewMante = toTipoIva;
            _oForm = loForm;

            constructorVarios();
        }

        #region MetodosPrivados

        /// <summary>
        /// Configuramos los campos del browser
        /// </summary>
        private void ConfigurarCamposBrowserDinamicos()
        {
            // Builds the column list and the matching title list for the ISP-equivalent lookup;
            // wl_recc appends four pending-accrual columns and wl_prorrata_aplicar two
            // non-deductible ones, so with both on the lookup shows 8 + 4 + 2 = 14 columns.
            var lbRecarg = Convert.ToBoolean(_GetVariable("wl_recc"));
            var wlProrrata = Convert.ToBoolean(_GetVariable("wl_prorrata_aplicar"));
            // Each optional segment starts with a comma so it appends cleanly to the base list.
            var browserCampos = "CODIGO, NOMBRE, TIPO, IVA, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP "
                                + (lbRecarg ? ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV " : "")
                                + (wlProrrata ? ", PRTIVSOPND, PRTIVSNDPD" :
                                    ""); // Campos que recoge el browser de tipos de IVA
            // Titles must stay in the same order and count as the fields above, segment by segment
            // (8, 4 and 2), or headers shift onto the wrong columns.
            var browserTitulos = "Código, Nombre, Tipo, % IVA, IVA sopor., IVA reper., Recargo sopor., Recargo reper. "
                                 + (lbRecarg
                                     ? ", IVA Sopor. pdte. dev., IVA Reper. pdte. dev., Recargo sopor. pdte. dev., Recargo reper. pdte. dev. " : "")
                                 + (wlProrrata
                                     ? ", IVA sopor. no deduc., IVA sopor. no deduc. pdte. dev. " : "");
            // Replaces the column list set in the designer, which lacks TIPO and the optional
            // columns.
            txtTipoIvaEquiISP._Browser_Campos = browserCampos;

            txtTipoIvaEquiISP._Browser_Titulos_Campos = browserTitulos;
        }

        /// <summary>
        /// Constructor para metodos varios de constructores sobrecargados
        /// </summary>
        private void constructorVarios()
        {
            // Everything that reads global variables or the host form runs only at runtime.
            if (!IsDesignerHosted)
            {
                ConfigurarCamposBrowserDinamicos();
                if (string.IsNullOrEmpty(_lc_iva))
                {
                    _lc_iva = "IVA";
                }
                // Relabels for the configured kind and computes the first summary through
                // RefrescarLabel, so _ewMante must already be set.
                estableceTipo(_lc_iva);
                establecerRestriccionesBrowsersCuentas(); // 21/09/2012 Es necesario controlar el tipo de cuenta cuando indicamos el codigo de esta ya que cuando el tipo de iva es "IGIC" el campo _lc_iva = "IVA" y cuando esta establzido por base de datos se obtiene "IGIC", "IVA" o "IPSI"

                // In this mode the options and cash-criterion sections are hidden and the form
                // shrinks by their four heights; with designer sizes that is 28 + 85 + 28 + 113 =
                // 254 pixels.
                if (Convert.ToBoolean(_GetVariable("wl_torbetro")))
                {
                    ewpanelTituloOpciones.Visible = false;
                    ewpanelOpciones.Visible = false;
                    ewpanelTituloCriterio.Visible = false;
                    ewpanelCriterioCaja.Visible = false;
                    _oForm.Size = new System.Drawing.Size(_oForm.Size.Width,
                        _oForm.Size.Height - ewpanelTituloCriterio.Height - ewpanelTituloOpciones.Height -
                        ewpanelCriterioCaja.Height - ewpanelOpciones.Height);
                }
                else if (!_bCriterioCaja)
                {
                    // Without cash criterion only that section goes, shrinking the form by 28 +
                    // 113 = 141 pixels at designer sizes.
                    ewpanelTituloCriterio.Visible = false;
                    ewpanelCriterioCaja.Visible = false;
                    _oForm.Size = new System.Drawing.Size(_oForm.Size.Width,
                        _oForm.Size.Height - ewpanelTituloCriterio.Height - ewpanelCriterioCaja.Height);
                }
            }

            // Called once per construction; each call adds another Click handler, so a second call
            // would open each help page twice.
            _ConfiguraBotonesInfo();

            // The IVA percentage always shows two decimals; the surcharge precision below comes
            // from the wc_tpcrec mask instead.
            ewTpcIva.DecimalPlaces = 2;

            ewlblTipoIgic.Visible = false;

            // 13/07/2012 Se establecen los decimales para el % de recargo
            var loMascara_Tpc = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpcrec);
            ewTpcRecarg.DecimalPlaces = loMascara_Tpc._Num_Decimales;
        }


        /// <summary>
        /// Runs when the control is created, after the constructor, so the combo has no items
        /// during constructorVarios.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // 21/08/2012 Este enum sirve sustituir el switch que hacia la comprobción de t_iva == 0 || t_iva == 1
            List<object> loListaTipoIvaImpuesto = new List<object>();
            // Each enum member becomes an item with Name for display and Value for SelectedValue,
            // which the handlers test with "is TipoIVA.TipoImpuesto".
            foreach (TipoIVA.TipoImpuesto lType in Enum.GetValues(typeof(TipoIVA.TipoImpuesto)))
            {
                loListaTipoIvaImpuesto.Add(new {Name = Enum.GetName(typeof(TipoIVA.TipoImpuesto), lType), Value = lType});
            }

            // Until ValueMember is set, SelectedValue returns the whole anonymous item, so change
            // events raised here fail the enum type test in the handlers and do nothing.
            ewCmbTipoIva.DataSource = loListaTipoIvaImpuesto;
            ewCmbTipoIva.DisplayMember = "Name";
            ewCmbTipoIva.ValueMember = "Value";
        }

        private void _ConfiguraBotonesInfo()
        {
            btInfo.Image = Resources.info_16;
            btInfoEqui.Image = Resources.info_16;

            btInfo.BackColor = System.Drawing.Color.Transparent;
            btInfo.Cursor = Cursors.Hand;
            btInfoEqui.BackColor = System.Drawing.Color.Transparent;
            btInfoEqui.Cursor = Cursors.Hand;

            btInfo.Click += (sender, e) => { _OpenInfo("tiposiva_recargo_equivalencia.html"); };
            btInfoEqui.Click += (sender, e) => { _OpenInfo("tiposiva_ISP.html"); };
        }

        /// <summary>
        /// Shows a help page in a modal frmInformativo; the address is the configured base value
        /// followed by "help/" and the page name, e.g. base plus "help/tiposiva_ISP.html". An empty
        /// page name shows nothing.
        /// </summary>
        private void _OpenInfo(string tcUrl)
        {
            if (!string.IsNullOrEmpty(tcUrl))
            {
                frmInformativo oform = new frmInformativo(true);
                oform._Web = string.Format("{0}help/{1}", _GetVariable("wc_DescargasSage50").ToString(), tcUrl);
                oform.ShowDialog();
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Metodo llamado para vincular eventos.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override void eventosControles()
        {
            // Wires every handler; called once from the runtime constructor, and a second call
            // would attach each handler twice.
            ewChIGICImplicito.Click += ewChIGICImplicito_Click;
            ewCmbTipoIva.SelectedValueChanged += ewCmbTipoIva_SelectedValueChanged;

            // In wl_torbetro mode the options section is hidden by constructorVarios, so its three
            // check-box rules are not wired.
            if (!Convert.ToBoolean(_GetVariable("wl_torbetro")))
            {
                ewcheckboxIva_Deducible.CheckedChanged += ewcheckboxIva_Deducible_CheckedChanged;
                ewcheckboxIva_Exento.CheckedChanged += ewcheckboxIva_Exento_CheckedChanged;
                ewcheckboxTipoSujeto0.CheckedChanged += ewcheckboxTipoSujeto0_Evento_CheckedChanged;
            }

            // Before handlers drop the lookup's prefix filter before a code change, and the
            // Validated handlers below put it back; the supported-side ones also record the
            // previous code.
            txt_PENDEDSOP._Codigo_Cambiado_Before += txt_PENDEDSOP__Codigo_Cambiado_Before;
            txt_RECSOPCDEV._Codigo_Cambiado_Before += txt_RECSOPCDEV__Codigo_Cambiado_Before;
            txtCta_re_sop._Codigo_Cambiado_Before += txtCta_re_sop__Codigo_Cambiado_Before;
            txtCta_iv_sop._Codigo_Cambiado_Before += txtCta_iv_sop__Codigo_Cambiado_Before;
            txt_PENDEVREP._Codigo_Cambiado_Before += txt_PENDEVREP__Codigo_Cambiado_Before;
            txt_RECREPCDEV._Codigo_Cambiado_Before += txt_RECREPCDEV__Codigo_Cambiado_Before;
            txtCta_re_rep._Codigo_Cambiado_Before += txtCta_re_rep__Codigo_Cambiado_Before;
            txtCta_iv_rep._Codigo_Cambiado_Before += txtCta_iv_rep__Codigo_Cambiado_Before;

            // Filter texts here must match establecerRestriccionesBrowsersCuentas, since they
            // reinstate what it first set, e.g. LEFT(CODIGO,3) = '477'.
            txtCta_iv_rep._Codigo_Cambiado_Validated += (sender, tlOk) =>
                _Codigo_Cambiado_Validated(sender, tlOk, txtCta_iv_rep, "LEFT(CODIGO,3) = '" + _cIvaRep3 + "'");

            txtCta_re_rep._Codigo_Cambiado_Validated += (sender, tlOk) =>
                _Codigo_Cambiado_Validated(sender, tlOk, txtCta_re_rep, "LEFT(CODIGO,3) = '" + _cIvaRecRep3 + "'");

            // Pending-accrual filters fall back to the ordinary prefix when their own variable
            // gave an empty prefix.
            txt_PENDEVREP._Codigo_Cambiado_Validated += (sender, tlOk) => _Codigo_Cambiado_Validated(sender, tlOk,
                txt_PENDEVREP,
                "LEFT(CODIGO,3) = '" + (string.IsNullOrWhiteSpace(_cIvaPendRep3) ? _cIvaRep3 : _cIvaPendRep3) + "'");

            txt_RECREPCDEV._Codigo_Cambiado_Validated += (sender, tlOk) => _Codigo_Cambiado_Validated(sender, tlOk,
                txt_RECREPCDEV,
                "LEFT(CODIGO,3) = '" +
                (string.IsNullOrWhiteSpace(_cIvaRecPendRep3) ? _cIvaRecRep3 : _cIvaRecPendRep3) + "'");

            txtCta_iv_sop._Codigo_Cambiado_Validated += (sender, tlOk) =>
                _Codigo_Cambiado_Validated(sender, tlOk, txtCta_iv_sop, "LEFT(CODIGO,3) = '" + _cIvaSop3 + "'");

            txtCta_re_sop._Codigo_Cambiado_Validated += (sender, tlOk) =>
                _Codigo_Cambiado_Validated(sender, tlOk, txtCta_re_sop, "LEFT(CODIGO,3) = '" + _cIvaRecSop3 + "'");

            txt_PENDEDSOP._Codigo_Cambiado_Validated += (sender, tlOk) => _Codigo_Cambiado_Validated(sender, tlOk,
                txt_PENDEDSOP,
                "LEFT(CODIGO,3) = '" + (string.IsNullOrWhiteSpace(_cIvaPendSop3) ? _cIvaSop3 : _cIvaPendSop3) + "'");

            txt_RECSOPCDEV._Codigo_Cambiado_Validated += (sender, tlOk) => _Codigo_Cambiado_Validated(sender, tlOk,
                txt_RECSOPCDEV,
                "LEFT(CODIGO,3) = '" +
                (string.IsNullOrWhiteSpace(_cIvaRecPendSop3) ? _cIvaRecSop3 : _cIvaRecPendSop3) + "'");

            // Only the four supported-side accounts get the expense-account check; the repercutido
            // ones only have their filters managed.
            txtCta_iv_sop._Codigo_Cambiado +=
                () => txtCta_soportado__Codigo_Cambiado(txtCta_iv_sop, DatosIva.TipoCuenta.SOPORTADO);
            txtCta_re_sop._Codigo_Cambiado += () =>
                txtCta_soportado__Codigo_Cambiado(txtCta_re_sop, DatosIva.TipoCuenta.RECARGO_SOPORTADO);
            txt_PENDEDSOP._Codigo_Cambiado += () =>
                txtCta_soportado__Codigo_Cambiado(txt_PENDEDSOP, DatosIva.TipoCuenta.PTE_SOPORTADO);
            txt_RECSOPCDEV._Codigo_Cambiado += () => txtCta_soportado__Codigo_Cambiado(txt_RECSOPCDEV,
                DatosIva.TipoCuenta.PTE_RECARGO_SOPORTADO);
        }

        [ExcludeFromCodeCoverage]
        private void txtCta_soportado__Codigo_Cambiado(Control cuentaControl, DatosIva.TipoCuenta tipoCuenta)
        {
            // Checks apply only to a record with a code that is being edited or entered; in any
            // other state the new code is kept without checks.
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo) ||
                (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro &&
                 _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                return;
            }

            string cuenta = string.Empty;
            // Picks the control by its Name, so these strings must equal the Name set in the
            // designer; a renamed control falls through and skips the check.
            switch (cuentaControl.Name)
            {
                case "txtCta_iv_sop":
                    cuenta = txtCta_iv_sop._Codigo;
                    break;
                case "txtCta_re_sop":
                    cuenta = txtCta_re_sop._Codigo;
                    break;
                case "txt_PENDEDSOP":
                    cuenta = txt_PENDEDSOP._Codigo;
                    break;
                case "txt_RECSOPCDEV":
                    cuenta = txt_RECSOPCDEV._Codigo;
                    break;
            }

            // An empty code is accepted without a check.
            if (!string.IsNullOrEmpty(cuenta))
            {
                // On rejection the code recorded by the Before handler is restored and focus
                // returns to the control so the user can enter another account.
                if (!_ComprobarIvaExpenses(tipoCuenta, cuenta))
                {
                    switch (cuentaControl.Name)
                    {
                        case "txtCta_iv_sop":
                            txtCta_iv_sop._Codigo = _codigoAnteriorCtaIvSop;
                            txtCta_iv_sop.Focus();
                            break;
                        case "txtCta_re_sop":
                            txtCta_re_sop._Codigo = _codigoAnteriorCtaIvSop;
                            txtCta_re_sop.Focus();
                            break;
                        case "txt_PENDEDSOP":
                            txt_PENDEDSOP._Codigo = _codigoAnteriorCtaIvSop;
                            txt_PENDEDSOP.Focus();
                            break;
                        case "txt_RECSOPCDEV":
                            txt_RECSOPCDEV._Codigo = _codigoAnteriorCtaIvSop;
                            txt_RECSOPCDEV.Focus();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Delegates the rule to TipoIVA._Comprobar_Cta_Expenses, shows the message it returns when
        /// the account fails, and hands back its result.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool _ComprobarIvaExpenses(DatosIva.TipoCuenta toTipoCuenta, string tcValorCandidato)
        {
            string lcMensaje = "";
            bool llOk = _oTipoIva._Comprobar_Cta_Expenses(tcValorCandidato, out lcMensaje);
            if (!llOk)
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    DialogResult.OK, true);
            }

            return llOk;
        }

        #endregion


        /// <param name="tcIva">Tipo de IVA/IGIC/IPSI</param>
        private void estableceTipo(string tcIva)
        {
            // A blank kind leaves the captions as they are but still recomputes the summary code.
            if (!string.IsNullOrWhiteSpace(tcIva))
            {
                //Modificamos los mensajes de la txtIva, para dar el mensaje correcto de iva/igic/ipsi
                var llRo = txtTipoIvaEquiISP._ReadOnly;
                // Read-only state is captured before these two property writes and reapplied after
                // them. With "IGIC" the title becomes "Listado de tipos de IGIC".
                txtTipoIvaEquiISP._Browser_Titulo = "Listado de tipos de " + tcIva;
                txtTipoIvaEquiISP._Mensaje_No_Existe = "El código del tipo de " + tcIva + " no existe";
                txtTipoIvaEquiISP._ReadOnly = llRo;

                // Labels sobre las cuentas.
                ewLabelCta_iv_rep.Text = "Cta. " + tcIva + " repercutido:";
                ewLabelCta_iv_sop.Text = "Cta. " + tcIva + " soportado:";

                // Labels sobre el campo del tipo de iva
                ewLabelIva.Text = tcIva + ":";

                // Labels sobre los checkbox que marcan los tipos de iva y rec.
                ewcheckboxIva_Deducible.Text = "Tipo de " + tcIva + " deducible";
                ewcheckboxIva_Servicios.Text = "Tipo de " + tcIva + " de servicios";
                ewcheckboxIva_Exento.Text = "No generar registro de " + tcIva + "  (Op. no sujeta)";
                ewcheckboxTipoIvaBienes.Text = "Tipo de " + tcIva + " de bienes de inversión";
                ewcheckboxTipoSujeto0.Text = "Tipo de " + tcIva + " 0% sujeto";

                ((frmTiposIVA) _oForm)._cIVA = tcIva;
            }

            // Runs on both paths, since a kind change alters the TIPO filter used in the TIPOSIMP
            // match.
            RefrescarLabel();
        }

        #region IGIC Implicito

        /// <summary>
        /// 19/10/12
        /// </summary>
        private void ewChIGICImplicito_Click(object sender, EventArgs e)
        {
            // Handles Click, so it reacts to user clicks; the state tested is the one after the
            // click.
            if (ewChIGICImplicito.Checked)
            {
                // A positive rate is required; zero or below is refused, the box is cleared and
                // focus moves to the rate.
                if (ewTpcIva.Value > 0)
                {
                    if (DialogResult.Yes == _MessageBox(
                        "Ha marcado la opción de IGIC Implícito. ¿Desea calcular de forma automática el nuevo % de IGIC correspondiente?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2, DialogResult.No, true))
                    {
                        // On confirmation the rate is scaled to 70%, e.g. 7.00 becomes 4.90, and
                        // written to the maintenance object straight away; unchecking later leaves
                        // the scaled rate as it is.
                        ewTpcIva.Value = ewTpcIva.Value * 0.7m;
                        ((TipoIVA) _ewMante)._IVA = ewTpcIva.Value;
                    }
                }
                else
                {
                    _MessageBox("Debe indicar un % para indicar que es un IGIC Implícito", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    ewChIGICImplicito.Checked = false;
                    ewTpcIva.Focus();
                }
            }

            // Implicit status is one of the TIPOSIMP match keys, so the summary is recomputed on
            // every click.
            RefrescarLabel();
        }

        #endregion IGIC Implicito

        #region IVA Deducible

        /// <summary>
        /// Control de si la cuenta en el camo que va asociado el checkbox ya está en otro tipo de iva
        /// </summary>
        /// 15/08/2012
        private void ewcheckboxIva_Deducible_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both checking and unchecking; the guard also covers the forced Checked =
            // false in _Binding for a new record with no code yet.
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo) ||
                (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro &&
                 _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                return;
            }

            DataTable loDtCuentaIVA = new DataTable();
            string lcDescripcion;

            // Each of the four blocks reads the bound account from the maintenance object, asks
            // _Control_Iva_Deducible for other tax types using it in that column, and shows one
            // notice per row returned; nothing is blocked.
            if (!string.IsNullOrWhiteSpace(_oTipoIva._Cta_IVA_Sop))
            {
                loDtCuentaIVA = _oTipoIva._Control_Iva_Deducible("cta_iv_sop", _oTipoIva._Cta_IVA_Sop);
                if (loDtCuentaIVA != null && loDtCuentaIVA.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDtCuentaIVA.Rows)
                    {
                        lcDescripcion = Convert.ToString(loRow["codigo"]) + " " +
                                        Convert.ToString(loRow["nombre"]).Trim();
                        _MessageBox("La cuenta de " + _lc_iva + " Soportada de este tipo de " + _lc_iva +
                                    Environment.NewLine + "se encuentra también en el tipo de" + Environment.NewLine +
                                    _lc_iva + " " + lcDescripcion + ", " + Environment.NewLine +
                                    "si desmarca la opción tipo de " + _lc_iva + " deducible, en la " +
                                    Environment.NewLine + "cancelación de " + _lc_iva +
                                    " no deducible el saldo de la cuenta de " + _lc_iva + " será conjunto.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true);
                    }
                }
            }

            // Same warning for the repercutido IVA account.
            if (!string.IsNullOrWhiteSpace(_oTipoIva._Cta_IVA_Rep))
            {
                loDtCuentaIVA = _oTipoIva._Control_Iva_Deducible("cta_iv_rep", _oTipoIva._Cta_IVA_Rep);
                if (loDtCuentaIVA != null && loDtCuentaIVA.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDtCuentaIVA.Rows)
                    {
                        lcDescripcion = Convert.ToString(loRow["codigo"]) + " " +
                                        Convert.ToString(loRow["nombre"]).Trim();
                        _MessageBox("La cuenta de " + _lc_iva + " Repercutida de este tipo de " + _lc_iva +
                                    Environment.NewLine + "se encuentra también en el tipo de" + Environment.NewLine +
                                    _lc_iva + " " + lcDescripcion + ", " + Environment.NewLine +
                                    "si desmarca la opción tipo de " + _lc_iva + " deducible, en la " +
                                    Environment.NewLine + "cancelación de " + _lc_iva +
                                    " no deducible el saldo de la cuenta de " + _lc_iva + " será conjunto.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true);
                    }
                }
            }

            // Same warning for the supported surcharge account.
            if (!string.IsNullOrWhiteSpace(_oTipoIva._Cta_REC_Sop))
            {
                loDtCuentaIVA = _oTipoIva._Control_Iva_Deducible("cta_re_sop", _oTipoIva._Cta_REC_Sop);
                if (loDtCuentaIVA != null && loDtCuentaIVA.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDtCuentaIVA.Rows)
                    {
                        lcDescripcion = Convert.ToString(loRow["codigo"]) + " " +
                                        Convert.ToString(loRow["nombre"]).Trim();
                        _MessageBox("La cuenta de Rec. Soportada de este tipo de " + _lc_iva + Environment.NewLine +
                                    "se encuentra también en el tipo de" + Environment.NewLine + _lc_iva + " " +
                                    lcDescripcion + ", " + Environment.NewLine + "si desmarca la opción tipo de " +
                                    _lc_iva + " deducible, en la " + Environment.NewLine + "cancelación de " + _lc_iva +
                                    " no deducible el saldo de la cuenta de " + _lc_iva + " será conjunto.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true);
                    }
                }
            }

            // Same warning for the repercutido surcharge account.
            if (!string.IsNullOrWhiteSpace(_oTipoIva._Cta_REC_Rep))
            {
                loDtCuentaIVA = _oTipoIva._Control_Iva_Deducible("cta_re_rep", _oTipoIva._Cta_REC_Rep);
                if (loDtCuentaIVA != null && loDtCuentaIVA.Rows.Count > 0)
                {
                    foreach (DataRow loRow in loDtCuentaIVA.Rows)
                    {
                        lcDescripcion = Convert.ToString(loRow["codigo"]) + " " +
                                        Convert.ToString(loRow["nombre"]).Trim();
                        _MessageBox("La cuenta de Rec. Repercutida de este tipo de " + _lc_iva + Environment.NewLine +
                                    "se encuentra también en el tipo de" + Environment.NewLine + _lc_iva + " " +
                                    lcDescripcion + ", " + Environment.NewLine + "si desmarca la opción tipo de " +
                                    _lc_iva + " deducible, en la " + Environment.NewLine + "cancelación de " + _lc_iva +
                                    " no deducible el saldo de la cuenta de " + _lc_iva + " será conjunto.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                            DialogResult.OK,
                            true);
                    }
                }
            }
        }

        /// <summary>
        /// Only checking is validated; unchecking goes straight to the summary refresh.
        /// </summary>
        private void ewcheckboxIva_Exento_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxIva_Exento.Checked)
            {
                // IGIC types with a non-zero rate or surcharge cannot be not-subject; the message
                // names the rate when it is non-zero, otherwise the surcharge, e.g. rate 0 and
                // surcharge 1.5 mention "recargo".
                if ((ewCmbTipoIva.SelectedValue is TipoIVA.TipoImpuesto) &&
                    ((TipoIVA.TipoImpuesto) ewCmbTipoIva.SelectedValue == TipoIVA.TipoImpuesto.IGIC) &&
                    (ewTpcIva.Value != 0 || ewTpcRecarg.Value != 0))
                {
                    _MessageBox(
                        $"No se pueden marcar como operación no sujeta, los tipos de {(this._lc_iva)} que tenga un % de " +
                        (ewTpcIva.Value != 0 ? "" + this._lc_iva + "" : "recargo") + " diferente de 0.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK,
                        true);
                    ewcheckboxIva_Exento.Checked = false;
                }

                // Still reached after the first test unchecks the box, so both messages can appear
                // in one change.
                if (ewcheckboxTipoSujeto0.Checked)
                {
                    _MessageBox(
                        $"No se puede marcar como operación no sujeta un tipo con la opción de tipo de {((TipoIVA) _ewMante)._Tipo} 0% sujeto.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK,
                        true);
                    ewcheckboxIva_Exento.Checked = false;
                }
            }

            RefrescarLabel();
        }

        /// <summary>
        /// Setting Checked = false below raises this handler again, which then only refreshes the
        /// summary.
        /// </summary>
        private void ewcheckboxTipoSujeto0_Evento_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxTipoSujeto0.Checked && ewTpcIva.Value != 0)
            {
                _MessageBox(
                    $"No se puede marcar tipo de {((TipoIVA) _ewMante)._Tipo} 0% sujeto un tipo con un % de {((TipoIVA) _ewMante)._Tipo} diferente de 0.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK,
                    true);
                ewcheckboxTipoSujeto0.Checked = false;
            }

            // Zero-percent subject and not-subject exclude each other; the exempt handler enforces
            // the same pair from its side.
            if (ewcheckboxIva_Exento.Checked && ewcheckboxTipoSujeto0.Checked)
            {
                _MessageBox(
                    $"No se puede marcar tipo de {((TipoIVA) _ewMante)._Tipo} 0% sujeto un tipo con la opción de operación no sujeta.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK,
                    true);
                ewcheckboxTipoSujeto0.Checked = false;
            }

            RefrescarLabel();
        }

        #endregion

        #region TIPO IVA/IGIC/IPSI

        /// <summary>
        /// Ignores values that are not the enum, which covers the combo while its DataSource is
        /// being set.
        /// </summary>
        private void ewCmbTipoIva_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewCmbTipoIva.SelectedValue is TipoIVA.TipoImpuesto)
            {
                // A change is allowed outside editing, when the value equals the stored type, or
                // when the type has no movements; HayMovimientos is queried only when the first
                // two fail.
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro
                    || _oTipoIva._Tipo == ((TipoIVA.TipoImpuesto) ewCmbTipoIva.SelectedValue)
                    || !_oTipoIva.HayMovimientos())
                {
                    // Only IGIC shows the implicit option and the capital-goods option; IVA and
                    // IPSI hide them.
                    var llRecargo =
                        ((TipoIVA.TipoImpuesto) ewCmbTipoIva.SelectedValue == TipoIVA.TipoImpuesto.IGIC); //No IPSI

                    ewChIGICImplicito.Visible = llRecargo;
                    ewpanelBienes.Visible = llRecargo;
                    estableceTipo(ewCmbTipoIva.SelectedValue.ToString());
                }
                else
                {
                    // Reverting raises this handler again with the stored type, which passes the
                    // equality test and reapplies its captions.
                    ewCmbTipoIva.SelectedValue = _oTipoIva._Tipo;
                    _MessageBox(
                        "No es posible cambiar el tipo IVA/IGIC/IPSI ya que existen movimientos con este tipo de IVA/IGIC/IPSI.",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK,
                        true);
                }
            }
        }

        #endregion

        #region % IVA

        private void ewTpcIva_Leave(object sender, EventArgs e)
        {
            RefrescarLabel();
        }

        #endregion

        /// <summary>
        /// Pending-accrual lookups use their own prefix when configured, else the ordinary one;
        /// e.g. an empty wc_pendedsop gives the soportado prefix.
        /// </summary>
        private void establecerRestriccionesBrowsersCuentas()
        {
            // 21/09/2012 Es necesario controlar el tipo de cuenta cuando indicamos el codigo de esta ya que
            //cuando el tipo de iva es "IGIC" el campo _lc_iva = "IVA" y cuando esta establzido por base de
            //datos se obtiene "IGIC", "IVA" o "IPSI"
            //por eso se evalua los 3 primeros digitos del codigo de cuenta
            txtCta_iv_rep._Browser_Condicion = "LEFT(CODIGO,3) = '" + _cIvaRep3 + "'";
            txtCta_re_rep._Browser_Condicion = "LEFT(CODIGO,3) = '" + _cIvaRecRep3 + "'";

            txt_PENDEVREP._Browser_Condicion = "LEFT(CODIGO,3) = '" +
                                               (string.IsNullOrWhiteSpace(_cIvaPendRep3) ? _cIvaRep3 : _cIvaPendRep3) +
                                               "'";
            txt_RECREPCDEV._Browser_Condicion = "LEFT(CODIGO,3) = '" +
                                                (string.IsNullOrWhiteSpace(_cIvaRecPendRep3)
                                                    ? _cIvaRecRep3
                                                    : _cIvaRecPendRep3) + "'";

            txtCta_iv_sop._Browser_Condicion = "LEFT(CODIGO,3) = '" + _cIvaSop3 + "'";
            txtCta_re_sop._Browser_Condicion = "LEFT(CODIGO,3) = '" + _cIvaRecSop3 + "'";

            txt_PENDEDSOP._Browser_Condicion = "LEFT(CODIGO,3) = '" +
                                               (string.IsNullOrWhiteSpace(_cIvaPendSop3) ? _cIvaSop3 : _cIvaPendSop3) +
                                               "'";
            txt_RECSOPCDEV._Browser_Condicion = "LEFT(CODIGO,3) = '" +
                                                (string.IsNullOrWhiteSpace(_cIvaRecPendSop3)
                                                    ? _cIvaRecSop3
                                                    : _cIvaRecPendSop3) + "'";
        }

        /// <summary>
        /// The ref flag is left untouched, so none of these handlers vetoes a change; they only
        /// lift the filter until Validated restores it.
        /// </summary>
        private void txtCta_iv_rep__Codigo_Cambiado_Before(ref bool tlOk)
        {
            txtCta_iv_rep._Browser_Condicion = "";
        }

        private void txtCta_re_rep__Codigo_Cambiado_Before(ref bool tlOk)
        {
            txtCta_re_rep._Browser_Condicion = "";
        }

        private void txt_RECREPCDEV__Codigo_Cambiado_Before(ref bool tlOk)
        {
            txt_RECREPCDEV._Browser_Condicion = "";
        }

        private void txt_PENDEVREP__Codigo_Cambiado_Before(ref bool tlOk)
        {
            txt_PENDEVREP._Browser_Condicion = "";
        }

        private void txtCta_iv_sop__Codigo_Cambiado_Before(ref bool tlOk)
        {
            // Records the code before the change so a failed expense check can put it back.
            _codigoAnteriorCtaIvSop = txtCta_iv_sop._Codigo;
            txtCta_iv_sop._Browser_Condicion = "";
        }

        private void txt_RECSOPCDEV__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _codigoAnteriorCtaIvSop = txt_RECSOPCDEV._Codigo;
            txt_RECSOPCDEV._Browser_Condicion = "";
        }

        private void txtCta_re_sop__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _codigoAnteriorCtaIvSop = txtCta_re_sop._Codigo;
            txtCta_re_sop._Browser_Condicion = "";
        }

        private void txt_PENDEDSOP__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _codigoAnteriorCtaIvSop = txt_PENDEDSOP._Codigo;
            txt_PENDEDSOP._Browser_Condicion = "";
        }

        /// <summary>
        /// Sender and result are ignored: the filter is reinstated whether or not validation
        /// succeeded.
        /// </summary>
        private void _Codigo_Cambiado_Validated(object sender, bool tlOk, txtCuenta loSender, string lcFiltro)
        {
            loSender._Browser_Condicion = lcFiltro;
        }

        #region Muestra label resumen

        /// <summary>
        /// Finds the TIPOSIMP row matching the current screen state and stores its code as
        /// TIPO_IMP; the description goes into ewlblTipoIgic, which stays hidden.
        /// </summary>
        private void RefrescarLabel()
        {
            string lcTipo;
            ewlblTipoIgic.Text = "";
            ewlblTipoIgic.Visible = false;
            // Queried once; an empty result leaves the cache empty and makes every later call
            // query again.
            if (_dtTiposImp == null || _dtTiposImp.Rows.Count == 0)
            {
                DB.SQLExec("select * from " + DB.SQLDatabase("COMUNES", "TIPOSIMP"), ref _dtTiposImp, 0);
            }

            int lnCodigo = 0;
            if (_dtTiposImp != null && _dtTiposImp.Rows.Count > 0)
            {
                // TIPO is 1 for IGIC and 0 for IVA or IPSI, or when the combo has no enum value
                // yet.
                lcTipo = (ewCmbTipoIva.SelectedValue is TipoIVA.TipoImpuesto) &&
                         ((TipoIVA.TipoImpuesto) ewCmbTipoIva.SelectedValue == TipoIVA.TipoImpuesto.IGIC)
                    ? "1"
                    : "0";
                // All five keys must match; decimal equality ignores scale, so a stored 7.0
                // matches a rate of 7.00.
                var laTiposImp = _dtTiposImp.AsEnumerable().Where(loRow =>
                        Convert.ToDecimal(loRow["PORC_IMP"]) == ewTpcIva.Value
                        && Convert.ToInt32(loRow["TIPO"]) == Convert.ToInt32(lcTipo)
                        && Convert.ToBoolean(loRow["NOSUJETO"]) == ewcheckboxIva_Exento.Checked
                        && Convert.ToBoolean(loRow["IGIC_IMPLI"]) == ewChIGICImplicito.Checked
                        && Convert.ToBoolean(loRow["CERO"]) == ewcheckboxTipoSujeto0.Checked)
                    .ToList();

                // The first match wins when several rows qualify; with none, the code stays 0.
                if (laTiposImp.Count > 0)
                {
                    ewlblTipoIgic.Text = Convert.ToString(laTiposImp.First()["descrip"]).Trim();
                    lnCodigo = Convert.ToInt16(laTiposImp.First()["codigo"]);
                }
            }

            // Written only while entering or editing, so browsing records never alters the loaded
            // value.
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
                _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                _ewMante._SetValueToCampo(lnCodigo, "TIPO_IMP");
            }
        }

        /// <summary>
        /// Returns null for every name, including the one listed case.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "MarcaFamSubfamTipoIvaCarac_Focused":
                    break;
            }

            return null;
        }

        #endregion

        #region ITabMante

        /// <summary>
        /// Editing allows changing everything except the two percentages, including the tax kind;
        /// entering a new record unlocks all; waiting for a code or showing a record locks all.
        /// Other states leave controls as they were.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    ewTpcIva.ReadOnly = true;
                    ewTpcRecarg.ReadOnly = true;
                    txtCta_iv_sop._ReadOnly = false;
                    txtCta_iv_rep._ReadOnly = false;
                    txtCta_re_sop._ReadOnly = false;
                    txtCta_re_rep._ReadOnly = false;
                    txtTipoIvaEquiISP._ReadOnly = false;
                    txt_PENDEVREP._ReadOnly = false;
                    txt_PENDEDSOP._ReadOnly = false;
                    txt_RECREPCDEV._ReadOnly = false;
                    txt_RECSOPCDEV._ReadOnly = false;
                    ewcheckboxIva_Deducible.Enabled = true;
                    ewcheckboxIva_Servicios.Enabled = true;
                    ewcheckboxIva_Exento.Enabled = true;
                    ewcheckboxTipoIvaBienes.Enabled = true;
                    ewcheckboxTipoSujeto0.Enabled = true;
                    ewChIGICImplicito.Enabled = true;
                    ewCmbTipoIva.Enabled = true;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    ewTpcIva.ReadOnly = false;
                    ewTpcRecarg.ReadOnly = false;
                    txtCta_iv_sop._ReadOnly = false;
                    txtCta_iv_rep._ReadOnly = false;
                    txtCta_re_sop._ReadOnly = false;
                    txtCta_re_rep._ReadOnly = false;
                    txtTipoIvaEquiISP._ReadOnly = false;
                    txt_PENDEVREP._ReadOnly = false;
                    txt_PENDEDSOP._ReadOnly = false;
                    txt_RECREPCDEV._ReadOnly = false;
                    txt_RECSOPCDEV._ReadOnly = false;
                    ewcheckboxIva_Deducible.Enabled = true;
                    ewcheckboxIva_Servicios.Enabled = true;
                    ewcheckboxIva_Exento.Enabled = true;
                    ewcheckboxTipoIvaBienes.Enabled = true;
                    ewcheckboxTipoSujeto0.Enabled = true;
                    ewChIGICImplicito.Enabled = true;
                    ewCmbTipoIva.Enabled = true;
                    break;
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    ewTpcIva.ReadOnly = true;
                    ewTpcRecarg.ReadOnly = true;
                    txtCta_iv_sop._ReadOnly = true;
                    txtCta_iv_rep._ReadOnly = true;
                    txtCta_re_sop._ReadOnly = true;
                    txtCta_re_rep._ReadOnly = true;
                    txtTipoIvaEquiISP._ReadOnly = true;
                    txt_PENDEVREP._ReadOnly = true;
                    txt_PENDEDSOP._ReadOnly = true;
                    txt_RECREPCDEV._ReadOnly = true;
                    txt_RECSOPCDEV._ReadOnly = true;
                    ewcheckboxIva_Deducible.Enabled = false;
                    ewcheckboxIva_Servicios.Enabled = false;
                    ewcheckboxIva_Exento.Enabled = false;
                    ewcheckboxTipoIvaBienes.Enabled = false;
                    ewcheckboxTipoSujeto0.Enabled = false;
                    ewChIGICImplicito.Enabled = false;
                    ewCmbTipoIva.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Most controls clear then add their binding, so repeated calls never stack bindings on
        /// them.
        /// </summary>
        public override void _Binding()
        {
            //IVA
            ewTpcIva.DataBindings.Clear();
            ewTpcIva.DataBindings.Add("Text", _ewMante, "_IVA");
            ewTpcRecarg.DataBindings.Clear();
            ewTpcRecarg.DataBindings.Add("Text", _ewMante, "_Recargo");

            //CUENTAS
            txtCta_iv_sop.DataBindings.Clear();
            txtCta_iv_sop.DataBindings.Add("_Codigo", _ewMante, "_Cta_IVA_Sop");
            txtCta_iv_rep.DataBindings.Clear();
            txtCta_iv_rep.DataBindings.Add("_Codigo", _ewMante, "_Cta_IVA_Rep");
            txtCta_re_rep.DataBindings.Clear();
            txtCta_re_rep.DataBindings.Add("_Codigo", _ewMante, "_Cta_REC_Rep");
            txtCta_re_sop.DataBindings.Clear();
            txtCta_re_sop.DataBindings.Add("_Codigo", _ewMante, "_Cta_REC_Sop");
            txtTipoIvaEquiISP.DataBindings.Clear();
            txtTipoIvaEquiISP.DataBindings.Add("_Codigo", _ewMante, "_IVA_CEE");

            //TIPO
            ewCmbTipoIva.DataBindings.Clear();
            // Binds the enum value, which works only because ValueMember is "Value" from
            // OnCreateControl.
            ewCmbTipoIva.DataBindings.Add("SelectedValue", _ewMante, "_Tipo");

            //VALORES TIPO DE IVA
            ewChIGICImplicito.Visible = (TipoIVA.TipoImpuesto.IGIC == ((TipoIVA) _ewMante)._Tipo);
            bindearControlPropiedadMante(ewChIGICImplicito, _ewMante, "Checked", "_IGICImplicito");

            // Check boxes keep their first binding and only re-read it; index 0 is read, so the
            // Checked binding must be the first on each box.
            if (ewcheckboxIva_Deducible.DataBindings["Checked"] != null)
            {
                ewcheckboxIva_Deducible.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxIva_Deducible.DataBindings.Add("Checked", _ewMante, "_IVA_Deducible", true);
            }


            if (ewcheckboxIva_Servicios.DataBindings["Checked"] != null)
            {
                ewcheckboxIva_Servicios.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxIva_Servicios.DataBindings.Add("Checked", _ewMante, "_IVA_Servicios", true);
            }

            if (ewcheckboxIva_Exento.DataBindings["Checked"] != null)
            {
                ewcheckboxIva_Exento.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxIva_Exento.DataBindings.Add("Checked", _ewMante, "_IVA_Exento", true);
            }

            //No deducible por defecto en la entrada de uno nuevo
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo &&
                string.IsNullOrEmpty(_ewMante._Codigo))
            {
                // A new record without a code starts as non-deductible whatever the object holds;
                // the deducible handler returns early because the code is empty.
                ewcheckboxIva_Deducible.Checked = false;
            }

            if (ewcheckboxTipoIvaBienes.DataBindings["Checked"] != null)
            {
                ewcheckboxTipoIvaBienes.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxTipoIvaBienes.DataBindings.Add("Checked", _ewMante, "_IVA_BienesInversion", true);
            }

            if (ewcheckboxTipoSujeto0.DataBindings["Checked"] != null)
            {
                ewcheckboxTipoSujeto0.DataBindings[0].ReadValue();
            }
            else
            {
                // The target property is picked by tax kind only when the binding is first
                // created; later calls re-read whichever was chosen then.
                if (((TipoIVA) _ewMante)._Tipo ==
                    TipoIVA.TipoImpuesto.IVA) //CONTROLAR SI TIPO = IVA, ENTONCES IVA_SUJETO0: IGIC_SUJETO0
                {
                    ewcheckboxTipoSujeto0.DataBindings.Add("Checked", _ewMante, "_IVA_Sujeto0", true);
                }
                else
                {
                    ewcheckboxTipoSujeto0.DataBindings.Add("Checked", _ewMante, "_IGIC_Sujeto0", true);
                }
            }

            //CUENTAS DE CAJA
            txt_PENDEVREP.DataBindings.Clear();
            // Cash-criterion accounts are bound even when the section is hidden, so their values
            // are still loaded and saved.
            txt_PENDEVREP.DataBindings.Add("_Codigo", _ewMante, "_Pendevrep");

            txt_PENDEDSOP.DataBindings.Clear();
            txt_PENDEDSOP.DataBindings.Add("_Codigo", _ewMante, "_Pendedsop");

            txt_RECREPCDEV.DataBindings.Clear();
            txt_RECREPCDEV.DataBindings.Add("_Codigo", _ewMante, "_Recrepcdev");

            txt_RECSOPCDEV.DataBindings.Clear();
            txt_RECSOPCDEV.DataBindings.Add("_Codigo", _ewMante, "_Recsopcdev");

            //TIPOS IVA/igic/IPSI
            RefrescarLabel();
        }

        #endregion
    }
}
