/*
 * Maintenance form for a level-3 account record: `_Binding` ties the checkboxes, description and
 * the two concept pickers to properties of `_ewMante`, and `_BloquearControles` re-derives which
 * of them are editable. The client and supplier checkboxes are kept mutually exclusive, and their
 * handlers refuse changes that conflict with existing GESTION records or a worker configuration.
 * `RevisarConcepto` decides from module flags and the first digit of the account code whether the
 * concept pickers show, which concept list they offer and whether they are read-only. `_Guardar`
 * rejects saves whose IRPF/EOS concept pair does not exist, and the context menu adds an entry
 * that opens the account statistics dialog.
 */
using brinoria.contabilidad.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace brinoria.contabilidad.Forms
{
    public partial class frmNivel3 : FormMante
    {
        /// <summary>
        /// Re-entry guard for `_ChangeCheck` while it unchecks the opposite checkbox.
        /// </summary>
        private bool _lChange;
        private bool _lUsarConceptos;
        /// <summary>
        /// These three flags are read from global configuration once, when the form is constructed.
        /// </summary>
        private bool _lAmortiza = EW_GLOBAL._ModuloActivo("AMORTIZA");
        private bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private bool _lEOS = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos"));

        public frmNivel3()
        {
            InitializeComponent();

            _Relleno = '0';
            _Pantalla = "NIVEL3";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Computed only here, so until the form is shown `_lUsarConceptos` stays false and
            // `RevisarConcepto` and `ComprobacionesConceptos` do nothing. Example: EOS off,
            // AMORTIZA active and prorrata on gives true; EOS off with prorrata off gives false.
            _lUsarConceptos = _lEOS || (_lAmortiza && _lProrrata);
            ckCtaAmor.Visible = this._lAmortiza;

            if (_lUsarConceptos == true)
            {
                // The IRPF browser hooks are attached only when concepts are in use; they pass the
                // EOS concept into the browser and copy the chosen pair back.
                this.txtConceptoIRPF._Browser_Click_Before += new txtConceptoIRPF.Delegar_Browser_Before(this.TxtConceptoIRPF__Browser_Click_Before);
                this.txtConceptoIRPF._Browser_Click_After += new txtConceptoIRPF.Delegar_Browser_After(this.TxtConceptoIRPF__Browser_Click_After);
                RevisarConcepto();
            }
        }

        protected override void _Binding()
        {
            base._Binding();

            // Detaching the client/supplier handlers while bindings load keeps their record checks
            // and messages from running on values that come from the record; they are reattached
            // at the end.
            CancelarSubscripcionEventos();

            BindearControlPropiedadMante(ckCuentaVar, "Checked", "_Variacion");
            BindearControlPropiedadMante(ckCIF, "Checked", "_Cif");
            BindearControlPropiedadMante(ckCliente, "Checked", "_Cliente");
            BindearControlPropiedadMante(ckProveedor, "Checked", "_Proveedor");
            BindearControlPropiedadMante(ckCtaAmor, "Checked", "_Amortiza");
            BindearControlPropiedadMante(ckBancoDivisa, "Checked", "_Divisa");
            BindearControlPropiedadMante(txtDescripcion, "Text", "_Descripcion");
            // Runs before the concept pickers are bound, so their concept list type and read-only
            // state are already set when the bound code arrives.
            RevisarConcepto();
            BindearControlPropiedadMante(txtConcepto, "_Codigo", "_ConceptoGastoIngreso");
            BindearControlPropiedadMante(txtConceptoIRPF, "_Codigo", "_ConceptoIRPF");
            // Variation account is enabled only for codes 300 to 399 inclusive: "305" enables it,
            // "400" or an empty code disables it. A non-numeric code makes Convert.ToInt32 throw.
            ckCuentaVar.Enabled = !string.IsNullOrEmpty(_ewMante._Codigo) && Convert.ToInt32(_ewMante._Codigo) >= 300 && Convert.ToInt32(_ewMante._Codigo) <= 399;
            // Clears the EOS filter that the browser-before handler may have left from a previous
            // record.
            txtConceptoIRPF._ConceptoEOS = "";
            SubscripcionEventos();
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);

            toMenuStrip.Items.Add("Presentar estadística contable");
            // Count - 1 addresses the item just added.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btEstCuenta";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.btEstCuenta_Click);

        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Editability follows the name textbox's ReadOnly after the base class has applied its
            // locking.
            bool lActivo = !ewtextboxNombre.ReadOnly;
            ckProveedor.Enabled = lActivo;
            ckCliente.Enabled = lActivo;
            // Same 300–399 rule as in `_Binding`, additionally requiring the form to be editable.
            ckCuentaVar.Enabled = lActivo && !string.IsNullOrEmpty(_ewMante._Codigo) && Convert.ToInt32(_ewMante._Codigo) >= 300 && Convert.ToInt32(_ewMante._Codigo) <= 399;
            ckCIF.Enabled = lActivo;
            ckCtaAmor.Enabled = lActivo;
            txtDescripcion.ReadOnly = !lActivo;
            // Reapplies the concept pickers' read-only state, which `RevisarConcepto` copies from
            // the name textbox.
            RevisarConcepto();
        }

        protected override bool _Guardar()
        {
            // A false result stops the save before the base save runs.
            if (this.ComprobacionesConceptos() == false)
            {
                return false;
            }
            return base._Guardar();
        }

        #region Comprobaciones
        private bool ComprobacionesConceptos()
        {
            bool lGuardar = true;
            if (this._lUsarConceptos == false)
            {
                return true;
            }
            string sConcepto = txtConcepto._Codigo;
            string sConceptoIRPF = txtConceptoIRPF._Codigo;

            // An empty IRPF concept passes regardless of the gasto/ingreso concept; an IRPF
            // concept without that concept is rejected.
            if (String.IsNullOrWhiteSpace(sConceptoIRPF))
            {
                return true;
            }
            else if (String.IsNullOrWhiteSpace(sConcepto))
            {
                _SetError_OnControl("_ConceptoIRPF", "En caso de indicar concepto de libros IRPF debe indicar su concepto EOS correspondiente.");
                return false;
            }

            // Loads the record keyed by the IRPF/EOS pair; if no such record exists the error is
            // shown on the concept control.
            ConceptoIRPF oConceptoIRPF = new ConceptoIRPF();
            oConceptoIRPF._ConIRPF = sConceptoIRPF;
            oConceptoIRPF._ConGasIng = sConcepto;
            oConceptoIRPF._Load();

            if (!oConceptoIRPF._Existe_Registro())
            {
                _SetError_OnControl("_ConceptoGastoIngreso", "El concepto EOS indicado no existe para el concepto de libros IRPF seleccionado.");
                return false;
            }

            // `lGuardar` is never changed, so reaching here returns true.
            return lGuardar;
        }
        #endregion

        #region Eventos
        private void SubscripcionEventos()
        {
            ckCliente.CheckedChanged += ckCliente_CheckedChanged;
            ckProveedor.CheckedChanged += ckProveedor_CheckedChanged;
        }
        private void CancelarSubscripcionEventos()
        {
            ckCliente.CheckedChanged -= ckCliente_CheckedChanged;
            ckProveedor.CheckedChanged -= ckProveedor_CheckedChanged;
        }

        private void btEstCuenta_Click(object sender, EventArgs e)
        {
            // Requires a current record code.
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                _MessageBox("Debe estar situado en la ficha de un nivel 3 concreto para activar esta opción.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }
            // The dialog is disposed once the modal display returns.
            using (frmListEstCuentaContables frm = new frmListEstCuentaContables())
            {
                frm._CuentaNivel = _ewMante._Codigo.Trim();
                frm._DescripCuenta = _ewMante._Nombre;
                frm._ShowDialog();
            }
        }

        /// <summary>
        /// Indica si el nivel 3 estándar tiene una configuración analítica de trabajador
        /// </summary>
        private bool EsTrabajador()
        {
            // Passes the trimmed code with level 3.
            return CONTABILIDAD._EsTrabajador(_ewMante._Codigo.Trim(), 3);
        }

        private void ckCliente_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckCliente.Checked)
            {
                // Unchecking is refused when GESTION holds CLIENTES rows matched through
                // LEFT(CODIGO, 3), unless the account is a worker one; the box is then re-checked
                // and supplier cleared.
                if (_ewMante._Existen_Registros("GESTION", new List<string>() { "CLIENTES" }, "LEFT(CODIGO, 3)"))
                {
                    if (!EsTrabajador())
                    {
                        FUNCTIONS._MessageBox("No puede desmarcar la opción de ficha de cliente. " +
                            Environment.NewLine + " Actualmente existen clientes asignados a este nivel", this.Text);
                        ckCliente.Checked = true;
                        ckProveedor.Checked = false;
                    }
                }
            }
            else if (ckCliente.Checked)
            {
                // A worker-configured account cannot be marked as client.
                if (EsTrabajador())
                {
                    FUNCTIONS._MessageBox("No puede marcar la opción de ficha de cliente si está configurada " +
                        "como remuneraciones pendientes de pago en cuentas contables estandard.", this.Text);
                    ckCliente.Checked = false;
                }
            }
            // Applied after the checks above to keep client and supplier exclusive.
            _ChangeCheck(ckCliente, ckProveedor);
        }

        private void ckProveedor_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckProveedor.Checked)
            {
                // Mirror of the client rule, checking PROVEED rows.
                if (_ewMante._Existen_Registros("GESTION", new List<string>() { "PROVEED" }, "LEFT(CODIGO, 3)"))
                {
                    if (!EsTrabajador())
                    {
                        FUNCTIONS._MessageBox("No puede desmarcar la opción de ficha de proveedor. " +
                            Environment.NewLine + " Actualmente existen proveedores asignados a este nivel", this.Text);
                        ckProveedor.Checked = true;
                        ckCliente.Checked = false;
                    }
                }
            }
            else if (ckProveedor.Checked)
            {
                if (EsTrabajador())
                {
                    FUNCTIONS._MessageBox("No puede marcar la opción de ficha de proveedor si está configurada " +
                        "como remuneraciones pendientes de pago en cuentas contables estandard.", this.Text);
                    ckProveedor.Checked = false;
                }
            }
            _ChangeCheck(ckProveedor, ckCliente);
        }

        /// <summary>
        /// When both boxes end up checked, the other one is cleared with its handler detached, so
        /// its record checks do not run. Example: checking client while supplier is checked
        /// silently unchecks supplier. `_lChange` stops nested calls from repeating this.
        /// </summary>
        private void _ChangeCheck(ewcheckbox toCkSel, ewcheckbox toCk)
        {
            if (!_lChange & toCkSel.Checked & toCk.Checked)
            {
                _lChange = true;
                CancelarSubscripcionEventos();

                toCk.Checked = false;

                SubscripcionEventos();
                _lChange = false;
            }
        }

        #region Conceptos
        private void RevisarConcepto()
        {
            // Nothing happens unless concepts are used and a code exists; the first character of
            // the code (for "215", "2") selects the case.
            if (_lUsarConceptos == true && _ewMante._Codigo.Length > 0)
            {
                string sTipoCta = Convert.ToString(_ewMante._Codigo[0]);
                bool lEntregaProveedor = CONTABILIDAD._EsEntregaProveedor(_ewMante._Codigo);
                bool lEntregaCliente = CONTABILIDAD._EsEntregaCliente(_ewMante._Codigo);

                if (_lEOS == false)
                {
                    // Without EOS, the pickers are visible only for codes starting with "2" and
                    // always list Bienes.
                    lblConceptoIRPF.Visible = txtConceptoIRPF.Visible = lblConcepto.Visible = txtConcepto.Visible = sTipoCta == "2";
                    txtConcepto._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Bienes;
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;
                }
                else
                {
                    // With EOS, "2" codes are labelled as expense and list Bienes.
                    if (sTipoCta == "2")
                    {
                        this.lblConcepto.Text = "Concepto de gasto:";
                        this.txtConcepto._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Bienes;
                        txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;
                    }
                    else if (EW_GLOBAL._CtasGastosEOS.Contains(sTipoCta) | lEntregaProveedor)
                    {
                        this.lblConcepto.Text = "Concepto de gasto:";
                        this.txtConcepto._TipoConceptosMostrar = lEntregaProveedor ? txtConceptoGastoIngreso.TipoConceptosMostrar.Entregas : txtConceptoGastoIngreso.TipoConceptosMostrar.Gastos;
                        txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;
                        if (lEntregaProveedor)
                        {
                            this.txtConceptoIRPF._ReadOnly = true;
                        }
                    }
                    else if (EW_GLOBAL._CtasIngresosEOS.Contains(sTipoCta) | lEntregaCliente)
                    {
                        this.lblConcepto.Text = "Concepto de ingreso:";
                        this.txtConcepto._TipoConceptosMostrar = lEntregaCliente ? txtConceptoGastoIngreso.TipoConceptosMostrar.Entregas : txtConceptoGastoIngreso.TipoConceptosMostrar.Ingresos;
                        txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;
                        if (lEntregaCliente)
                        {
                            this.txtConceptoIRPF._ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Any other account type leaves both pickers read-only.
                        txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = true;
                    }
                }
            }
        }

        private void TxtConceptoIRPF__Browser_Click_Before(ref bool tlOk)
        {
            // Hands the current EOS concept to the IRPF picker before its browser opens.
            txtConceptoIRPF._ConceptoEOS = this.txtConcepto._Codigo;
        }
        private void TxtConceptoIRPF__Browser_Click_After(bool tlAceptar)
        {
            ConceptoIRPF oCIRPF = new ConceptoIRPF();
            if (tlAceptar)
            {
                // On accept, the EOS concept tied to the chosen IRPF code is written to the picker
                // and straight into the record, which is cast to `Nivel3`.
                this.txtConcepto._Codigo = oCIRPF._ObtenerConceptoEOS(this.txtConceptoIRPF._Codigo);
                ((Nivel3)_ewMante)._ConceptoGastoIngreso = this.txtConcepto._Codigo;
            }

            // The label is re-shown whether or not the browser was accepted.
            this.txtConceptoIRPF._Esconder_Label = false;
        }

        #endregion //Conceptos
        #endregion //Eventos

    }
}
