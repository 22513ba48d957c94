/*
 * Edits a company's analytic accounting settings on one page of a maintenance form. A master check
 * box turns plan-based analytics on, and dependent check boxes, an imputation combo and two plan
 * code boxes configure it. _Binding loads the current record into the controls and takes a
 * snapshot of its stored option flags in the lb fields. The Click handlers write check box states
 * back through _SetOpcEmpMemory, while the CheckedChanged and SelectedValueChanged handlers
 * enforce the rules between options, asking Yes/No before some changes and restoring the control
 * on No. The _bIsBinding flag is raised during construction, binding and several programmatic
 * corrections so that the handlers those assignments trigger return early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.empresa.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.contabilidad;

namespace brinoria.empresa.UserControls {

    /// <summary>
    /// A page of an ewMante-driven form; the base class supplies _ewMante, _oForm and the
    /// _BloquearControles/_Binding hooks overridden below.
    /// </summary>
    public class EmpresaPaginaContabilidadAnalitica : PaginaManteBase, ITabMante {
        #region DECLARACIÓ DE VARIABLES
        /// <summary>
        /// Re-entrancy guard shared by all CheckedChanged and SelectedValueChanged handlers. While
        /// it is true they return at once (or, for chSoloDefinidos, skip their rule), so setting
        /// controls from code does not start another round of prompts.
        /// </summary>
        private bool _bIsBinding;
        private bool _lReadOnly;
        /// <summary>
        /// Product name read once from the globals when the page is created; it is only used to
        /// build the message shown when the master check box is refused.
        /// </summary>
        private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Evaluated at construction; when false, constructorVarios hides the amortization section
        /// for the page's whole lifetime.
        /// </summary>
        private bool _lAmortiza = EW_GLOBAL._ModuloActivo("AMORTIZA");
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewpanelContabilidadGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAmortizaciones;
        private brinoria.objetos.ewpanel ewpanelAmortizacion;
        private brinoria.objetos.ewcheckbox chPlanesInventario;
        private brinoria.objetos.ewToolTip ewToolTip;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContaOpciones;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.objetos.ewcheckbox chCuentasSecundarias;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelConfiguracion;
        private brinoria.objetos.ewpanel ewpanelConfiguracio;
        private brinoria.txtbox.UserControls.txtPlanAnalitico txtPlanAnalitico2;
        private brinoria.txtbox.UserControls.txtPlanAnalitico txtPlanAnalitico1;
        private brinoria.objetos.ewlabel ewPlan2;
        private brinoria.objetos.ewlabel ewPlan1;
        private brinoria.objetos.ewcombobox cmbImputar;
        private brinoria.objetos.ewlabel ewImputar;
        private brinoria.objetos.ewcheckbox chSoloDefinidos;
        private brinoria.objetos.ewcheckbox chUnicoNivel;
        private brinoria.objetos.ewcheckbox chAsignacionCtasContables;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAsignacion;
        private brinoria.objetos.ewpanel ewpanelAsignacio;
        private brinoria.objetos.ewcheckbox chAsignacionPorcen;
        private brinoria.objetos.ewcheckbox chAsignacionManual;
        private brinoria.objetos.ewcheckbox chRepartoAuto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelFacturacion;
        private brinoria.objetos.ewpanel ewpanelFacturacio;
        private brinoria.objetos.ewcheckbox chAnaliticaAlmacen;
        private brinoria.objetos.ewcheckbox chAnaliticaCuenta;
        /// <summary>
        /// Snapshot of the stored option flags taken by _Binding.
        /// ChCuentasSecundarias_CheckedChanged restores the check boxes from these values, so a
        /// user who toggles the master option off and on gets back the record's saved flags, not
        /// the last on-screen state.
        /// </summary>
        private bool lbRepartoAuto;
        private bool lbAsignacionManual;
        private bool lbAsignacionPorcen;
        private bool lbAnaliticaAlmacen;
        private bool lbUnicoNivel;
        private bool lbSoloDefinido;
        private bool lbAsignacionCtasContables;
        private bool lbPlanesInventario;
        private btInfo btInfo;


        /// <summary>
        /// Casts the form's maintenance object; any _ewMante that is not an Empresa throws
        /// InvalidCastException on first use.
        /// </summary>
        public Empresa _oEmpresa {
            get { return (Empresa)_ewMante; }
        }

        public string _Empresa {
            get { return _ewMante._Codigo; }
        }
        
        #endregion

        /// <summary>
        /// Parameterless constructor for the designer; it wires no events and sets no maintenance
        /// object, so the handlers must not run on an instance built this way.
        /// </summary>
        public EmpresaPaginaContabilidadAnalitica() {
            InitializeComponent();
        }


        /// <summary>
        /// Runtime constructor. Events are wired before _ewMante is assigned, which is harmless
        /// because nothing fires until the controls change.
        /// </summary>
        public EmpresaPaginaContabilidadAnalitica(ewMante toEmpresa, FormBase loForm = null) {
            InitializeComponent();

            if (!DesignMode) {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;

                // Filling the combo in constructorVarios sets its DataSource, which raises
                // SelectedValueChanged; the guard makes cmbImputar_SelectedValueChanged ignore
                // that.
                _bIsBinding = true;
                constructorVarios();
                _bIsBinding = false;
            }
        }

        /// <summary>
        /// One-time layout setup: fills the imputation combo and hides sections that do not apply
        /// to the current installation.
        /// </summary>
        private void constructorVarios() {
            // Index 0 (id "0") is the full analytic code and index 1 (id "1") is analytic levels;
            // every rule in this class branches on SelectedIndex with this order, so the two
            // arrays must not be reordered.
            preparaCombo(cmbImputar, new object[] { "0", "1" }, new object[] { "Código analítico completo", "Niveles analíticos" });

            if (!_lAmortiza) {
                chPlanesInventario.Visible = false;
                ewpanelAmortizacion.Visible = false;
                ewPanelAmortizaciones.Visible = false;
            }

            // Convert.ToInt32 turns a null variable into 0, in which case only the _Solucion test
            // can hide the billing section.
            int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));

            // The billing section (analytics by warehouse) is hidden when either condition holds,
            // e.g. _Solucion 2 with lnAsesorContable 3 still hides it.
            if (EW_GLOBAL._Solucion == 1 || lnAsesorContable > 0) {
                chAnaliticaAlmacen.Visible = false;
                ewpanelFacturacio.Visible = false;
                ewPanelFacturacion.Visible = false;
            }
        }

        /// <summary>
        /// Subscribes the handlers. Click handlers persist a flag, and CheckedChanged handlers
        /// enforce rules. With the WinForms check box event order, CheckedChanged runs during the
        /// toggle before Click, so each Click handler stores the state the rule handler left,
        /// including a reverted one.
        /// </summary>
        protected override void eventosControles() {
            chCuentasSecundarias.Click += new EventHandler(chCuentasSecundarias_Click);
            chCuentasSecundarias.CheckedChanged += new EventHandler(ChCuentasSecundarias_CheckedChanged);
            cmbImputar.SelectedValueChanged += new EventHandler(cmbImputar_SelectedValueChanged);
            chRepartoAuto.Click += new EventHandler(chRepartoAuto_Click);
            chAsignacionManual.Click += new EventHandler(chAsignacionManual_Click);
            chAsignacionPorcen.Click += new EventHandler(chAsignacionPorcen_Click);
            chUnicoNivel.Click += new EventHandler(chUnicoNivel_Click);
            chSoloDefinidos.Click += new EventHandler(chSoloDefinidos_Click);
            chAsignacionCtasContables.Click += new EventHandler(chAsignacionCtasContables_Click);
            chAnaliticaAlmacen.Click += new EventHandler(chAnaliticaAlmacen_Click);
            chPlanesInventario.Click += new EventHandler(chPlanesInventario_Click);

            // These check boxes have cross-option rules. The others only persist their value on
            // Click.
            chAsignacionManual.CheckedChanged += new EventHandler(chAsignacionManual_CheckedChanged);
            chAsignacionCtasContables.CheckedChanged += new EventHandler(chAsignacionCtasContables_CheckedChanged);
            chUnicoNivel.CheckedChanged += new EventHandler(chUnicoNivel_CheckedChanged);
            chSoloDefinidos.CheckedChanged += new EventHandler(chSoloDefinidos_CheckedChanged);
            chAnaliticaCuenta.CheckedChanged += new EventHandler(chAnaliticaCuenta_CheckedChanged);

            // Both plan boxes report code changes here so that duplicates are rejected and the
            // second plan can be filled in automatically.
            txtPlanAnalitico1._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPlanAnalitico1_CodigoCambiado);
            txtPlanAnalitico2._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtPlanAnalitico2_CodigoCambiado);
        }

        /// <summary>
        /// The info button's two targets are set on load to the same help page, built from a base
        /// path kept in the globals.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            btInfo._UrlWeb = EW_GLOBAL._GetVariable("wc_DescargasSage50") + "help/analitica_planes_analiticos.html";
            btInfo._UrlMasInformacion = EW_GLOBAL._GetVariable("wc_DescargasSage50") + "help/analitica_planes_analiticos.html";
        }

        /// <summary>
        /// Builds a two-column DataTable (id, nombre) from parallel arrays and binds it as the
        /// combo's source. toValue must be at least as long as toId, or the indexer throws.
        /// </summary>
        private void preparaCombo(ewcombobox toCombo, Object[] toId, Object[] toValue) {
            var ldtCombo = new DataTable();
            ldtCombo.Columns.Add("id");
            ldtCombo.Columns.Add("nombre");

            // Row li pairs toId[li] with toValue[li]; with the arrays from constructorVarios this
            // yields rows ("0", full code) and ("1", levels).
            for (var li = 0; li < toId.Length; li++) {
                ldtCombo.Rows.Add(new Object[] { toId[li], toValue[li] });
            }

            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.Items.Clear();
            // ValueMember and DisplayMember are set before DataSource so that the first binding
            // already uses the right columns.
            toCombo.DataSource = ldtCombo;
        }

        /// <summary>
        /// Refuses the master option on lower product types. When the product-type variable is
        /// below 1 and the box has just been checked, it is unchecked again and an explanatory
        /// message is shown; unchecking is always allowed.
        /// </summary>
        private void chCuentasSecundarias_Click(object sender, EventArgs e) {
            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) < 1) {
                if (((ewcheckbox)sender).Checked) {
                    ((ewcheckbox)sender).Checked = false;
                    FUNCTIONS._MessageBox("Para poder activar los niveles analíticos debe disponer de una versión " + _cNameProd + " Premium o " + _cNameProd + " Standard.", "Niveles analíticos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// The Click handlers below each copy one check box into the company's option memory under
        /// a named key; Checked already holds the post-click value.
        /// </summary>
        private void chRepartoAuto_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_REPASI", chRepartoAuto.Checked);
        }

        private void chAsignacionManual_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_SECMAN", chAsignacionManual.Checked);
        }

        private void chAsignacionPorcen_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_DISTSEC", chAsignacionPorcen.Checked);
        }

        private void chUnicoNivel_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_SECUNICO", chUnicoNivel.Checked);
        }

        private void chSoloDefinidos_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_SOLONIVDEF", chSoloDefinidos.Checked);
        }

        /// <summary>
        /// Keeps the account-analytics flag consistent with the master option, the imputation mode
        /// and manual assignment. Each branch also writes _AnaliticaCuenta directly, because that
        /// binding only exists when the master option was on at binding time.
        /// </summary>
        private void chAnaliticaCuenta_CheckedChanged(object sender, EventArgs e) {
            if (_bIsBinding)
                return;

            // With analytics off this flag cannot be on. The assignment re-enters this handler,
            // which hits this branch again with no further change.
            if (!chCuentasSecundarias.Checked) {
                chAnaliticaCuenta.Checked = false;
                _oEmpresa._AnaliticaCuenta = false;
                return;
            }

            // In level mode (index 1) the flag must stay checked. It is re-checked after the
            // warning, and the re-entrant call passes through because every later rule only acts
            // on an unchecked box.
            if (cmbImputar.SelectedIndex == 1 && !chAnaliticaCuenta.Checked) {
                FUNCTIONS._MessageBox("Para poder desmarcar el campo 'Añadir analítica de cuenta al modificar código analítico manualmente', " + Environment.NewLine + "debe tener seleccionado el campo: Imputar analítica por 'Código analítico completo'. ",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chAnaliticaCuenta.Checked = true;
                _oEmpresa._AnaliticaCuenta = true;
                return;
            }

            // In full-code mode, unchecking is allowed only with manual assignment on. On Yes,
            // manual assignment is switched on and persisted; its own CheckedChanged then finds it
            // checked and asks nothing. On No, the flag is restored.
            if (cmbImputar.SelectedIndex == 0 && !chAnaliticaCuenta.Checked && !chAsignacionManual.Checked) {
                if (FUNCTIONS._MessageBox("Ha desmarcado la opción de 'Añadir analítica de cuenta al modificar código analítico manualmente', para poder desmarcar esta opción tendrá que activar la opción de 'Introducción manual de la asignación analítica'. " + Environment.NewLine + Environment.NewLine + "¿Desea realizar el cambio de todos modos?",
                        Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    chAsignacionManual.Checked = true;
                    chAnaliticaCuenta.Checked = false;
                    _oEmpresa._AnaliticaCuenta = false;
                    _oEmpresa._SetOpcEmpMemory("WL_SECMAN", chAsignacionManual.Checked);
                } else {
                    chAnaliticaCuenta.Checked = true;
                    _oEmpresa._AnaliticaCuenta = true;
                }
            }
        }

        private void chAsignacionCtasContables_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_TODACUEN", chAsignacionCtasContables.Checked);
        }

        /// <summary>
        /// Handles manual assignment being changed. Two checks run in order, and the second sees
        /// any correction made by the first.
        /// </summary>
        private void chAsignacionManual_CheckedChanged(object sender, EventArgs e) {
            if (_bIsBinding)
                return;

            // Manual entry is required by the all-accounts option. On Yes, all-accounts is turned
            // off; on No, manual entry is put back. Both flags are then persisted together.
            if (!chAsignacionManual.Checked && chAsignacionCtasContables.Checked) {
                var lbConf = FUNCTIONS._MessageBox("Actualmente tiene activada la opción de permitir asignación analítica en todas la cuentas contables." +
                        "Si desactiva la opción de introducción manual en planes analíticos, se desactivará la opción de permitir asignación analítica en todas la cuentas contables en todas las empresas." + Environment.NewLine + Environment.NewLine +
                        "¿Desea realizar el cambio de todos modos?",
                        Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                // The guard stops the assignments below from running
                // chAsignacionCtasContables_CheckedChanged, which would otherwise ask its own
                // question.
                _bIsBinding = true;
                if (lbConf) {
                    chAsignacionCtasContables.Checked = false;
                } else {
                    chAsignacionManual.Checked = true;
                }

                _oEmpresa._SetOpcEmpMemory("WL_SECMAN", chAsignacionManual.Checked);
                _oEmpresa._SetOpcEmpMemory("WL_TODACUEN", chAsignacionCtasContables.Checked);
                _bIsBinding = false;
            }

            // With analytics on, manual entry and account analytics cannot both be off. Yes turns
            // account analytics on; No re-checks manual entry. If the first check was answered No,
            // manual entry is already checked and this block is skipped.
            if (chCuentasSecundarias.Checked && !chAsignacionManual.Checked && !chAnaliticaCuenta.Checked) {
                var lbConf = FUNCTIONS._MessageBox("Ha desmarcado la opción de introducción manual de la selección analítica, para poder desmarcar esta opción" + Environment.NewLine +
                        "tendrá que activar la opción de Añadir analítica de cuenta al modificar Código analítico manualmente. " + Environment.NewLine + Environment.NewLine +
                        "¿Desea seleccionar esta opción?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                _bIsBinding = true;
                if (lbConf) {
                    chAsignacionManual.Checked = false;
                    chAnaliticaCuenta.Checked = true;
                    _oEmpresa._AnaliticaCuenta = true;
                } else {
                    chAsignacionManual.Checked = true;
                }

                _oEmpresa._SetOpcEmpMemory("WL_SECMAN", chAsignacionManual.Checked);
                _bIsBinding = false;
            }

        }

        /// <summary>
        /// Asks on every user change of the all-accounts option, in either direction. Checking it
        /// also requires manual entry, so the prompt adds that explanation only in that case.
        /// </summary>
        private void chAsignacionCtasContables_CheckedChanged(object sender, EventArgs e) {
            if (_bIsBinding)
                return;

            var tcInfoOtros = "";
            if (chAsignacionCtasContables.Checked) {
                tcInfoOtros = Environment.NewLine + Environment.NewLine +
                    "Para poder trabajar con esta opción, es necesario tener activada la opción de introducción manual de la asignación analítica." + Environment.NewLine +
                    "Se activará la opción de introducción manual en todas las empresas." + Environment.NewLine;
            }

            // The {0} placeholder becomes "activar" or "desactivar" from the state the box has
            // just taken.
            var tbConf = FUNCTIONS._MessageBox(String.Format("Ha seleccionado {0} la opción de permitir asignación analítica en todas la cuentas contables." + Environment.NewLine +
              "Tenga en cuenta que este cambio afectará al resto de empresas." + tcInfoOtros + Environment.NewLine +
              "¿Desea realizar el cambio de todos modos?", (chAsignacionCtasContables.Checked ? "activar" : "desactivar"))
              , Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            // Guarded so that re-checking manual entry or restoring this box does not re-enter the
            // handlers and prompt again.
            _bIsBinding = true;
            if (tbConf) {
                if (chAsignacionCtasContables.Checked) {
                    chAsignacionManual.Checked = chAsignacionCtasContables.Checked;
                }
            } else {
                // On No the box is flipped back, e.g. a user who checked it ends with it unchecked
                // and manual entry untouched.
                chAsignacionCtasContables.Checked = !chAsignacionCtasContables.Checked;
            }

            _oEmpresa._SetOpcEmpMemory("WL_SECMAN", chAsignacionManual.Checked);
            _oEmpresa._SetOpcEmpMemory("WL_TODACUEN", chAsignacionCtasContables.Checked);
            _bIsBinding = false;
        }

        /// <summary>
        /// Unchecking the defined-levels-only option is incompatible with full-code imputation.
        /// With analytics on and index 0 it asks; Yes switches the page to level mode, and No
        /// re-checks the box.
        /// </summary>
        private void chSoloDefinidos_CheckedChanged(object sender, EventArgs e) {
            if (!_bIsBinding && chCuentasSecundarias.Checked && !chSoloDefinidos.Checked && cmbImputar.SelectedIndex == 0) {
                if (FUNCTIONS._MessageBox(
                                     "Tiene activada la opción de trabajar con Código analítico completo, si desea desmarcar la opción de trabajar sólo con niveles definidos en cada plan se desactivará la opción de trabajar con código analítico completo." +
                                     Environment.NewLine + Environment.NewLine +
                                     "¿Desea realizar el cambio de todos modos?",
                                     Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    chSoloDefinidos.Checked = false;
                    // Level mode uses no analytic plans, so both codes are cleared on screen and
                    // in the company object and their boxes are disabled.
                    txtPlanAnalitico1._Codigo = "";
                    txtPlanAnalitico2._Codigo = "";
                    _oEmpresa._PlanAnalitico1 = "";
                    _oEmpresa._PlanAnalitico2 = "";
                    txtPlanAnalitico1.Enabled = false;
                    txtPlanAnalitico2.Enabled = false;
                    // This combo change is not guarded, so cmbImputar_SelectedValueChanged also
                    // runs. In an editable state it takes its level-mode branch, which clears the
                    // plans again and checks account analytics.
                    cmbImputar.SelectedIndex = 1;
                    _oEmpresa._ImputarPor = 1;
                } else {
                    chSoloDefinidos.Checked = true;
                }

                _oEmpresa._SetOpcEmpMemory("WL_SOLONIVDEF", chSoloDefinidos.Checked);
            }
        }

        /// <summary>
        /// Handles the single-level option: a confirmation is always asked, and turning it on
        /// additionally requires existing level-2 records.
        /// </summary>
        private void chUnicoNivel_CheckedChanged(object sender, EventArgs e) {
            if (_bIsBinding)
                return;

            var lbConfigOK = true;

            // Declining restores the previous state. Accepting an activation still reverts if
            // validaAnaliticaNivel2 fails, e.g. no level-2 records means the box ends unchecked
            // after the warning.
            if (revisarConfEmpresasGrupo(chUnicoNivel.Checked)) {
                if (chUnicoNivel.Checked) {
                    lbConfigOK = validaAnaliticaNivel2();
                }

                if (!lbConfigOK) {
                    _bIsBinding = true;
                    chUnicoNivel.Checked = false;
                    _bIsBinding = false;
                }
            } else {
                _bIsBinding = true;
                chUnicoNivel.Checked = !chUnicoNivel.Checked;
                _bIsBinding = false;
            }
        }

        /// <summary>
        /// Returns true only on a Yes answer; the message says "seleccionado" or "deseleccionado"
        /// from tlValue, and No is the default button.
        /// </summary>
        private bool revisarConfEmpresasGrupo(bool tlValue) {
            bool tbConfOK = false;
            if (FUNCTIONS._MessageBox(String.Format("Ha {0} activar la opción de trabajar con un único nivel analítico. Tenga en cuenta que este cambio afectará al resto de empresas.\n¿Desea realizar el cambio de todos modos?", (tlValue ? "seleccionado" : "deseleccionado")),
                    Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                tbConfOK = true;
            }

            return tbConfOK;
        }

        /// <summary>
        /// Asks CuentaSecundaria whether level-2 records exist and, if not, shows the error text
        /// that object provides before returning false.
        /// </summary>
        private bool validaAnaliticaNivel2() {
            var loAnalitica = new CuentaSecundaria();
            if (!loAnalitica._ExistenRegistrosNivel2()) {
                FUNCTIONS._MessageBox(loAnalitica._Error_Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets ESTADO and MODIFICADO on every row of the company's general options table whose
        /// CODIGO equals tnCodigo; no row matching leaves the table unchanged.
        /// </summary>
        private void revisarEstadoOpcflag(int tnCodigo, bool tlEstado = true) {
            List<DataRow> lldlist = _oEmpresa._OpcionesGenerales.AsEnumerable().Where(ldRow => ldRow.Field<int>("CODIGO") == tnCodigo).ToList();
            if (lldlist != null && lldlist.Count > 0) {
                foreach (var drow in lldlist) {
                    drow["ESTADO"] = tlEstado;
                    drow["MODIFICADO"] = true;
                }
            }
        }

        /// <summary>
        /// One check box drives two stored options, which receive the same value; _Binding shows it
        /// checked when either stored flag is set.
        /// </summary>
        private void chAnaliticaAlmacen_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_SECCOMALM", chAnaliticaAlmacen.Checked);
            _oEmpresa._SetOpcEmpMemory("WL_SECVENALM", chAnaliticaAlmacen.Checked);
        }

        private void chPlanesInventario_Click(object sender, EventArgs e) {
            _oEmpresa._SetOpcEmpMemory("WL_AMOR_SEC", chPlanesInventario.Checked);
        }

        /// <summary>
        /// Enforces the imputation mode rules in the new, editing and zero states. Full-code mode
        /// needs the defined-levels-only option and enables the plan boxes. Any other outcome
        /// forces level mode.
        /// </summary>
        private void cmbImputar_SelectedValueChanged(object sender, EventArgs e) {
            if (DesignMode)
                return;

            var lcmbImputar = (ewcombobox)sender;

            // The guard is checked after the DesignMode test, so construction and _Binding can set
            // the combo without triggering this logic.
            if (_bIsBinding)
                return;

            var tlCtaSecConf = false;

            if (_ewMante._Estado == 0
                || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro
                || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) {

                if (lcmbImputar.SelectedIndex == 0) {
                    tlCtaSecConf = true;

                    // Full-code mode needs the defined-levels-only option. The user can accept
                    // turning it on, which is persisted; a No leaves tlCtaSecConf false and falls
                    // into level mode.
                    if (!chSoloDefinidos.Checked) {
                        tlCtaSecConf = FUNCTIONS._MessageBox("No tiene activada la opción de trabajar sólo con niveles definidos en cada Plan, si desea trabajar con Código analítico completo se activará esta opción. " + Environment.NewLine + Environment.NewLine +
                        "¿Desea realizar el cambio de todos modos?",
                        Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                        chSoloDefinidos.Checked = tlCtaSecConf;

                        _oEmpresa._SetOpcEmpMemory("WL_SOLONIVDEF", chSoloDefinidos.Checked);
                    }
                }

                // Full-code mode: the plan boxes are enabled and reloaded from the company's
                // stored codes.
                if (tlCtaSecConf) {
                    txtPlanAnalitico1.Enabled = true;
                    txtPlanAnalitico2.Enabled = true;
                    txtPlanAnalitico1._Codigo = _oEmpresa._PlanAnalitico1;
                    txtPlanAnalitico2._Codigo = _oEmpresa._PlanAnalitico2;
                } else {
                    // Level mode, reached by choosing index 1 or declining the prompt. Setting the
                    // index re-enters this handler at index 1, which repeats these steps once.
                    // Account analytics is forced on, as level mode requires it.
                    lcmbImputar.SelectedIndex = 1;
                    _oEmpresa._ImputarPor = 1;
                    _oEmpresa._PlanAnalitico1 = "";
                    _oEmpresa._PlanAnalitico2 = "";
                    txtPlanAnalitico1._Codigo = "";
                    txtPlanAnalitico2._Codigo = "";
                    txtPlanAnalitico1.Enabled = false;
                    txtPlanAnalitico2.Enabled = false;
                    chAnaliticaCuenta.Checked = true;
                    _oEmpresa._AnaliticaCuenta = true;
                }
            }
        }

        /// <summary>
        /// Enables both plan boxes and reloads their codes from the company object, the same steps
        /// as the full-code branch above.
        /// </summary>
        private void EnabledPlanesAnaliticos() {
            txtPlanAnalitico1.Enabled = true;
            txtPlanAnalitico2.Enabled = true;
            txtPlanAnalitico1._Codigo = _oEmpresa._PlanAnalitico1;
            txtPlanAnalitico2._Codigo = _oEmpresa._PlanAnalitico2;
        }

        /// <summary>
        /// Applies a user change of the master option: restores the dependent check boxes from the
        /// binding snapshot and enables or disables them to match.
        /// </summary>
        private void ChCuentasSecundarias_CheckedChanged(object sender, EventArgs e) {
            if (DesignMode)
                return;

            var lbCuentasSec = chCuentasSecundarias.Checked;

            // Only a change made while the box has focus is handled, so data-binding pushes from
            // _Binding or the Click handler's revert skip this work.
            if (this.ActiveControl != chCuentasSecundarias)
                return;

            // These assignments fire the dependent handlers; the values come from the stored
            // snapshot, not from what was on screen.
            chRepartoAuto.Checked = lbRepartoAuto;
            chAsignacionManual.Checked = lbAsignacionManual;
            chAsignacionPorcen.Checked = lbAsignacionPorcen;
            chAnaliticaAlmacen.Checked = lbAnaliticaAlmacen;
            chPlanesInventario.Checked = lbPlanesInventario;
            chUnicoNivel.Checked = lbUnicoNivel;
            chSoloDefinidos.Checked = lbSoloDefinido;
            chAsignacionCtasContables.Checked = lbAsignacionCtasContables;
            chAnaliticaCuenta.Checked = lbCuentasSec;

            // Dependent options are editable only while analytics is on.
            chRepartoAuto.Enabled = lbCuentasSec;
            chAsignacionManual.Enabled = lbCuentasSec;
            chAsignacionPorcen.Enabled = lbCuentasSec;
            chAnaliticaAlmacen.Enabled = lbCuentasSec;
            chPlanesInventario.Enabled = lbCuentasSec;
            chUnicoNivel.Enabled = lbCuentasSec;
            chSoloDefinidos.Enabled = lbCuentasSec;
            chAsignacionCtasContables.Enabled = lbCuentasSec;

            cmbImputar.Enabled = lbCuentasSec;
            chAnaliticaCuenta.Enabled = lbCuentasSec;

            _oEmpresa._AnaliticaCuenta = lbCuentasSec;

            // The plan boxes are enabled only with analytics on and full-code mode (index 0); e.g.
            // analytics on at index 1 leaves them disabled.
            if (!lbCuentasSec) {
                txtPlanAnalitico1.Enabled = lbCuentasSec;
                txtPlanAnalitico2.Enabled = lbCuentasSec;
            } else {
                var tlValue = cmbImputar.SelectedIndex == 0;
                txtPlanAnalitico1.Enabled = tlValue;
                txtPlanAnalitico2.Enabled = tlValue;
            }
        }

        /// <summary>
        /// Applies the page's read-only state. The master box follows the read-only flag; in the
        /// new-entry state every dependent control is disabled regardless, otherwise they follow
        /// the read-only flag too.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas) {
            _lReadOnly = llReadOnlyPaginas;

            chCuentasSecundarias.Enabled = !llReadOnlyPaginas;

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) {
                chRepartoAuto.Enabled = false;
                chAsignacionManual.Enabled = false;
                chAnaliticaAlmacen.Enabled = false;
                chPlanesInventario.Enabled = false;
                chAsignacionPorcen.Enabled = false;
                chUnicoNivel.Enabled = false;
                chSoloDefinidos.Enabled = false;
                chAnaliticaCuenta.Enabled = false;
                chAsignacionCtasContables.Enabled = false;
                cmbImputar.Enabled = false;
                txtPlanAnalitico1.Enabled = false;
                txtPlanAnalitico2.Enabled = false;
            } else {
                chRepartoAuto.Enabled = !llReadOnlyPaginas;
                chAsignacionManual.Enabled = !llReadOnlyPaginas;
                chAnaliticaAlmacen.Enabled = !llReadOnlyPaginas;
                chPlanesInventario.Enabled = !llReadOnlyPaginas;
                chAsignacionPorcen.Enabled = !llReadOnlyPaginas;
                chUnicoNivel.Enabled = !llReadOnlyPaginas;
                chSoloDefinidos.Enabled = !llReadOnlyPaginas;
                chAnaliticaCuenta.Enabled = !llReadOnlyPaginas;
                chAsignacionCtasContables.Enabled = !llReadOnlyPaginas;
                cmbImputar.Enabled = !llReadOnlyPaginas;
                txtPlanAnalitico1.Enabled = !llReadOnlyPaginas;
                txtPlanAnalitico2.Enabled = !llReadOnlyPaginas;
            }
        }

        /// <summary>
        /// Reloads the page from the current company record under the guard. It first clears old
        /// bindings, then binds or fills each control, and finally sets which controls are enabled.
        /// </summary>
        public override void _Binding() {
            _bIsBinding = true;

            #region Variables para opciones generales
            // Clearing first is needed because DataBindings.Add throws when the same property is
            // bound twice and this method runs again for each record.
            chCuentasSecundarias.DataBindings.Clear();
            chRepartoAuto.DataBindings.Clear();
            chAsignacionManual.DataBindings.Clear();
            chAsignacionPorcen.DataBindings.Clear();
            chUnicoNivel.DataBindings.Clear();
            chSoloDefinidos.DataBindings.Clear();
            chAnaliticaCuenta.DataBindings.Clear();
            chAsignacionCtasContables.DataBindings.Clear();
            chPlanesInventario.DataBindings.Clear();

            cmbImputar.DataBindings.Clear();

            txtPlanAnalitico1.DataBindings.Clear();
            txtPlanAnalitico2.DataBindings.Clear();

            // A blank company code means no record is loaded; the else branch resets every control
            // to its defaults.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo)) {
                chCuentasSecundarias.DataBindings.Add("Checked", _oEmpresa, "_UtilizarCuentasSecundarias", true);

                cmbImputar.DataBindings.Clear();
                cmbImputar.DataBindings.Add("SelectedValue", _oEmpresa, "_ImputarPor");

                // Stored flags are read by numeric option code and kept in the snapshot fields
                // used by ChCuentasSecundarias_CheckedChanged.
                lbRepartoAuto = _oEmpresa._GetOpcEmpMemory(30001);
                lbAsignacionManual = _oEmpresa._GetOpcEmpMemory(30006);
                lbAsignacionPorcen = _oEmpresa._GetOpcEmpMemory(30013);
                lbUnicoNivel = _oEmpresa._GetOpcEmpMemory(30062);
                lbSoloDefinido = _oEmpresa._GetOpcEmpMemory(30202);
                lbAsignacionCtasContables = _oEmpresa._GetOpcEmpMemory(30201);
                lbPlanesInventario = _oEmpresa._GetOpcEmpMemory(37001);

                var lbCuentasAlm = _oEmpresa._GetOpcEmpMemory(30007);
                var lbVentasAlm = _oEmpresa._GetOpcEmpMemory(30008);

                // The flag is recomputed for every record from the two stored options.
                lbAnaliticaAlmacen = lbCuentasAlm | lbVentasAlm;

                chRepartoAuto.Checked = lbRepartoAuto;
                chAsignacionManual.Checked = lbAsignacionManual;
                chAsignacionPorcen.Checked = lbAsignacionPorcen;
                chAnaliticaAlmacen.Checked = lbAnaliticaAlmacen;
                chPlanesInventario.Checked = lbPlanesInventario;
                chUnicoNivel.Checked = lbUnicoNivel;
                chSoloDefinidos.Checked = lbSoloDefinido;
                chAsignacionCtasContables.Checked = lbAsignacionCtasContables;

                // The plan code boxes are bound to the company's two plan properties so that edits
                // flow back to the record.
                txtPlanAnalitico1.DataBindings.Add("_Codigo", _oEmpresa, "_PlanAnalitico1", true);
                txtPlanAnalitico2.DataBindings.Add("_Codigo", _oEmpresa, "_PlanAnalitico2", true);
                // Account analytics is bound only when analytics is on. Otherwise the handlers set
                // the property directly.
                if (_oEmpresa._UtilizarCuentasSecundarias) {
                    chAnaliticaCuenta.DataBindings.Add("Checked", _oEmpresa, "_AnaliticaCuenta", true);
                }

                // In the zero and editing states, dependent controls follow the master option. The
                // plan boxes start disabled and are enabled only for full-code mode.
                if (_ewMante._Estado == 0
                || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) {
                    chRepartoAuto.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chAsignacionManual.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chAsignacionPorcen.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chAnaliticaAlmacen.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chPlanesInventario.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chUnicoNivel.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chSoloDefinidos.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chAsignacionCtasContables.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    cmbImputar.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    chAnaliticaCuenta.Enabled = _oEmpresa._UtilizarCuentasSecundarias;
                    txtPlanAnalitico1.Enabled = false;
                    txtPlanAnalitico2.Enabled = false;
                    // cmbImputar.Enabled stands for "analytics on" here, because it was just set
                    // from _UtilizarCuentasSecundarias.
                    if (cmbImputar.Enabled && cmbImputar.SelectedIndex == 0) {
                        txtPlanAnalitico1.Enabled = true;
                        txtPlanAnalitico2.Enabled = true;
                        chAnaliticaCuenta.Enabled = true;
                    }
                } else {
                    // In any other state, level mode shows no plan codes, so the boxes are emptied
                    // and disabled along with account analytics.
                    if (cmbImputar.SelectedIndex == 1) {
                        txtPlanAnalitico1._Codigo = "";
                        txtPlanAnalitico2._Codigo = "";
                        txtPlanAnalitico1.Enabled = false;
                        txtPlanAnalitico2.Enabled = false;
                        chAnaliticaCuenta.Enabled = false;
                    }
                }
            } else {
                // Defaults for an empty record: every option off and level mode selected. The
                // combo is set by value and then by index, both pointing at the "1" row.
                chCuentasSecundarias.Checked = false;
                chRepartoAuto.Checked = false;
                chAsignacionManual.Checked = false;
                chAsignacionPorcen.Checked = false;
                chAnaliticaAlmacen.Checked = false;
                chUnicoNivel.Checked = false;
                chSoloDefinidos.Checked = false;
                chAsignacionCtasContables.Checked = false;
                chPlanesInventario.Checked = false;
                cmbImputar.SelectedValue = 1;
                cmbImputar.SelectedIndex = 1;
                txtPlanAnalitico1._Codigo = "";
                txtPlanAnalitico2._Codigo = "";
                chAnaliticaCuenta.Checked = false;
            }
            #endregion
            _bIsBinding = false;
        }

        /// <summary>
        /// Validates a change of plan 1 and may fill plan 2. It acts only when the record is
        /// editable (neither state 0 nor MostrandoRegistro) and the mode is full code.
        /// </summary>
        private void txtPlanAnalitico1_CodigoCambiado() {
            var tblValorige = true;

            // Without this state check, loading a record, which sets the codes through binding,
            // would run the duplicate test and the auto-fill.
            if (_ewMante._Estado != 0
                && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && cmbImputar.SelectedIndex == 0) {

                // Both plans cannot share one code. The box is restored from the company object
                // and the auto-fill is skipped.
                if (!String.IsNullOrWhiteSpace(txtPlanAnalitico1._Codigo) && !String.IsNullOrWhiteSpace(txtPlanAnalitico2._Codigo) && txtPlanAnalitico1._Codigo == txtPlanAnalitico2._Codigo) {
                    FUNCTIONS._MessageBox("No puede asignar el mismo valor en plan analitico 1 y plan analítico 2.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPlanAnalitico1._Codigo = _oEmpresa._PlanAnalitico1;
                    tblValorige = false;
                }

                // The auto-fill needs a non-blank plan 1 and reads the full plan list from the
                // database.
                if (tblValorige && !String.IsNullOrWhiteSpace(txtPlanAnalitico1._Codigo.Trim())) {
                    var llPlanesAnal = _ExisteRegistro();
                    // With exactly two plans defined and plan 2 empty, plan 2 becomes the other
                    // one; e.g. plans A and B with A chosen as plan 1 gives plan 2 = B. With one
                    // plan, or three or more, nothing is filled.
                    if (String.IsNullOrWhiteSpace(txtPlanAnalitico2._Codigo.Trim()) && llPlanesAnal.Count == 2) {
                        foreach (var tcplan in llPlanesAnal) {
                            if (txtPlanAnalitico1._Codigo != tcplan) {
                                txtPlanAnalitico2._Codigo = tcplan;
                                _oEmpresa._PlanAnalitico2 = tcplan;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the plan 1 handler for plan 2, restoring from _PlanAnalitico2 on a duplicate.
        /// </summary>
        private void txtPlanAnalitico2_CodigoCambiado() {
            var tblValorige = true;

            if (_ewMante._Estado != 0
                && _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro && cmbImputar.SelectedIndex == 0) {

                if (!String.IsNullOrWhiteSpace(txtPlanAnalitico1._Codigo) && !String.IsNullOrWhiteSpace(txtPlanAnalitico2._Codigo) && txtPlanAnalitico1._Codigo == txtPlanAnalitico2._Codigo) {
                    FUNCTIONS._MessageBox("No puede asignar el mismo valor en plan analitico 1 y plan analítico 2.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPlanAnalitico2._Codigo = _oEmpresa._PlanAnalitico2;
                    tblValorige = false;
                }

                if (tblValorige) {
                    var llPlanesAnal = _ExisteRegistro();
                    // With exactly two plans and plan 1 empty, plan 1 receives the first listed
                    // code that differs from plan 2.
                    if (String.IsNullOrWhiteSpace(txtPlanAnalitico1._Codigo.Trim()) && llPlanesAnal.Count == 2) {
                        foreach (var tcplan in llPlanesAnal) {
                            if (txtPlanAnalitico2._Codigo != tcplan) {
                                txtPlanAnalitico1._Codigo = tcplan;
                                _oEmpresa._PlanAnalitico1 = tcplan;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the codigo of every row in the PLANS table, in the order the query returns them;
        /// an empty list if the query fails or the table is empty.
        /// </summary>
        private List<String> _ExisteRegistro() {
            var llPlanesAnal = new List<String>();
            var ldtPlanes = new DataTable();
            // DB.SQLDatabase qualifies the table name with the GESTION database before the query
            // text is built.
            var tcQuery = "SELECT * FROM " + DB.SQLDatabase("GESTION", "PLANS");
            // The rows are read only when SQLExec reports success, so a failed query and an empty
            // table give the same result to callers.
            if (DB.SQLExec(tcQuery, ref ldtPlanes, 0) && ldtPlanes.Rows.Count > 0) {
                foreach (DataRow drow in ldtPlanes.Rows) {
                    llPlanesAnal.Add(drow["codigo"].ToString());
                }
            }

            return llPlanesAnal;
        }


        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here; child controls are released by
            // base.Dispose.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaContabilidadAnalitica));
            this.ewToolTip = new brinoria.objetos.ewToolTip();
            this.ewpanelContabilidadGeneral = new brinoria.objetos.ewpanel();
            this.ewPanelAmortizaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAmortizacion = new brinoria.objetos.ewpanel();
            this.chPlanesInventario = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloContaOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.chCuentasSecundarias = new brinoria.objetos.ewcheckbox();
            this.ewPanelConfiguracion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelConfiguracio = new brinoria.objetos.ewpanel();
            this.chAnaliticaCuenta = new brinoria.objetos.ewcheckbox();
            this.txtPlanAnalitico2 = new brinoria.txtbox.UserControls.txtPlanAnalitico();
            this.txtPlanAnalitico1 = new brinoria.txtbox.UserControls.txtPlanAnalitico();
            this.ewPlan2 = new brinoria.objetos.ewlabel();
            this.ewPlan1 = new brinoria.objetos.ewlabel();
            this.cmbImputar = new brinoria.objetos.ewcombobox();
            this.ewImputar = new brinoria.objetos.ewlabel();
            this.chSoloDefinidos = new brinoria.objetos.ewcheckbox();
            this.chUnicoNivel = new brinoria.objetos.ewcheckbox();
            this.chAsignacionCtasContables = new brinoria.objetos.ewcheckbox();
            this.ewPanelAsignacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsignacio = new brinoria.objetos.ewpanel();
            this.chAsignacionPorcen = new brinoria.objetos.ewcheckbox();
            this.chAsignacionManual = new brinoria.objetos.ewcheckbox();
            this.chRepartoAuto = new brinoria.objetos.ewcheckbox();
            this.ewPanelFacturacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFacturacio = new brinoria.objetos.ewpanel();
            this.chAnaliticaAlmacen = new brinoria.objetos.ewcheckbox();
            this.ewpanelContabilidadGeneral.SuspendLayout();
            this.ewPanelAmortizaciones.SuspendLayout();
            this.ewpanelAmortizacion.SuspendLayout();
            this.ewPanelTituloContaOpciones.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.ewPanelConfiguracion.SuspendLayout();
            this.ewpanelConfiguracio.SuspendLayout();
            this.ewPanelAsignacion.SuspendLayout();
            this.ewpanelAsignacio.SuspendLayout();
            this.ewPanelFacturacion.SuspendLayout();
            this.ewpanelFacturacio.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelContabilidadGeneral
            // 
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewPanelAmortizaciones);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewpanelAmortizacion);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewPanelTituloContaOpciones);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewpanelOpciones);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewPanelConfiguracion);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewpanelConfiguracio);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewPanelAsignacion);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewpanelAsignacio);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewPanelFacturacion);
            this.ewpanelContabilidadGeneral.Controls.Add(this.ewpanelFacturacio);
            this.ewpanelContabilidadGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContabilidadGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContabilidadGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContabilidadGeneral.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewpanelContabilidadGeneral.Name = "ewpanelContabilidadGeneral";
            this.ewpanelContabilidadGeneral.Size = new System.Drawing.Size(965, 445);
            this.ewpanelContabilidadGeneral.TabIndex = 0;
            // 
            // ewPanelAmortizaciones
            // 
            this.ewPanelAmortizaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAmortizaciones._Panel.Name = "_Panel";
            this.ewPanelAmortizaciones._Panel.Size = new System.Drawing.Size(200, 43);
            this.ewPanelAmortizaciones._Panel.TabIndex = 1;
            this.ewPanelAmortizaciones._Titulo = "Amortizaciones";
            this.ewPanelAmortizaciones.AllowDrop = true;
            this.ewPanelAmortizaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelAmortizaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAmortizaciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAmortizaciones.Location = new System.Drawing.Point(418, 357);
            this.ewPanelAmortizaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAmortizaciones.Name = "ewPanelAmortizaciones";
            this.ewPanelAmortizaciones.Size = new System.Drawing.Size(456, 23);
            this.ewPanelAmortizaciones.TabIndex = 46;
            // 
            // ewpanelAmortizacion
            // 
            this.ewpanelAmortizacion.Controls.Add(this.chPlanesInventario);
            this.ewpanelAmortizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAmortizacion.Location = new System.Drawing.Point(418, 384);
            this.ewpanelAmortizacion.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.ewpanelAmortizacion.Name = "ewpanelAmortizacion";
            this.ewpanelAmortizacion.Size = new System.Drawing.Size(385, 41);
            this.ewpanelAmortizacion.TabIndex = 47;
            // 
            // chPlanesInventario
            // 
            this.chPlanesInventario._DescripcionError = "";
            this.chPlanesInventario._DescripcionOpcional = null;
            this.chPlanesInventario._EditMode = false;
            this.chPlanesInventario._EsOpcionalConfigUser = false;
            this.chPlanesInventario._GuardarEnSettings = false;
            this.chPlanesInventario._OpcionConfiguracion = "";
            this.chPlanesInventario._PermitirConfigUser = true;
            this.chPlanesInventario._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chPlanesInventario._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chPlanesInventario._UsuarioPermiteConfigUser = false;
            this.chPlanesInventario.AutoSize = true;
            this.chPlanesInventario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chPlanesInventario.Location = new System.Drawing.Point(14, 6);
            this.chPlanesInventario.Name = "chPlanesInventario";
            this.chPlanesInventario.Size = new System.Drawing.Size(318, 21);
            this.chPlanesInventario.TabIndex = 85;
            this.chPlanesInventario.Text = "Aplicar planes analíticos a la partida de inventario";
            this.chPlanesInventario.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloContaOpciones
            // 
            this.ewPanelTituloContaOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContaOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloContaOpciones._Panel.Size = new System.Drawing.Size(200, 46);
            this.ewPanelTituloContaOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloContaOpciones._Titulo = "Opciones";
            this.ewPanelTituloContaOpciones.AllowDrop = true;
            this.ewPanelTituloContaOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContaOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContaOpciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContaOpciones.Location = new System.Drawing.Point(16, 0);
            this.ewPanelTituloContaOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloContaOpciones.Name = "ewPanelTituloContaOpciones";
            this.ewPanelTituloContaOpciones.Size = new System.Drawing.Size(940, 27);
            this.ewPanelTituloContaOpciones.TabIndex = 38;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.btInfo);
            this.ewpanelOpciones.Controls.Add(this.chCuentasSecundarias);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(16, 25);
            this.ewpanelOpciones.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(946, 39);
            this.ewpanelOpciones.TabIndex = 39;
            // 
            // btInfo
            // 
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(218, 8);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(25, 25);
            this.btInfo.TabIndex = 79;
            // 
            // chCuentasSecundarias
            // 
            this.chCuentasSecundarias._DescripcionError = "";
            this.chCuentasSecundarias._DescripcionOpcional = null;
            this.chCuentasSecundarias._EditMode = false;
            this.chCuentasSecundarias._EsOpcionalConfigUser = false;
            this.chCuentasSecundarias._GuardarEnSettings = false;
            this.chCuentasSecundarias._OpcionConfiguracion = "";
            this.chCuentasSecundarias._PermitirConfigUser = true;
            this.chCuentasSecundarias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chCuentasSecundarias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chCuentasSecundarias._UsuarioPermiteConfigUser = false;
            this.chCuentasSecundarias.AutoSize = true;
            this.chCuentasSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chCuentasSecundarias.Location = new System.Drawing.Point(11, 10);
            this.chCuentasSecundarias.Name = "chCuentasSecundarias";
            this.chCuentasSecundarias.Size = new System.Drawing.Size(200, 21);
            this.chCuentasSecundarias.TabIndex = 6;
            this.chCuentasSecundarias.Text = "Trabajar con planes analíticos";
            this.chCuentasSecundarias.UseVisualStyleBackColor = true;
            // 
            // ewPanelConfiguracion
            // 
            this.ewPanelConfiguracion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelConfiguracion._Panel.Name = "_Panel";
            this.ewPanelConfiguracion._Panel.Size = new System.Drawing.Size(200, 46);
            this.ewPanelConfiguracion._Panel.TabIndex = 1;
            this.ewPanelConfiguracion._Titulo = "Configuración";
            this.ewPanelConfiguracion.AllowDrop = true;
            this.ewPanelConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelConfiguracion.Location = new System.Drawing.Point(16, 69);
            this.ewPanelConfiguracion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelConfiguracion.Name = "ewPanelConfiguracion";
            this.ewPanelConfiguracion.Size = new System.Drawing.Size(940, 27);
            this.ewPanelConfiguracion.TabIndex = 40;
            // 
            // ewpanelConfiguracio
            // 
            this.ewpanelConfiguracio.Controls.Add(this.chAnaliticaCuenta);
            this.ewpanelConfiguracio.Controls.Add(this.txtPlanAnalitico2);
            this.ewpanelConfiguracio.Controls.Add(this.txtPlanAnalitico1);
            this.ewpanelConfiguracio.Controls.Add(this.ewPlan2);
            this.ewpanelConfiguracio.Controls.Add(this.ewPlan1);
            this.ewpanelConfiguracio.Controls.Add(this.cmbImputar);
            this.ewpanelConfiguracio.Controls.Add(this.ewImputar);
            this.ewpanelConfiguracio.Controls.Add(this.chSoloDefinidos);
            this.ewpanelConfiguracio.Controls.Add(this.chUnicoNivel);
            this.ewpanelConfiguracio.Controls.Add(this.chAsignacionCtasContables);
            this.ewpanelConfiguracio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelConfiguracio.Location = new System.Drawing.Point(16, 94);
            this.ewpanelConfiguracio.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.ewpanelConfiguracio.Name = "ewpanelConfiguracio";
            this.ewpanelConfiguracio.Size = new System.Drawing.Size(946, 128);
            this.ewpanelConfiguracio.TabIndex = 41;
            // 
            // chAnaliticaCuenta
            // 
            this.chAnaliticaCuenta._DescripcionError = "";
            this.chAnaliticaCuenta._DescripcionOpcional = null;
            this.chAnaliticaCuenta._EditMode = false;
            this.chAnaliticaCuenta._EsOpcionalConfigUser = false;
            this.chAnaliticaCuenta._GuardarEnSettings = false;
            this.chAnaliticaCuenta._OpcionConfiguracion = "";
            this.chAnaliticaCuenta._PermitirConfigUser = true;
            this.chAnaliticaCuenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAnaliticaCuenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAnaliticaCuenta._UsuarioPermiteConfigUser = false;
            this.chAnaliticaCuenta.AutoSize = true;
            this.chAnaliticaCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAnaliticaCuenta.Location = new System.Drawing.Point(13, 99);
            this.chAnaliticaCuenta.Name = "chAnaliticaCuenta";
            this.chAnaliticaCuenta.Size = new System.Drawing.Size(429, 21);
            this.chAnaliticaCuenta.TabIndex = 97;
            this.chAnaliticaCuenta.Text = "Añadir analítica de cuenta al modificar código analítico manualmente";
            this.chAnaliticaCuenta.UseVisualStyleBackColor = true;
            // 
            // txtPlanAnalitico2
            // 
            this.txtPlanAnalitico2._Alto_Despleg_Combo = 106;
            this.txtPlanAnalitico2._Ancho_Despleg_Combo = 197;
            this.txtPlanAnalitico2._AnchoCombo = 0;
            this.txtPlanAnalitico2._Autoload_Mante_FirstValue = false;
            this.txtPlanAnalitico2._CaracterAncho = ' ';
            this.txtPlanAnalitico2._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlanAnalitico2._CrearManteSiCodigoNoExiste = true;
            this.txtPlanAnalitico2._DescripcionError = "";
            this.txtPlanAnalitico2._DescripcionOpcional = null;
            this.txtPlanAnalitico2._EditMode = false;
            this.txtPlanAnalitico2._EsOpcionalConfigUser = false;
            this.txtPlanAnalitico2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlanAnalitico2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlanAnalitico2._ListaTodosCodigos")));
            this.txtPlanAnalitico2._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlanAnalitico2._Mostrar_Mensaje = true;
            this.txtPlanAnalitico2._PermitirConfigUser = true;
            this.txtPlanAnalitico2._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlanAnalitico2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlanAnalitico2._UsuarioPermiteConfigUser = false;
            this.txtPlanAnalitico2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlanAnalitico2.Location = new System.Drawing.Point(609, 70);
            this.txtPlanAnalitico2.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlanAnalitico2.Name = "txtPlanAnalitico2";
            this.txtPlanAnalitico2.Size = new System.Drawing.Size(330, 25);
            this.txtPlanAnalitico2.TabIndex = 96;
            // 
            // txtPlanAnalitico1
            // 
            this.txtPlanAnalitico1._Alto_Despleg_Combo = 106;
            this.txtPlanAnalitico1._Ancho_Despleg_Combo = 197;
            this.txtPlanAnalitico1._AnchoCombo = 0;
            this.txtPlanAnalitico1._Autoload_Mante_FirstValue = false;
            this.txtPlanAnalitico1._CaracterAncho = ' ';
            this.txtPlanAnalitico1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlanAnalitico1._CrearManteSiCodigoNoExiste = true;
            this.txtPlanAnalitico1._DescripcionError = "";
            this.txtPlanAnalitico1._DescripcionOpcional = null;
            this.txtPlanAnalitico1._EditMode = false;
            this.txtPlanAnalitico1._EsOpcionalConfigUser = false;
            this.txtPlanAnalitico1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlanAnalitico1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlanAnalitico1._ListaTodosCodigos")));
            this.txtPlanAnalitico1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlanAnalitico1._Mostrar_Mensaje = true;
            this.txtPlanAnalitico1._PermitirConfigUser = true;
            this.txtPlanAnalitico1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlanAnalitico1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlanAnalitico1._UsuarioPermiteConfigUser = false;
            this.txtPlanAnalitico1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlanAnalitico1.Location = new System.Drawing.Point(609, 41);
            this.txtPlanAnalitico1.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlanAnalitico1.Name = "txtPlanAnalitico1";
            this.txtPlanAnalitico1.Size = new System.Drawing.Size(330, 25);
            this.txtPlanAnalitico1.TabIndex = 95;
            // 
            // ewPlan2
            // 
            this.ewPlan2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewPlan2.AutoSize = true;
            this.ewPlan2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPlan2.Location = new System.Drawing.Point(474, 73);
            this.ewPlan2.Name = "ewPlan2";
            this.ewPlan2.Size = new System.Drawing.Size(98, 17);
            this.ewPlan2.TabIndex = 94;
            this.ewPlan2.Text = "Plan analítico 2:";
            // 
            // ewPlan1
            // 
            this.ewPlan1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewPlan1.AutoSize = true;
            this.ewPlan1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPlan1.Location = new System.Drawing.Point(474, 44);
            this.ewPlan1.Name = "ewPlan1";
            this.ewPlan1.Size = new System.Drawing.Size(98, 17);
            this.ewPlan1.TabIndex = 93;
            this.ewPlan1.Text = "Plan analítico 1:";
            // 
            // cmbImputar
            // 
            this.cmbImputar._DescripcionError = "";
            this.cmbImputar._DescripcionOpcional = null;
            this.cmbImputar._EditMode = false;
            this.cmbImputar._ErrorValidation = false;
            this.cmbImputar._EsOpcionalConfigUser = false;
            this.cmbImputar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbImputar._PermitirConfigUser = true;
            this.cmbImputar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbImputar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbImputar._UsuarioPermiteConfigUser = false;
            this.cmbImputar.BackColor = System.Drawing.SystemColors.Window;
            this.cmbImputar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImputar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbImputar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbImputar.FormattingEnabled = true;
            this.cmbImputar.Location = new System.Drawing.Point(609, 10);
            this.cmbImputar.Name = "cmbImputar";
            this.cmbImputar.Size = new System.Drawing.Size(237, 24);
            this.cmbImputar.TabIndex = 92;
            // 
            // ewImputar
            // 
            this.ewImputar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewImputar.AutoSize = true;
            this.ewImputar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImputar.Location = new System.Drawing.Point(474, 12);
            this.ewImputar.Name = "ewImputar";
            this.ewImputar.Size = new System.Drawing.Size(132, 17);
            this.ewImputar.TabIndex = 91;
            this.ewImputar.Text = "Imputar analítica por:";
            // 
            // chSoloDefinidos
            // 
            this.chSoloDefinidos._DescripcionError = "";
            this.chSoloDefinidos._DescripcionOpcional = null;
            this.chSoloDefinidos._EditMode = false;
            this.chSoloDefinidos._EsOpcionalConfigUser = false;
            this.chSoloDefinidos._GuardarEnSettings = false;
            this.chSoloDefinidos._OpcionConfiguracion = "";
            this.chSoloDefinidos._PermitirConfigUser = true;
            this.chSoloDefinidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chSoloDefinidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chSoloDefinidos._UsuarioPermiteConfigUser = false;
            this.chSoloDefinidos.AutoSize = true;
            this.chSoloDefinidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chSoloDefinidos.Location = new System.Drawing.Point(13, 41);
            this.chSoloDefinidos.Name = "chSoloDefinidos";
            this.chSoloDefinidos.Size = new System.Drawing.Size(361, 21);
            this.chSoloDefinidos.TabIndex = 79;
            this.chSoloDefinidos.Text = "Trabajar sólo con niveles definidos en cada plan analítico";
            this.chSoloDefinidos.UseVisualStyleBackColor = true;
            // 
            // chUnicoNivel
            // 
            this.chUnicoNivel._DescripcionError = "";
            this.chUnicoNivel._DescripcionOpcional = null;
            this.chUnicoNivel._EditMode = false;
            this.chUnicoNivel._EsOpcionalConfigUser = false;
            this.chUnicoNivel._GuardarEnSettings = false;
            this.chUnicoNivel._OpcionConfiguracion = "";
            this.chUnicoNivel._PermitirConfigUser = true;
            this.chUnicoNivel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chUnicoNivel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chUnicoNivel._UsuarioPermiteConfigUser = false;
            this.chUnicoNivel.AutoSize = true;
            this.chUnicoNivel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chUnicoNivel.Location = new System.Drawing.Point(13, 13);
            this.chUnicoNivel.Name = "chUnicoNivel";
            this.chUnicoNivel.Size = new System.Drawing.Size(235, 21);
            this.chUnicoNivel.TabIndex = 78;
            this.chUnicoNivel.Text = "Trabajar con un único nivel analítico";
            this.chUnicoNivel.UseVisualStyleBackColor = true;
            // 
            // chAsignacionCtasContables
            // 
            this.chAsignacionCtasContables._DescripcionError = "";
            this.chAsignacionCtasContables._DescripcionOpcional = null;
            this.chAsignacionCtasContables._EditMode = false;
            this.chAsignacionCtasContables._EsOpcionalConfigUser = false;
            this.chAsignacionCtasContables._GuardarEnSettings = false;
            this.chAsignacionCtasContables._OpcionConfiguracion = "";
            this.chAsignacionCtasContables._PermitirConfigUser = true;
            this.chAsignacionCtasContables._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAsignacionCtasContables._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAsignacionCtasContables._UsuarioPermiteConfigUser = false;
            this.chAsignacionCtasContables.AutoSize = true;
            this.chAsignacionCtasContables.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAsignacionCtasContables.Location = new System.Drawing.Point(13, 70);
            this.chAsignacionCtasContables.Name = "chAsignacionCtasContables";
            this.chAsignacionCtasContables.Size = new System.Drawing.Size(372, 21);
            this.chAsignacionCtasContables.TabIndex = 77;
            this.chAsignacionCtasContables.Text = "Permitir asignación analítica en todas las cuentas contables";
            this.chAsignacionCtasContables.UseVisualStyleBackColor = true;
            // 
            // ewPanelAsignacion
            // 
            this.ewPanelAsignacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAsignacion._Panel.Name = "_Panel";
            this.ewPanelAsignacion._Panel.Size = new System.Drawing.Size(200, 43);
            this.ewPanelAsignacion._Panel.TabIndex = 1;
            this.ewPanelAsignacion._Titulo = "Asignación";
            this.ewPanelAsignacion.AllowDrop = true;
            this.ewPanelAsignacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelAsignacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAsignacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAsignacion.Location = new System.Drawing.Point(16, 223);
            this.ewPanelAsignacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsignacion.Name = "ewPanelAsignacion";
            this.ewPanelAsignacion.Size = new System.Drawing.Size(940, 27);
            this.ewPanelAsignacion.TabIndex = 42;
            // 
            // ewpanelAsignacio
            // 
            this.ewpanelAsignacio.Controls.Add(this.chAsignacionPorcen);
            this.ewpanelAsignacio.Controls.Add(this.chAsignacionManual);
            this.ewpanelAsignacio.Controls.Add(this.chRepartoAuto);
            this.ewpanelAsignacio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAsignacio.Location = new System.Drawing.Point(16, 249);
            this.ewpanelAsignacio.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.ewpanelAsignacio.Name = "ewpanelAsignacio";
            this.ewpanelAsignacio.Size = new System.Drawing.Size(946, 104);
            this.ewpanelAsignacio.TabIndex = 43;
            // 
            // chAsignacionPorcen
            // 
            this.chAsignacionPorcen._DescripcionError = "";
            this.chAsignacionPorcen._DescripcionOpcional = null;
            this.chAsignacionPorcen._EditMode = false;
            this.chAsignacionPorcen._EsOpcionalConfigUser = false;
            this.chAsignacionPorcen._GuardarEnSettings = false;
            this.chAsignacionPorcen._OpcionConfiguracion = "";
            this.chAsignacionPorcen._PermitirConfigUser = true;
            this.chAsignacionPorcen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAsignacionPorcen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAsignacionPorcen._UsuarioPermiteConfigUser = false;
            this.chAsignacionPorcen.AutoSize = true;
            this.chAsignacionPorcen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAsignacionPorcen.Location = new System.Drawing.Point(10, 44);
            this.chAsignacionPorcen.Name = "chAsignacionPorcen";
            this.chAsignacionPorcen.Size = new System.Drawing.Size(209, 21);
            this.chAsignacionPorcen.TabIndex = 6;
            this.chAsignacionPorcen.Text = "Reparto automático porcentual";
            this.chAsignacionPorcen.UseVisualStyleBackColor = true;
            // 
            // chAsignacionManual
            // 
            this.chAsignacionManual._DescripcionError = "";
            this.chAsignacionManual._DescripcionOpcional = null;
            this.chAsignacionManual._EditMode = false;
            this.chAsignacionManual._EsOpcionalConfigUser = false;
            this.chAsignacionManual._GuardarEnSettings = false;
            this.chAsignacionManual._OpcionConfiguracion = "";
            this.chAsignacionManual._PermitirConfigUser = true;
            this.chAsignacionManual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAsignacionManual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAsignacionManual._UsuarioPermiteConfigUser = false;
            this.chAsignacionManual.AutoSize = true;
            this.chAsignacionManual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAsignacionManual.Location = new System.Drawing.Point(10, 71);
            this.chAsignacionManual.Name = "chAsignacionManual";
            this.chAsignacionManual.Size = new System.Drawing.Size(295, 21);
            this.chAsignacionManual.TabIndex = 5;
            this.chAsignacionManual.Text = "Introducción manual de la asignación analítica";
            this.chAsignacionManual.UseVisualStyleBackColor = true;
            // 
            // chRepartoAuto
            // 
            this.chRepartoAuto._DescripcionError = "";
            this.chRepartoAuto._DescripcionOpcional = null;
            this.chRepartoAuto._EditMode = false;
            this.chRepartoAuto._EsOpcionalConfigUser = false;
            this.chRepartoAuto._GuardarEnSettings = false;
            this.chRepartoAuto._OpcionConfiguracion = "";
            this.chRepartoAuto._PermitirConfigUser = true;
            this.chRepartoAuto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chRepartoAuto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chRepartoAuto._UsuarioPermiteConfigUser = false;
            this.chRepartoAuto.AutoSize = true;
            this.chRepartoAuto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chRepartoAuto.Location = new System.Drawing.Point(10, 17);
            this.chRepartoAuto.Name = "chRepartoAuto";
            this.chRepartoAuto.Size = new System.Drawing.Size(177, 21);
            this.chRepartoAuto.TabIndex = 4;
            this.chRepartoAuto.Text = "Reparto automático lineal";
            this.chRepartoAuto.UseVisualStyleBackColor = true;
            // 
            // ewPanelFacturacion
            // 
            this.ewPanelFacturacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFacturacion._Panel.Name = "_Panel";
            this.ewPanelFacturacion._Panel.Size = new System.Drawing.Size(200, 46);
            this.ewPanelFacturacion._Panel.TabIndex = 1;
            this.ewPanelFacturacion._Titulo = "Facturación";
            this.ewPanelFacturacion.AllowDrop = true;
            this.ewPanelFacturacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelFacturacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelFacturacion.Location = new System.Drawing.Point(16, 357);
            this.ewPanelFacturacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFacturacion.Name = "ewPanelFacturacion";
            this.ewPanelFacturacion.Size = new System.Drawing.Size(441, 27);
            this.ewPanelFacturacion.TabIndex = 44;
            // 
            // ewpanelFacturacio
            // 
            this.ewpanelFacturacio.Controls.Add(this.chAnaliticaAlmacen);
            this.ewpanelFacturacio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFacturacio.Location = new System.Drawing.Point(16, 384);
            this.ewpanelFacturacio.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.ewpanelFacturacio.Name = "ewpanelFacturacio";
            this.ewpanelFacturacio.Size = new System.Drawing.Size(385, 41);
            this.ewpanelFacturacio.TabIndex = 45;
            // 
            // chAnaliticaAlmacen
            // 
            this.chAnaliticaAlmacen._DescripcionError = "";
            this.chAnaliticaAlmacen._DescripcionOpcional = null;
            this.chAnaliticaAlmacen._EditMode = false;
            this.chAnaliticaAlmacen._EsOpcionalConfigUser = false;
            this.chAnaliticaAlmacen._GuardarEnSettings = false;
            this.chAnaliticaAlmacen._OpcionConfiguracion = "";
            this.chAnaliticaAlmacen._PermitirConfigUser = true;
            this.chAnaliticaAlmacen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAnaliticaAlmacen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAnaliticaAlmacen._UsuarioPermiteConfigUser = false;
            this.chAnaliticaAlmacen.AutoSize = true;
            this.chAnaliticaAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAnaliticaAlmacen.Location = new System.Drawing.Point(11, 10);
            this.chAnaliticaAlmacen.Name = "chAnaliticaAlmacen";
            this.chAnaliticaAlmacen.Size = new System.Drawing.Size(238, 21);
            this.chAnaliticaAlmacen.TabIndex = 84;
            this.chAnaliticaAlmacen.Text = "Analítica por almacén en facturación";
            this.chAnaliticaAlmacen.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaContabilidadAnalitica
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContabilidadGeneral);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.MinimumSize = new System.Drawing.Size(758, 445);
            this.Name = "EmpresaPaginaContabilidadAnalitica";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(971, 451);
            this.ewpanelContabilidadGeneral.ResumeLayout(false);
            this.ewPanelAmortizaciones.ResumeLayout(false);
            this.ewpanelAmortizacion.ResumeLayout(false);
            this.ewpanelAmortizacion.PerformLayout();
            this.ewPanelTituloContaOpciones.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ewPanelConfiguracion.ResumeLayout(false);
            this.ewpanelConfiguracio.ResumeLayout(false);
            this.ewpanelConfiguracio.PerformLayout();
            this.ewPanelAsignacion.ResumeLayout(false);
            this.ewpanelAsignacio.ResumeLayout(false);
            this.ewpanelAsignacio.PerformLayout();
            this.ewPanelFacturacion.ResumeLayout(false);
            this.ewpanelFacturacio.ResumeLayout(false);
            this.ewpanelFacturacio.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
