using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra;
using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.empresa;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.usuario;

namespace brinoria.contabilidad.Form
{
    /// <summary>
    /// Purchase variant of the invoice-entry generator form; every field below is specific to
    /// suppliers, prorrata, ISP and registration dates.
    /// </summary>
    public class frmAsientosFacturasComprasGenerador : frmAsientosFacturasGenerador
    {
        /// <summary>
        /// Together with the regime below, decides whether the prorrata checkboxes are bound and
        /// shown: only when this is true and the regime is Especial.
        /// </summary>
        private bool _lProrrataEmpAplicar;
        private Empresa.ProrrataTipoRegimen _eProrrataEmpRegimen;
        /// <summary>
        /// Set by txtFacturaCompra_Leave when it fills the supplier's default VAT code;
        /// txtReferencia_Leave reads it once and then clears it.
        /// </summary>
        private bool _lTabularBase;
        /// <summary>
        /// Read from "wl_f_asi"; when true and the registration date type is FechaAsiento,
        /// Configurar_Formulario copies the entry date into the registration date.
        /// </summary>
        private bool _ll_f_asi;
        private Empresa.TipoFechaRegistro _eTipoFechaRegistro;
        private System.ComponentModel.IContainer components = null;
        private ewcheckbox ewchVencimPorFecAsi;
        private txtNumfactCompraAsiento txtFacturaCompra;
        private ewcheckbox ewchIsp;
        private ewcheckbox ewchProrrataOperNoDeduc;
        private ewcheckbox ewchProrrataAplicar;

