/*
 * Edits a client's electronic-invoice defaults, the emailing of those invoices and the client's
 * administrative centres. The constructor stores the client maintenance object and the form, then
 * constructorVarios sets visibility, attaches the centres grid and fills both combos. _Binding
 * ties each control to a property of that object. The electronic-invoice checkbox gates every
 * other editable control, both through its CheckedChanged handler and through _BloquearControles,
 * which also applies the page-wide read-only flag. The copy button lets the user pick other
 * clients and copies this client's centres to them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.cliente.UserControls
{
    public partial class ClientesPaginaCondiPagoEFactura : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// The cast requires _ewMante to be a Cliente; any other maintenance type throws
        /// InvalidCastException here and in every member that reads _oCliente.
        /// </summary>
        public Cliente _oCliente { get { return (Cliente)this._ewMante; } }
        public string _Cliente { get { return this._ewMante._Codigo; } }
        /// <summary>
        /// True only when the hosting form is named "frmCuentasContables"; _Binding uses this to
        /// reattach the centres grid.
        /// </summary>
        public bool _FromCuentasContables { get { { return this._oForm != null && this._oForm.Name == "frmCuentasContables"; } } }

        /// <summary>
        /// Setting this also shows or hides the electronic-invoice panel; the stored flag starts
        /// false even though constructorVarios makes the panel visible.
        /// </summary>
        public bool _ClienteVisible { 
            get { return _lClienteVisible; } 
            set
            {
                _lClienteVisible = value;
                _oPanelEFactura.Visible = value;
            }
        }
        private bool _lClienteVisible = false;

        public brinoria.objetos.UserControls.Mantegrid _Grid { get { return this.paginaCentros._Grid; } set { this.paginaCentros._Grid = value; } }
        /// <summary>
        /// A null value is ignored, so the current centre cannot be cleared through this property.
        /// </summary>
        public CentroAdministrativoLineaCliente _CurrentCentro { get { return _oCliente._TRelCentrosAdmin._CurrentItem; } set { if (value != null) _oCliente._TRelCentrosAdmin._CurrentItem = value; } }

        string currentCliente = string.Empty;

        public ClientesPaginaCondiPagoEFactura() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In the designer nothing is wired to a client. _ewMante and _oForm must be set before
        /// constructorVarios, which reads _oCliente and _cEmpresa.
        /// </summary>
        public ClientesPaginaCondiPagoEFactura(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null)
            : base()
        {
            InitializeComponent();
            if(!this.DesignMode)
            {
                this.eventosControles();

                this._ewMante = toCliente;
                this._oForm = loForm;

                this.constructorVarios();
                
            }
        }

        private void constructorVarios()
        {
            _oPanelEFactura.Visible = true;
            this.txtPlantillaFacturaE._cEmpresa = _cEmpresa;
            // The checkbox is hidden whenever _lTorbetro is true.
            ewchFraElec.Visible = !this._lTorbetro;
            // The DIRe field is shown only when the "FACEB2B" module is active.
            this.ewPanelDirEFacturaE.Visible = EW_GLOBAL._ModuloActivo("FACEB2B");

            CentrosAdministrativosCliente centros = this._oCliente._TRelCentrosAdmin;
            // The grid is attached and initialised only once per centres collection; if the
            // collection already has a grid, this page's grid is left unattached.
            if (centros._Grid == null)
            {
                centros._Grid = paginaCentros._Grid;
                paginaCentros._Inicializar(this._ewMante, PaginaCentrosAdministrativos.Tipo.Cliente);
            }

            this.preparaComboTipoxExport();
            // Ids and names pair by position, so id "1" shows an empty name. The selected id is
            // bound to _EF_Formato in _Binding.
            this.preparaCombo(this.ewComboFormato, new object[] { "1", "3", "4" }, new object[] { "", "FacturaE 3.2", "FacturaE 3.2.2" });
            // The help text is attached when the button loads rather than here.
            this.btInfoFormato.Load += new EventHandler(BtInfoFormato_Load);
        }


        #region Eventos
        protected override void eventosControles()
        {
        }

        /// <summary>
        /// toId and toValue are paired by index, so toValue must have at least as many items as
        /// toId or Rows.Add throws. DropDownList stops free text, so only listed ids can be chosen.
        /// </summary>
        private void preparaCombo(brinoria.objetos.ewcombobox toCombo, object[] toId, object[] toValue)
        {
            DataTable loCombo = new DataTable();
            loCombo.Columns.Add("id");
            loCombo.Columns.Add("nombre");
            for (int lnContador = 0; lnContador < toId.Length; lnContador++)
            {
                loCombo.Rows.Add(new object[] { toId[lnContador], toValue[lnContador] });
            }
            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.DataSource = loCombo;
            toCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// One row per enum member, with the integer value as id, so SelectedValue yields an int
        /// matching the _EF_AdjuntarFacturaFormatoInt binding.
        /// </summary>
        private void preparaComboTipoxExport()
        {
            DataTable combo = new DataTable();
            combo.Columns.Add("id", typeof(int));
            combo.Columns.Add("nombre", typeof(string));

            foreach (brinoria.objetos.ewTiposExportacion valor in Enum.GetValues(typeof(brinoria.objetos.ewTiposExportacion)))
            {
                combo.Rows.Add((int)valor, brinoria.functions.FUNCTIONS._GetEnumDescription(valor));
            }

            this.ewcomboboxTiposExport.DataSource = combo;
            this.ewcomboboxTiposExport.ValueMember = "id";
            this.ewcomboboxTiposExport.DisplayMember = "nombre";
            this.ewcomboboxTiposExport.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void ewchFraElec_CheckedChanged(object sender, EventArgs e)
        {
            // Requiring Enabled as well as Checked keeps everything locked when _BloquearControles
            // has disabled the checkbox for a read-only page.
            bool lbHabilitar = ewchFraElec.Enabled && ewchFraElec.Checked;
            this.txtPlantillaFacturaE._ReadOnly = !lbHabilitar;
            this.cuentaBancariaIngresoFacturaE._ReadOnly = !lbHabilitar;
            this.ewComboFormato.Enabled = lbHabilitar;
            this.txtEfacturaDire.Enabled = lbHabilitar;
            this.ewchEnvioEmail.Enabled = lbHabilitar;
            this.ewchAdjuntarFactura.Enabled = lbHabilitar;
            this.ewcomboboxTiposExport.Enabled = lbHabilitar;
            this.txtTextoEmail.Enabled = lbHabilitar;
            paginaCentros._Grid._ReadOnly = !lbHabilitar;
            _oCliente._TRelCentrosAdmin._ReadOnly = !lbHabilitar;
            ewbtCopiarClientes.Enabled = lbHabilitar;
        }

        private void BtInfoFormato_Load(object sender, EventArgs e)
        {
            brinoria.ewbase.Clases.TextoInformacion textoInformacion = new brinoria.ewbase.Clases.TextoInformacion();

            textoInformacion._Titulo = "Formato de factura electrónica";
            List<string> texto = new List<string>();
            texto.Add("En caso de no existir plantilla de factura electrónica creada, o de existir y no informarla, se utilizará el formato indicado, ya sea 3.2 o 3.2.2 para la generación de factura electrónica.");
            textoInformacion._TextoParrafos = texto;
            this.btInfoFormato._TextoInformacion = textoInformacion;
        }

        #endregion

        #region Metodos
        private void _Refresh()
        {
            var centro = _CurrentCentro;
        }
        #endregion



        private void ewbtCopiarClientes_Click(object sender, EventArgs e)
        {
            // With no centres there is nothing to copy, so no client picker is shown.
            if (_oCliente._TRelCentrosAdmin.Count() == 0)
            {
                FUNCTIONS._MessageBox("No existen centros administrativos en este cliente.", "Copiar centros administrativos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }

            Dictionary<string, object> cods = ObtenerClientes();

            if (cods == null || cods.Count == 0)
            {
                FUNCTIONS._MessageBox("No se ha seleccionado ningún cliente para copiar los centros administrativos.", "Copiar centros administrativos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }
            // For example one client "C01" gives " al cliente C01"; three clients give " a los 3
            // clientes seleccionados".
            string mensajeClientes = cods.Count == 1 ? " al cliente " + cods.First().Key.ToString() : " a los " + cods.Count.ToString() + " clientes seleccionados";

            // Any answer other than Yes cancels before anything is copied.
            if (FUNCTIONS._MessageBox("Se van a copiar los centros administrativos del cliente " + _Cliente + " " + mensajeClientes + ". " + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", "Copiar centros administrativos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) != DialogResult.Yes) return;

            List<string> lClientesACopiar = cods.Keys.ToList();
            this._oCliente._TRelCentrosAdmin._CopiarCentrosClientes(lClientesACopiar);

            FUNCTIONS._MessageBox("Proceso finalizado con éxito.", "Copiar centros administrativos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
        }

        /// <summary>
        /// Opens the client browser in multi-select mode with the current client excluded by a
        /// quoted SQL condition. Returns an empty dictionary when nothing was picked; the keys are
        /// client codes.
        /// </summary>
        Dictionary<string, object> ObtenerClientes()
        {
            Dictionary<string, object> lCodsRet = new Dictionary<string, object>();
            brinoria.botones.btBrowCliente boton = new brinoria.botones.btBrowCliente();
            boton._Seleccion_Multiple = true;
            boton._Condicion = " codigo!=" + brinoria.db.DB.SQLString(this._Cliente) + " ";
            boton.PerformClick();
            if (boton._Codigo_List != null) lCodsRet = boton._Codigo_List;
            return lCodsRet;
        }

        /// <summary>
        /// The checkbox is enabled unless the page is read-only, and the other controls follow
        /// enabled-and-checked. For example, not read-only and checked enables everything;
        /// read-only disables the checkbox and locks the rest whatever its state. The DIRe field
        /// additionally needs the client's _ImprimirFacturaElectronica to be true.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.SuspendLayout();
            ewchFraElec.Enabled = !llReadOnlyPaginas;
            bool lbHabilitarOtrosControles = ewchFraElec.Enabled && ewchFraElec.Checked;
            this.txtEfacturaDire.Enabled = !llReadOnlyPaginas && _oCliente._ImprimirFacturaElectronica && lbHabilitarOtrosControles;
            this.txtPlantillaFacturaE._ReadOnly = llReadOnlyPaginas || !lbHabilitarOtrosControles;
            this.cuentaBancariaIngresoFacturaE._ReadOnly = llReadOnlyPaginas || !lbHabilitarOtrosControles;
            this.ewComboFormato.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            this.ewchEnvioEmail.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            this.ewchAdjuntarFactura.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            this.ewcomboboxTiposExport.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            this.txtTextoEmail.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            paginaCentros._Grid._ReadOnly = llReadOnlyPaginas || !lbHabilitarOtrosControles;
            _oCliente._TRelCentrosAdmin._ReadOnly = llReadOnlyPaginas || !lbHabilitarOtrosControles;
            ewbtCopiarClientes.Enabled = !llReadOnlyPaginas && lbHabilitarOtrosControles;
            this.ResumeLayout();
        }

        public override void _Binding()
        {
            CentrosAdministrativosCliente centros = this._oCliente._TRelCentrosAdmin;
            // From the accounts form the grid is cleared and then reassigned, so the centres
            // collection is pointed back at this page's grid.
            if (_FromCuentasContables)
            {
                centros._Grid = null;
                centros._Grid = paginaCentros._Grid;
            }
            // Each call binds a control property, such as Checked or SelectedValue, to the named
            // property of the maintenance object.
            ReBindearControlPropiedadMante(ewchFraElec, this._ewMante, "Checked", "_ImprimirFacturaElectronica");
            ReBindearControlPropiedadMante(this.txtPlantillaFacturaE, this._ewMante, "_Codigo", "_PleFact");
            ReBindearControlPropiedadMante(this.cuentaBancariaIngresoFacturaE, this._ewMante, "_CodigoCuentaBancaria", "_EF_CuentaBancaria");
            ReBindearControlPropiedadMante(this.txtEfacturaDire, this._ewMante, "Text", "_EfacturaDire");
            ReBindearControlPropiedadMante(this.ewComboFormato, this._ewMante, "SelectedValue", "_EF_Formato");
            ReBindearControlPropiedadMante(this.ewchEnvioEmail, this._ewMante, "Checked", "_EF_EnviarPorEmail");
            ReBindearControlPropiedadMante(this.ewchAdjuntarFactura, this._ewMante, "Checked", "_EF_AdjuntarFactura");
            ReBindearControlPropiedadMante(this.ewcomboboxTiposExport, this._ewMante, "SelectedValue", "_EF_AdjuntarFacturaFormatoInt");
            ReBindearControlPropiedadMante(this.txtTextoEmail, this._ewMante, "Text", "_EF_TextoEmail");
        }
    }
}
