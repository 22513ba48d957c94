/*
 * Shows an IVA/IRPF tab for an account record (`Cuenta`) taken from `_ewMante`. The tab is removed
 * at construction and added back by `_Binding` only when the account is of an IVA, recargo or
 * retención kind. For those accounts a combo is filled from a fixed in-code list chosen by that
 * kind and bound to `_TipoIVA` or `_ClaveIRPF`, and a checkbox is bound to `_Recargo`. The two
 * change handlers keep recargo and a real IVA type from both being set on an IVA account.
 * `_BloquearControles` re-enables the inputs only while the account has no value stored.
 */
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    /// <summary>
    /// Control de usuario para mostrar lo iva/irpf de las cuentas
    /// </summary>
    public partial class imexasiCUENTAS : UserControl, ITabMante
    {
        #region Controles Add-On
        /// <summary>
        /// Pestañas
        /// </summary>
        private ewtabcontrol ewTabGeneral;

        /// <summary>
        /// Pestaña tabulador IVA/IRPF
        /// </summary>
        private TabPage ewTabGeneralIvaIrpf;

        /// <summary>
        /// Panel tabla (padre de los paneles grandes para posicionar correctamente)
        /// </summary>
        private ewtablelayoutpanel ewtablelayoutpanel3;

        /// <summary>
        /// Panel
        /// </summary>
        private ewpanel ewpanel4;

        /// <summary>
        /// Panel
        /// </summary>
        private ewFlowLayoutPanel ewFlowLayoutPanel8;

        /// <summary>
        /// Controles
        /// </summary>
        private ewlabel ewlTipoIva;

        /// <summary>
        /// Controles
        /// </summary>
        private ewcombobox ewcTipoIva;

        /// <summary>
        /// Controles
        /// </summary>
        private ewcheckbox ewcbRecargo;

        /// <summary>
        /// Controles
        /// </summary>
        private ewradiobuttonGroup ewradiobuttonGroup1;

        /// <summary>
        /// Controles
        /// </summary>
        private ewradiobutton ewRadNacional;

        /// <summary>
        /// Controles
        /// </summary>
        private ewradiobutton ewRadNoNacional;

        /// <summary>
        /// Controles
        /// </summary>
        private ewlabel ewlabelNacional;
        #endregion

        #region Controles predefinidos
        /// <summary>
        /// Panel de título IVA/IRPF para el diseño
        /// </summary>
        private ewPanelTitulo ewPanelTituloIVAIRPF;
        #endregion

        #region Interfaz IEW ITabMante
        /// <summary>
        /// Variable <see cref="_ExtensionMante" />
        /// </summary>
        public _ExtensionMante extensionMante;

        /// <summary>
        /// Mantenimiento asociado al control de usuario
        /// </summary>
        public ewMante _ewMante { get; set; }
        #endregion

        #region Variables Globales.
        /// <summary>
        /// Código actual.
        /// </summary>
        private string _cCodigo;

        /// <summary>
        /// Nombre del impuesto (IVA) configurado.
        /// </summary>
        private string _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor base del control de usuario
        /// </summary>
        public imexasiCUENTAS()
        {
            // `InitializeComponent` puts the IVA/IRPF page into the tab control, so it is taken
            // out here; `_BindingComboTipoIva` adds it back only when the bound account needs it.
            InitializeComponent();
            if (ewTabGeneral.TabPages.Contains(ewTabGeneralIvaIrpf))
                ewTabGeneral.TabPages.Remove(ewTabGeneralIvaIrpf);
        }

        /// <summary>
        /// Constructor base del control de usuario
        /// </summary>
        /// <param name="_extensionMante">Extensión del formulario donde está implementado el control de usuario</param>
        public imexasiCUENTAS(_ExtensionMante _extensionMante)
        {
            InitializeComponent();
            // Keeps the hosting form's extension; the rest of the control does not use it and
            // still works through `_ewMante`.
            extensionMante = _extensionMante;
            // Same removal as the parameterless constructor, so both start with the tab hidden.
            if (ewTabGeneral.TabPages.Contains(ewTabGeneralIvaIrpf))
                ewTabGeneral.TabPages.Remove(ewTabGeneralIvaIrpf);
        }
        #endregion

        #region Funciones.
        /// <summary>
        /// Opciones de binding para propiedad _Binding de la interfaz o el control de usuario.
        /// </summary>
        public void _Binding()
        {
            // Binds first, which may add the tab, and then `_ActivaPestana` moves the form's
            // selection to the add-on page for a newly loaded account.
            _BindingComboTipoIva();
            _ActivaPestana();
        }

        #region BindingCombos
        /// <summary>
        /// Binding Combo Tipo IVA 
        /// </summary>
        private void _BindingComboTipoIva()
        {
            // True only while the record is being edited, see `_GetEnabled`; it sets the starting
            // enabled state of the combo and checkbox.
            var tlEnabled = _GetEnabled();
            bool tlEsIva = true;

            // The explicit cast throws if `_ewMante` holds a non-`Cuenta` object; a null passes
            // the cast and the method simply returns.
            var mante = (Cuenta)_ewMante;
            if (mante == null) return;

            // Stays empty when the account has no code, so `Rows.Count` is 0 and the combo remains
            // hidden.
            DataTable ltTipoIva = new DataTable();
            if (!string.IsNullOrWhiteSpace(mante._Codigo))
            {
                // The four checks are independent `if`s with no `else`, so the last match wins.
                // For example, an account that is both IVA soportado and retención soportada gets
                // the retención list, and `tlEsIva` ends up false.
                if (mante._EsIvaSoportado())
                {
                    ltTipoIva = _GetComboIvaSoportado();
                    tlEsIva = true;
                }
                if (mante._EsIvaRepercutido())
                {
                    ltTipoIva = _GetComboIvaRepercutido();
                    tlEsIva = true;
                }
                if (mante._EsRetencionSoportada())
                {
                    ltTipoIva = _GetComboRetencionSoportada();
                    tlEsIva = false;
                }
                if (mante._EsRetencionRepercutida())
                {
                    ltTipoIva = _GetComboRetencionRepercutida();
                    tlEsIva = false;
                }
            }
            // Everything is hidden first so controls shown for a previous account do not carry
            // over; the steps below show only what this account needs.
            ewlTipoIva.Visible = false;
            ewcTipoIva.Visible = false;
            ewcbRecargo.Visible = false;
            // Enabled is set even while the checkbox is hidden, so it is already correct when it
            // is shown below.
            ewcbRecargo.Enabled = tlEnabled;
            if (mante._EsRecargoSoportada() || mante._EsRecargoRepercutido())
            {
                ewcbRecargo.Visible = true;

                // On repeated calls the `Checked` binding already exists; adding it again would
                // make WinForms throw for binding one property twice. In that case the existing
                // binding re-reads `_Recargo` from the current record instead.
                if (ewcbRecargo.DataBindings["Checked"] != null)
                    ewcbRecargo.DataBindings[0].ReadValue();
                else
                    ewcbRecargo.DataBindings.Add("Checked", mante, "_Recargo", true);
            }

            // Each combo list contains at least its blank first row, so any matching account kind
            // shows the combo.
            if (ltTipoIva.Rows.Count > 0)
            {
                ewlTipoIva.Visible = true;
                ewcTipoIva.Visible = true;
                ewcTipoIva.DataSource = ltTipoIva;
                ewcTipoIva.ValueMember = "key";
                ewcTipoIva.DisplayMember = "value";
                // Old bindings are cleared because the bound member switches between `_TipoIVA`
                // and `_ClaveIRPF` from one account to another.
                ewcTipoIva.DataBindings.Clear();
                // The key column is string for the IVA lists and int for the retención lists,
                // matching the member chosen here.
                ewcTipoIva.DataBindings.Add("SelectedValue", _ewMante, tlEsIva ? "_TipoIVA" : "_ClaveIRPF", true);
                ewcTipoIva.Enabled = tlEnabled;
            }
            // A recargo-only account also shows the tab, with only the checkbox visible. `tlEsIva`
            // is still true for it, so the label and title use the IVA wording.
            if (mante._EsIvaRepercutido() || mante._EsIvaSoportado() || mante._EsRecargoRepercutido() || mante._EsRecargoSoportada() || mante._EsRetencionRepercutida() || mante._EsRetencionSoportada())
            {
                ewlTipoIva.Text = tlEsIva ? "Tipo " + _cIva + ":" : "Clave de IRPF:";
                // With a configured tax name "iva", the page caption becomes "IVA/IRPF"; the panel
                // title uses the name as configured, or "IRPF" for retención accounts.
                ewTabGeneralIvaIrpf.Text = string.Format("{0}/IRPF", _cIva.ToUpper());
                ewPanelTituloIVAIRPF._Titulo = tlEsIva ? $"{_cIva}" : "IRPF";

                // The guard keeps the page from being added twice across repeated bindings.
                if (!ewTabGeneral.TabPages.Contains(ewTabGeneralIvaIrpf))
                    ewTabGeneral.TabPages.Add(ewTabGeneralIvaIrpf);
            }
            else
            {
                // While a record is being edited the tab is left in place even if the account no
                // longer matches; it is removed only in the other states.
                if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    if (ewTabGeneral.TabPages.Contains(ewTabGeneralIvaIrpf))
                    {
                        ewTabGeneral.TabPages.Remove(ewTabGeneralIvaIrpf);

                        // `FindForm` returns null when the control is not on a form, and the cast
                        // passes null through. A form of another type would throw
                        // `InvalidCastException`.
                        var formulario = (FormBase)FindForm();
                        if (formulario != null)
                        {
                            // These locals shadow the field of the same name and refer to the host
                            // form's own tab controls, looked up by name. Both are set back to
                            // their first page so nothing stays on the removed page.
                            var ewTabGeneral = (ewtabcontrol)formulario._FindControl("ewTabGeneral");
                            var ewtcPaginas = (ewtabcontrol)formulario._FindControl("ewtcPaginas");
                            // Seleccionar primero en página principal
                            if (ewtcPaginas != null && ewtcPaginas.TabPages.Count > 0)
                                ewtcPaginas.SelectTab(0);
                            // Seleccionar el primero en pestañas
                            if (ewTabGeneral != null && ewTabGeneral.TabPages.Count > 0)
                                ewTabGeneral.SelectTab(0);
                        }
                    }
                }
            }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Se ejecuta al cambiar el estado marca recargo
        /// </summary>
        private void EwcbRecargo_CheckedChanged(object sender, EventArgs e)
        {
            // Checking recargo clears the IVA type on the record and in the combo. For IVA lists
            // the empty value selects the blank row at index 0, so
            // `EwcTipoIva_SelectedIndexChanged` leaves recargo alone. Unchecking changes nothing.
            var mante = (Cuenta)_ewMante;
            if (ewcbRecargo.Checked)
            {
                // Recargo de equivalencia y no aplica iva
                mante._TipoIVA = "";
                if (ewcTipoIva.Visible)
                    ewcTipoIva.SelectedValue = "";
            }
        }

        /// <summary>
        /// Se ejecuta al cambiar el estado del iva
        /// </summary>
        private void EwcTipoIva_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the blank row, so only a real choice counts. Choosing, say, "G" on an IVA
            // repercutido account clears recargo. Setting `Checked` to false raises
            // `CheckedChanged`, but that handler acts only when checked, so the two handlers do
            // not loop.
            var mante = (Cuenta)_ewMante;
            if (ewcTipoIva.SelectedIndex > 0)
            {
                // No aplica recargo ya que tiene iva
                if (mante._EsIvaRepercutido() || mante._EsIvaSoportado())
                {
                    mante._Recargo = false;
                    ewcbRecargo.Checked = false;
                }
            }
        }
        #endregion

        #region Combos
        /// <summary>
        /// Obtiene un combo de retención soportada para vincular
        /// </summary>
        private DataTable _GetComboRetencionSoportada()
        {
            // Integer keys; the blank row's key 0 is the value `_BloquearControlesComboTipoIva`
            // reads as no IRPF clave set.
            DataTable dtCombo = new DataTable();
            dtCombo.Columns.Add("key", typeof(int));
            dtCombo.Columns.Add("value", typeof(string), string.Empty);
            dtCombo.Rows.Add(0, "");
            dtCombo.Rows.Add(1, "General");
            dtCombo.Rows.Add(2, "Arrendamientos dinerarios (Mod. 115)");
            dtCombo.Rows.Add(3, "Arrendamientos en especie (Mod. 115)");
            return dtCombo;
        }

        /// <summary>
        /// Obtiene un combo de retención repercutida para vincular
        /// </summary>
        private DataTable _GetComboRetencionRepercutida()
        {
            // Keys 0 to 3 match the soportada list; keys 4 to 11 extend it.
            DataTable dtCombo = new DataTable();
            dtCombo.Columns.Add("key", typeof(int));
            dtCombo.Columns.Add("value", typeof(string), string.Empty);
            dtCombo.Rows.Add(0, "");
            dtCombo.Rows.Add(1, "General");
            dtCombo.Rows.Add(2, "Arrendamientos dinerarios (Mod. 115)");
            dtCombo.Rows.Add(3, "Arrendamientos en especie (Mod. 115)");
            dtCombo.Rows.Add(4, "G.01 Actividades profesionales (dinerarios)");
            dtCombo.Rows.Add(5, "G.01 Actividades profesionales (especie)");
            dtCombo.Rows.Add(6, "G.02 Actividades profesionales (dinerarios)");
            dtCombo.Rows.Add(7, "G.02 Actividades profesionales (especie)");
            dtCombo.Rows.Add(8, "G.03 Actividades profesionales (dinerarios)");
            dtCombo.Rows.Add(9, "G.03 Actividades profesionales (especie)");
            dtCombo.Rows.Add(10, "G.04 Actividades profesionales (dinerarios)");
            dtCombo.Rows.Add(11, "G.04 Actividades profesionales (especie)");
            return dtCombo;
        }

        /// <summary>
        /// Obtiene un combo de IvaRepercutido para vincular
        /// </summary>
        private DataTable _GetComboIvaRepercutido()
        {
            // String keys; the blank row's "" is the same value `EwcbRecargo_CheckedChanged`
            // writes to `_TipoIVA`, so clearing selects that row.
            DataTable dtCombo = new DataTable();
            dtCombo.Columns.Add("key", typeof(string), string.Empty);
            dtCombo.Columns.Add("value", typeof(string), string.Empty);
            dtCombo.Rows.Add("", "");
            dtCombo.Rows.Add("G", "Devengado en Régimen General");
            dtCombo.Rows.Add("N", "Devengado en adquisiciones intracomunitarias de bienes");
            dtCombo.Rows.Add("V", "Devengado en adquisiciones intracomunitarias de servicios");
            dtCombo.Rows.Add("X", "Entregas Intracomunitarias Exentas de bienes");
            dtCombo.Rows.Add("Y", "Entregas Intracomunitarias Exentas de servicios");
            dtCombo.Rows.Add("E", "Devengado en Exportaciones");
            dtCombo.Rows.Add("P", "Devengado por inversión del sujeto pasivo");
            dtCombo.Rows.Add("J", "No Sujeto");
            dtCombo.Rows.Add("M", "Entregas Intraco.  ex tras import ex (importador ident)");
            dtCombo.Rows.Add("H", "Entregas Intraco.  ex tras import ex (representante fiscal)");
            return dtCombo;
        }

        /// <summary>
        /// Obtiene un combo de IvaSoportado para vincular
        /// </summary>
        private DataTable _GetComboIvaSoportado()
        {
            // Some letters such as "P" and "J" also appear in the repercutido list; the two tables
            // are built separately and never mixed in one combo.
            DataTable dtCombo = new DataTable();
            dtCombo.Columns.Add("key", typeof(string), string.Empty);
            dtCombo.Columns.Add("value", typeof(string), string.Empty);
            dtCombo.Rows.Add("", "");
            dtCombo.Rows.Add("O", "Deducible en operaciones interiores");
            dtCombo.Rows.Add("I", "Deducible en importaciones");
            dtCombo.Rows.Add("C", "Deducible en adquisiciones intracomunitarias de bienes");
            dtCombo.Rows.Add("Z", "Deducible en adquisiciones intracomunitarias de servicios");
            dtCombo.Rows.Add("A", "Compensación Reg. Esp. Agricultura, Ganadería y Pesca");
            dtCombo.Rows.Add("R", "Regularización de Inversiones");
            dtCombo.Rows.Add("P", "Deducible por inversión del sujeto pasivo");
            dtCombo.Rows.Add("J", "No Sujeto");
            dtCombo.Rows.Add("B", "Deducibles facturas de Agencias de Viajes");
            dtCombo.Rows.Add("K", "No Deducible");
            return dtCombo;
        }
        #endregion


        /// <summary>
        /// Obtiene si esta en alta modificar consulta o duplicar
        /// </summary>
        private bool _GetEnabled()
        {
            // Only `EditandoRegistro` yields true. `EntrandoNuevo`, every other state and a null
            // maintenance all return false.
            bool tlEnabled = false;
            if (_ewMante == null)
                return tlEnabled;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    tlEnabled = false;
                    break;
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    tlEnabled = true;
                    break;
            }
            return tlEnabled;
        }

        /// <summary>
        /// Activa la página de Iva/Irpf para que se vea siempre por defecto
        /// </summary>
        private void _ActivaPestana()
        {
            var mante = (Cuenta)_ewMante;
            if (mante == null)
                return;
            // `_cCodigo` remembers the last account handled, so rebinding the same account does
            // not move the form's selection again. Binding account A twice selects the tab once,
            // then moving to B selects it again.
            if (!string.IsNullOrWhiteSpace(mante._Codigo) && mante._Codigo != this._cCodigo)
            {
                _cCodigo = mante._Codigo;
                if (mante._EsIvaRepercutido() || mante._EsIvaSoportado() || mante._EsRecargoSoportada() || mante._EsRecargoRepercutido() || mante._EsRetencionRepercutida() || mante._EsRetencionSoportada())
                {
                    var formulario = (FormBase)FindForm();
                    if (formulario != null)
                    {
                        var ewtcPaginas = (TabControl)formulario._FindControl("ewtcPaginas");
                        if (ewtcPaginas != null)
                        {
                            // Selects the `tpModulos` page of the main tabs, then the page named
                            // after this add-on inside `ewtcModulos`.
                            ewtcPaginas.SelectedTab = ewtcPaginas.TabPages["tpModulos"];
                            var ewTabGeneral = (TabControl)formulario._FindControl("ewtcModulos");
                            if (ewTabGeneral != null)
                                ewTabGeneral.SelectedTab = ewTabGeneral.TabPages[IMEXASI._NombreAddOn];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bloqueo los controles fijos
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            // The flag is inverted: read-only true means the inputs are requested disabled, and
            // false means enabled.
            _BloquearControlesComboTipoIva(!tlReadOnly);
        }

        /// <summary>
        /// Bloqueo los campos de comboTipoIva.
        /// </summary>
        /// <param name="tlEnabled"></param>
        private void _BloquearControlesComboTipoIva(bool tlEnabled)
        {
            var mante = (Cuenta)_ewMante;
            if (mante == null) return;

            // These three flags group the six account-kind checks that `_BindingComboTipoIva` also
            // uses.
            bool tlHayIva = mante._EsIvaSoportado() || mante._EsIvaRepercutido();
            bool tlHayRete = mante._EsRetencionRepercutida() || mante._EsRetencionSoportada();
            bool tlHayRecargo = mante._EsRecargoSoportada() || mante._EsRecargoRepercutido();
            bool tlBloqCombo = false;

            // Both inputs start disabled and are re-enabled only when `tlBloqCombo` ends true.
            ewcTipoIva.Enabled = false;
            ewcbRecargo.Enabled = false;

            if (tlHayIva || tlHayRete || tlHayRecargo)
            {
                // The first `if` stands alone; the chain starting below is evaluated after it. An
                // IVA account with both `_TipoIVA` empty and `_Recargo` false yields true; if
                // `_TipoIVA` is "G", or `_Recargo` is true, it yields false. A retención account
                // yields true only for clave 0, and a recargo-only account always yields true.
                if (tlHayIva && !tlHayRecargo)
                    tlBloqCombo = string.IsNullOrWhiteSpace(mante._TipoIVA);
                if (tlHayIva && tlHayRecargo)
                    tlBloqCombo = string.IsNullOrWhiteSpace(mante._TipoIVA) && mante._Recargo == false;
                else if (tlHayRete)
                    tlBloqCombo = mante._ClaveIRPF == 0;
                else if (tlHayRecargo)
                    tlBloqCombo = true;

                // The inputs are unlocked, and then only when the caller asked for enabled, just
                // while the account has no IVA type, recargo or IRPF clave stored. A stored value
                // keeps them locked.
                if (tlBloqCombo)
                {
                    ewcbRecargo.Enabled = tlEnabled;
                    ewcTipoIva.Enabled = tlEnabled;
                }
            }
        }
        #endregion
    }
}