        /// <summary>
        /// Reads the settings before InitializeComponent, so they are ready for the later
        /// configuration hooks; the remaining globals and the screen key are only read when not in
        /// the designer.
        /// </summary>
        public frmAsientosFacturasComprasGenerador()
        {
            _lProrrataEmpAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            _eProrrataEmpRegimen = (Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(Empresa.ProrrataTipoRegimen), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_prorrata_regimen")));

            _ll_f_asi = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_f_asi"));
            _eTipoFechaRegistro = EW_GLOBAL._Empresa._TipoFechaRegistro;

            InitializeComponent();

            if (!this.DesignMode)
            {
                _llDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
                // Invoice entry is on if either of the two settings is true.
                _llEntFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp2"));
                // Screen key stored with the user options; GetOpcionesGenerales uses it when it
                // creates a new option set.
                _Pantalla = "ASIGEN_FACCOM";
            }
        }

        /// <summary>
        /// Only creates the generator when none was assigned beforehand, marking it as linked to a
        /// form; the supplier browser filter and messages are set before the base configuration
        /// runs.
        /// </summary>
        protected override void Configurar_Formulario()
        {
            txtFacturaCompra._NumeroAutomatico = true;
            if (_oAsiFactGen == null)
            {
                _oAsiFactGen = new AsientosFacturasCompraGenerador();
                _oAsiFactGen._LinkForm = true;
            }
            ewLblCliPro.Text = "Proveedor:";
            ewchkContabilizarCobroPago.Text = "Contabilizar pago";
            ewchkGenerarPrevisiones.Text = "Generar previsiones de pago";
            // Places the due-date checkbox 23 pixels to the right of the forecasts checkbox,
            // whatever that checkbox's width turns out to be after its text changes.
            ewchVencimPorFecAsi.Left = ewchkGenerarPrevisiones.Left + ewchkGenerarPrevisiones.Width + 23;

            // Without configured prefixes, the filter falls back to the first three characters of
            // the supplier and creditor accounts, so both must have at least three characters
            // after trimming.
            DataTable contraPartidasMascara = CONTABILIDAD._PrefijosProveedores();
            if (contraPartidasMascara.Rows.Count == 0)
            {
                txtCliPro._Browser_Condicion = " ( codigo like '" + _lcCuentaPro.Trim().Substring(0, 3).Replace("'", "''") + "%' or " +
                    "codigo like '" + _lcCuentaAcr.Trim().Substring(0, 3).Replace("'", "''") + "%' ) ";
            }
            else
            {
                string cCondi = "";
                foreach (DataRow oRow in contraPartidasMascara.Rows)
                {
                    // Quotes are doubled so each prefix stays inside its SQL literal. Example:
                    // prefixes 400 and 410 give " codigo like '400%' or  codigo like '410%' or ",
                    // and the trailing "or " is cut next.
                    cCondi = cCondi + " codigo like '" + Convert.ToString(oRow["codigo"]).Trim().Replace("'", "''") + "%' or ";
                }
                if (!string.IsNullOrWhiteSpace(cCondi))
                {
                    cCondi = cCondi.Substring(0, cCondi.Length - 3);
                }
                txtCliPro._Browser_Condicion = " ( " + cCondi + " ) ";
            }

            txtCliPro._Mensaje_No_Existe = "Esta cuenta de proveedor/acreedor no existe.";
            txtCliPro._MostrarMenuContextual = false;
            
            base.Configurar_Formulario();
            
            // Adds the VAT type assistant button to the VAT grid as an extra button under an empty
            // key.
            mtgTiposIva._BotonesAdicionales.Add("",
                                                new List<ewbutton> { new brinoria.botones.Clases.btAsistenteTipoIVA() });
            mtgTiposIva._MostrarBotonesAdicionales = true;
            // Copies the entry date into the generator's registration date, then re-reads the date
            // control's binding so the control shows the new value.
            if (_ll_f_asi)
            {
                if (_eTipoFechaRegistro == Empresa.TipoFechaRegistro.FechaAsiento)
                {
                    ((AsientosFacturasCompraGenerador)_oAsiFactGen)._Fecha_Registro = ewdateFechaAsiento.Value;
                    if (ewdateFechaRegistro.DataBindings.Count > 0)
                    {
                        ewdateFechaRegistro.DataBindings[0].ReadValue();
                    }
                }
            }
        }
        /// <summary>
        /// Handlers added here must match those removed in Cancelar_Eventos_Controles one for one,
        /// otherwise a handler can fire twice or stay attached.
        /// </summary>
        protected override void Eventos_Controles()
        {
            base.Eventos_Controles();

            txtCliPro._Codigo_Cambiado_Before += txtCliPro__Codigo_Cambiado_Before;
            txtCliPro._Codigo_Cambiado += txtCliPro__Codigo_Cambiado;
            txtFacturaCompra.Enter += txtFacturaCompra_Enter;
            txtFacturaCompra.Leave += txtFacturaCompra_Leave;
            txtReferencia.Leave += txtReferencia_Leave;
            ewchIsp.Click += ewchIsp_Click;
            ewchProrrataAplicar.Click += ewchProrrataAplicar_Click;
            ewchProrrataOperNoDeduc.Click += ewchProrrataOperNoDeduc_Click;
        }
        protected override void Cancelar_Eventos_Controles()
        {
            base.Cancelar_Eventos_Controles();

            txtCliPro._Codigo_Cambiado_Before -= txtCliPro__Codigo_Cambiado_Before;
            txtCliPro._Codigo_Cambiado -= txtCliPro__Codigo_Cambiado;
            txtFacturaCompra.Enter -= txtFacturaCompra_Enter;
            txtFacturaCompra.Leave -= txtFacturaCompra_Leave;
            txtReferencia.Leave -= txtReferencia_Leave;
            ewchIsp.Click -= ewchIsp_Click;
            ewchProrrataAplicar.Click -= ewchProrrataAplicar_Click;
            ewchProrrataOperNoDeduc.Click -= ewchProrrataOperNoDeduc_Click;
        }
        /// <summary>
        /// Each binding is cleared first, so calling this again does not stack bindings. The
        /// prorrata bindings use the same condition that Configurar_Visibilidad_Controles uses to
        /// show them.
        /// </summary>
        protected override void Establecer_Bindings()
        {
            base.Establecer_Bindings();

            txtCliPro.DataBindings.Clear();
            txtCliPro.DataBindings.Add("_Codigo", _oAsiFactGen, "_CliPro", true);
            ewchVencimPorFecAsi.DataBindings.Clear();
            ewchVencimPorFecAsi.DataBindings.Add("Checked", _oAsiFactGen, "_VencimPorFechaAsiento", true);
            ewchIsp.DataBindings.Clear();
            ewchIsp.DataBindings.Add("Checked", _oAsiFactGen, "_Isp", true);
            txtFacturaCompra.DataBindings.Clear();
            txtFacturaCompra.DataBindings.Add("_Factura", _oAsiFactGen, "_Factura", true);
            if (_lProrrataEmpAplicar && _eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.Especial)
            {
                ewchProrrataAplicar.DataBindings.Clear();
                ewchProrrataAplicar.DataBindings.Add("Checked", _oAsiFactGen, "_ProrrataRegEspAplicar", true);
                ewchProrrataOperNoDeduc.DataBindings.Clear();
                ewchProrrataOperNoDeduc.DataBindings.Add("Checked", _oAsiFactGen, "_ProrrataRegEspOperNoDeducible", true);
            }
            ewdateFechaRegistro.DataBindings.Clear();
            ewdateFechaRegistro.DataBindings.Add("Value", _oAsiFactGen, "_Fecha_Registro", true);
        }
        /// <summary>
        /// The account length is set to _lnDigitos, the same minimum length that
        /// txtCliPro__Codigo_Cambiado_Before checks.
        /// </summary>
        protected override void Configurar_Visibilidad_Controles()
        {
            base.Configurar_Visibilidad_Controles();
            txtCliPro._Len = _lnDigitos;
            ewchkRecc.Visible = true;
            ewchVencimPorFecAsi.Visible = !_ModoCuadrarFactura;
            ewchProrrataAplicar.Visible = _lProrrataEmpAplicar && _eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.Especial;
            ewchProrrataOperNoDeduc.Visible = _lProrrataEmpAplicar && _eProrrataEmpRegimen == Empresa.ProrrataTipoRegimen.Especial;
            if (ewchProrrataAplicar.Visible)
            {
                ewchProrrataAplicar.Enabled = true;
                ewchProrrataOperNoDeduc.Enabled = true;
            }
        }
        /// <summary>
        /// Gives back the invoice number only when one is set and it came from the automatic
        /// counter, by decrementing the company's purchase invoice counter.
        /// </summary>
        protected override void FrmGenerar_Retroceso_Contador_Facturas()
        {
            if (!string.IsNullOrWhiteSpace(_oAsiFactGen._Factura))
            {
                if (txtFacturaCompra._ContadorAutomatico)
                {
                    CONTABILIDAD._Resta_Numero_Factura_Compra(_lcEmpresa, txtFacturaCompra._Factura);
                }
            }
        }
        /// <summary>
        /// Runs the base stage logic first and then adjusts the purchase-only controls. The stage
        /// is stored last, and ewchIsp_Click reads it.
        /// </summary>
        protected override void CambiarEstadoEdicion(EstadosEdicion teEstadoEdicion)
        {
            base.CambiarEstadoEdicion(teEstadoEdicion);

            ewdateFechaRegistro.Enabled = true;
            txtCliPro._ReadOnly = _ModoCuadrarFactura;
            txtCliPro.Enabled = !_ModoCuadrarFactura;
            ewchVencimPorFecAsi.Enabled = !_ModoCuadrarFactura;
            switch (teEstadoEdicion)
            {
                // In the initial stages the invoice counter is off and ISP is locked. The invoice
                // field is editable only in InicialCliPro outside balancing mode; in Siempre it is
                // always read-only.
                case EstadosEdicion.Siempre:
                case EstadosEdicion.InicialCliPro:
                    txtFacturaCompra._ContadorAutomatico = false;
                    txtFacturaCompra.Enabled = teEstadoEdicion == EstadosEdicion.InicialCliPro && !_ModoCuadrarFactura;
                    txtFacturaCompra._ReadOnly = !txtFacturaCompra.Enabled;
                    ewchIsp.Enabled = false;
                    break;
                case EstadosEdicion.TodoConContraPartidas:
                case EstadosEdicion.InicialFactura:
                case EstadosEdicion.TodoSinContraPartidas:
                    // For equivalence surcharge, the percentage column is fixed and only the total
                    // column can be edited.
                    mtgTiposIva._Grid.Columns["_PrcRecEquiv"].ReadOnly = true;
                    mtgTiposIva._Grid.Columns["_TotalRecEquiv"].ReadOnly = false;
                    // The supplier's tax retention flag drives the retention controls. In normal
                    // mode the percentage is editable and the total is computed. In balancing mode
                    // it is the reverse: only the total can be edited, and only if the supplier
                    // has retention.
                    var teRetencionFis = ((AsientosFacturasCompraGenerador)_oAsiFactGen)._oProveedor._RetencionFiscal;
                    if (!_ModoCuadrarFactura)
                    {
                        ewchkReten.Enabled = teRetencionFis;
                        ewRdbRetenSobreBase.Enabled = teRetencionFis;
                        ewRdbRetenSobreFra.Enabled = teRetencionFis;
                        ewnumPrcReten._ReadOnly = !teRetencionFis;
                        ewnumPrcReten.TabStop = teRetencionFis;
                        ewnumPrcReten.Enabled = teRetencionFis;
                        ewnumTotalReten.Enabled = false;
                    }
                    else
                    {
                        ewchkReten.Enabled = false;
                        ewRdbRetenSobreBase.Enabled = false;
                        ewRdbRetenSobreFra.Enabled = false;
                        ewnumPrcReten._ReadOnly = true;
                        ewnumPrcReten.TabStop = false;
                        ewnumPrcReten.Enabled = false;
                        ewnumTotalReten.Enabled = teRetencionFis;
                    }
                    txtFacturaCompra.Enabled = false;
                    var tePro = ((AsientosFacturasCompraGenerador)_oAsiFactGen)._oProveedor;
                    // RECC and ISP can only be enabled for national suppliers, and never in
                    // balancing mode.
                    if (tePro._TipoProveedor == Proveedor.TipoProveedor.Nacional)
                    {
                        ewchkRecc.Enabled = !_ModoCuadrarFactura;
                    }
                    else
                    {
                        ewchkRecc.Enabled = false;
                    }
                    ewchIsp.Enabled = tePro._TipoProveedor == Proveedor.TipoProveedor.Nacional && !_ModoCuadrarFactura;
                    break;
            }
            _eEstadoEdicion = teEstadoEdicion;
        }

        /// <summary>
        /// When "wl_noimpfacauto" is true, prints through the generator before the base final
        /// processing.
        /// </summary>
        protected override void FrmGenerar_ProcesosVarios_Final()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noimpfacauto")))
            {
                ((AsientosFacturasCompraGenerador)_oAsiFactGen)._Imprimir_FraCee();
            }

            base.FrmGenerar_ProcesosVarios_Final();
        }
        /// <summary>
        /// Applies the first saved option set, so _OpcionesGenerales must hold at least one entry.
        /// Each known key sets both the checkbox and the generator property; ".T." means true, any
        /// other value means false, and unknown keys are ignored.
        /// </summary>
        public override void SetOpcionesGenerales()
        {
            foreach (var oUserOpciones in _OpcionesGenerales[0]._Opciones)
            {
                switch (oUserOpciones._Texto)
                {
                    case "ewchkPresentarAsiento":
                        ewchkPresentarAsiento.Checked = oUserOpciones._Valor == ".T.";
                        _oAsiFactGen._PresentarAsiento = (oUserOpciones._Valor == ".T.");
                        break;
                    case "ewchkContabilizarPago":
                        ewchkContabilizarCobroPago.Checked = oUserOpciones._Valor == ".T.";
                        _oAsiFactGen._ContabilizarCobroPago = (oUserOpciones._Valor == ".T.");
                        break;
                    case "ewchkGenerarPrevisiones":
                        ewchkGenerarPrevisiones.Checked = oUserOpciones._Valor == ".T.";
                        _oAsiFactGen._GenerarPrev = (oUserOpciones._Valor == ".T.");
                        break;
                    case "ewchkVencimientos":
                        ewchVencimPorFecAsi.Checked = oUserOpciones._Valor == ".T.";
                        ((AsientosFacturasCompraGenerador)_oAsiFactGen)._VencimPorFechaAsiento = (oUserOpciones._Valor == ".T.");
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the four options with the same keys SetOpcionesGenerales reads.
        /// </summary>
        public override bool GetOpcionesGenerales()
        {
            IUserGeneralesOpcion _UserGeneralesOpcion;
            BindingList<IUserGeneralesOpcion> cont = new BindingList<IUserGeneralesOpcion>();


            _UserGeneralesOpcion = new UserGeneralesOpcion
            {
                _Texto = "ewchkPresentarAsiento",
                _Valor = (ewchkPresentarAsiento.Checked ? ".T." : ".F.")
            };
            cont.Add(_UserGeneralesOpcion);

            _UserGeneralesOpcion = new UserGeneralesOpcion
            {
                _Texto = "ewchkContabilizarPago",
                _Valor = (ewchkContabilizarCobroPago.Checked ? ".T." : ".F.")
            };
            cont.Add(_UserGeneralesOpcion);

            _UserGeneralesOpcion = new UserGeneralesOpcion
            {
                _Texto = "ewchkGenerarPrevisiones",
                _Valor = (ewchkGenerarPrevisiones.Checked ? ".T." : ".F.")
            };
            cont.Add(_UserGeneralesOpcion);

            _UserGeneralesOpcion = new UserGeneralesOpcion
            {
                _Texto = "ewchkVencimientos",
                _Valor = (ewchVencimPorFecAsi.Checked ? ".T." : ".F.")
            };
            cont.Add(_UserGeneralesOpcion);

            // With no saved set, a new one is created for the current user and this screen only if
            // the user is unified; otherwise nothing is stored.
            if (_OpcionesGenerales.Count == 0 && new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
                _OpcionesGenerales.Add(new UserGenerales { _Usuario = Usuario._This._Codigo, _Pantalla = _Pantalla });

            // Options are replaced only when exactly one set exists. With two or more, the sets
            // are left untouched but the method still returns true.
            if (_OpcionesGenerales.Count == 1)
                _OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(cont.Cast<UserGeneralesOpcion>().ToList());

            return (_OpcionesGenerales.Count > 0);
        }
        /// <summary>
        /// Moves focus forward with two TAB presses only right after a default VAT code was filled
        /// in; the flag is cleared on every leave, so this happens once.
        /// </summary>
        private void txtReferencia_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtFacturaCompra._Factura))
            {
                //Forzar ir a tipo iva, en lugar de permitir saltar a impuestos secundarios
                if (_lTabularBase)
                {
                    SendKeys.Send("{TAB}");
                    SendKeys.Send("{TAB}");
                }
            }
            _lTabularBase = false;
        }
        /// <summary>
        /// Does nothing in the Siempre stage. ISP and RECC are exclusive, so checking ISP clears
        /// RECC on both the checkbox and the generator.
        /// </summary>
        private void ewchIsp_Click(object sender, EventArgs e)
        {
            if (_eEstadoEdicion == EstadosEdicion.Siempre)
                return;
            var ewCheckBox = (sender as ewcheckbox);
            ((AsientosFacturasCompraGenerador)_oAsiFactGen)._Isp = ewCheckBox.Checked;
            if (ewCheckBox.Checked)
            {
                ewchkRecc.Checked = false;
                ((AsientosFacturasCompraGenerador)_oAsiFactGen)._Recc = false;
            }
        }
        /// <summary>
        /// Copies the new check state to the generator right away on click, in addition to the data
        /// binding set up in Establecer_Bindings.
        /// </summary>
        private void ewchProrrataAplicar_Click(object sender, EventArgs e)
        {
            if (!(sender as ewcheckbox).Checked)
            {
                ((AsientosFacturasCompraGenerador)_oAsiFactGen)._ProrrataRegEspAplicar = false;
                return;
            }
            ((AsientosFacturasCompraGenerador)_oAsiFactGen)._ProrrataRegEspAplicar = true;
        }
        private void ewchProrrataOperNoDeduc_Click(object sender, EventArgs e)
        {
            if (!(sender as ewcheckbox).Checked)
            {
                ((AsientosFacturasCompraGenerador)_oAsiFactGen)._ProrrataRegEspOperNoDeducible = false;
                return;
            }
            ((AsientosFacturasCompraGenerador)_oAsiFactGen)._ProrrataRegEspOperNoDeducible = true;
        }

        /// <summary>
        /// Marks the invoice field as freshly entered so the duplicate check in
        /// txtFacturaCompra_Leave runs once per visit.
        /// </summary>
        private void txtFacturaCompra_Enter(object sender, EventArgs e)
        {
            txtFacturaCompra.Tag = true;
        }

        private void txtFacturaCompra_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtFacturaCompra._Factura))
            {
                // A null Tag also counts as entered, so the check runs on the first leave even
                // without an Enter event.
                if (txtFacturaCompra.Tag == null || Convert.ToBoolean(txtFacturaCompra.Tag))
                {
                    // Looks up existing purchase invoices for this company, supplier account and
                    // invoice date.
                    var facturasConCmProvFecha = CONTABILIDAD._FacturasCompra_Prov_FechaFra(_lcEmpresa, _oAsiFactGen._CliPro, _oAsiFactGen._Fecha_Factura);
                    if (facturasConCmProvFecha.Rows.Count > 0)
                    {
                        string defaultTotalFactText = "";
                        int loopContFac = 0;
                        foreach (DataRow dr in facturasConCmProvFecha.Rows)
                        {
                            defaultTotalFactText += "Factura: " + Convert.ToString(dr["numfra"]).Trim() + ", importe: " +
                                                    string.Format("{0:##########.00}", Convert.ToDecimal(dr["totalfac"])) +
                                                    Environment.NewLine;
                            loopContFac++;
                            // Lists at most ten invoices. With 12 rows it lists ten and adds "más
                            // facturas ..."; with exactly 10 it lists all ten with no suffix. The
                            // amount format gives 1234.5 as "1234.50" and 0.5 as ".50".
                            if (loopContFac == 10)
                            {
                                if (facturasConCmProvFecha.Rows.Count > 10)
                                {
                                    defaultTotalFactText += "más facturas ...";
                                    break;
                                }
                            }
                        }
                        string cText = "Se han detectado facturas de compra ya existentes para la cuenta " +
                            _oAsiFactGen._CliPro + " y fecha de factura " + _oAsiFactGen._Fecha_Factura.ToString("dd/MM/yy") + ":" + Environment.NewLine +
                            Environment.NewLine +
                            defaultTotalFactText +
                            Environment.NewLine +
                            Environment.NewLine +
                            "¿Desea continuar con la generación de la factura de compra '" + txtFacturaCompra._Factura.Trim() + "'? ";

                        // The default button is No. Answering No writes the field value to the
                        // generator, cancels and restarts the edit, and returns with Tag still
                        // set.
                        if (_MessageBox(cText, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                        {
                            txtFacturaCompra.DataBindings[0].WriteValue();
                            CancelarEdicion_Reiniciar();
                            return;
                        }
                    }
                    // Clearing Tag stops the check from repeating until the field is entered
                    // again.
                    txtFacturaCompra.Tag = false;
                }

                //Asegurar el acceso a impuestos secundarios y poder seleccionar posibles equivalencias
                if (_oAsiFactGen._TipoIvaLineas.Count == 0)
                {
                    // Adds an empty VAT line when there is none, then tries to fill it with the
                    // supplier's default VAT type.
                    _oAsiFactGen._TipoIvaLineas.Add(new AsientosFacturasGenerador.TipoIvaLinea(_oAsiFactGen));
                    var cTipoIvaPred = ((AsientosFacturasCompraGenerador)_oAsiFactGen)._oProveedor._TipoIVA;

                    //y asegurarse de ser editable
                    mtgTiposIva._ReadOnly = false;

                    // Acceder a forzar actualización de las propiedades (MinimumCharacterInput) en la celda 
                    // Tipo de Iva para adaptarla en caso de opcional
                    if (mtgTiposIva._Grid.Rows.Count > 0)
                    {
                        // Moves the current cell one column to the right, or to column 0 from the
                        // last column, and then back, to refresh the VAT cell. Example: with 5
                        // columns and current column 4, it goes to 0 and back to 4.
                        var nActual = mtgTiposIva._Grid.CurrentCell.ColumnIndex;
                        var nIndice = nActual < mtgTiposIva._Grid.ColumnCount - 1 ? nActual + 1 : 0;
                        mtgTiposIva._Grid.CurrentCell = mtgTiposIva._Grid.Rows[0].Cells[nIndice];
                        mtgTiposIva._Grid.CurrentCell = mtgTiposIva._Grid.Rows[0].Cells[nActual];
                    }

                    if (!string.IsNullOrWhiteSpace(cTipoIvaPred))
                    {
                        // Keeps the invoice number across the assignment of the VAT code and
                        // writes it back afterwards.
                        var cFactura = txtFacturaCompra._Factura;
                        _oAsiFactGen._TipoIvaLineas[0]._Codigo = cTipoIvaPred;
                        txtFacturaCompra._Factura = cFactura;
                        _lTabularBase = true;
                    }

                }
                if (_eEstadoEdicion == EstadosEdicion.InicialFactura)
                {
                    var nCodigosInformadosEnIva = _oAsiFactGen._TipoIvaLineas.Where(x => !string.IsNullOrWhiteSpace(x._Codigo)).Count();
                    if (nCodigosInformadosEnIva == 0)
                    {
                        CambiarEstadoEdicion(EstadosEdicion.TodoSinContraPartidas);
                    }
                    else
                    {
                        CambiarEstadoEdicion(EstadosEdicion.TodoConContraPartidas);
                    }
                }
            }

        }

        /// <summary>
        /// An empty code changes nothing. If an invoice number is already set, the counter is
        /// rolled back and turned off, and the number is cleared before the new supplier goes to
        /// the invoice field.
        /// </summary>
        private void txtCliPro__Codigo_Cambiado()
        {
            if (!string.IsNullOrWhiteSpace(txtCliPro._Codigo))
            {
                if (!string.IsNullOrWhiteSpace(_oAsiFactGen._Factura))
                {
                    FrmGenerar_Retroceso_Contador_Facturas();
                    txtFacturaCompra._ContadorAutomatico = false;
                    _oAsiFactGen._Factura = "";
                }
                txtFacturaCompra._Proveedor = txtCliPro._Codigo;
                CambiarEstadoEdicion(EstadosEdicion.InicialFactura);
            }
        }

        /// <summary>
        /// Validates the typed account before it is accepted. Empty text is allowed; text shorter
        /// than _lnDigitos is rejected. The first three characters must match the supplier or
        /// creditor account, or, when prefixes are configured, a prefix code exactly. Example:
        /// "4000001" is checked as "400".
        /// </summary>
        private void txtCliPro__Codigo_Cambiado_Before(ref bool tlOk)
        {
            var cCta = txtCliPro._GetTextBox().Text;
            tlOk = true;
            if (string.IsNullOrWhiteSpace(cCta))
                return;

            if (cCta.Trim().Length < _lnDigitos)
            {
                _MessageBox("No ha introducido una cuenta válida de proveedor/acreedor.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.No);
                tlOk = false;
                return;
            }
            DataTable contraPartidasMascara = CONTABILIDAD._PrefijosProveedores();
            if (contraPartidasMascara.Rows.Count == 0)
            {
                if (cCta.Substring(0, 3) != _lcCuentaPro.Substring(0, 3) && cCta.Substring(0, 3) != _lcCuentaAcr.Substring(0, 3))
                {
                    _MessageBox("No ha introducido una cuenta válida de proveedor/acreedor.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.No);
                    tlOk = false;
                }

            }
            else
            {
                var contraPartidasMascaraSelect = contraPartidasMascara.Select("codigo = '" + cCta.Substring(0, 3).Replace("'", "''") + "'");
                if (contraPartidasMascaraSelect.Count() == 0)
                {
                    _MessageBox("No ha introducido una cuenta válida de proveedor/acreedor.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.No);
                    tlOk = false;
                }
            }

        }

        #region ComponentCode

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The ISP checkbox goes in the RECC panel, the two prorrata checkboxes in
        /// the VAT panel, and the due-date checkbox is anchored to the bottom left of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosFacturasComprasGenerador));
            this.ewchVencimPorFecAsi = new brinoria.objetos.ewcheckbox();
            this.txtFacturaCompra = new txtNumfactCompraAsiento();
            this.ewchIsp = new brinoria.objetos.ewcheckbox();
            this.ewchProrrataOperNoDeduc = new brinoria.objetos.ewcheckbox();
            this.ewchProrrataAplicar = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloTipoBorrado.SuspendLayout();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelCliPro.SuspendLayout();
            this.ewpanelFechaFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelDefiDebe.SuspendLayout();
            this.ewpanelDefiHaber.SuspendLayout();
            this.ewPanelTituloTiposIva.SuspendLayout();
            this.ewPanelAsocTiposIva.SuspendLayout();
            this.ewPanelTituloDatosPie.SuspendLayout();
            this.ewPanelTituloContrapartidas.SuspendLayout();
            this.ewpanelAsocContrapartidas.SuspendLayout();
            this.ewPanelTituloSecundarias.SuspendLayout();
            this.ewpanelAsocSecund.SuspendLayout();
            this.ewpanelDivisa.SuspendLayout();
            this.ewpanelRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcReten)).BeginInit();
            this.ewpanelDtoPP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcDtoPP)).BeginInit();
            this.ewpanelLineaDatosPie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTotalFac)).BeginInit();
            this.ewpanelTotalFactura.SuspendLayout();
            this.ewpanelRecc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowTipoIva
            // 
            this._btBrowTipoIva._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowTipoIva.FlatAppearance.BorderSize = 0;
            // 
            // _btManteTipoIva
            // 
            this._btManteTipoIva._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteTipoIva.FlatAppearance.BorderSize = 0;
            // 
            // _btBrowCuenta
            // 
            this._btBrowCuenta._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowCuenta.FlatAppearance.BorderSize = 0;
            // 
            // _btManteCuentas
            // 
            this._btManteCuentas._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteCuentas.FlatAppearance.BorderSize = 0;
            // 
            // _btBrowPlan
            // 
            this._btBrowPlan._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowPlan.FlatAppearance.BorderSize = 0;
            // 
            // _btMantePlan
            // 
            this._btMantePlan._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btMantePlan.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelTituloTipoBorrado
            // 
            this.ewPanelTituloTipoBorrado._Panel.Size = new System.Drawing.Size(479, 31);
            // 
            // ewPanelTituloDatosFactura
            // 
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(1002, 25);
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Controls.Add(this.txtFacturaCompra);
            this.ewpanelFactura.Controls.SetChildIndex(this.ewbtCifNomVarios, 0);
            this.ewpanelFactura.Controls.SetChildIndex(this.txtFacturaCompra, 0);
            this.ewpanelFactura.Controls.SetChildIndex(this.ewlblFactura, 0);
            // 
            // ewPanelTituloTiposIva
            // 
            this.ewPanelTituloTiposIva._Panel.Size = new System.Drawing.Size(1002, 25);
            // 
            // ewPanelAsocTiposIva
            // 
            this.ewPanelAsocTiposIva.Controls.Add(this.ewchProrrataOperNoDeduc);
            this.ewPanelAsocTiposIva.Controls.Add(this.ewchProrrataAplicar);
            this.ewPanelAsocTiposIva.Controls.SetChildIndex(this.mtgTiposIva, 0);
            this.ewPanelAsocTiposIva.Controls.SetChildIndex(this.ewlblTotalFacturaCalculado, 0);
            this.ewPanelAsocTiposIva.Controls.SetChildIndex(this.ewnumTotalAsiento, 0);
            this.ewPanelAsocTiposIva.Controls.SetChildIndex(this.ewchProrrataAplicar, 0);
            this.ewPanelAsocTiposIva.Controls.SetChildIndex(this.ewchProrrataOperNoDeduc, 0);
            // 
            // ewPanelTituloDatosPie
            // 
            this.ewPanelTituloDatosPie._Panel.Size = new System.Drawing.Size(1002, 25);
            // 
            // ewPanelTituloContrapartidas
            // 
            this.ewPanelTituloContrapartidas._Panel.Size = new System.Drawing.Size(497, 25);
            // 
            // ewPanelTituloSecundarias
            // 
            this.ewPanelTituloSecundarias._Panel.Size = new System.Drawing.Size(506, 25);
            // 
            // ewpanelDivisa
            // 
            this.ewpanelDivisa.Size = new System.Drawing.Size(386, 35);
            // 
            // ewpanelRetencion
            // 
            this.ewpanelRetencion.Location = new System.Drawing.Point(367, 0);
            // 
            // ewpanelDtoPP
            // 
            this.ewpanelDtoPP.Size = new System.Drawing.Size(363, 35);
            // 
            // divisaGenerador
            // 
            this.divisaGenerador.Location = new System.Drawing.Point(121, 2);
            this.divisaGenerador.Size = new System.Drawing.Size(265, 31);
            // 
            // ewpanelRecc
            // 
            this.ewpanelRecc.Controls.Add(this.ewchIsp);
            this.ewpanelRecc.Location = new System.Drawing.Point(900, 0);
            this.ewpanelRecc.Size = new System.Drawing.Size(104, 35);
            this.ewpanelRecc.Controls.SetChildIndex(this.ewchIsp, 0);
            this.ewpanelRecc.Controls.SetChildIndex(this.ewchkRecc, 0);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(900, 680);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            // 
            // ewchVencimPorFecAsi
            // 
            this.ewchVencimPorFecAsi._GuardarEnSettings = false;
            this.ewchVencimPorFecAsi._OpcionConfiguracion = "";
            this.ewchVencimPorFecAsi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchVencimPorFecAsi.AutoSize = true;
            this.ewchVencimPorFecAsi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchVencimPorFecAsi.Location = new System.Drawing.Point(288, 680);
            this.ewchVencimPorFecAsi.Name = "ewchVencimPorFecAsi";
            this.ewchVencimPorFecAsi.Size = new System.Drawing.Size(251, 21);
            this.ewchVencimPorFecAsi.TabIndex = 55;
            this.ewchVencimPorFecAsi.Text = "Vencimientos a partir de fecha asiento";
            this.ewchVencimPorFecAsi.UseVisualStyleBackColor = true;
            // 
            // txtFacturaCompra
            // 
            this.txtFacturaCompra._Documento = null;
            this.txtFacturaCompra._Factura = "";
            this.txtFacturaCompra._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaCompra._ReadOnly = false;
            this.txtFacturaCompra._txtNumero = null;
            this.txtFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaCompra.Location = new System.Drawing.Point(85, 3);
            this.txtFacturaCompra.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFacturaCompra.Name = "txtFacturaCompra";
            this.txtFacturaCompra.Size = new System.Drawing.Size(153, 28);
            this.txtFacturaCompra.TabIndex = 56;
            // 
            // ewchIsp
            // 
            this.ewchIsp._GuardarEnSettings = false;
            this.ewchIsp._OpcionConfiguracion = "";
            this.ewchIsp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchIsp.Location = new System.Drawing.Point(66, 7);
            this.ewchIsp.Margin = new System.Windows.Forms.Padding(0);
            this.ewchIsp.Name = "ewchIsp";
            this.ewchIsp.Size = new System.Drawing.Size(44, 21);
            this.ewchIsp.TabIndex = 56;
            this.ewchIsp.TabStop = false;
            this.ewchIsp.Text = "ISP";
            this.ewchIsp.UseVisualStyleBackColor = true;
            // 
            // ewchProrrataOperNoDeduc
            // 
            this.ewchProrrataOperNoDeduc._GuardarEnSettings = false;
            this.ewchProrrataOperNoDeduc._OpcionConfiguracion = "";
            this.ewchProrrataOperNoDeduc.AutoSize = true;
            this.ewchProrrataOperNoDeduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchProrrataOperNoDeduc.Location = new System.Drawing.Point(209, 169);
            this.ewchProrrataOperNoDeduc.Name = "ewchProrrataOperNoDeduc";
            this.ewchProrrataOperNoDeduc.Size = new System.Drawing.Size(168, 21);
            this.ewchProrrataOperNoDeduc.TabIndex = 59;
            this.ewchProrrataOperNoDeduc.Text = "Operación no deducible";
            this.ewchProrrataOperNoDeduc.UseVisualStyleBackColor = true;
            // 
            // ewchProrrataAplicar
            // 
            this.ewchProrrataAplicar._GuardarEnSettings = false;
            this.ewchProrrataAplicar._OpcionConfiguracion = "";
            this.ewchProrrataAplicar.AutoSize = true;
            this.ewchProrrataAplicar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchProrrataAplicar.Location = new System.Drawing.Point(9, 169);
            this.ewchProrrataAplicar.Name = "ewchProrrataAplicar";
            this.ewchProrrataAplicar.Size = new System.Drawing.Size(173, 21);
            this.ewchProrrataAplicar.TabIndex = 58;
            this.ewchProrrataAplicar.Text = "Aplicar regla de prorrata";
            this.ewchProrrataAplicar.UseVisualStyleBackColor = true;
            // 
            // frmAsientosFacturasComprasGenerador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewchVencimPorFecAsi);
            this.Name = "frmAsientosFacturasComprasGenerador";
            this.Text = "Generador de asientos de facturas de compra";
            this.Controls.SetChildIndex(this.ewchVencimPorFecAsi, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewchkContabilizarCobroPago, 0);
            this.Controls.SetChildIndex(this.ewchkPresentarAsiento, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocSecund, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSecundarias, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocContrapartidas, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloContrapartidas, 0);
            this.Controls.SetChildIndex(this.ewpanelLineaDatosPie, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosPie, 0);
            this.Controls.SetChildIndex(this.ewPanelAsocTiposIva, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloTiposIva, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.ewPanelTituloTipoBorrado.ResumeLayout(false);
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelCliPro.ResumeLayout(false);
            this.ewpanelCliPro.PerformLayout();
            this.ewpanelFechaFactura.ResumeLayout(false);
            this.ewpanelFechaFactura.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelDefiDebe.ResumeLayout(false);
            this.ewpanelDefiDebe.PerformLayout();
            this.ewpanelDefiHaber.ResumeLayout(false);
            this.ewpanelDefiHaber.PerformLayout();
            this.ewPanelTituloTiposIva.ResumeLayout(false);
            this.ewPanelAsocTiposIva.ResumeLayout(false);
            this.ewPanelAsocTiposIva.PerformLayout();
            this.ewPanelTituloDatosPie.ResumeLayout(false);
            this.ewPanelTituloContrapartidas.ResumeLayout(false);
            this.ewpanelAsocContrapartidas.ResumeLayout(false);
            this.ewpanelAsocContrapartidas.PerformLayout();
            this.ewPanelTituloSecundarias.ResumeLayout(false);
            this.ewpanelAsocSecund.ResumeLayout(false);
            this.ewpanelAsocSecund.PerformLayout();
            this.ewpanelDivisa.ResumeLayout(false);
            this.ewpanelDivisa.PerformLayout();
            this.ewpanelRetencion.ResumeLayout(false);
            this.ewpanelRetencion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcReten)).EndInit();
            this.ewpanelDtoPP.ResumeLayout(false);
            this.ewpanelDtoPP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcDtoPP)).EndInit();
            this.ewpanelLineaDatosPie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTotalFac)).EndInit();
            this.ewpanelTotalFactura.ResumeLayout(false);
            this.ewpanelRecc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
