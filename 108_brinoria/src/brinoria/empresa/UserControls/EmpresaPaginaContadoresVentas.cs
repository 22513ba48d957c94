/*
 * Shows and edits a company's sales document counters as numeric spinners in a flowing panel plus
 * a grid of further counters. The full constructor stores the company object, wires the events and
 * then hides or reorders panels from global settings, using the _lTorbetro and _lSoloFactu flags.
 * _Binding later ties each spinner to a counter property of that company, or zeroes everything
 * when the company has no code. Leave handlers on the quota and invoice spinners keep those
 * counters from sharing a value with each other or with the CEE invoice counter.
 * _BloquearControles switches the page between read-only and editable.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContadoresVentas : formul.UserControls.PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Last value passed to _BloquearControles.
        /// </summary>
        private bool _lReadOnly;
        /// <summary>
        /// Set in constructorVarios and read by _Binding to hide the grid and the
        /// corrective-invoice panel.
        /// </summary>
        private bool _lSoloContabilidad;

        /// <summary>
        /// Casts the base class's _ewMante to Empresa, so it is null until the full constructor has
        /// run.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                return (Empresa)_ewMante;
            }
        }
        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        /// <summary>
        /// Only builds the controls: no events are wired and no company is set.
        /// </summary>
        public EmpresaPaginaContadoresVentas()
        {
            InitializeComponent();
        }

        public EmpresaPaginaContadoresVentas(ewMante toEmpresa, formul.FormBase loForm = null) : this()
        {
            // In design mode nothing is wired or bound, so the designer can host the control
            // without a company.
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // The variable is converted with Convert.ToInt32, so any positive value marks an
            // accounting-advisor setup.
            int TnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            _lSoloContabilidad = EW_GLOBAL._Solucion == Solucion.SageConta || TnAsesorContable > 0;
            // In accounting-only or _lTorbetro setups, only the invoice, corrective, remittance
            // and grouping panels keep their designer visibility. The template panel follows the
            // conceptos-facturables flag.
            if (_lTorbetro || _lSoloContabilidad)
            {
                ewPanelContadorAlbProduccion.Visible = false;
                ewPanelContadorPlantillaPresu.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));
                ewPanelContadorAlbTransformacion.Visible = false;
                ewPanelContadorGenerador.Visible = false;
                ewPanelContadorFactCuotas.Visible = false;
                ewPanelContadorHojaRep.Visible = false;
                ewPanelContadorRegularizacion.Visible = false;
                ewPanelContadorTraspaso.Visible = false;
            }
            if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                // Clearing and re-adding leaves just these four panels, in this order, in the flow
                // panel. The others are removed from the page, not merely hidden.
                ewFlowLayoutPanel6.Controls.Clear();
                ewFlowLayoutPanel6.Controls.Add(ewPanelContadorFactCuotas);
                ewFlowLayoutPanel6.Controls.Add(ewPanelContadorRectificativas);
                ewFlowLayoutPanel6.Controls.Add(ewPanelContadorFacturasVentas);
                ewFlowLayoutPanel6.Controls.Add(ewPanelContadorPlantillaPresu);
            }
            // The remittance and collection-grouping counters only exist in the _lSoloFactu
            // variant, and _BloquearControles and _Binding guard them with the same flag.
            if (!_lSoloFactu)
            {
                ewpanelRemesaCobro.Visible = false;
                ewpanelAgrupPrevCobro.Visible = false;
            }
            SetGridProperties();
        }

        protected override void eventosControles()
        {
            spCuotas.Leave += this.spCuotas_Leave;
            spFact.Leave += this.spFact_Leave;
            ewManteGridContadoresEmpresaVentas._Row_New_Before += ewManteGridContadoresEmpresaVentas__Row_New_Before;
        }

        /// <summary>
        /// Answers every new-row request from the grid with tlOk = false, matching the
        /// AllowUserToAddRows = false set in SetGridProperties.
        /// </summary>
        private void ewManteGridContadoresEmpresaVentas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = false;
        }


        private void spCuotas_Leave(object sender, EventArgs e)
        {
            // Leave fires before Validating, and the bindings use the default OnValidation update
            // mode. So _ContadorCoutas still holds the value from before this edit when it is
            // compared here.
            if (this.DesignMode)
                return;
            bool lnMemoria = _oEmpresa._GetOpcEmpMemory((int)Variable.lgn_FacDes);
            // The checks only run when the user actually changed the counter. Leaving the field
            // untouched never raises the message.
            if (spCuotas.Value != _oEmpresa._ContadorCoutas)
            {
                if (!lnMemoria)
                {
                    // Without the memory option the quota counter must differ from both the CEE
                    // counter and the invoice spinner. Example: stored quota 10, invoice spinner
                    // 25, user types 25, so the message is shown and the spinner goes back to 10.
                    if (spCuotas.Value == _oEmpresa._ContadorFracee || spCuotas.Value == spFact.Value)
                    {
                        FUNCTIONS._MessageBox("El contador de cuotas no debe contener el mismo valor que los contadores de facturas de venta \n y facturas CEE ya que se pueden provocar problemas con los IVAS de las facturas.");
                        spCuotas.Value = _oEmpresa._ContadorCoutas;
                        spCuotas.Focus();
                        return;
                    }
                }
                else
                {
                    // With the memory option the invoice spinner is not compared, because _Binding
                    // hides the invoice panel in that case.
                    if (spCuotas.Value == _oEmpresa._ContadorFracee)
                    {
                        FUNCTIONS._MessageBox("El contador de cuotas no debe contener el mismo valor que el contador de facturas CEE ya que se pueden provocar problemas con los IVAS de las facturas.");
                        spCuotas.Value = _oEmpresa._ContadorCoutas;
                        spCuotas.Focus();
                    }
                }
            }
        }

        private void spFact_Leave(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // Mirrors spCuotas_Leave but always compares against the quota spinner, whatever the
            // memory option. On a clash it restores the stored invoice counter and refocuses.
            if (spFact.Value != _oEmpresa._ContadorFactura)
            {
                if (spFact.Value == _oEmpresa._ContadorFracee || spFact.Value == spCuotas.Value)
                {
                    FUNCTIONS._MessageBox("El contador de facturas de venta no debe contener el mismo valor que los contadores de cuotas \n y facturas CEE ya que se pueden provocar problemas con los IVAS de las facturas.");
                    spFact.Value = _oEmpresa._ContadorFactura;
                    spFact.Focus();
                }
            }
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            spPresup.ReadOnly = llReadOnlyPaginas;
            spTrasp.ReadOnly = llReadOnlyPaginas;
            spRegula.ReadOnly = llReadOnlyPaginas;
            spComunica.ReadOnly = llReadOnlyPaginas;
            spCuotas.ReadOnly = llReadOnlyPaginas;
            spReparto.ReadOnly = llReadOnlyPaginas;
            spFact.ReadOnly = llReadOnlyPaginas;
            spRectificativas.ReadOnly = llReadOnlyPaginas;
            ewManteGridContadoresEmpresaVentas._Grid.ReadOnly = llReadOnlyPaginas;
            foreach (DataGridViewColumn col in ewManteGridContadoresEmpresaVentas._Grid.Columns)
            {
                // Column names are compared in upper case, so the "NOMBRE" column stays read-only
                // even when the page is editable.
                if (col.Name.ToUpper() != "NOMBRE")
                {
                    col.ReadOnly = llReadOnlyPaginas;
                }
                else
                {
                    col.ReadOnly = true;
                }
            }
            // The two cobro spinners are only touched in the _lSoloFactu variant, where they are
            // visible and bound.
            if (_lSoloFactu)
            {
                spRefundir.ReadOnly = llReadOnlyPaginas;
                spRemesa.ReadOnly = llReadOnlyPaginas;
            }
            // Reapplied because the grid's settings must hold after every lock or unlock.
            SetGridProperties();
        }

        public override void _Binding()
        {
            // Existing bindings are cleared first because adding a second binding for "Value" on
            // the same control throws. This lets _Binding be called again after the company
            // changes.
            spPresup.DataBindings.Clear();
            spTrasp.DataBindings.Clear();
            spRegula.DataBindings.Clear();
            spComunica.DataBindings.Clear();
            spCuotas.DataBindings.Clear();
            spReparto.DataBindings.Clear();
            spFact.DataBindings.Clear();
            spRectificativas.DataBindings.Clear();
            if(_lSoloFactu)
            {
                spRefundir.DataBindings.Clear();
                spRemesa.DataBindings.Clear();
            }
            bool lnMemoria = _oEmpresa._GetOpcEmpMemory((int)Variable.lgn_FacDes);
            // An empty or whitespace code means there is no company to bind, so the else branch
            // zeroes every spinner and gives the grid an empty table.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                spPresup.DataBindings.Add("Value", _oEmpresa, "_ContadorPlantilla", true);
                spTrasp.DataBindings.Add("Value", _oEmpresa, "_Traspaso", true);
                spRegula.DataBindings.Add("Value", _oEmpresa, "_Regulariza", true);
                spComunica.DataBindings.Add("Value", _oEmpresa, "_Comunicados", true);
                spCuotas.DataBindings.Add("Value", _oEmpresa, "_ContadorCoutas", true);
                spReparto.DataBindings.Add("Value", _oEmpresa, "_ContadorEtiqueta", true);
                spFact.DataBindings.Add("Value", _oEmpresa, "_ContadorFactura", true);
                spRectificativas.DataBindings.Add("Value", _oEmpresa, "_FacturasRectificativas", true);
                lnMemoria = _oEmpresa._GetOpcEmpMemory((int)Variable.lgn_FacDes);
                bool lbFacDepComp = _oEmpresa._GetOpcEmpMemory((int)Variable.gnn_FacDepComp);
                // Without the memory option the corrective-invoice counter is capped at 9999999
                // instead of the designer's 99999999.
                if (!lnMemoria)
                {
                    spRectificativas.Maximum = new decimal(9999999);
                }
                ewPanelContadorFacturasVentas.Visible = !lnMemoria;
                // The company's counter collection is given this grid only the first time. Later
                // calls keep whatever grid it already holds.
                if (_oEmpresa._ContadoresVentas._Grid == null)
                {
                    _oEmpresa._ContadoresVentas._Grid = ewManteGridContadoresEmpresaVentas;
                }
                ewManteGridContadoresEmpresaVentas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Column lookups by name return null when the grid has no such column, so these
                // names must match the columns the company's collection creates.
                if (EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                {
                    ewManteGridContadoresEmpresaVentas._Grid.Visible = true;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Presupuestos"].Visible = true;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Depositos"].Visible = false;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Pedidos"].Visible = false;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Albaranes"].Visible = false;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Facturas"].Visible = lnMemoria;
                    ewPanelContadorFactCuotas.Visible = true;
                }
                else if (_lSoloContabilidad && !lnMemoria)
                {
                    ewManteGridContadoresEmpresaVentas._Grid.Visible = false;
                }
                else
                {
                    // The invoice column appears only with the memory option, and the deposits
                    // column only with the gnn_FacDepComp option.
                    ewManteGridContadoresEmpresaVentas._Grid.Visible = true;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Facturas"].Visible = lnMemoria;
                    ewManteGridContadoresEmpresaVentas._Grid.Columns["_Depositos"].Visible = lbFacDepComp;
                }
                if(_lSoloFactu)
                {
                    spRefundir.DataBindings.Add("Value", _oEmpresa, "_ContadorRefundir", true);
                    spRemesa.DataBindings.Add("Value", _oEmpresa, "_ContadorRemesa", true);
                }
            }
            else
            {
                spPresup.Value = 0;
                spTrasp.Value = 0;
                spRegula.Value = 0;
                spComunica.Value = 0;
                spCuotas.Value = 0;
                spReparto.Value = 0;
                spFact.Value = 0;
                spRectificativas.Value = 0;
                ewManteGridContadoresEmpresaVentas._Grid.DataSource = new DataTable();
                if (_lSoloFactu)
                {
                    spRefundir.Value = 0;
                    spRemesa.Value= 0;
                }
            }
            // The corrective-invoice panel is hidden in accounting-only setups and whenever the
            // memory option is on. That value is still false when there is no company code.
            ewPanelContadorRectificativas.Visible = !_lSoloContabilidad && !lnMemoria;
            SetGridProperties();
        }

        /// <summary>
        /// Called from the constructor, from _Binding and from _BloquearControles so that rebinding
        /// or locking never re-enables row editing. It turns off the _InsertarConIntro that the
        /// designer sets to true.
        /// </summary>
        private void SetGridProperties()
        {
            ewManteGridContadoresEmpresaVentas._Grid.AllowUserToAddRows = false;
            ewManteGridContadoresEmpresaVentas._Grid.AllowUserToDeleteRows = false;
            ewManteGridContadoresEmpresaVentas._Grid.AutoGenerateColumns = false;
            ewManteGridContadoresEmpresaVentas._Grid.AllowUserToResizeRows = false;
            ewManteGridContadoresEmpresaVentas._InsertarConIntro = false;
        }

        /// <summary>
        /// Returns null for every name, including the single listed case.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    break;
            }
            return null;
        }
    }
}
